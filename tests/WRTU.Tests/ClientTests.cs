/*
 * Drives the WinForms client's main window against the device stub that StubFixture shares among
 * the tests: the connection state in the status strip, writing a configuration to the device and
 * reading it back through files, the saved connections list, and the tag list's sort comparer.
 * xUnit builds a new instance of the class for every test, so each test gets its own empty
 * connections file through the constructor. As a result, LoadConnections sees only the connections
 * that the current test made.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using GalroRa.WRTUDevice;
using WRTUClient;
using WRTUClient.Forms;
using WRTUClient.Helpers;
using Xunit;

namespace WRTU.Tests
{
	public class ClientTests : IClassFixture<StubFixture>
	{
		private readonly StubFixture _Fx;

		public ClientTests(StubFixture Fx)
		{
			_Fx = Fx;
			// ConnectionsFilePath is static. A fresh folder named by a new GUID keeps the
			// connections saved by one test out of the asserts of another.
			FormMain.ConnectionsFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Connections.xml");
		}

		private static string[] Column(FormMain Main, int Index)
		{
			// Reads one column of the main window's only ListView as text, chosen by sub-item
			// index. Single throws if the form's Controls hold no ListView or hold more than one.
			return Main.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => i.SubItems[Index].Text).ToArray();
		}

		private static string State(FormMain Main)
		{
			// The first item of the status strip holds the connection state text, which the tests
			// compare with Online and Offline.
			return Main.Controls.OfType<StatusStrip>().Single().Items[0].Text;
		}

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
		public void MainWindowConnectsWritesAndReadsTheConfiguration()
		{
			var cfg = new DeviceConfiguration();
			cfg.DeviceInfo.Name = "Pump station";
			cfg.AddTag(new TagConfig() { Name = "Level", Type = 0, Addr = 30001, LogPeriod = 60, Units1 = "m" });
			cfg.AddTag(new TagConfig() { Name = "Pump", Type = 2, Addr = 10001, LogPeriod = 10, Units1 = "" });
			string file = Path.GetTempFileName(), empty = Path.GetTempFileName(), saved = Path.GetTempFileName();
			cfg.SaveToFile(file, "test");
			new DeviceConfiguration().SaveToFile(empty, "test");

			using (var main = new FormMain())
			{
				main.ConnectTcp("127.0.0.1", _Fx.Device.TcpPort, 1);
				Assert.Equal("Online", State(main));
				main.OpenConfigFile(file);
				main.WriteConfiguration();
				// The empty file blanks the tag list, so after ReadConfiguration the list can only
				// have been filled from the device.
				main.OpenConfigFile(empty);
				Assert.Empty(Column(main, 1));
				main.ReadConfiguration();
				Assert.Equal(new[] { "Level", "Pump" }, Column(main, 1));
				// Tag types 0 and 2 show as AI and DI in the type column.
				Assert.Equal(new[] { "AI", "DI" }, Column(main, 2));
				// Saving the read configuration, switching to the empty file and reopening the
				// saved file checks that what was read survives a file round trip.
				main.SaveConfigFile(saved);
				main.OpenConfigFile(empty);
				main.OpenConfigFile(saved);
				Assert.Equal(new[] { "30001", "10001" }, Column(main, 3));
				main.Disconnect();
				Assert.Equal("Offline", State(main));
			}
			// A successful connect leaves exactly one saved entry, named host:port and holding the
			// device id as text.
			var item = FormMain.LoadConnections().Single();
			Assert.Equal(new[] { "127.0.0.1:" + _Fx.Device.TcpPort, "1" }, new[] { item.Name, item.DeviceID });
		}

		[Fact]
		public void FailedConnectLeavesTheClientOfflineAndSavesNoConnection()
		{
			// Port 0 lets the operating system pick a free port. Stopping the listener at once
			// leaves a port where nothing listens, so the connect fails.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			using (var main = new FormMain())
			{
				Assert.ThrowsAny<Exception>(() => main.ConnectTcp("127.0.0.1", port, 1));
				Assert.Equal("Offline", State(main));
			}
			Assert.Empty(FormMain.LoadConnections());
		}

		[Fact]
		public void SerialConnectToAnIdNobodyAnswersTimesOutAndLeavesTheClientOffline()
		{
			using (var pty = new StubFixture.Pty(_Fx.Device.RtuPort))
			using (var main = new FormMain())
			{
				// No device answers id 2 on this serial link, so the request runs out its timeout.
				Assert.Throws<TimeoutException>(() => main.ConnectSerial(pty.Link, 9600, 2));
				Assert.Equal("Offline", State(main));
			}
		}

		[Fact]
		public void TagItemComparerSortsNumbersByValueTextByOrdinalAndReverses()
		{
			var a = new ListViewItem(new[] { "10", "beta" });
			var b = new ListViewItem(new[] { "9", "alpha" });
			// Column 0 compares "10" and "9" as numbers (10 > 9) even though "10" comes first as
			// text. Descending reverses the sign, and column 1 compares "beta" and "alpha" as
			// text.
			Assert.True(new TagItemComparer(0, SortOrder.Ascending, "#").Compare(a, b) > 0);
			Assert.True(new TagItemComparer(0, SortOrder.Descending, "#").Compare(a, b) < 0);
			Assert.True(new TagItemComparer(1, SortOrder.Ascending, "Name").Compare(a, b) > 0);
			// The parameterless comparer puts a before b, the opposite of the numeric ascending
			// result above.
			Assert.True(new TagItemComparer().Compare(a, b) < 0);
			// A blank cell sorts as 0, the same way round from either side.
			var blank = new ListViewItem(new[] { "", "" });
			Assert.True(new TagItemComparer(0, SortOrder.Ascending, "Address").Compare(blank, b) < 0);
			Assert.True(new TagItemComparer(0, SortOrder.Ascending, "Address").Compare(b, blank) > 0);
		}
	}
}
