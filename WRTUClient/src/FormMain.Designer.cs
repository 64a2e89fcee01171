namespace WRTUClient
{
	partial class FormMain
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
			this._ctrlToolBar = new System.Windows.Forms.ToolStrip();
			this._btnOpen = new System.Windows.Forms.ToolStripButton();
			this._btnSave = new System.Windows.Forms.ToolStripButton();
			this._ctrlToolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this._btnConnect = new System.Windows.Forms.ToolStripButton();
			this._btnDisconnect = new System.Windows.Forms.ToolStripButton();
			this._btnReadConfig = new System.Windows.Forms.ToolStripButton();
			this._btnWriteConfig = new System.Windows.Forms.ToolStripButton();
			this._btnTagAdd = new System.Windows.Forms.ToolStripButton();
			this._btnTagEdit = new System.Windows.Forms.ToolStripButton();
			this._btnTagDuplicate = new System.Windows.Forms.ToolStripButton();
			this._btnTagDelete = new System.Windows.Forms.ToolStripButton();
			this._btnTagDeleteAll = new System.Windows.Forms.ToolStripButton();
			this._btnDownloadData = new System.Windows.Forms.ToolStripButton();
			this._btnExportData = new System.Windows.Forms.ToolStripButton();
			this._ctrlTagList = new System.Windows.Forms.ListView();
			this._colNumber = new System.Windows.Forms.ColumnHeader();
			this._colName = new System.Windows.Forms.ColumnHeader();
			this._colType = new System.Windows.Forms.ColumnHeader();
			this._colAddress = new System.Windows.Forms.ColumnHeader();
			this._colLogPeriod = new System.Windows.Forms.ColumnHeader();
			this._colUnits = new System.Windows.Forms.ColumnHeader();
			this._ctrlStatusBar = new System.Windows.Forms.StatusStrip();
			this._ctrlClientState = new System.Windows.Forms.ToolStripStatusLabel();
			this._ctrlDeviceName = new System.Windows.Forms.ToolStripStatusLabel();
			this._ctrlHardwareType = new System.Windows.Forms.ToolStripStatusLabel();
			this._ctrlFirmwareVersion = new System.Windows.Forms.ToolStripStatusLabel();
			this._ctrlLoggerState = new System.Windows.Forms.ToolStripStatusLabel();
			this._ctrlLoggedRecords = new System.Windows.Forms.ToolStripStatusLabel();
			this._ctrlProgressText = new System.Windows.Forms.ToolStripStatusLabel();
			this._ctrlProgressBar = new System.Windows.Forms.ToolStripProgressBar();
			this._ctrlMenu = new System.Windows.Forms.MenuStrip();
			this._mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuCheckForUpdates = new System.Windows.Forms.ToolStripMenuItem();
			this._ctrlToolBar.SuspendLayout();
			this._ctrlStatusBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// _ctrlToolBar
			// 
			this._ctrlToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this._btnOpen,
			this._btnSave,
			this._ctrlToolSeparator1,
			this._btnConnect,
			this._btnDisconnect,
			this._btnReadConfig,
			this._btnWriteConfig,
			this._btnTagAdd,
			this._btnTagEdit,
			this._btnTagDuplicate,
			this._btnTagDelete,
			this._btnTagDeleteAll,
			this._btnDownloadData,
			this._btnExportData});
			this._ctrlToolBar.Location = new System.Drawing.Point(0, 0);
			this._ctrlToolBar.Name = "_ctrlToolBar";
			this._ctrlToolBar.Size = new System.Drawing.Size(1060, 25);
			this._ctrlToolBar.TabIndex = 0;
			// 
			// _btnOpen
			// 
			this._btnOpen.Name = "_btnOpen";
			this._btnOpen.Text = "Open";
			this._btnOpen.ToolTipText = "Open a configuration file";
			this._btnOpen.Click += new System.EventHandler(this.OpenFile_OnClick);
			// 
			// _btnSave
			// 
			this._btnSave.Name = "_btnSave";
			this._btnSave.Text = "Save";
			this._btnSave.ToolTipText = "Save the configuration to a file";
			this._btnSave.Click += new System.EventHandler(this.SaveFile_OnClick);
			// 
			// _btnConnect
			// 
			this._btnConnect.Image = global::WRTUClient.Properties.Resources.Connect;
			this._btnConnect.Name = "_btnConnect";
			this._btnConnect.Text = "Connect";
			this._btnConnect.Click += new System.EventHandler(this.Connect_OnClick);
			// 
			// _btnDisconnect
			// 
			this._btnDisconnect.Image = global::WRTUClient.Properties.Resources.Disconnect;
			this._btnDisconnect.Name = "_btnDisconnect";
			this._btnDisconnect.Text = "Disconnect";
			this._btnDisconnect.Click += new System.EventHandler(this.Disconnect_OnClick);
			// 
			// _btnReadConfig
			// 
			this._btnReadConfig.Name = "_btnReadConfig";
			this._btnReadConfig.Text = "Read";
			this._btnReadConfig.ToolTipText = "Read the configuration from the device";
			this._btnReadConfig.Click += new System.EventHandler(this.ReadConfig_OnClick);
			// 
			// _btnWriteConfig
			// 
			this._btnWriteConfig.Name = "_btnWriteConfig";
			this._btnWriteConfig.Text = "Write";
			this._btnWriteConfig.ToolTipText = "Write the configuration to the device";
			this._btnWriteConfig.Click += new System.EventHandler(this.WriteConfig_OnClick);
			// 
			// _btnTagAdd
			// 
			this._btnTagAdd.Image = global::WRTUClient.Properties.Resources.Tag_Add;
			this._btnTagAdd.Name = "_btnTagAdd";
			this._btnTagAdd.Text = "Add Tag";
			this._btnTagAdd.Click += new System.EventHandler(this.TagAdd_OnClick);
			// 
			// _btnTagEdit
			// 
			this._btnTagEdit.Image = global::WRTUClient.Properties.Resources.Tag_Edit;
			this._btnTagEdit.Name = "_btnTagEdit";
			this._btnTagEdit.Text = "Edit Tag";
			this._btnTagEdit.Click += new System.EventHandler(this.TagEdit_OnClick);
			// 
			// _btnTagDuplicate
			// 
			this._btnTagDuplicate.Name = "_btnTagDuplicate";
			this._btnTagDuplicate.Text = "Duplicate Tag";
			this._btnTagDuplicate.Click += new System.EventHandler(this.TagDuplicate_OnClick);
			// 
			// _btnTagDelete
			// 
			this._btnTagDelete.Image = global::WRTUClient.Properties.Resources.Tag_Delete;
			this._btnTagDelete.Name = "_btnTagDelete";
			this._btnTagDelete.Text = "Delete Tag";
			this._btnTagDelete.Click += new System.EventHandler(this.TagDelete_OnClick);
			// 
			// _btnTagDeleteAll
			// 
			this._btnTagDeleteAll.Image = global::WRTUClient.Properties.Resources.Tag_Delete_All;
			this._btnTagDeleteAll.Name = "_btnTagDeleteAll";
			this._btnTagDeleteAll.Text = "Delete All Tags";
			this._btnTagDeleteAll.Click += new System.EventHandler(this.TagDeleteAll_OnClick);
			// 
			// _btnDownloadData
			// 
			this._btnDownloadData.Image = global::WRTUClient.Properties.Resources.Download_Data;
			this._btnDownloadData.Name = "_btnDownloadData";
			this._btnDownloadData.Text = "Download Data";
			this._btnDownloadData.Click += new System.EventHandler(this.DownloadData_OnClick);
			// 
			// _btnExportData
			// 
			this._btnExportData.Image = global::WRTUClient.Properties.Resources.Export_Data;
			this._btnExportData.Name = "_btnExportData";
			this._btnExportData.Text = "Export Data";
			this._btnExportData.Click += new System.EventHandler(this.ExportData_OnClick);
			// 
			// _ctrlTagList
			// 
			this._ctrlTagList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this._colNumber,
			this._colName,
			this._colType,
			this._colAddress,
			this._colLogPeriod,
			this._colUnits});
			this._ctrlTagList.Dock = System.Windows.Forms.DockStyle.Fill;
			this._ctrlTagList.FullRowSelect = true;
			this._ctrlTagList.GridLines = true;
			this._ctrlTagList.HideSelection = false;
			this._ctrlTagList.Location = new System.Drawing.Point(0, 25);
			this._ctrlTagList.Name = "_ctrlTagList";
			this._ctrlTagList.Size = new System.Drawing.Size(1060, 514);
			this._ctrlTagList.TabIndex = 1;
			this._ctrlTagList.UseCompatibleStateImageBehavior = false;
			this._ctrlTagList.View = System.Windows.Forms.View.Details;
			this._ctrlTagList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.TagList_OnColumnClick);
			this._ctrlTagList.DoubleClick += new System.EventHandler(this.TagEdit_OnClick);
			// 
			// _colNumber
			// 
			this._colNumber.Text = "#";
			this._colNumber.Width = 50;
			// 
			// _colName
			// 
			this._colName.Text = "Name";
			this._colName.Width = 200;
			// 
			// _colType
			// 
			this._colType.Text = "Type";
			this._colType.Width = 160;
			// 
			// _colAddress
			// 
			this._colAddress.Text = "Address";
			this._colAddress.Width = 90;
			// 
			// _colLogPeriod
			// 
			this._colLogPeriod.Text = "Log Period";
			this._colLogPeriod.Width = 90;
			// 
			// _colUnits
			// 
			this._colUnits.Text = "Units";
			this._colUnits.Width = 120;
			// 
			// _ctrlStatusBar
			// 
			this._ctrlStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this._ctrlClientState,
			this._ctrlDeviceName,
			this._ctrlHardwareType,
			this._ctrlFirmwareVersion,
			this._ctrlLoggerState,
			this._ctrlLoggedRecords,
			this._ctrlProgressText,
			this._ctrlProgressBar});
			this._ctrlStatusBar.Location = new System.Drawing.Point(0, 539);
			this._ctrlStatusBar.Name = "_ctrlStatusBar";
			this._ctrlStatusBar.Size = new System.Drawing.Size(1060, 22);
			this._ctrlStatusBar.TabIndex = 2;
			// 
			// _ctrlClientState
			// 
			this._ctrlClientState.Name = "_ctrlClientState";
			this._ctrlClientState.Text = "Offline";
			// 
			// _ctrlDeviceName
			// 
			this._ctrlDeviceName.Name = "_ctrlDeviceName";
			// 
			// _ctrlHardwareType
			// 
			this._ctrlHardwareType.Name = "_ctrlHardwareType";
			// 
			// _ctrlFirmwareVersion
			// 
			this._ctrlFirmwareVersion.Name = "_ctrlFirmwareVersion";
			// 
			// _ctrlLoggerState
			// 
			this._ctrlLoggerState.Name = "_ctrlLoggerState";
			// 
			// _ctrlLoggedRecords
			// 
			this._ctrlLoggedRecords.Name = "_ctrlLoggedRecords";
			// 
			// _ctrlProgressText
			// 
			this._ctrlProgressText.Name = "_ctrlProgressText";
			this._ctrlProgressText.Spring = true;
			this._ctrlProgressText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// _ctrlProgressBar
			// 
			this._ctrlProgressBar.Name = "_ctrlProgressBar";
			this._ctrlProgressBar.Size = new System.Drawing.Size(150, 16);
			this._ctrlProgressBar.Visible = false;
			// 
			// _ctrlMenu
			// 
			this._ctrlMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this._mnuHelp});
			this._ctrlMenu.Name = "_ctrlMenu";
			// 
			// _mnuHelp
			// 
			this._mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this._mnuCheckForUpdates});
			this._mnuHelp.Name = "_mnuHelp";
			this._mnuHelp.Text = "&Help";
			// 
			// _mnuCheckForUpdates
			// 
			this._mnuCheckForUpdates.Name = "_mnuCheckForUpdates";
			this._mnuCheckForUpdates.Text = "Check for &updates...";
			this._mnuCheckForUpdates.Click += new System.EventHandler(this.CheckForUpdates_OnClick);
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1060, 561);
			this.Controls.Add(this._ctrlTagList);
			this.Controls.Add(this._ctrlStatusBar);
			this.Controls.Add(this._ctrlToolBar);
			this.Controls.Add(this._ctrlMenu);
			this.MainMenuStrip = this._ctrlMenu;
			this.Icon = global::WRTUClient.Properties.Resources.WRTU;
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "WRTU Client";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
			this._ctrlToolBar.ResumeLayout(false);
			this._ctrlToolBar.PerformLayout();
			this._ctrlStatusBar.ResumeLayout(false);
			this._ctrlStatusBar.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ToolStrip _ctrlToolBar;
		private System.Windows.Forms.ToolStripButton _btnOpen;
		private System.Windows.Forms.ToolStripButton _btnSave;
		private System.Windows.Forms.ToolStripSeparator _ctrlToolSeparator1;
		private System.Windows.Forms.ToolStripButton _btnConnect;
		private System.Windows.Forms.ToolStripButton _btnDisconnect;
		private System.Windows.Forms.ToolStripButton _btnReadConfig;
		private System.Windows.Forms.ToolStripButton _btnWriteConfig;
		private System.Windows.Forms.ToolStripButton _btnTagAdd;
		private System.Windows.Forms.ToolStripButton _btnTagEdit;
		private System.Windows.Forms.ToolStripButton _btnTagDuplicate;
		private System.Windows.Forms.ToolStripButton _btnTagDelete;
		private System.Windows.Forms.ToolStripButton _btnTagDeleteAll;
		private System.Windows.Forms.ToolStripButton _btnDownloadData;
		private System.Windows.Forms.ToolStripButton _btnExportData;
		private System.Windows.Forms.ListView _ctrlTagList;
		private System.Windows.Forms.ColumnHeader _colNumber;
		private System.Windows.Forms.ColumnHeader _colName;
		private System.Windows.Forms.ColumnHeader _colType;
		private System.Windows.Forms.ColumnHeader _colAddress;
		private System.Windows.Forms.ColumnHeader _colLogPeriod;
		private System.Windows.Forms.ColumnHeader _colUnits;
		private System.Windows.Forms.StatusStrip _ctrlStatusBar;
		private System.Windows.Forms.ToolStripStatusLabel _ctrlClientState;
		private System.Windows.Forms.ToolStripStatusLabel _ctrlDeviceName;
		private System.Windows.Forms.ToolStripStatusLabel _ctrlHardwareType;
		private System.Windows.Forms.ToolStripStatusLabel _ctrlFirmwareVersion;
		private System.Windows.Forms.ToolStripStatusLabel _ctrlLoggerState;
		private System.Windows.Forms.ToolStripStatusLabel _ctrlLoggedRecords;
		private System.Windows.Forms.ToolStripStatusLabel _ctrlProgressText;
		private System.Windows.Forms.ToolStripProgressBar _ctrlProgressBar;
		private System.Windows.Forms.MenuStrip _ctrlMenu;
		private System.Windows.Forms.ToolStripMenuItem _mnuHelp;
		private System.Windows.Forms.ToolStripMenuItem _mnuCheckForUpdates;
	}
}
