/*
 * Compares ListView rows by the text of one subitem column. Columns 6, 7 and 8 are parsed as IP
 * addresses and compared as numbers, the others as text, and descending order negates the result.
 */
using System.Collections;
using System.Net;
using System.Linq;
using System.Windows.Forms;
using System;

namespace NovaFinder
{
  class ListViewColumnSorter : IComparer
  {
    private int column;
    private SortOrder order;
    public ListViewColumnSorter()
    {
      // Initialize the column to '1'.
      column = 1;
      // Initialize the sort order to 'ascending'.
      order = SortOrder.Ascending;
    }

    public ListViewColumnSorter(int column, SortOrder order)
    {
      this.column = column;
      this.order = order;
    }
    public int Compare(object x, object y)
    {
      int result;
      // Every item needs a subitem at this index.
      string a = ((ListViewItem)x).SubItems[column].Text;
      string b = ((ListViewItem)y).SubItems[column].Text;

      if(column == 6 || column == 7 || column == 8)
      {
        var a_ip = BitConverter.ToUInt32(IPAddress.Parse(a).GetAddressBytes().Reverse().ToArray(), 0);
        var b_ip = BitConverter.ToUInt32(IPAddress.Parse(b).GetAddressBytes().Reverse().ToArray(), 0);

        result = a_ip.CompareTo(b_ip);
      }
      else
      {
        result = string.Compare(a, b);
      }
      
      if (order == SortOrder.Descending)
      {
        result *= -1;
      }

      return result;
    }
  }
}
