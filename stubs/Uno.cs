// Stand-in for the OpenOffice CLI-UNO API (uno, uno.util, unoidl.com.sun.star.*): there is no office here, so the desktop, documents, sheets and cells are plain objects
// that hold in memory what the report code writes and reads; a loaded document starts with one empty sheet (no file format is read) and cannot be stored.
using System;
using System.Collections.Generic;
using unoidl.com.sun.star.beans;
using unoidl.com.sun.star.container;
using unoidl.com.sun.star.drawing;
using unoidl.com.sun.star.frame;
using unoidl.com.sun.star.graphic;
using unoidl.com.sun.star.lang;
using unoidl.com.sun.star.sheet;
using unoidl.com.sun.star.table;
using unoidl.com.sun.star.text;
using unoidl.com.sun.star.uno;

namespace uno
{
    /// <summary>A value of any UNO type.</summary>
    public struct Any
    {
        private object value;

        public Any(bool value)
        {
            this.value = value;
        }

        public Any(string value)
        {
            this.value = value;
        }

        /// <summary>
        /// The type is dropped: a real uno.Any keeps the UNO type beside the value, this one holds
        /// only the value.
        /// </summary>
        public Any(Type type, object value)
        {
            this.value = value;
        }

        public object Value
        {
            get { return value; }
        }

        public override string ToString()
        {
            return Convert.ToString(value);
        }
    }
}

namespace uno.util
{
    public static class Bootstrap
    {
        /// <summary>The component context of an office process; here an in-memory one.</summary>
        public static XComponentContext bootstrap()
        {
            return new MemoryOffice();
        }
    }

    /// <summary>The in-memory office: its service manager makes desktops, graphic providers and graphic objects.</summary>
    internal class MemoryOffice : XComponentContext, XMultiServiceFactory, XComponentLoader, XGraphicProvider, XGraphic
    {
        public XMultiServiceFactory getServiceManager()
        {
            return this;
        }

        /// <summary>
        /// Every service name gives back this one object, unlike the real service manager, which
        /// creates the service named.
        /// </summary>
        public object createInstance(string aServiceSpecifier)
        {
            return this;
        }

        public XComponent loadComponentFromURL(string URL, string TargetFrameName, int SearchFlags, PropertyValue[] Arguments)
        {
            return new MemoryDocument();
        }

        /// <summary>
        /// The media properties are ignored and no image is loaded; the office object itself comes
        /// back as the graphic.
        /// </summary>
        public XGraphic queryGraphic(PropertyValue[] MediaProperties)
        {
            return this;
        }
    }

    /// <summary>A spreadsheet document with one empty sheet and one draw page without shapes.</summary>
    internal class MemoryDocument : XComponent, XSpreadsheetDocument, XSpreadsheets, XIndexAccess, XDrawPagesSupplier, XStorable2, XMultiServiceFactory
    {
        private MemorySheet sheet = new MemorySheet();

        public void dispose()
        {
        }

        public XSpreadsheets getSheets()
        {
            return this;
        }

        public int getCount()
        {
            return 1;
        }

        public Any getByIndex(int Index)
        {
            if (Index != 0)
            {
                throw new ArgumentOutOfRangeException("Index");
            }
            return new Any(typeof(XSpreadsheet), sheet);
        }

        public XDrawPages getDrawPages()
        {
            return new MemoryDrawPages();
        }

        /// <summary>Storing needs an office, so this always fails here.</summary>
        public void storeToURL(string sURL, PropertyValue[] lArguments)
        {
            throw new NotSupportedException("No office is available: the document cannot be stored to " + sURL);
        }

        /// <summary>
        /// Any service name gives a plain object here, unlike a real document's factory, which
        /// creates the named shape or object.
        /// </summary>
        public object createInstance(string aServiceSpecifier)
        {
            return new object();
        }
    }

    /// <summary>The draw pages: one.</summary>
    internal class MemoryDrawPages : XDrawPages
    {
        public int getCount()
        {
            return 1;
        }

        public Any getByIndex(int Index)
        {
            if (Index != 0)
            {
                throw new ArgumentOutOfRangeException("Index");
            }
            return new Any(typeof(XDrawPage), new MemoryDrawPage());
        }
    }

    /// <summary>A draw page without shapes.</summary>
    internal class MemoryDrawPage : XDrawPage
    {
        public int getCount()
        {
            return 0;
        }

        public Any getByIndex(int Index)
        {
            throw new ArgumentOutOfRangeException("Index");
        }
    }

    internal class MemorySheet : XSpreadsheet
    {
        private Dictionary<long, MemoryCell> cells = new Dictionary<long, MemoryCell>();

        /// <summary>
        /// Any column and row are accepted, and a cell is kept once made, so a later read returns
        /// what was written; a real sheet throws IndexOutOfBoundsException for a position outside
        /// it.
        /// </summary>
        public XCell getCellByPosition(int nColumn, int nRow)
        {
            long key = (long)nRow * 100000 + nColumn;
            MemoryCell cell;
            if (!cells.TryGetValue(key, out cell))
            {
                cell = new MemoryCell();
                cells[key] = cell;
            }
            return cell;
        }
    }

    /// <summary>A cell: its formula is the text or number written to it.</summary>
    internal class MemoryCell : XCell, XText
    {
        private string formula = "";

        public string getFormula()
        {
            return formula;
        }

        public void setValue(double nValue)
        {
            formula = nValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        public void setString(string aString)
        {
            formula = aString;
        }
    }
}

namespace unoidl.com.sun.star.uno
{
    public interface XComponentContext
    {
        XMultiServiceFactory getServiceManager();
    }
}

namespace unoidl.com.sun.star.beans
{
    public class PropertyValue
    {
        public string Name;
        public global::uno.Any Value;
    }

    public interface XPropertySet
    {
        global::uno.Any getPropertyValue(string PropertyName);
        void setPropertyValue(string aPropertyName, global::uno.Any aValue);
    }
}

namespace unoidl.com.sun.star.lang
{
    public interface XMultiServiceFactory
    {
        object createInstance(string aServiceSpecifier);
    }

    public interface XComponent
    {
        void dispose();
    }
}

namespace unoidl.com.sun.star.frame
{
    public interface XComponentLoader
    {
        XComponent loadComponentFromURL(string URL, string TargetFrameName, int SearchFlags, PropertyValue[] Arguments);
    }

    public interface XStorable2
    {
        void storeToURL(string sURL, PropertyValue[] lArguments);
    }
}

namespace unoidl.com.sun.star.container
{
    public interface XIndexAccess
    {
        int getCount();
        global::uno.Any getByIndex(int Index);
    }
}

namespace unoidl.com.sun.star.sheet
{
    public interface XSpreadsheetDocument
    {
        XSpreadsheets getSheets();
    }

    public interface XSpreadsheets
    {
    }

    public interface XSpreadsheet
    {
        XCell getCellByPosition(int nColumn, int nRow);
    }
}

namespace unoidl.com.sun.star.table
{
    public interface XCell
    {
        string getFormula();
        void setValue(double nValue);
    }
}

namespace unoidl.com.sun.star.text
{
    public interface XText
    {
        void setString(string aString);
    }
}

namespace unoidl.com.sun.star.drawing
{
    public interface XDrawPagesSupplier
    {
        XDrawPages getDrawPages();
    }

    public interface XDrawPages
    {
        int getCount();
        global::uno.Any getByIndex(int Index);
    }

    public interface XDrawPage
    {
        int getCount();
        global::uno.Any getByIndex(int Index);
    }

    public interface XShape
    {
    }
}

namespace unoidl.com.sun.star.graphic
{
    public interface XGraphicProvider
    {
        XGraphic queryGraphic(PropertyValue[] MediaProperties);
    }

    public interface XGraphic
    {
    }
}
