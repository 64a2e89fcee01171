using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using WRTUClient;
using WRTUClient.Forms;
using WRTUClient.Helpers;
using Xunit;

namespace WRTU.Tests
{
	public class ClientTests
	{
		[Fact]
		public void MainWindowAndResourceScreensOpen()
		{
			using (var main = new FormMain())
			using (var read = new FormReadLoggedData())
			using (var export = new FormExportData(null))
			{
				main.Show();
				read.Show();
				export.Show();
				Application.DoEvents();
				Assert.NotNull(main.Icon);
				Assert.NotNull(export.Icon);
				Assert.Equal("http://127.0.0.1:8765/wrtu/SoftwareVersion.xml", Program.ResManager.GetString("SoftwareUpdateInfoUrl"));
			}
		}

		[Fact]
		public void TagItemComparerSortsNumbersByValueTextByOrdinalAndReverses()
		{
			var a = new ListViewItem(new[] { "10", "beta" });
			var b = new ListViewItem(new[] { "9", "alpha" });
			Assert.True(new TagItemComparer(0, SortOrder.Ascending, "#").Compare(a, b) > 0);
			Assert.True(new TagItemComparer(0, SortOrder.Descending, "#").Compare(a, b) < 0);
			Assert.True(new TagItemComparer(1, SortOrder.Ascending, "Name").Compare(a, b) > 0);
			Assert.True(new TagItemComparer(1, SortOrder.Descending, "Name").Compare(a, b) < 0);
		}

		[Fact]
		public void ConnectionItemReadsItsFieldsFromXml()
		{
			var item = new ConnectionItem(XElement.Parse("<Connection><Name>127.0.0.1:5020</Name><Info><DeviceName>Pump 1</DeviceName></Info><DeviceID>3</DeviceID></Connection>"));
			var row = item.GetIPAddressListItem();
			Assert.Equal(new[] { "127.0.0.1:5020", "Pump 1", "3" }, new[] { row.Text, row.SubItems[1].Text, row.SubItems[2].Text });
		}
	}
}
