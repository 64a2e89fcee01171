/*
 * Lists the machine's serial ports and the saved TCP connections in one grouped list; picking an
 * entry copies its settings into the manual fields below it. The two radio buttons switch which
 * set of fields is enabled. The caller shows the dialog modally and, on OK, reads the typed or
 * copied values back through the read-only properties.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using WRTUClient.Helpers;

namespace WRTUClient.Forms
{
	/// <summary>
	/// Picks a connection: the machine's serial ports and the saved TCP connections, or typed-in
	/// address/port or serial port/baud rate, with the device's RTU id.
	/// </summary>
	public partial class FormConnect : Form
	{
		public bool UseTcp { get { return _ctrlUseTcp.Checked; } }
		public string Address { get { return _ctrlAddress.Text.Trim(); } }
		public int Port { get { return (int)_ctrlPort.Value; } }
		public string SerialPortName { get { return _ctrlSerialPort.Text.Trim(); } }
		/// <summary>
		/// Never fails on empty text, because the combo is a DropDownList of numbers and the
		/// constructor selects 9600.
		/// </summary>
		public int BaudRate { get { return int.Parse(_ctrlBaudRate.Text); } }
		/// <summary>
		/// The cast cannot overflow, because the up-down control only holds 1 to 247.
		/// </summary>
		public byte Rtu { get { return (byte)_ctrlRtu.Value; } }

		public FormConnect(List<ConnectionItem> SavedConnections)
		{
			InitializeComponent();

			foreach (string name in SerialPort.GetPortNames())
			{
				var item = new ConnectionItem() { Name = name }.GetSerialPortListItem();
				item.Group = _grpSerialPorts;
				_ctrlConnectionList.Items.Add(item);
				_ctrlSerialPort.Items.Add(name);
			}
			foreach (var connection in SavedConnections)
			{
				var item = connection.GetIPAddressListItem();
				item.Group = _grpTcp;
				_ctrlConnectionList.Items.Add(item);
			}
			_ctrlBaudRate.SelectedItem = "9600";
			// Called once by hand because CheckedChanged only fires on a change, and TCP starts
			// checked, so the serial fields would otherwise stay enabled.
			OnConnectionTypeChanged(this, EventArgs.Empty);
		}

		private void OnConnectionTypeChanged(object sender, EventArgs e)
		{
			_ctrlAddress.Enabled = _ctrlPort.Enabled = _ctrlUseTcp.Checked;
			_ctrlSerialPort.Enabled = _ctrlBaudRate.Enabled = !_ctrlUseTcp.Checked;
		}

		private void ConnectionList_OnSelectedIndexChanged(object sender, EventArgs e)
		{
			if (_ctrlConnectionList.SelectedItems.Count == 0) return;
			var item = _ctrlConnectionList.SelectedItems[0];
			// Relies on every list item's Tag holding the ConnectionItem it was built from.
			var connection = (ConnectionItem)item.Tag;
			if (item.Group == _grpTcp)
			{
				// Saved as "address:port".
				int colon = connection.Name.LastIndexOf(':');
				_ctrlUseTcp.Checked = true;
				_ctrlAddress.Text = connection.Name.Substring(0, colon);
				_ctrlPort.Value = int.Parse(connection.Name.Substring(colon + 1));
				_ctrlRtu.Value = byte.Parse(connection.DeviceID);
			}
			else
			{
				// Checking this radio button unchecks TCP, which raises OnConnectionTypeChanged.
				// The RTU id is left as it was, because serial entries carry no device id here.
				_ctrlUseSerial.Checked = true;
				_ctrlSerialPort.Text = connection.Name;
			}
		}

		private void ConnectionList_OnDoubleClick(object sender, EventArgs e)
		{
			// Setting DialogResult closes the modal dialog, the same way the Connect button does.
			this.DialogResult = DialogResult.OK;
		}
	}
}
