// Stand-in for LateBindingApi (Excel driven over COM): there is no Excel here, so application, workbooks, sheets, ranges and shapes are plain objects that hold in memory
// what the report code writes and reads; an opened workbook starts empty (no file format is read) and cannot be saved.
using System;
using System.Collections.Generic;

namespace LateBindingApi.Core
{
    public static class Factory
    {
        /// <summary>Sets up the COM type factory; nothing to set up here.</summary>
        public static void Initialize()
        {
        }
    }

    public static class Invoker
    {
        /// <summary>Reads the named public property of the object.</summary>
        public static object PropertyGet(object comObject, string name)
        {
            return comObject.GetType().GetProperty(name).GetValue(comObject, null);
        }
    }

    /// <summary>A value handed back by a late-bound call.</summary>
    public class COMVariant
    {
        public COMVariant(object underlyingObject)
        {
            UnderlyingObject = underlyingObject;
        }

        public object UnderlyingObject { get; private set; }
    }
}

namespace LateBindingApi.Office.Enums
{
    public enum MsoTriState
    {
        msoCTrue = 1,
        msoFalse = 0
    }
}

namespace LateBindingApi.Excel.Enums
{
    public enum XlPlatform
    {
        xlWindows = 2
    }

    public enum XlInsertShiftDirection
    {
        xlShiftDown = -4121
    }
}

namespace LateBindingApi.Excel
{
    public class Application : IDisposable
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        public bool DisplayAlerts { get; set; }
        public bool Visible { get; set; }
        public bool UserControl { get; set; }
        public Workbooks Workbooks { get; private set; }

        public void Quit()
        {
        }

        public void Dispose()
        {
        }
    }

    public class Workbooks
    {
        private List<_Workbook> books = new List<_Workbook>();

        /// <summary>Opens the workbook file: its content is not read, so it has one empty sheet.</summary>
        public _Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            _Workbook book = new _Workbook();
            books.Add(book);
            return book;
        }

        public void Close()
        {
            books.Clear();
        }
    }

    public class _Workbook
    {
        public _Workbook()
        {
            Worksheets = new Worksheets();
        }

        public Worksheets Worksheets { get; private set; }

        /// <summary>Writing an Excel file needs Excel, so this always fails here.</summary>
        public void SaveCopyAs(object Filename)
        {
            throw new NotSupportedException("Excel is not available: the workbook cannot be saved as " + Filename);
        }
    }

    public class Worksheets
    {
        private List<_Worksheet> sheets = new List<_Worksheet>();

        public Worksheets()
        {
            sheets.Add(new _Worksheet());
        }

        /// <summary>The sheet by its 1-based number.</summary>
        public _Worksheet this[int index]
        {
            get { return sheets[index - 1]; }
        }
    }

    public class _Worksheet
    {
        internal Dictionary<long, object> values = new Dictionary<long, object>();

        public _Worksheet()
        {
            Shapes = new Shapes();
        }

        public Shapes Shapes { get; private set; }

        /// <summary>All cells.</summary>
        public Range Cells
        {
            get { return new Range(this, 1, 1, Range.MaxRows, Range.MaxColumns); }
        }

        /// <summary>All rows.</summary>
        public Range Rows
        {
            get { return new Range(this, 1, 1, Range.MaxRows, Range.MaxColumns); }
        }

        /// <summary>The rectangle between two cell names such as "A1" and "Z90".</summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            int row1, column1, row2, column2;
            Range.ParseCell((string)Cell1, out row1, out column1);
            Range.ParseCell((string)Cell2, out row2, out column2);
            return new Range(this, row1, column1, row2, column2);
        }
    }

    /// <summary>A rectangle of cells of a sheet (1-based rows and columns).</summary>
    public class Range
    {
        internal const int MaxRows = 1048576;
        internal const int MaxColumns = 16384;

        private _Worksheet sheet;
        private int row1, column1, row2, column2;

        internal Range(_Worksheet sheet, int row1, int column1, int row2, int column2)
        {
            this.sheet = sheet;
            this.row1 = row1;
            this.column1 = column1;
            this.row2 = row2;
            this.column2 = column2;
        }

        internal static void ParseCell(string name, out int row, out int column)
        {
            int i = 0;
            column = 0;
            while (char.IsLetter(name[i]))
            {
                column = column * 26 + char.ToUpperInvariant(name[i]) - 'A' + 1;
                i++;
            }
            row = int.Parse(name.Substring(i));
        }

        internal static long Key(int row, int column)
        {
            return (long)row * 100000 + column;
        }

        /// <summary>The value of the range's first cell (null when empty).</summary>
        public object Value
        {
            get
            {
                object value;
                sheet.values.TryGetValue(Key(row1, column1), out value);
                return value;
            }
            set { sheet.values[Key(row1, column1)] = value; }
        }

        /// <summary>The values as an array indexed from 1 in both dimensions.</summary>
        public LateBindingApi.Core.COMVariant get_Value(object RangeValueDataType)
        {
            object[,] values = (object[,])Array.CreateInstance(typeof(object), new int[] { row2 - row1 + 1, column2 - column1 + 1 }, new int[] { 1, 1 });
            for (int r = row1; r <= row2; r++)
            {
                for (int c = column1; c <= column2; c++)
                {
                    object value;
                    sheet.values.TryGetValue(Key(r, c), out value);
                    values[r - row1 + 1, c - column1 + 1] = value;
                }
            }
            return new LateBindingApi.Core.COMVariant(values);
        }

        /// <summary>The row with the given 1-based number within this range.</summary>
        public Range get_Item(object RowIndex)
        {
            int row = row1 + Convert.ToInt32(RowIndex) - 1;
            return new Range(sheet, row, column1, row, column2);
        }

        /// <summary>The cell at the given 1-based row and column within this range.</summary>
        public Range get_Item(object RowIndex, object ColumnIndex)
        {
            int row = row1 + Convert.ToInt32(RowIndex) - 1;
            int column = column1 + Convert.ToInt32(ColumnIndex) - 1;
            return new Range(sheet, row, column, row, column);
        }

        /// <summary>Inserts empty rows in place of this range's rows; the rows from here on move down.</summary>
        public object Insert(object Shift, object CopyOrigin)
        {
            int count = row2 - row1 + 1;
            Dictionary<long, object> moved = new Dictionary<long, object>();
            foreach (KeyValuePair<long, object> cell in sheet.values)
            {
                int row = (int)(cell.Key / 100000);
                int column = (int)(cell.Key % 100000);
                moved[row >= row1 ? Key(row + count, column) : cell.Key] = cell.Value;
            }
            sheet.values = moved;
            return true;
        }
    }

    public class Shapes
    {
        private Dictionary<string, Shape> shapes = new Dictionary<string, Shape>();

        /// <summary>The shape with this name; a missing name throws.</summary>
        public Shape this[object name]
        {
            get { return shapes[(string)name]; }
        }

        public Shape AddPicture(string Filename, LateBindingApi.Office.Enums.MsoTriState LinkToFile, LateBindingApi.Office.Enums.MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            Shape shape = new Shape(this, Filename);
            shape.Left = Left;
            shape.Top = Top;
            shape.Width = Width;
            shape.Height = Height;
            shapes[shape.Name] = shape;
            return shape;
        }

        internal void Remove(Shape shape)
        {
            shapes.Remove(shape.Name);
        }
    }

    public class Shape
    {
        private Shapes owner;

        internal Shape(Shapes owner, string name)
        {
            this.owner = owner;
            Name = name;
        }

        public string Name { get; private set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }

        public void Delete()
        {
            owner.Remove(this);
        }
    }
}
