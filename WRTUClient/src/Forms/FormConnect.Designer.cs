namespace WRTUClient.Forms
{
	partial class FormConnect
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._grpSerialPorts = new System.Windows.Forms.ListViewGroup("Serial ports", System.Windows.Forms.HorizontalAlignment.Left);
			this._grpTcp = new System.Windows.Forms.ListViewGroup("Saved TCP connections", System.Windows.Forms.HorizontalAlignment.Left);
			this._ctrlConnectionList = new System.Windows.Forms.ListView();
			this._colName = new System.Windows.Forms.ColumnHeader();
			this._colDeviceName = new System.Windows.Forms.ColumnHeader();
			this._colDeviceId = new System.Windows.Forms.ColumnHeader();
			this._ctrlUseTcp = new System.Windows.Forms.RadioButton();
			this._ctrlUseSerial = new System.Windows.Forms.RadioButton();
			this._ctrlAddressLabel = new System.Windows.Forms.Label();
			this._ctrlAddress = new System.Windows.Forms.TextBox();
			this._ctrlPortLabel = new System.Windows.Forms.Label();
			this._ctrlPort = new System.Windows.Forms.NumericUpDown();
			this._ctrlSerialPortLabel = new System.Windows.Forms.Label();
			this._ctrlSerialPort = new System.Windows.Forms.ComboBox();
			this._ctrlBaudRateLabel = new System.Windows.Forms.Label();
			this._ctrlBaudRate = new System.Windows.Forms.ComboBox();
			this._ctrlRtuLabel = new System.Windows.Forms.Label();
			this._ctrlRtu = new System.Windows.Forms.NumericUpDown();
			this._btnConnect = new System.Windows.Forms.Button();
			this._btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this._ctrlPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._ctrlRtu)).BeginInit();
			this.SuspendLayout();
			// 
			// _ctrlConnectionList
			// 
			this._ctrlConnectionList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this._colName,
			this._colDeviceName,
			this._colDeviceId});
			this._ctrlConnectionList.FullRowSelect = true;
			this._ctrlConnectionList.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
			this._grpSerialPorts,
			this._grpTcp});
			this._ctrlConnectionList.HideSelection = false;
			this._ctrlConnectionList.Location = new System.Drawing.Point(12, 12);
			this._ctrlConnectionList.MultiSelect = false;
			this._ctrlConnectionList.Name = "_ctrlConnectionList";
			this._ctrlConnectionList.Size = new System.Drawing.Size(400, 160);
			this._ctrlConnectionList.TabIndex = 0;
			this._ctrlConnectionList.UseCompatibleStateImageBehavior = false;
			this._ctrlConnectionList.View = System.Windows.Forms.View.Details;
			this._ctrlConnectionList.SelectedIndexChanged += new System.EventHandler(this.ConnectionList_OnSelectedIndexChanged);
			this._ctrlConnectionList.DoubleClick += new System.EventHandler(this.ConnectionList_OnDoubleClick);
			// 
			// _colName
			// 
			this._colName.Text = "Connection";
			this._colName.Width = 180;
			// 
			// _colDeviceName
			// 
			this._colDeviceName.Text = "Device";
			this._colDeviceName.Width = 150;
			// 
			// _colDeviceId
			// 
			this._colDeviceId.Text = "RTU";
			this._colDeviceId.Width = 50;
			// 
			// _ctrlUseTcp
			// 
			this._ctrlUseTcp.Checked = true;
			this._ctrlUseTcp.Location = new System.Drawing.Point(12, 182);
			this._ctrlUseTcp.Name = "_ctrlUseTcp";
			this._ctrlUseTcp.Size = new System.Drawing.Size(100, 20);
			this._ctrlUseTcp.TabIndex = 1;
			this._ctrlUseTcp.TabStop = true;
			this._ctrlUseTcp.Text = "TCP";
			this._ctrlUseTcp.CheckedChanged += new System.EventHandler(this.OnConnectionTypeChanged);
			// 
			// _ctrlAddressLabel
			// 
			this._ctrlAddressLabel.Location = new System.Drawing.Point(30, 208);
			this._ctrlAddressLabel.Name = "_ctrlAddressLabel";
			this._ctrlAddressLabel.Size = new System.Drawing.Size(70, 20);
			this._ctrlAddressLabel.Text = "Address";
			// 
			// _ctrlAddress
			// 
			this._ctrlAddress.Location = new System.Drawing.Point(100, 206);
			this._ctrlAddress.Name = "_ctrlAddress";
			this._ctrlAddress.Size = new System.Drawing.Size(150, 20);
			this._ctrlAddress.TabIndex = 2;
			this._ctrlAddress.Text = "127.0.0.1";
			// 
			// _ctrlPortLabel
			// 
			this._ctrlPortLabel.Location = new System.Drawing.Point(260, 208);
			this._ctrlPortLabel.Name = "_ctrlPortLabel";
			this._ctrlPortLabel.Size = new System.Drawing.Size(40, 20);
			this._ctrlPortLabel.Text = "Port";
			// 
			// _ctrlPort
			// 
			this._ctrlPort.Location = new System.Drawing.Point(300, 206);
			this._ctrlPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
			this._ctrlPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this._ctrlPort.Name = "_ctrlPort";
			this._ctrlPort.Size = new System.Drawing.Size(80, 20);
			this._ctrlPort.TabIndex = 3;
			this._ctrlPort.Value = new decimal(new int[] { 502, 0, 0, 0 });
			// 
			// _ctrlUseSerial
			// 
			this._ctrlUseSerial.Location = new System.Drawing.Point(12, 236);
			this._ctrlUseSerial.Name = "_ctrlUseSerial";
			this._ctrlUseSerial.Size = new System.Drawing.Size(100, 20);
			this._ctrlUseSerial.TabIndex = 4;
			this._ctrlUseSerial.Text = "Serial port";
			// 
			// _ctrlSerialPortLabel
			// 
			this._ctrlSerialPortLabel.Location = new System.Drawing.Point(30, 262);
			this._ctrlSerialPortLabel.Name = "_ctrlSerialPortLabel";
			this._ctrlSerialPortLabel.Size = new System.Drawing.Size(70, 20);
			this._ctrlSerialPortLabel.Text = "Port";
			// 
			// _ctrlSerialPort
			// 
			this._ctrlSerialPort.Location = new System.Drawing.Point(100, 260);
			this._ctrlSerialPort.Name = "_ctrlSerialPort";
			this._ctrlSerialPort.Size = new System.Drawing.Size(150, 21);
			this._ctrlSerialPort.TabIndex = 5;
			// 
			// _ctrlBaudRateLabel
			// 
			this._ctrlBaudRateLabel.Location = new System.Drawing.Point(260, 262);
			this._ctrlBaudRateLabel.Name = "_ctrlBaudRateLabel";
			this._ctrlBaudRateLabel.Size = new System.Drawing.Size(40, 20);
			this._ctrlBaudRateLabel.Text = "Baud";
			// 
			// _ctrlBaudRate
			// 
			this._ctrlBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._ctrlBaudRate.Items.AddRange(new object[] {
			"9600",
			"19200",
			"38400",
			"57600",
			"115200"});
			this._ctrlBaudRate.Location = new System.Drawing.Point(300, 260);
			this._ctrlBaudRate.Name = "_ctrlBaudRate";
			this._ctrlBaudRate.Size = new System.Drawing.Size(80, 21);
			this._ctrlBaudRate.TabIndex = 6;
			// 
			// _ctrlRtuLabel
			// 
			this._ctrlRtuLabel.Location = new System.Drawing.Point(12, 296);
			this._ctrlRtuLabel.Name = "_ctrlRtuLabel";
			this._ctrlRtuLabel.Size = new System.Drawing.Size(88, 20);
			this._ctrlRtuLabel.Text = "RTU id";
			// 
			// _ctrlRtu
			// 
			this._ctrlRtu.Location = new System.Drawing.Point(100, 294);
			this._ctrlRtu.Maximum = new decimal(new int[] { 247, 0, 0, 0 });
			this._ctrlRtu.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this._ctrlRtu.Name = "_ctrlRtu";
			this._ctrlRtu.Size = new System.Drawing.Size(60, 20);
			this._ctrlRtu.TabIndex = 7;
			this._ctrlRtu.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// _btnConnect
			// 
			this._btnConnect.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._btnConnect.Location = new System.Drawing.Point(230, 330);
			this._btnConnect.Name = "_btnConnect";
			this._btnConnect.Size = new System.Drawing.Size(88, 29);
			this._btnConnect.TabIndex = 8;
			this._btnConnect.Text = "Connect";
			this._btnConnect.UseVisualStyleBackColor = true;
			// 
			// _btnCancel
			// 
			this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btnCancel.Location = new System.Drawing.Point(324, 330);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new System.Drawing.Size(88, 29);
			this._btnCancel.TabIndex = 9;
			this._btnCancel.Text = "Cancel";
			this._btnCancel.UseVisualStyleBackColor = true;
			// 
			// FormConnect
			// 
			this.AcceptButton = this._btnConnect;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new System.Drawing.Size(424, 371);
			this.Controls.Add(this._ctrlConnectionList);
			this.Controls.Add(this._ctrlUseTcp);
			this.Controls.Add(this._ctrlAddressLabel);
			this.Controls.Add(this._ctrlAddress);
			this.Controls.Add(this._ctrlPortLabel);
			this.Controls.Add(this._ctrlPort);
			this.Controls.Add(this._ctrlUseSerial);
			this.Controls.Add(this._ctrlSerialPortLabel);
			this.Controls.Add(this._ctrlSerialPort);
			this.Controls.Add(this._ctrlBaudRateLabel);
			this.Controls.Add(this._ctrlBaudRate);
			this.Controls.Add(this._ctrlRtuLabel);
			this.Controls.Add(this._ctrlRtu);
			this.Controls.Add(this._btnConnect);
			this.Controls.Add(this._btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormConnect";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Connect";
			((System.ComponentModel.ISupportInitialize)(this._ctrlPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._ctrlRtu)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ListViewGroup _grpSerialPorts;
		private System.Windows.Forms.ListViewGroup _grpTcp;
		private System.Windows.Forms.ListView _ctrlConnectionList;
		private System.Windows.Forms.ColumnHeader _colName;
		private System.Windows.Forms.ColumnHeader _colDeviceName;
		private System.Windows.Forms.ColumnHeader _colDeviceId;
		private System.Windows.Forms.RadioButton _ctrlUseTcp;
		private System.Windows.Forms.RadioButton _ctrlUseSerial;
		private System.Windows.Forms.Label _ctrlAddressLabel;
		private System.Windows.Forms.TextBox _ctrlAddress;
		private System.Windows.Forms.Label _ctrlPortLabel;
		private System.Windows.Forms.NumericUpDown _ctrlPort;
		private System.Windows.Forms.Label _ctrlSerialPortLabel;
		private System.Windows.Forms.ComboBox _ctrlSerialPort;
		private System.Windows.Forms.Label _ctrlBaudRateLabel;
		private System.Windows.Forms.ComboBox _ctrlBaudRate;
		private System.Windows.Forms.Label _ctrlRtuLabel;
		private System.Windows.Forms.NumericUpDown _ctrlRtu;
		private System.Windows.Forms.Button _btnConnect;
		private System.Windows.Forms.Button _btnCancel;
	}
}
