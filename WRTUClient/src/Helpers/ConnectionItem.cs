/*
 * Holds one saved connection entry (name, device name, device ID) that is read from XML and turned
 * into list view rows. The row keeps a link back to the entry.
 */
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;

namespace WRTUClient.Helpers
{
	public class ConnectionItem
	{
		public string Name { get; set; }
		public string DeviceName { get; set; }
		public string DeviceID { get; set; }

		/// <summary>
		/// Builds a three-column row: Name in the main text, then DeviceName and DeviceID as
		/// sub-items. Tag points back to this object so a selected row leads to its entry.
		/// </summary>
		public ListViewItem GetIPAddressListItem()
		{
			var item = new ListViewItem()
			{
				Tag = this,
				Text = Name,
				SubItems = 
				{
					string.Format("{0}", DeviceName),
					string.Format("{0}", DeviceID)
				}
			};

			return item;
		}

		public ListViewItem GetSerialPortListItem()
		{
			var item = new ListViewItem()
			{
				Tag = this,
				Text = Name
			};

			return item;
		}


		public ConnectionItem() { }

		/// <summary>
		/// Each field takes the first matching descendant at any depth. If an element is missing,
		/// FirstOrDefault returns null and reading Value throws.
		/// </summary>
		public ConnectionItem(XElement element)
		{
			Name = element.Descendants("Name").FirstOrDefault().Value;
			DeviceID = element.Descendants("DeviceID").FirstOrDefault().Value;
			DeviceName = element.Descendants("DeviceName").FirstOrDefault().Value;
		}
	}
}
