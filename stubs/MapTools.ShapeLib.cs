// Stand-in for the shapelib C# wrapper MapTools.ShapeLib: the calls go by P/Invoke to the native shapelib (Debian's libshp2); "shapelib" is mapped to libshp.so.2 by the dllmap in Stubs.dll.config.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace MapTools
{
    public class ShapeLib
    {
        private const string Library = "shapelib";

        /// <summary>Shapefile shape types (shapelib's SHPT_* codes).</summary>
        public enum ShapeType
        {
            /// <summary>
            /// Only Point is declared here, while shapelib's SHPT_* codes also cover arcs,
            /// polygons, multipoints and their Z and M forms.
            /// </summary>
            Point = 1
        }

        /// <summary>DBF field types (shapelib's DBFFieldType).</summary>
        public enum DBFFieldType
        {
            /// <summary>
            /// Only string and integer are declared here, while shapelib's DBFFieldType also has
            /// double, logical and invalid, so DBFGetFieldInfo on such a field returns a value with
            /// no named member.
            /// </summary>
            FTString = 0,
            FTInteger = 1
        }

        [DllImport(Library, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr SHPCreate(string szShapeFile, ShapeType shpType);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr SHPCreateSimpleObject(ShapeType shpType, int nVertices, double[] adfX, double[] adfY, double[] adfZ);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SHPWriteObject(IntPtr hSHP, int iShape, IntPtr psObject);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SHPDestroyObject(IntPtr psObject);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SHPClose(IntPtr hSHP);

        [DllImport(Library, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr DBFOpen(string szDBFFile, string szAccess);

        [DllImport(Library, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr DBFCreate(string szDBFFile);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DBFGetFieldCount(IntPtr hDBF);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DBFGetRecordCount(IntPtr hDBF);

        [DllImport(Library, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DBFAddField(IntPtr hDBF, string szFieldName, DBFFieldType eType, int nWidth, int nDecimals);

        /// <summary>Type, name (up to 11 characters: szFieldName needs room for 12), width and decimals of field iField.</summary>
        [DllImport(Library, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern DBFFieldType DBFGetFieldInfo(IntPtr hDBF, int iField, StringBuilder szFieldName, ref int pnWidth, ref int pnDecimals);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DBFWriteIntegerAttribute(IntPtr hDBF, int iShape, int iField, int nFieldValue);

        [DllImport(Library, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DBFWriteStringAttribute(IntPtr hDBF, int iShape, int iField, string szFieldValue);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DBFClose(IntPtr hDBF);
    }
}
