// Tests of shapefiles written by the program's shape.cs (through the EGIS and shapelib stand-ins) and read back by its reader.
using System;
using System.IO;
using EGIS.ShapeFileLib;
using Xunit;
using ZALRERIX.GPS;

namespace ZALRERIX.GPS.Tests
{
    public class ShapeTests : ProgramStateTest
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so clearing the two static drawing lists
        /// here starts each test with no shapes or points left over from an earlier test.
        /// </summary>
        public ShapeTests()
        {
            Draw2D.DrawShapes.Clear();
            Draw2D.DrawShapePoints.Clear();
        }

        [Fact]
        public void PolygonWrittenThroughEgisIsReadBackWithItsPointsAndName()
        {
            // A closed ring in clockwise order, as the shapefile format stores outer rings.
            double[,] ring = { { 5.0, 52.0 }, { 5.0, 52.001 }, { 5.002, 52.001 }, { 5.002, 52.0 }, { 5.0, 52.0 } };
            shape.shapeprops field = new shape.shapeprops(0);
            for (int i = 0; i < ring.GetLength(0); i++)
            {
                // The ring holds longitude in column 0 and latitude in column 1, while latlon
                // takes latitude first, so { 5.0, 52.0 } becomes latlon(52.0, 5.0); the checks
                // further down compare dlon with column 0 and dlat with column 1.
                field.dlatlon.Add(new shape.latlon(ring[i, 1], ring[i, 0]));
            }
            // With the layer's display field set to "Name" before reading, this name is expected
            // back as Displayval.
            field.sName = "North";
            Draw2D.DrawShapes.Add(field);
            string file = Path.Combine(dir, "fields.shp");

            // A return value of 0 is what the test counts as a successful write.
            Assert.Equal(0, shape.createshapefilefromDrawShapeEGIS(file));

            // Emptying the list before reading means the single shape checked below can only have
            // come from the file.
            Draw2D.DrawShapes.Clear();
            shape.shapelayer layer = new shape.shapelayer(file);
            layer.Displayfieldname = "Name";
            string name = file;
            shape.readshapefileEASYGIS(layer, new ShapeFile(file), ref name);

            Assert.Single(Draw2D.DrawShapes);
            shape.shapeprops read = (shape.shapeprops)Draw2D.DrawShapes[0];
            Assert.Equal(ShapeType.Polygon, read.sType);
            Assert.Equal("North", read.Displayval);
            // The count of 5 includes the closing point that repeats the first, so the writer and
            // the reader both keep it.
            Assert.Equal(ring.GetLength(0), read.dlatlon.Count);
            for (int i = 0; i < ring.GetLength(0); i++)
            {
                shape.latlon p = (shape.latlon)read.dlatlon[i];
                // Exact equality is used, so the coordinates must come back from the file with no
                // rounding.
                Assert.Equal(ring[i, 0], p.dlon);
                Assert.Equal(ring[i, 1], p.dlat);
            }
        }

        [Fact]
        public void PointsWrittenThroughShapelibAreReadBackWithTheirInfo()
        {
            shape.shapepoint a = new shape.shapepoint(52.0, 5.0);
            a.Info = "gate";
            shape.shapepoint b = new shape.shapepoint(52.5, 5.5);
            b.Info = "well";
            Draw2D.DrawShapePoints.Add(a);
            Draw2D.DrawShapePoints.Add(b);
            string file = Path.Combine(dir, "points.shp");

            shape.createshapefilefromDrawPoints(file);

            Draw2D.DrawShapePoints.Clear();
            string name = file;
            shape.readshapefileEASYGIS(new shape.shapelayer(file), new ShapeFile(file), ref name);

            // The points come back in the order they were written, so a is first and b is second.
            Assert.Equal(2, Draw2D.DrawShapePoints.Count);
            shape.shapepoint first = (shape.shapepoint)Draw2D.DrawShapePoints[0];
            shape.shapepoint second = (shape.shapepoint)Draw2D.DrawShapePoints[1];
            Assert.Equal(52.0, first.dlat);
            Assert.Equal(5.0, first.dlon);
            Assert.Equal("gate", first.Info);
            Assert.Equal(52.5, second.dlat);
            Assert.Equal(5.5, second.dlon);
            Assert.Equal("well", second.Info);
        }
    }
}
