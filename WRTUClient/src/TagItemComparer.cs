using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WRTUClient.Properties;

using WRTUClient.Helpers;

namespace WRTUClient
{
	namespace Helpers
	{

		/// <summary>
		/// Comparer class for sorting tags in the collection.
		/// </summary>
		internal class TagItemComparer : IComparer
		{
			#region Private member variables.
			/// <summary>
			/// Member variables to track the active col, order of sorting and column header text.
			/// </summary>
			private int col;
			private SortOrder order;
			string header;
			#endregion

			/// <summary>
			/// Constructor for initialzing memeber variables.
			/// </summary>
			public TagItemComparer()
			{
				col = 0;
				order = SortOrder.Ascending;
				header = "";
			}
			public TagItemComparer(int column, SortOrder order, string header)
			{
				col = column;
				this.order = order;
				this.header = header;
			}

			public int Compare(object x, object y)
			{
				int result = -1;
				DateTime dtx = DateTime.MinValue, dty = DateTime.MinValue;
				int intx = 0, inty = 0;
				if (header.Contains("#") || header.Contains("Value") || header.Contains("Address") || header.Contains("RTU") || header.Contains("Log Period"))
				{
					// A cell that is no number counts as 0, on either side alike.
					int.TryParse(((ListViewItem)x).SubItems[col].Text, out intx);
					int.TryParse(((ListViewItem)y).SubItems[col].Text, out inty);
					if (intx < inty) result = -1;
					else if (intx > inty) result = 1;
					else return 0;
				}
				else if (header.Contains("Date") || header.Contains("Time"))
				{
					// A cell that is no date counts as DateTime.MinValue, on either side alike.
					DateTime.TryParse(((ListViewItem)x).SubItems[col].Text, out dtx);
					DateTime.TryParse(((ListViewItem)y).SubItems[col].Text, out dty);
					result = DateTime.Compare(dtx, dty);
				}
				else
				{
					result = String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
				}

				// Parameter selects the order of the query
				if (order == SortOrder.Descending) result *= -1;
				return result;
			}
		}
	}

}
