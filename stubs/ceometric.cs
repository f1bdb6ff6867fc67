// Stand-in for the ceometric geometry library (ceometric.VectorGeometry, ceometric.ComputationalGeometry): the conforming Delaunay triangulation is handed on to NetTopologySuite.
using System.Collections.Generic;
using ceometric.VectorGeometry;
using Nts = NetTopologySuite.Geometries;
using NetTopologySuite.Triangulate;

namespace ceometric.VectorGeometry
{
    public class Point
    {
        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }
    }

    public class PointSet : List<Point>
    {
    }

    public class Edge
    {
        public Edge(Point start, Point end)
        {
            Start = start;
            End = end;
        }

        public Point Start { get; private set; }
        public Point End { get; private set; }
    }

    public class Triangle
    {
        public Triangle(Point vertex1, Point vertex2, Point vertex3)
        {
            Vertex1 = vertex1;
            Vertex2 = vertex2;
            Vertex3 = vertex3;
        }

        public Point Vertex1 { get; private set; }
        public Point Vertex2 { get; private set; }
        public Point Vertex3 { get; private set; }
    }
}

namespace ceometric.ComputationalGeometry
{
    /// <summary>An edge the triangulation must keep.</summary>
    public class Constraint
    {
        public enum ConstraintType
        {
            ConformingRegion
        }

        public Constraint(Edge edge, ConstraintType type)
        {
            Edge = edge;
            Type = type;
        }

        public Edge Edge { get; private set; }
        public ConstraintType Type { get; private set; }
    }

    /// <summary>Triangulates the points and the constraint edges in the XY plane.</summary>
    public class ConformingDelaunayTriangulation2d
    {
        private List<Triangle> triangles = new List<Triangle>();

        public PointSet TriangulationPoints { get; set; }
        public List<Constraint> Boundaries { get; set; }

        public void Triangulate()
        {
            Nts.GeometryFactory factory = new Nts.GeometryFactory();
            List<Nts.Coordinate> sites = new List<Nts.Coordinate>();
            List<Nts.LineString> edges = new List<Nts.LineString>();
            foreach (Point p in TriangulationPoints)
            {
                sites.Add(new Nts.CoordinateZ(p.X, p.Y, p.Z));
            }
            foreach (Constraint c in Boundaries)
            {
                Nts.Coordinate start = new Nts.CoordinateZ(c.Edge.Start.X, c.Edge.Start.Y, c.Edge.Start.Z);
                Nts.Coordinate end = new Nts.CoordinateZ(c.Edge.End.X, c.Edge.End.Y, c.Edge.End.Z);
                sites.Add(start);
                sites.Add(end);
                edges.Add(factory.CreateLineString(new Nts.Coordinate[] { start, end }));
            }
            ConformingDelaunayTriangulationBuilder builder = new ConformingDelaunayTriangulationBuilder();
            builder.SetSites(factory.CreateMultiPointFromCoords(sites.ToArray()));
            builder.Constraints = factory.CreateMultiLineString(edges.ToArray());
            Nts.Geometry result = builder.GetTriangles(factory);
            triangles = new List<Triangle>();
            for (int i = 0; i < result.NumGeometries; i++)
            {
                Nts.Coordinate[] c = result.GetGeometryN(i).Coordinates;
                triangles.Add(new Triangle(ToPoint(c[0]), ToPoint(c[1]), ToPoint(c[2])));
            }
        }

        private static Point ToPoint(Nts.Coordinate c)
        {
            return new Point(c.X, c.Y, double.IsNaN(c.Z) ? 0 : c.Z);
        }

        public List<Triangle> GetTriangles()
        {
            return triangles;
        }
    }
}
