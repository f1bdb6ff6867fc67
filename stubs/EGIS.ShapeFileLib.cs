// Stand-in for Easy GIS .NET's EGIS.ShapeFileLib: the shapefile reading and writing the program calls, handed on to NetTopologySuite.IO.Esri.Shapefile.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using NetTopologySuite.Geometries;
using NtsShapefile = NetTopologySuite.IO.Esri.Shapefile;
using NtsDbf = NetTopologySuite.IO.Esri.Dbf;
using NtsFields = NetTopologySuite.IO.Esri.Dbf.Fields;
using NtsReaders = NetTopologySuite.IO.Esri.Shapefiles.Readers;
using NtsWriters = NetTopologySuite.IO.Esri.Shapefiles.Writers;

namespace EGIS.ShapeFileLib
{
    /// <summary>The shapefile shape types (their values are the shapefile type codes).</summary>
    public enum ShapeType
    {
        Point = 1,
        PolyLine = 3,
        Polygon = 5,
        PolygonZ = 15
    }

    public enum DbfFieldType
    {
        Character = 'C',
        Number = 'N',
        FloatingPoint = 'F'
    }

    /// <summary>One point of a shape: two doubles X, Y in this order (the program casts raw pointers to it).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PointD
    {
        public double X;
        public double Y;
    }

    public struct DbfFieldDesc
    {
        public string FieldName;
        public DbfFieldType FieldType;
        public int FieldLength;
        public int RecordOffset;
    }

    /// <summary>Reads a shapefile; every record's parts are read when it is opened.</summary>
    public class ShapeFile
    {
        /// <summary>
        /// The stub stores this flag but reads it nowhere, so setting it changes nothing here,
        /// unlike EGIS, where it chooses whether the shapefile is memory-mapped.
        /// </summary>
        public static bool MapFilesInMemory { get; set; }

        private readonly Geometry[] geometries;

        public ShapeFile(string path)
        {
            ShapeType = (ShapeType)(int)NtsShapefile.GetShapeType(path);
            NtsReaders.ShapefileReaderOptions options = new NtsReaders.ShapefileReaderOptions();
            options.GeometryBuilderMode = NtsReaders.GeometryBuilderMode.IgnoreInvalidShapes;
            geometries = NtsShapefile.ReadAllGeometries(path, options);
        }

        public ShapeType ShapeType { get; private set; }

        public int RecordCount
        {
            get { return geometries.Length; }
        }

        /// <summary>The parts of record index, each an array of its points.</summary>
        public ReadOnlyCollection<PointD[]> GetShapeDataD(int index)
        {
            List<PointD[]> parts = new List<PointD[]>();
            AddParts(geometries[index], parts);
            return parts.AsReadOnly();
        }

        private static void AddParts(Geometry g, List<PointD[]> parts)
        {
            if (g == null || g.IsEmpty)
            {
                return;
            }
            Polygon polygon = g as Polygon;
            if (polygon != null)
            {
                parts.Add(ToPoints(polygon.ExteriorRing.Coordinates));
                foreach (LinearRing hole in polygon.InteriorRings)
                {
                    parts.Add(ToPoints(hole.Coordinates));
                }
            }
            else if (g is MultiPoint || !(g is GeometryCollection))
            {
                parts.Add(ToPoints(g.Coordinates));
            }
            else
            {
                for (int i = 0; i < g.NumGeometries; i++)
                {
                    AddParts(g.GetGeometryN(i), parts);
                }
            }
        }

        private static PointD[] ToPoints(Coordinate[] coordinates)
        {
            PointD[] points = new PointD[coordinates.Length];
            for (int i = 0; i < coordinates.Length; i++)
            {
                points[i].X = coordinates[i].X;
                points[i].Y = coordinates[i].Y;
            }
            return points;
        }

        /// <summary>
        /// The body is empty here because the constructor has already read every geometry and holds
        /// no open file, unlike EGIS, whose Close releases the files the reader keeps open.
        /// </summary>
        public void Close()
        {
        }
    }

    /// <summary>Reads the attribute table (.dbf) of a shapefile.</summary>
    public class DbfReader
    {
        private NtsDbf.DbfReader reader;

        public DbfReader(string path)
        {
            reader = new NtsDbf.DbfReader(path, null);
        }

        public string[] GetFieldNames()
        {
            string[] names = new string[reader.Fields.Count];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = reader.Fields[i].Name;
            }
            return names;
        }

        /// <summary>The values of record index as text, in field order.</summary>
        public string[] GetFields(int index)
        {
            NetTopologySuite.Features.IAttributesTable entry = reader.ReadEntry(index);
            string[] values = new string[reader.Fields.Count];
            for (int i = 0; i < values.Length; i++)
            {
                object value = entry[reader.Fields[i].Name];
                values[i] = value == null ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            return values;
        }

        public void Close()
        {
            reader.Dispose();
        }
    }

    /// <summary>
    /// Writes a shapefile (.shp, .shx, .dbf) record by record. The engine writes polygon rings
    /// closed and outer rings clockwise, as the format asks. Field values come as text: Number
    /// fields are written as whole numbers, FloatingPoint fields as numbers that fit the field
    /// width, and text that is no number as an empty value.
    /// </summary>
    public class ShapeFileWriter
    {
        private NtsWriters.ShapefileWriter writer;
        private ShapeType shapeType;
        private DbfFieldDesc[] fields;
        private GeometryFactory factory = new GeometryFactory();

        private ShapeFileWriter(string path, ShapeType shapeType, DbfFieldDesc[] fields)
        {
            NtsFields.DbfField[] dbfFields = new NtsFields.DbfField[fields.Length];
            for (int i = 0; i < fields.Length; i++)
            {
                if (fields[i].FieldType == DbfFieldType.Character)
                {
                    dbfFields[i] = new NtsFields.DbfCharacterField(fields[i].FieldName, fields[i].FieldLength);
                }
                else if (fields[i].FieldType == DbfFieldType.Number)
                {
                    dbfFields[i] = new NtsFields.DbfNumericDoubleField(fields[i].FieldName, fields[i].FieldLength, 0);
                }
                else
                {
                    dbfFields[i] = new NtsFields.DbfFloatField(fields[i].FieldName, fields[i].FieldLength, fields[i].FieldLength / 2);
                }
            }
            this.shapeType = shapeType;
            this.fields = fields;
            writer = NtsShapefile.OpenWrite(path, new NtsWriters.ShapefileWriterOptions((NetTopologySuite.IO.Esri.ShapeType)(int)shapeType, dbfFields));
        }

        public static ShapeFileWriter CreateWriter(string baseDir, string shapeFileName, ShapeType shapeType, DbfFieldDesc[] dataFields)
        {
            return new ShapeFileWriter(Path.Combine(baseDir, shapeFileName), shapeType, dataFields);
        }

        /// <summary>Adds one record made of the first numPoints points and the field values as text.</summary>
        public void AddRecord(PointD[] points, int numPoints, string[] fieldData)
        {
            Coordinate[] coordinates = new Coordinate[numPoints];
            for (int i = 0; i < numPoints; i++)
            {
                coordinates[i] = new Coordinate(points[i].X, points[i].Y);
            }
            if (shapeType == ShapeType.Point)
            {
                writer.Geometry = factory.CreatePoint(coordinates[0]);
            }
            else if (shapeType == ShapeType.PolyLine)
            {
                writer.Geometry = factory.CreateMultiLineString(new LineString[] { factory.CreateLineString(coordinates) });
            }
            else
            {
                if (!coordinates[0].Equals2D(coordinates[numPoints - 1]))
                {
                    Array.Resize(ref coordinates, numPoints + 1);
                    coordinates[numPoints] = coordinates[0].Copy();
                }
                writer.Geometry = factory.CreateMultiPolygon(new Polygon[] { factory.CreatePolygon(coordinates) });
            }
            for (int i = 0; i < fields.Length; i++)
            {
                string text = fieldData[i] == null ? "" : fieldData[i].Trim();
                if (fields[i].FieldType == DbfFieldType.Character)
                {
                    writer.Fields[i].Value = text;
                }
                else
                {
                    double number;
                    if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                    {
                        writer.Fields[i].Value = number;
                    }
                    else
                    {
                        writer.Fields[i].Value = null;
                    }
                }
            }
            writer.Write();
        }

        public void Close()
        {
            writer.Dispose();
        }
    }
}
