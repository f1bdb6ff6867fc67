/*
 * Two independent helpers for polygon vertex lists: one reports a winding order by tallying the
 * turn at each corner of an XNA Vector2 list, and the other triangulates an outline plus a hole
 * outline with the ceometric conforming Delaunay triangulation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ceometric.VectorGeometry;
using ceometric.ComputationalGeometry;
using System.Collections;


namespace ZALRERIX.GPS
{
    class geometry
    {
        public enum WindingOrder
        {
            Clockwise,
            CounterClockwise
        }

        /// <summary>
        /// Each vertex except the first is tested as the corner between its neighbours, with the
        /// last wrapping to index 0; a cross product of 0 or more counts toward counterClockwise.
        /// For (0,0),(1,0),(1,1),(0,1) every tested corner gives -1, so the result is
        /// CounterClockwise, which ties also give. An empty list throws on vertices[0].
        /// </summary>
        public static WindingOrder DetermineWindingOrder(ArrayList ArrVect2)
        {
            int clockwise = 0;
            int counterClockwise = 0;

            Microsoft.Xna.Framework.Vector2[] vertices = new Microsoft.Xna.Framework.Vector2[ArrVect2.Count];
            for (int i = 0; i < ArrVect2.Count; i++) 
            {
                vertices[i] = (Microsoft.Xna.Framework.Vector2)ArrVect2[i];
            }

            Microsoft.Xna.Framework.Vector2 cur = vertices[0];
            for (int i = 1; i < vertices.Length; ++i)
            {
                Microsoft.Xna.Framework.Vector2 temp = vertices[i];
                Microsoft.Xna.Framework.Vector2 next = vertices[(i + 1) % vertices.Length];

                Microsoft.Xna.Framework.Vector2 a = cur - temp;
                Microsoft.Xna.Framework.Vector2 b = next - temp;

                if ((a.X * b.Y - a.Y * b.X) >= 0)
                    ++counterClockwise;
                else
                    ++clockwise;

                cur = temp;
            }

            return counterClockwise > clockwise ? WindingOrder.Clockwise : WindingOrder.CounterClockwise;
        }

        public static List<ceometric.VectorGeometry.Triangle> TriangulatePolygon(PointSet ps, PointSet psholes)
        {
            ConformingDelaunayTriangulation2d mesh = new ConformingDelaunayTriangulation2d();

            try
            {
                // A square spanning ±1,000,000 is added first, to enclose input points within that
                // range.
                mesh.TriangulationPoints = new PointSet();           
                // triangulate 
                // create enclosing square
                mesh.TriangulationPoints.Add(new ceometric.VectorGeometry.Point(-1000000, -1000000, 0));
                mesh.TriangulationPoints.Add(new ceometric.VectorGeometry.Point(1000000, -1000000, 0));
                mesh.TriangulationPoints.Add(new ceometric.VectorGeometry.Point(1000000, 1000000, 0));
                mesh.TriangulationPoints.Add(new ceometric.VectorGeometry.Point(-1000000, 1000000, 0));

             
                mesh.Boundaries = new List<Constraint>();
                int i = 0;
                // Edges join consecutive points only, so an outline is closed only if its last
                // point repeats its first.
                for (i = 0; i < ps.Count - 1; i++)
                {
                    mesh.Boundaries.Add(new Constraint(new Edge(ps[i], ps[i + 1]), Constraint.ConstraintType.ConformingRegion));
                }
                for (i = 0; i < psholes.Count - 1; i++)
                {
                    mesh.Boundaries.Add(new Constraint(new Edge(psholes[i], psholes[i + 1]), Constraint.ConstraintType.ConformingRegion));
                }

                mesh.Triangulate();
            }
            catch (Exception er)
            {
                error.log(er.Message + er.StackTrace + "\r\nLastGogglefile:" + Setup.LastGooglefile + "\r\nLastShapefile:" + Setup.LastShapefile);
            }
            // This also runs after a caught exception, returning what GetTriangles yields for the
            // partly built mesh.
            return mesh.GetTriangles();
        }

    }
}
