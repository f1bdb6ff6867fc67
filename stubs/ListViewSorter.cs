// Stand-in for the ListViewColumnSorter sample class (namespace ListViewSorter): sorts ListView items by the text of one column, case-insensitively.
using System.Collections;
using System.Windows.Forms;

namespace ListViewSorter
{
    public class ListViewColumnSorter : IComparer
    {
        private CaseInsensitiveComparer comparer = new CaseInsensitiveComparer();

        public ListViewColumnSorter()
        {
            SortColumn = 0;
            Order = SortOrder.None;
        }

        /// <summary>The column whose text is compared.</summary>
        public int SortColumn { get; set; }

        /// <summary>Ascending, Descending, or None (every pair compares equal).</summary>
        public SortOrder Order { get; set; }

        public int Compare(object x, object y)
        {
            ListViewItem itemX = (ListViewItem)x;
            ListViewItem itemY = (ListViewItem)y;
            int result = comparer.Compare(itemX.SubItems[SortColumn].Text, itemY.SubItems[SortColumn].Text);
            if (Order == SortOrder.Ascending)
            {
                return result;
            }
            if (Order == SortOrder.Descending)
            {
                return -result;
            }
            return 0;
        }
    }
}
