/*
 * Runs the main window. It connects to a device over Modbus TCP or RTU, reads and writes its
 * configuration, loads and saves it as XML, keeps a list of recent TCP connections and checks for
 * software updates. Device work goes through RunDeviceTask on a pool thread while _IsBusy disables
 * the controls, and results and progress return to the UI through RunOnUi. _DevCfg is the one
 * configuration the tag list shows; it is replaced on connect, read and file open. _Device and
 * _State track the connection and decide which buttons UpdateControls enables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using GalroRa.Modbus;
using GalroRa.WRTUDevice;
using GalroRa.WRTUDevice.Helpers;
using WRTUClient.Forms;
using WRTUClient.Helpers;

namespace WRTUClient
{
	public partial class FormMain : Form
	{
		#region Private members
		/// <summary>
		/// The saved TCP connections, one Connection element per ConnectionItem.
		/// </summary>
		internal static string ConnectionsFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WRTUClient", "Connections.xml");

		/// <summary>
		/// Null while offline. It is set during Connect once the clock write has succeeded.
		/// </summary>
		private Device _Device;
		private DeviceConfiguration _DevCfg;
		private ClientState _State;
		private bool _IsBusy;
		/// <summary>
		/// -1 means no column is sorted yet, so the first click on any column sorts ascending.
		/// </summary>
		private int _SortColumn = -1;
		private SortOrder _SortOrder;
		/// <summary>
		/// Toolbar buttons that work only while connected, and those that work offline too.
		/// </summary>
		private List<ToolStripItem> _OnlineButtons = new List<ToolStripItem>();
		private List<ToolStripItem> _OfflineButtons = new List<ToolStripItem>();
		#endregion Private members

		public FormMain()
		{
			InitializeComponent();
			_DevCfg = new DeviceConfiguration();
			_State = ClientState.Offline;
			// The online buttons need _Device, while the offline buttons need only that no task is
			// running.
			_OnlineButtons.AddRange(new ToolStripItem[] { _btnDisconnect, _btnReadConfig, _btnWriteConfig, _btnDownloadData });
			_OfflineButtons.AddRange(new ToolStripItem[] { _btnOpen, _btnSave, _btnTagAdd, _btnTagEdit, _btnTagDuplicate, _btnTagDelete, _btnTagDeleteAll });
			UpdateControls();
		}

		#region Device operations
		/// <summary>
		/// Connects over Modbus TCP and reads the device (see Connect).
		/// </summary>
		internal void ConnectTcp(string Address, int Port, byte Rtu)
		{
			// Connect throws on failure, so the connection is saved only after a successful
			// connect and configuration read.
			Connect(new ModbusTcpClient(Rtu, Address, Port));

			var item = new ConnectionItem() { Name = string.Format("{0}:{1}", Address, Port), DeviceName = _DevCfg.DeviceInfo.Name, DeviceID = Rtu.ToString() };
			// The saved list is most recent first with no repeated names, so reconnecting to the
			// same host:port moves it to the top.
			var items = LoadConnections().Where(c => c.Name != item.Name).ToList();
			items.Insert(0, item);
			SaveConnections(items);
		}

		/// <summary>
		/// Connects over Modbus RTU on a serial port and reads the device (see Connect).
		/// </summary>
		internal void ConnectSerial(string PortName, int BaudRate, byte Rtu)
		{
			// The TCP client's default timeouts: a device that does not answer ends in a TimeoutException.
			var port = new SerialPort(PortName, BaudRate) { ReadTimeout = 15000, WriteTimeout = 15000 };
			// The port is opened before any client exists, so a failed open throws here with
			// nothing to dispose.
			port.Open();
			Connect(new ModbusRtuClient(port, Rtu));
		}

		/// <summary>
		/// Connects the device, sets its clock and reads its configuration. May run off the UI
		/// thread: the controls are updated through RunOnUi.
		/// </summary>
		private void Connect(IModbusClient Client)
		{
			var device = new Device(Client);
			// The handler is attached before Connect, so reading the configuration reports its
			// steps.
			device.ConfigOperationProgress += Device_OnConfigOperationProgress;
			try
			{
				device.Connect();
				device.WriteDateTime(DateTime.Now);
				// _Device is set before ReadConfiguration. A failure there is undone by the catch,
				// which clears it and disposes the client before rethrowing to RunDeviceTask.
				_Device = device;
				_DevCfg = device.ReadConfiguration();
			}
			catch
			{
				_Device = null;
				Client.Dispose();
				throw;
			}
			// _State changes on the worker thread, but the controls change only in the queued UI
			// action.
			_State = ClientState.Online;
			RunOnUi(() => { FillTagList(); UpdateControls(); });
		}

		internal void Disconnect()
		{
			if (_Device != null)
			{
				_Device.Disconnect();
				_Device.Client.Dispose();
				_Device = null;
			}
			_State = ClientState.Offline;
			RunOnUi(UpdateControls);
		}

		internal void ReadConfiguration()
		{
			// Assumes _Device is set; the Read button is enabled only while online.
			_DevCfg = _Device.ReadConfiguration();
			RunOnUi(() => { FillTagList(); UpdateControls(); });
		}

		internal void WriteConfiguration()
		{
			_Device.WriteConfiguration(_DevCfg);
		}

		/// <summary>
		/// Runs Work off the UI thread with the controls disabled; an error is shown in a message box.
		/// </summary>
		private void RunDeviceTask(string Title, Action Work)
		{
			// The controls are disabled before the task starts, so another click cannot start a
			// second device task.
			_IsBusy = true;
			UpdateControls();
			// The continuation runs whether Work finished or threw. Task.Run wraps the exception
			// in an AggregateException, so the inner message is the one shown.
			Task.Run(Work).ContinueWith(t => RunOnUi(() =>
			{
				_IsBusy = false;
				ShowProgress(null, 0);
				UpdateControls();
				if (t.Exception != null)
				{
					MessageBox.Show(this, t.Exception.InnerException.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}));
		}

		/// <summary>
		/// Runs Action on the UI thread: queued from other threads, at once on the UI thread.
		/// </summary>
		private void RunOnUi(Action Action)
		{
			if (this.InvokeRequired)
			{
				// BeginInvoke does not wait, so the worker thread goes on without waiting for the
				// UI update.
				this.BeginInvoke(Action);
			}
			else
			{
				Action();
			}
		}

		private void Device_OnConfigOperationProgress(object sender, CfgOpProgressEventArgs e)
		{
			string text = string.Format("{0}: {1}", e.Operation, e.State);
			// Item counts replace the state text only while a step with several items is in
			// progress.
			if (e.State == OperationState.InProgress && e.TotalItems > 1)
			{
				text = string.Format("{0}: {1} / {2}", e.Operation, e.CurrentItem, e.TotalItems);
			}
			if (e.State == OperationState.Failed)
			{
				text += " - " + e.ErrorMessage;
			}
			// The bar shows the step's place among the read steps or among the write steps.
			bool read = e.Operation <= ConfigOperation.ReadUserExpressionList;
			// With first 0 and last 9, operation 4 gives (4 - 0 + 1) * 100 / 10 = 50 percent.
			// Operations after ReadUserExpressionList count among the write steps from SetDefaults
			// to SaveCounters.
			int first = read ? 0 : (int)ConfigOperation.SetDefaults, last = read ? (int)ConfigOperation.ReadUserExpressionList : (int)ConfigOperation.SaveCounters;
			RunOnUi(() => ShowProgress(text, ((int)e.Operation - first + 1) * 100 / (last - first + 1)));
		}
		#endregion Device operations

		#region Configuration file
		internal void OpenConfigFile(string PathToFile)
		{
			// The file is loaded into a new object and assigned only when loading succeeds, so a
			// bad file leaves the current configuration in place.
			var cfg = new DeviceConfiguration();
			cfg.LoadFromFile(PathToFile);
			_DevCfg = cfg;
			FillTagList();
		}

		internal void SaveConfigFile(string PathToFile)
		{
			// The application's version is written into the file with the configuration.
			_DevCfg.SaveToFile(PathToFile, Application.ProductVersion);
		}
		#endregion Configuration file

		#region Saved connections
		internal static List<ConnectionItem> LoadConnections()
		{
			// A missing file gives an empty list, while a malformed one throws from
			// XDocument.Load.
			if (!File.Exists(ConnectionsFilePath)) return new List<ConnectionItem>();
			return XDocument.Load(ConnectionsFilePath).Root.Elements("Connection").Select(e => new ConnectionItem(e)).ToList();
		}

		private static void SaveConnections(List<ConnectionItem> Items)
		{
			// The folder is created on the first save, and the whole file is rewritten each time.
			Directory.CreateDirectory(Path.GetDirectoryName(ConnectionsFilePath));
			new XElement("Connections", Items.Select(c => new XElement("Connection",
				new XElement("Name", c.Name), new XElement("DeviceName", c.DeviceName), new XElement("DeviceID", c.DeviceID)))).Save(ConnectionsFilePath);
		}
		#endregion Saved connections

		#region Software update
		private SoftwareUpdater _Updater;

		private void CheckForUpdates_OnClick(object sender, EventArgs e)
		{
			// The menu item stays disabled until the check reports back, so only one check runs at
			// a time.
			_mnuCheckForUpdates.Enabled = false;
			_Updater = new SoftwareUpdater();
			// The callback can arrive on another thread, so the result goes through RunOnUi.
			_Updater.BeginCheckForUpdate((info, data) => RunOnUi(() => OnUpdateChecked(info)), null);
		}

		/// <summary>
		/// Offers a newer version found on the update server and downloads it on yes.
		/// </summary>
		private void OnUpdateChecked(SoftwareInfo Info)
		{
			_mnuCheckForUpdates.Enabled = true;
			const string title = "Check for updates";
			try
			{
				// A failed check rethrows its stored exception, so the catch shows its message.
				if (Info.IsFailed) throw Info.Exception;
				var current = typeof(FormMain).Assembly.GetName().Version;
				// Versions compare part by part, so 1.2.10 counts as newer than 1.2.9.
				if (new Version(Info.Version) <= current)
				{
					MessageBox.Show(this, string.Format("You have the latest version ({0}).", current), title, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				string text = string.Format("Version {0} (released {1}) is available:\n\n{2}\n\nDownload and install it now?",
					Info.Version, Info.ReleaseDate, string.Join("\n", Info.ChangesList.Select(c => "- " + c)));
				if (MessageBox.Show(this, text, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
				_Updater.BeginDownloading((package, data) => RunOnUi(() => OnUpdateDownloaded(package)), null);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Starts the downloaded setup; a failed download or start is shown.
		/// </summary>
		private void OnUpdateDownloaded(UpdatePackageInfo Package)
		{
			// A canceled download ends quietly, without a message.
			if (Package.IsCanceled) return;
			try
			{
				if (Package.IsFailed) throw Package.Exception;
				_Updater.BeginUpdateSetup();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Software update", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion Software update

		#region View
		private void FillTagList()
		{
			_ctrlTagList.BeginUpdate();
			_ctrlTagList.Items.Clear();
			foreach (var tag in _DevCfg.Tags)
			{
				// Each item keeps its TagConfig in Tag, and SelectedTag reads it back from there.
				var item = new ListViewItem(tag.Id.ToString()) { Tag = tag };
				item.SubItems.Add(tag.Name);
				item.SubItems.Add(tag.TypeText);
				item.SubItems.Add(tag.Addr.ToString());
				item.SubItems.Add(tag.LogPeriod.ToString());
				item.SubItems.Add(tag.Units1);
				_ctrlTagList.Items.Add(item);
			}
			_ctrlTagList.EndUpdate();
		}

		private void UpdateControls()
		{
			bool online = _State == ClientState.Online;
			// Connect is enabled only when idle and offline, and the tag list is disabled while a
			// task runs.
			_btnConnect.Enabled = !_IsBusy && !online;
			foreach (var button in _OnlineButtons)
			{
				button.Enabled = !_IsBusy && online;
			}
			foreach (var button in _OfflineButtons)
			{
				button.Enabled = !_IsBusy;
			}
			_ctrlTagList.Enabled = !_IsBusy;
			ShowLoggedRecordsCount();

			_ctrlClientState.Text = _State.ToString();
			// The device fields are read only when online, which is when _Device is set.
			_ctrlDeviceName.Text = online ? _DevCfg.DeviceInfo.Name : "";
			_ctrlHardwareType.Text = online ? _Device.HardwareType.ToString() : "";
			_ctrlFirmwareVersion.Text = online ? "FW " + _Device.FirmwareVersion : "";
			_ctrlLoggerState.Text = online ? "Logger " + _Device.LoggerState : "";
		}

		/// <summary>
		/// Shows a step of a device operation in the status bar; null text hides it.
		/// </summary>
		private void ShowProgress(string Text, int Percent)
		{
			_ctrlProgressText.Text = Text;
			_ctrlProgressBar.Visible = Text != null;
			// The percent is clamped to 0..100, because ProgressBar.Value throws outside its
			// range.
			_ctrlProgressBar.Value = Math.Max(0, Math.Min(100, Percent));
		}
		#endregion View

		#region Event handlers
		private void OpenFile_OnClick(object sender, EventArgs e)
		{
			var ofd = new OpenFileDialog() { Filter = "Configuration files (*.xml)|*.xml|All files (*.*)|*.*" };
			if (ofd.ShowDialog(this) != DialogResult.OK) return;
			try
			{
				OpenConfigFile(ofd.FileName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Open configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void SaveFile_OnClick(object sender, EventArgs e)
		{
			var sfd = new SaveFileDialog() { Filter = "Configuration files (*.xml)|*.xml", DefaultExt = "xml", AddExtension = true };
			if (sfd.ShowDialog(this) != DialogResult.OK) return;
			try
			{
				SaveConfigFile(sfd.FileName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Save configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void Connect_OnClick(object sender, EventArgs e)
		{
			using (var dlg = new FormConnect(LoadConnections()))
			{
				if (dlg.ShowDialog(this) != DialogResult.OK) return;
				// The dialog's values are taken here, on the UI thread.
				byte rtu = dlg.Rtu;
				if (dlg.UseTcp)
				{
					string address = dlg.Address;
					int port = dlg.Port;
					// The lambdas capture locals rather than the dialog, which is disposed when
					// the using ends, before the task reads anything.
					RunDeviceTask("Connect", () => ConnectTcp(address, port, rtu));
				}
				else
				{
					string portName = dlg.SerialPortName;
					int baudRate = dlg.BaudRate;
					RunDeviceTask("Connect", () => ConnectSerial(portName, baudRate, rtu));
				}
			}
		}

		private void Disconnect_OnClick(object sender, EventArgs e)
		{
			// Disconnect runs directly on the UI thread, not through RunDeviceTask.
			Disconnect();
		}

		private void ReadConfig_OnClick(object sender, EventArgs e)
		{
			RunDeviceTask("Read configuration", ReadConfiguration);
		}

		private void WriteConfig_OnClick(object sender, EventArgs e)
		{
			RunDeviceTask("Write configuration", WriteConfiguration);
		}

		private void TagList_OnColumnClick(object sender, ColumnClickEventArgs e)
		{
			// The same column again reverses the order.
			_SortOrder = (e.Column == _SortColumn && _SortOrder == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
			_SortColumn = e.Column;
			_ctrlTagList.ListViewItemSorter = new TagItemComparer(e.Column, _SortOrder, _ctrlTagList.Columns[e.Column].Text);
			_ctrlTagList.Sort();
		}

		private void OnFormClosed(object sender, FormClosedEventArgs e)
		{
			// If a task is still running when the form closes, the device is left connected.
			if (_Device != null && !_IsBusy) Disconnect();
		}
		#endregion Event handlers
	}
}
