namespace WRTUClient
{
    using GalroRa.WinMLib.Controls;

    public partial class FormTagInfo : System.Windows.Forms.Form
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this._btnExpr = new System.Windows.Forms.Button();
            this._ctrlDisplayOnLcd = new System.Windows.Forms.CheckBox();
            this._ctrlEnableLogging = new System.Windows.Forms.CheckBox();
            this._ctrlLogPeriod = new System.Windows.Forms.NumericUpDown();
            this._ctrlTagType = new System.Windows.Forms.ComboBox();
            this._ctrlDataSourceAddr = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this._ctrlTagUnits2 = new System.Windows.Forms.TextBox();
            this._ctrlTagUnits1 = new System.Windows.Forms.TextBox();
            this._ctrlUnitsLabel2 = new System.Windows.Forms.Label();
            this._ctrlUnitsLabel1 = new System.Windows.Forms.Label();
            this._ctrlTagName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this._ctrlValueB = new System.Windows.Forms.NumericUpDown();
            this._ctrlValueA = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._gbAlrmInfo = new System.Windows.Forms.GroupBox();
            this._ctrlBitMapAlarmPanel = new System.Windows.Forms.Panel();
            this._ctrlBitMapAlarmList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this._ctrlLimitAlarmPanel = new System.Windows.Forms.Panel();
            this._ctrlValueChangedPanel = new System.Windows.Forms.Panel();
            this._ctrlValueChangedList = new System.Windows.Forms.ListView();
            this.columnFrom = new System.Windows.Forms.ColumnHeader();
            this.columnTo = new System.Windows.Forms.ColumnHeader();
            this.label11 = new System.Windows.Forms.Label();
            this._ctrlHighHighEnabled = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this._ctrlHighEnabled = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this._ctrlNormalEnabled = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this._ctrlLowEnabled = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this._ctrlLowLowEnabled = new System.Windows.Forms.CheckBox();
            this._ctrlDeadband = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this._ctrlHighHigh = new System.Windows.Forms.NumericUpDown();
            this._ctrlLowLow = new System.Windows.Forms.NumericUpDown();
            this._ctrlLow = new System.Windows.Forms.NumericUpDown();
            this._ctrlHigh = new System.Windows.Forms.NumericUpDown();
            this._ctrlAlarmConditionsList = new System.Windows.Forms.ListBox();
            this._btnSetContacts = new System.Windows.Forms.Button();
            this._btnClearMessage = new System.Windows.Forms.Button();
            this._ctrlExactAlarmValuesPanel = new System.Windows.Forms.Panel();
            this._ctrlAlarmValuesList = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this._btnSetMessage = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this._ctrlAlarmTimeout = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this._ctrlAlarmType = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this._btnAccept = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._ctrlEquationType = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this._ctrlMBValueByteOrder = new System.Windows.Forms.ComboBox();
            this._ctrlMBValueType = new System.Windows.Forms.ComboBox();
            this._ctrlMBRegisterType = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this._ctrlMBRegister = new System.Windows.Forms.TextBox();
            this._ctrlMBRtu = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this._ctrlTagCfgTabs = new System.Windows.Forms.TabControl();
            this._tabGeneral = new System.Windows.Forms.TabPage();
            this._ctrlExtraOptions = new System.Windows.Forms.GroupBox();
            this._tabValuesMap = new System.Windows.Forms.TabPage();
            this._ctrlValueMapItem_ValueEdit = new System.Windows.Forms.TextBox();
            this._ctrlValueMapItem_TextEdit = new System.Windows.Forms.TextBox();
            this._ctrlValueMapList = new GalroRa.WinMLib.Controls.ListViewEx();
            this._colValue = new System.Windows.Forms.ColumnHeader();
            this._colText = new System.Windows.Forms.ColumnHeader();
            this._ctrlEnableVMap = new System.Windows.Forms.CheckBox();
            this._btnDeleteAllVMapitem = new System.Windows.Forms.Button();
            this._btnDeleteVMapitem = new System.Windows.Forms.Button();
            this._btnAddVMapitem = new System.Windows.Forms.Button();
            this._tabBitMap = new System.Windows.Forms.TabPage();
            this._ctrlBitMapList = new GalroRa.WinMLib.Controls.ListViewEx();
            this._colBitPosition = new System.Windows.Forms.ColumnHeader();
            this._colState0 = new System.Windows.Forms.ColumnHeader();
            this._colState1 = new System.Windows.Forms.ColumnHeader();
            this._ctrlBitValue1Edit = new System.Windows.Forms.TextBox();
            this._ctrlBitValue0Edit = new System.Windows.Forms.TextBox();
            this._ctrlEnableBitMap = new System.Windows.Forms.CheckBox();
            this._tabCalibrateAndScaling = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this._ctrlEnableScaling = new System.Windows.Forms.CheckBox();
            this._btnSetZeroScaleCounts = new System.Windows.Forms.Button();
            this._btnSetFullScaleCounts = new System.Windows.Forms.Button();
            this.label26 = new System.Windows.Forms.Label();
            this._ctrlFullScaleCounts = new System.Windows.Forms.NumericUpDown();
            this._ctrlFullScaleOutput = new System.Windows.Forms.NumericUpDown();
            this._ctrlZeroScaleCounts = new System.Windows.Forms.NumericUpDown();
            this._ctrlZeroScaleOutput = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this._ctrlCurrentCounts = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this._tabAlarms = new System.Windows.Forms.TabPage();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlLogPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlValueB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlValueA)).BeginInit();
            this._gbAlrmInfo.SuspendLayout();
            this._ctrlBitMapAlarmPanel.SuspendLayout();
            this._ctrlLimitAlarmPanel.SuspendLayout();
            this._ctrlValueChangedPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlDeadband)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlHighHigh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlLowLow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlLow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlHigh)).BeginInit();
            this._ctrlExactAlarmValuesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlAlarmTimeout)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this._ctrlTagCfgTabs.SuspendLayout();
            this._tabGeneral.SuspendLayout();
            this._tabValuesMap.SuspendLayout();
            this._tabBitMap.SuspendLayout();
            this._tabCalibrateAndScaling.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlFullScaleCounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlFullScaleOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlZeroScaleCounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlZeroScaleOutput)).BeginInit();
            this._tabAlarms.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this._btnExpr);
            this.groupBox3.Controls.Add(this._ctrlDisplayOnLcd);
            this.groupBox3.Controls.Add(this._ctrlEnableLogging);
            this.groupBox3.Controls.Add(this._ctrlLogPeriod);
            this.groupBox3.Controls.Add(this._ctrlTagType);
            this.groupBox3.Controls.Add(this._ctrlDataSourceAddr);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this._ctrlTagUnits2);
            this.groupBox3.Controls.Add(this._ctrlTagUnits1);
            this.groupBox3.Controls.Add(this._ctrlUnitsLabel2);
            this.groupBox3.Controls.Add(this._ctrlUnitsLabel1);
            this.groupBox3.Controls.Add(this._ctrlTagName);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox3.ForeColor = System.Drawing.Color.RoyalBlue;
            this.groupBox3.Location = new System.Drawing.Point(6, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(413, 293);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "General Info";
            // 
            // _btnExpr
            // 
            this._btnExpr.Location = new System.Drawing.Point(367, 143);
            this._btnExpr.Name = "_btnExpr";
            this._btnExpr.Size = new System.Drawing.Size(39, 23);
            this._btnExpr.TabIndex = 8;
            this._btnExpr.Text = "...";
            this._btnExpr.UseVisualStyleBackColor = true;
            this._btnExpr.Visible = false;
            this._btnExpr.Click += new System.EventHandler(this.Expression_OnClick);
            // 
            // _ctrlDisplayOnLcd
            // 
            this._ctrlDisplayOnLcd.AutoSize = true;
            this._ctrlDisplayOnLcd.Checked = true;
            this._ctrlDisplayOnLcd.CheckState = System.Windows.Forms.CheckState.Checked;
            this._ctrlDisplayOnLcd.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ctrlDisplayOnLcd.Location = new System.Drawing.Point(9, 230);
            this._ctrlDisplayOnLcd.Name = "_ctrlDisplayOnLcd";
            this._ctrlDisplayOnLcd.Size = new System.Drawing.Size(150, 24);
            this._ctrlDisplayOnLcd.TabIndex = 7;
            this._ctrlDisplayOnLcd.Text = "Display on LCD";
            this._ctrlDisplayOnLcd.UseVisualStyleBackColor = true;
            this._ctrlDisplayOnLcd.CheckedChanged += new System.EventHandler(this.DisplayOnLcd_OnCheckedChanged);
            // 
            // _ctrlEnableLogging
            // 
            this._ctrlEnableLogging.AutoSize = true;
            this._ctrlEnableLogging.Checked = true;
            this._ctrlEnableLogging.CheckState = System.Windows.Forms.CheckState.Checked;
            this._ctrlEnableLogging.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ctrlEnableLogging.Location = new System.Drawing.Point(9, 179);
            this._ctrlEnableLogging.Name = "_ctrlEnableLogging";
            this._ctrlEnableLogging.Size = new System.Drawing.Size(146, 24);
            this._ctrlEnableLogging.TabIndex = 7;
            this._ctrlEnableLogging.Text = "Enable Logging";
            this._ctrlEnableLogging.UseVisualStyleBackColor = true;
            this._ctrlEnableLogging.CheckedChanged += new System.EventHandler(this.EnableLogging_OnCheckedChanged);
            // 
            // _ctrlLogPeriod
            // 
            this._ctrlLogPeriod.Location = new System.Drawing.Point(134, 203);
            this._ctrlLogPeriod.Name = "_ctrlLogPeriod";
            this._ctrlLogPeriod.Size = new System.Drawing.Size(85, 26);
            this._ctrlLogPeriod.TabIndex = 4;
            this._ctrlLogPeriod.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._ctrlLogPeriod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressLogPeriod);
            this._ctrlLogPeriod.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingLogPeriod);
            // 
            // _ctrlTagType
            // 
            this._ctrlTagType.DropDownHeight = 250;
            this._ctrlTagType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlTagType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._ctrlTagType.FormattingEnabled = true;
            this._ctrlTagType.IntegralHeight = false;
            this._ctrlTagType.Items.AddRange(new object[] {
            "Digital Input [DI]",
            "OPTO-8-DC [DI]",
            "OPTO-9 [DI]",
            "Digital Output [DO]",
            "Analog Input [AI]",
            "Holding Register [HR]",
            "Frequency Counter [FC]",
            "Voltage RMS [VRMS]",
            "RS485 Modbus [MB]",
            "DAQ2543 ADC [DAQ2543]",
            "Pulse Counter [PC]",
            "MaxBotix MB7389",
            "SDI-12"});
            this._ctrlTagType.Location = new System.Drawing.Point(134, 53);
            this._ctrlTagType.Name = "_ctrlTagType";
            this._ctrlTagType.Size = new System.Drawing.Size(273, 28);
            this._ctrlTagType.TabIndex = 2;
            this._ctrlTagType.SelectedIndexChanged += new System.EventHandler(this.TagType_OnSelectedIndexChanged);
            this._ctrlTagType.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingTagType);
            // 
            // _ctrlDataSourceAddr
            // 
            this._ctrlDataSourceAddr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlDataSourceAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._ctrlDataSourceAddr.FormattingEnabled = true;
            this._ctrlDataSourceAddr.Location = new System.Drawing.Point(134, 83);
            this._ctrlDataSourceAddr.Name = "_ctrlDataSourceAddr";
            this._ctrlDataSourceAddr.Size = new System.Drawing.Size(273, 28);
            this._ctrlDataSourceAddr.TabIndex = 3;
            this._ctrlDataSourceAddr.SelectedIndexChanged += new System.EventHandler(this.OnTagAddrSelectedIndexChanged);
            this._ctrlDataSourceAddr.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingTagAddress);
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(6, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 28);
            this.label1.TabIndex = 0;
            this.label1.Text = "Type";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(6, 82);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(112, 28);
            this.label8.TabIndex = 0;
            this.label8.Text = "Address";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label16
            // 
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(225, 199);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(43, 28);
            this.label16.TabIndex = 0;
            this.label16.Text = "sec.";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(6, 199);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(112, 28);
            this.label7.TabIndex = 0;
            this.label7.Text = "Log Period";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlTagUnits2
            // 
            this._ctrlTagUnits2.Location = new System.Drawing.Point(134, 143);
            this._ctrlTagUnits2.MaxLength = 23;
            this._ctrlTagUnits2.Name = "_ctrlTagUnits2";
            this._ctrlTagUnits2.Size = new System.Drawing.Size(273, 26);
            this._ctrlTagUnits2.TabIndex = 6;
            this._ctrlTagUnits2.Visible = false;
            this._ctrlTagUnits2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressUnits);
            this._ctrlTagUnits2.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingUnits2);
            // 
            // _ctrlTagUnits1
            // 
            this._ctrlTagUnits1.Location = new System.Drawing.Point(134, 115);
            this._ctrlTagUnits1.MaxLength = 23;
            this._ctrlTagUnits1.Name = "_ctrlTagUnits1";
            this._ctrlTagUnits1.Size = new System.Drawing.Size(273, 26);
            this._ctrlTagUnits1.TabIndex = 5;
            this._ctrlTagUnits1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressUnits);
            this._ctrlTagUnits1.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingUnits1);
            // 
            // _ctrlUnitsLabel2
            // 
            this._ctrlUnitsLabel2.ForeColor = System.Drawing.Color.Black;
            this._ctrlUnitsLabel2.Location = new System.Drawing.Point(6, 140);
            this._ctrlUnitsLabel2.Name = "_ctrlUnitsLabel2";
            this._ctrlUnitsLabel2.Size = new System.Drawing.Size(112, 28);
            this._ctrlUnitsLabel2.TabIndex = 0;
            this._ctrlUnitsLabel2.Text = "Units";
            this._ctrlUnitsLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._ctrlUnitsLabel2.Visible = false;
            // 
            // _ctrlUnitsLabel1
            // 
            this._ctrlUnitsLabel1.ForeColor = System.Drawing.Color.Black;
            this._ctrlUnitsLabel1.Location = new System.Drawing.Point(6, 109);
            this._ctrlUnitsLabel1.Name = "_ctrlUnitsLabel1";
            this._ctrlUnitsLabel1.Size = new System.Drawing.Size(112, 28);
            this._ctrlUnitsLabel1.TabIndex = 0;
            this._ctrlUnitsLabel1.Text = "Units";
            this._ctrlUnitsLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlTagName
            // 
            this._ctrlTagName.BackColor = System.Drawing.SystemColors.Window;
            this._ctrlTagName.Location = new System.Drawing.Point(134, 24);
            this._ctrlTagName.MaxLength = 31;
            this._ctrlTagName.Name = "_ctrlTagName";
            this._ctrlTagName.Size = new System.Drawing.Size(273, 26);
            this._ctrlTagName.TabIndex = 1;
            this._ctrlTagName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressTagName);
            this._ctrlTagName.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingTagName);
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(6, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 28);
            this.label6.TabIndex = 0;
            this.label6.Text = "Name";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlValueB
            // 
            this._ctrlValueB.DecimalPlaces = 3;
            this._ctrlValueB.Location = new System.Drawing.Point(134, 89);
            this._ctrlValueB.Name = "_ctrlValueB";
            this._ctrlValueB.Size = new System.Drawing.Size(90, 26);
            this._ctrlValueB.TabIndex = 14;
            this._ctrlValueB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._ctrlValueB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress_FloatValue);
            // 
            // _ctrlValueA
            // 
            this._ctrlValueA.DecimalPlaces = 3;
            this._ctrlValueA.Location = new System.Drawing.Point(134, 61);
            this._ctrlValueA.Name = "_ctrlValueA";
            this._ctrlValueA.Size = new System.Drawing.Size(90, 26);
            this._ctrlValueA.TabIndex = 13;
            this._ctrlValueA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._ctrlValueA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress_FloatValue);
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(6, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 28);
            this.label3.TabIndex = 0;
            this.label3.Text = "Value B";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(6, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 28);
            this.label2.TabIndex = 0;
            this.label2.Text = "Value A";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _gbAlrmInfo
            // 
            this._gbAlrmInfo.Controls.Add(this._ctrlBitMapAlarmPanel);
            this._gbAlrmInfo.Controls.Add(this._ctrlLimitAlarmPanel);
            this._gbAlrmInfo.Controls.Add(this._ctrlAlarmConditionsList);
            this._gbAlrmInfo.Controls.Add(this._btnSetContacts);
            this._gbAlrmInfo.Controls.Add(this._btnClearMessage);
            this._gbAlrmInfo.Controls.Add(this._ctrlExactAlarmValuesPanel);
            this._gbAlrmInfo.Controls.Add(this._btnSetMessage);
            this._gbAlrmInfo.Controls.Add(this.label24);
            this._gbAlrmInfo.Controls.Add(this.label17);
            this._gbAlrmInfo.Controls.Add(this._ctrlAlarmTimeout);
            this._gbAlrmInfo.Controls.Add(this.label9);
            this._gbAlrmInfo.Controls.Add(this._ctrlAlarmType);
            this._gbAlrmInfo.Controls.Add(this.label10);
            this._gbAlrmInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._gbAlrmInfo.ForeColor = System.Drawing.Color.RoyalBlue;
            this._gbAlrmInfo.Location = new System.Drawing.Point(6, 6);
            this._gbAlrmInfo.Name = "_gbAlrmInfo";
            this._gbAlrmInfo.Size = new System.Drawing.Size(762, 455);
            this._gbAlrmInfo.TabIndex = 15;
            this._gbAlrmInfo.TabStop = false;
            this._gbAlrmInfo.Text = "Alarm Info";
            // 
            // _ctrlBitMapAlarmPanel
            // 
            this._ctrlBitMapAlarmPanel.Controls.Add(this._ctrlBitMapAlarmList);
            this._ctrlBitMapAlarmPanel.Location = new System.Drawing.Point(6, 95);
            this._ctrlBitMapAlarmPanel.Name = "_ctrlBitMapAlarmPanel";
            this._ctrlBitMapAlarmPanel.Size = new System.Drawing.Size(750, 201);
            this._ctrlBitMapAlarmPanel.TabIndex = 32;
            this._ctrlBitMapAlarmPanel.Visible = false;
            // 
            // _ctrlBitMapAlarmList
            // 
            this._ctrlBitMapAlarmList.CheckBoxes = true;
            this._ctrlBitMapAlarmList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this._ctrlBitMapAlarmList.GridLines = true;
            this._ctrlBitMapAlarmList.Location = new System.Drawing.Point(4, 6);
            this._ctrlBitMapAlarmList.Name = "_ctrlBitMapAlarmList";
            this._ctrlBitMapAlarmList.Size = new System.Drawing.Size(743, 194);
            this._ctrlBitMapAlarmList.TabIndex = 0;
            this._ctrlBitMapAlarmList.UseCompatibleStateImageBehavior = false;
            this._ctrlBitMapAlarmList.View = System.Windows.Forms.View.Details;
            this._ctrlBitMapAlarmList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.BitMapAlarmList_OnItemChecked);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Alarm";
            this.columnHeader1.Width = 59;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Bit";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "0 State";
            this.columnHeader3.Width = 300;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "1 State";
            this.columnHeader4.Width = 300;
            // 
            // _ctrlLimitAlarmPanel
            // 
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlValueChangedPanel);
            this._ctrlLimitAlarmPanel.Controls.Add(this.label11);
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlHighHighEnabled);
            this._ctrlLimitAlarmPanel.Controls.Add(this.label12);
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlHighEnabled);
            this._ctrlLimitAlarmPanel.Controls.Add(this.label13);
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlNormalEnabled);
            this._ctrlLimitAlarmPanel.Controls.Add(this.label14);
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlLowEnabled);
            this._ctrlLimitAlarmPanel.Controls.Add(this.label20);
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlLowLowEnabled);
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlDeadband);
            this._ctrlLimitAlarmPanel.Controls.Add(this.label15);
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlHighHigh);
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlLowLow);
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlLow);
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlHigh);
            this._ctrlLimitAlarmPanel.Location = new System.Drawing.Point(6, 94);
            this._ctrlLimitAlarmPanel.Name = "_ctrlLimitAlarmPanel";
            this._ctrlLimitAlarmPanel.Size = new System.Drawing.Size(291, 201);
            this._ctrlLimitAlarmPanel.TabIndex = 31;
            // 
            // _ctrlValueChangedPanel
            // 
            this._ctrlValueChangedPanel.Controls.Add(this._ctrlValueChangedList);
            this._ctrlValueChangedPanel.Location = new System.Drawing.Point(0, 0);
            this._ctrlValueChangedPanel.Name = "_ctrlValueChangedPanel";
            this._ctrlValueChangedPanel.Size = new System.Drawing.Size(398, 201);
            this._ctrlValueChangedPanel.TabIndex = 31;
            this._ctrlValueChangedPanel.Visible = false;
            // 
            // _ctrlValueChangedList
            // 
            this._ctrlValueChangedList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnFrom,
            this.columnTo});
            this._ctrlValueChangedList.GridLines = true;
            this._ctrlValueChangedList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem(""),
            new System.Windows.Forms.ListViewItem(""),
            new System.Windows.Forms.ListViewItem(""),
            new System.Windows.Forms.ListViewItem("")});
            this._ctrlValueChangedList.LabelEdit = true;
            this._ctrlValueChangedList.Location = new System.Drawing.Point(130, 4);
            this._ctrlValueChangedList.Name = "_ctrlValueChangedList";
            this._ctrlValueChangedList.Size = new System.Drawing.Size(240, 194);
            this._ctrlValueChangedList.TabIndex = 0;
            this._ctrlValueChangedList.UseCompatibleStateImageBehavior = false;
            this._ctrlValueChangedList.View = System.Windows.Forms.View.Details;
            // 
            // columnFrom
            // 
            this.columnFrom.Text = "From";
            this.columnFrom.Width = 109;
            // 
            // columnTo
            // 
            this.columnTo.Text = "To";
            this.columnTo.Width = 126;
            // 
            // label11
            // 
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(6, 11);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(112, 28);
            this.label11.TabIndex = 0;
            this.label11.Text = "Deadband";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlHighHighEnabled
            // 
            this._ctrlHighHighEnabled.AutoSize = true;
            this._ctrlHighHighEnabled.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ctrlHighHighEnabled.Location = new System.Drawing.Point(242, 181);
            this._ctrlHighHighEnabled.Name = "_ctrlHighHighEnabled";
            this._ctrlHighHighEnabled.Size = new System.Drawing.Size(18, 17);
            this._ctrlHighHighEnabled.TabIndex = 27;
            this._ctrlHighHighEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._ctrlHighHighEnabled.UseVisualStyleBackColor = true;
            this._ctrlHighHighEnabled.CheckedChanged += new System.EventHandler(this.HighHighEnable_OnCheckedChanged);
            // 
            // label12
            // 
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(6, 59);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(112, 28);
            this.label12.TabIndex = 0;
            this.label12.Text = "Low-Low";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlHighEnabled
            // 
            this._ctrlHighEnabled.AutoSize = true;
            this._ctrlHighEnabled.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ctrlHighEnabled.Location = new System.Drawing.Point(242, 153);
            this._ctrlHighEnabled.Name = "_ctrlHighEnabled";
            this._ctrlHighEnabled.Size = new System.Drawing.Size(18, 17);
            this._ctrlHighEnabled.TabIndex = 25;
            this._ctrlHighEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._ctrlHighEnabled.UseVisualStyleBackColor = true;
            this._ctrlHighEnabled.CheckedChanged += new System.EventHandler(this.HighEnable_OnCheckedChanged);
            // 
            // label13
            // 
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(6, 87);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(112, 28);
            this.label13.TabIndex = 0;
            this.label13.Text = "Low";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlNormalEnabled
            // 
            this._ctrlNormalEnabled.AutoSize = true;
            this._ctrlNormalEnabled.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ctrlNormalEnabled.Location = new System.Drawing.Point(242, 124);
            this._ctrlNormalEnabled.Name = "_ctrlNormalEnabled";
            this._ctrlNormalEnabled.Size = new System.Drawing.Size(18, 17);
            this._ctrlNormalEnabled.TabIndex = 23;
            this._ctrlNormalEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._ctrlNormalEnabled.UseVisualStyleBackColor = true;
            this._ctrlNormalEnabled.CheckedChanged += new System.EventHandler(this.NormalEnable_OnCheckedChanged);
            // 
            // label14
            // 
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(6, 145);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(112, 28);
            this.label14.TabIndex = 0;
            this.label14.Text = "High";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlLowEnabled
            // 
            this._ctrlLowEnabled.AutoSize = true;
            this._ctrlLowEnabled.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ctrlLowEnabled.Location = new System.Drawing.Point(242, 95);
            this._ctrlLowEnabled.Name = "_ctrlLowEnabled";
            this._ctrlLowEnabled.Size = new System.Drawing.Size(18, 17);
            this._ctrlLowEnabled.TabIndex = 22;
            this._ctrlLowEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._ctrlLowEnabled.UseVisualStyleBackColor = true;
            this._ctrlLowEnabled.CheckedChanged += new System.EventHandler(this.LowEnable_OnCheckedChanged);
            // 
            // label20
            // 
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(6, 117);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(112, 28);
            this.label20.TabIndex = 0;
            this.label20.Text = "Normal";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlLowLowEnabled
            // 
            this._ctrlLowLowEnabled.AutoSize = true;
            this._ctrlLowLowEnabled.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ctrlLowLowEnabled.Location = new System.Drawing.Point(242, 68);
            this._ctrlLowLowEnabled.Name = "_ctrlLowLowEnabled";
            this._ctrlLowLowEnabled.Size = new System.Drawing.Size(18, 17);
            this._ctrlLowLowEnabled.TabIndex = 20;
            this._ctrlLowLowEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._ctrlLowLowEnabled.UseVisualStyleBackColor = true;
            this._ctrlLowLowEnabled.CheckedChanged += new System.EventHandler(this.LowLowEnable_OnCheckedChanged);
            // 
            // _ctrlDeadband
            // 
            this._ctrlDeadband.DecimalPlaces = 3;
            this._ctrlDeadband.Location = new System.Drawing.Point(136, 15);
            this._ctrlDeadband.Name = "_ctrlDeadband";
            this._ctrlDeadband.Size = new System.Drawing.Size(94, 26);
            this._ctrlDeadband.TabIndex = 18;
            this._ctrlDeadband.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._ctrlDeadband.ValueChanged += new System.EventHandler(this.Deadband_OnValueChanged);
            this._ctrlDeadband.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress_OnlyPositiveFloatValue);
            this._ctrlDeadband.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingAlarmData);
            // 
            // label15
            // 
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(6, 173);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(112, 28);
            this.label15.TabIndex = 0;
            this.label15.Text = "High-High";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlHighHigh
            // 
            this._ctrlHighHigh.DecimalPlaces = 3;
            this._ctrlHighHigh.Location = new System.Drawing.Point(136, 177);
            this._ctrlHighHigh.Name = "_ctrlHighHigh";
            this._ctrlHighHigh.Size = new System.Drawing.Size(94, 26);
            this._ctrlHighHigh.TabIndex = 26;
            this._ctrlHighHigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._ctrlHighHigh.ValueChanged += new System.EventHandler(this.HighHigh_OnValueChanged);
            this._ctrlHighHigh.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress_FloatValue);
            this._ctrlHighHigh.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingAlarmData);
            // 
            // _ctrlLowLow
            // 
            this._ctrlLowLow.DecimalPlaces = 3;
            this._ctrlLowLow.Location = new System.Drawing.Point(136, 63);
            this._ctrlLowLow.Name = "_ctrlLowLow";
            this._ctrlLowLow.Size = new System.Drawing.Size(94, 26);
            this._ctrlLowLow.TabIndex = 19;
            this._ctrlLowLow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._ctrlLowLow.ValueChanged += new System.EventHandler(this.LowLow_OnValueChanged);
            this._ctrlLowLow.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress_FloatValue);
            this._ctrlLowLow.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingAlarmData);
            // 
            // _ctrlLow
            // 
            this._ctrlLow.DecimalPlaces = 3;
            this._ctrlLow.Location = new System.Drawing.Point(136, 91);
            this._ctrlLow.Name = "_ctrlLow";
            this._ctrlLow.Size = new System.Drawing.Size(94, 26);
            this._ctrlLow.TabIndex = 21;
            this._ctrlLow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._ctrlLow.ValueChanged += new System.EventHandler(this.Low_OnValueChanged);
            this._ctrlLow.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress_FloatValue);
            this._ctrlLow.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingAlarmData);
            // 
            // _ctrlHigh
            // 
            this._ctrlHigh.DecimalPlaces = 3;
            this._ctrlHigh.Location = new System.Drawing.Point(136, 149);
            this._ctrlHigh.Name = "_ctrlHigh";
            this._ctrlHigh.Size = new System.Drawing.Size(94, 26);
            this._ctrlHigh.TabIndex = 24;
            this._ctrlHigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._ctrlHigh.ValueChanged += new System.EventHandler(this.High_OnValueChanged);
            this._ctrlHigh.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress_FloatValue);
            this._ctrlHigh.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingAlarmData);
            // 
            // _ctrlAlarmConditionsList
            // 
            this._ctrlAlarmConditionsList.FormattingEnabled = true;
            this._ctrlAlarmConditionsList.ItemHeight = 20;
            this._ctrlAlarmConditionsList.Items.AddRange(new object[] {
            "Change Value (CM)",
            "Low Low (C)",
            "Low (M)",
            "Normal",
            "High",
            "High High"});
            this._ctrlAlarmConditionsList.Location = new System.Drawing.Point(9, 329);
            this._ctrlAlarmConditionsList.Name = "_ctrlAlarmConditionsList";
            this._ctrlAlarmConditionsList.Size = new System.Drawing.Size(221, 104);
            this._ctrlAlarmConditionsList.TabIndex = 28;
            this._ctrlAlarmConditionsList.SelectedIndexChanged += new System.EventHandler(this.OnAlarmConditionSelectedIndexChanged);
            // 
            // _btnSetContacts
            // 
            this._btnSetContacts.ForeColor = System.Drawing.SystemColors.ControlText;
            this._btnSetContacts.Location = new System.Drawing.Point(242, 393);
            this._btnSetContacts.Name = "_btnSetContacts";
            this._btnSetContacts.Size = new System.Drawing.Size(120, 26);
            this._btnSetContacts.TabIndex = 30;
            this._btnSetContacts.Text = "Set Contacts...";
            this._btnSetContacts.UseVisualStyleBackColor = true;
            this._btnSetContacts.Click += new System.EventHandler(this.OnAlarmContactsClick);
            // 
            // _btnClearMessage
            // 
            this._btnClearMessage.ForeColor = System.Drawing.SystemColors.ControlText;
            this._btnClearMessage.Location = new System.Drawing.Point(242, 361);
            this._btnClearMessage.Name = "_btnClearMessage";
            this._btnClearMessage.Size = new System.Drawing.Size(120, 26);
            this._btnClearMessage.TabIndex = 29;
            this._btnClearMessage.Text = "Clear Message";
            this._btnClearMessage.UseVisualStyleBackColor = true;
            this._btnClearMessage.Click += new System.EventHandler(this.OnAlarmClearMessageClick);
            // 
            // _ctrlExactAlarmValuesPanel
            // 
            this._ctrlExactAlarmValuesPanel.Controls.Add(this._ctrlAlarmValuesList);
            this._ctrlExactAlarmValuesPanel.Controls.Add(this.label30);
            this._ctrlExactAlarmValuesPanel.Controls.Add(this.label29);
            this._ctrlExactAlarmValuesPanel.Location = new System.Drawing.Point(6, 94);
            this._ctrlExactAlarmValuesPanel.Name = "_ctrlExactAlarmValuesPanel";
            this._ctrlExactAlarmValuesPanel.Size = new System.Drawing.Size(398, 201);
            this._ctrlExactAlarmValuesPanel.TabIndex = 31;
            this._ctrlExactAlarmValuesPanel.Visible = false;
            // 
            // _ctrlAlarmValuesList
            // 
            this._ctrlAlarmValuesList.Location = new System.Drawing.Point(9, 59);
            this._ctrlAlarmValuesList.Multiline = true;
            this._ctrlAlarmValuesList.Name = "_ctrlAlarmValuesList";
            this._ctrlAlarmValuesList.Size = new System.Drawing.Size(374, 129);
            this._ctrlAlarmValuesList.TabIndex = 1;
            this._ctrlAlarmValuesList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AlarmValues_OnKeyPress);
            this._ctrlAlarmValuesList.Validating += new System.ComponentModel.CancelEventHandler(this.AlarmValue_OnValidating);
            // 
            // label30
            // 
            this.label30.ForeColor = System.Drawing.Color.Black;
            this.label30.Location = new System.Drawing.Point(6, 32);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(389, 24);
            this.label30.TabIndex = 0;
            this.label30.Text = "Up to 20 values are allowed.";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label29
            // 
            this.label29.ForeColor = System.Drawing.Color.Black;
            this.label29.Location = new System.Drawing.Point(6, 8);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(389, 24);
            this.label29.TabIndex = 0;
            this.label29.Text = "Enter integer values between -32 768 and 32 767. ";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _btnSetMessage
            // 
            this._btnSetMessage.ForeColor = System.Drawing.SystemColors.ControlText;
            this._btnSetMessage.Location = new System.Drawing.Point(242, 329);
            this._btnSetMessage.Name = "_btnSetMessage";
            this._btnSetMessage.Size = new System.Drawing.Size(120, 26);
            this._btnSetMessage.TabIndex = 29;
            this._btnSetMessage.Text = "Set Message...";
            this._btnSetMessage.UseVisualStyleBackColor = true;
            this._btnSetMessage.Click += new System.EventHandler(this.OnAlarmMessageClick);
            // 
            // label24
            // 
            this.label24.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label24.Location = new System.Drawing.Point(6, 297);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(119, 28);
            this.label24.TabIndex = 0;
            this.label24.Text = "Alarm Condition";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(236, 63);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(48, 28);
            this.label17.TabIndex = 0;
            this.label17.Text = "sec.";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlAlarmTimeout
            // 
            this._ctrlAlarmTimeout.Location = new System.Drawing.Point(136, 67);
            this._ctrlAlarmTimeout.Name = "_ctrlAlarmTimeout";
            this._ctrlAlarmTimeout.Size = new System.Drawing.Size(94, 26);
            this._ctrlAlarmTimeout.TabIndex = 17;
            this._ctrlAlarmTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(6, 21);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(112, 28);
            this.label9.TabIndex = 0;
            this.label9.Text = "Type";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlAlarmType
            // 
            this._ctrlAlarmType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlAlarmType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._ctrlAlarmType.FormattingEnabled = true;
            this._ctrlAlarmType.Items.AddRange(new object[] {
            "None",
            "Limit",
            "Value Changed",
            "On Exact Value"});
            this._ctrlAlarmType.Location = new System.Drawing.Point(136, 21);
            this._ctrlAlarmType.Name = "_ctrlAlarmType";
            this._ctrlAlarmType.Size = new System.Drawing.Size(226, 28);
            this._ctrlAlarmType.TabIndex = 16;
            this._ctrlAlarmType.SelectedIndexChanged += new System.EventHandler(this.AlarmType_OnSelectedIndexChanged);
            this._ctrlAlarmType.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingAlarmData);
            // 
            // label10
            // 
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(6, 63);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(112, 28);
            this.label10.TabIndex = 0;
            this.label10.Text = "Timeout";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _btnAccept
            // 
            this._btnAccept.Location = new System.Drawing.Point(812, 12);
            this._btnAccept.Name = "_btnAccept";
            this._btnAccept.Size = new System.Drawing.Size(75, 23);
            this._btnAccept.TabIndex = 31;
            this._btnAccept.Text = "OK";
            this._btnAccept.UseVisualStyleBackColor = true;
            this._btnAccept.Click += new System.EventHandler(this.Accept_OnClick);
            // 
            // _btnCancel
            // 
            this._btnCancel.CausesValidation = false;
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(812, 41);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 32;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._ctrlValueB);
            this.groupBox2.Controls.Add(this._ctrlEquationType);
            this.groupBox2.Controls.Add(this._ctrlValueA);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.groupBox2.Location = new System.Drawing.Point(6, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(413, 128);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Calculations";
            // 
            // _ctrlEquationType
            // 
            this._ctrlEquationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlEquationType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._ctrlEquationType.FormattingEnabled = true;
            this._ctrlEquationType.Items.AddRange(new object[] {
            "No Calculations",
            "Linear [A * X + B]",
            "Quadratic [A * ( X ^ B )]"});
            this._ctrlEquationType.Location = new System.Drawing.Point(134, 31);
            this._ctrlEquationType.Name = "_ctrlEquationType";
            this._ctrlEquationType.Size = new System.Drawing.Size(264, 28);
            this._ctrlEquationType.TabIndex = 12;
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(6, 30);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(112, 28);
            this.label4.TabIndex = 0;
            this.label4.Text = "Type";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this._ctrlMBValueByteOrder);
            this.groupBox4.Controls.Add(this._ctrlMBValueType);
            this.groupBox4.Controls.Add(this._ctrlMBRegisterType);
            this.groupBox4.Controls.Add(this.label28);
            this.groupBox4.Controls.Add(this.label27);
            this.groupBox4.Controls.Add(this.label19);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this._ctrlMBRegister);
            this.groupBox4.Controls.Add(this._ctrlMBRtu);
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox4.ForeColor = System.Drawing.Color.RoyalBlue;
            this.groupBox4.Location = new System.Drawing.Point(6, 305);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(413, 173);
            this.groupBox4.TabIndex = 7;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "RS485 Modbus Slave Parameters ";
            // 
            // label18
            // 
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(6, 21);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(112, 28);
            this.label18.TabIndex = 0;
            this.label18.Text = "RTU Number";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlMBValueByteOrder
            // 
            this._ctrlMBValueByteOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlMBValueByteOrder.Enabled = false;
            this._ctrlMBValueByteOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._ctrlMBValueByteOrder.FormattingEnabled = true;
            this._ctrlMBValueByteOrder.Items.AddRange(new object[] {
            "No Swap",
            "Byte and Word Swap",
            "Byte Swap",
            "Word Swap"});
            this._ctrlMBValueByteOrder.Location = new System.Drawing.Point(134, 137);
            this._ctrlMBValueByteOrder.Name = "_ctrlMBValueByteOrder";
            this._ctrlMBValueByteOrder.Size = new System.Drawing.Size(188, 28);
            this._ctrlMBValueByteOrder.TabIndex = 9;
            this._ctrlMBValueByteOrder.SelectedIndexChanged += new System.EventHandler(this.OnMBRegisterTypeSelectedIndexChanged);
            this._ctrlMBValueByteOrder.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingTagType);
            // 
            // _ctrlMBValueType
            // 
            this._ctrlMBValueType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlMBValueType.Enabled = false;
            this._ctrlMBValueType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._ctrlMBValueType.FormattingEnabled = true;
            this._ctrlMBValueType.Items.AddRange(new object[] {
            "16bit (signed integer)",
            "16bit (unsigned integer)",
            "32bit (signed long)",
            "32bit (unsigned long)",
            "32bit (float)"});
            this._ctrlMBValueType.Location = new System.Drawing.Point(134, 107);
            this._ctrlMBValueType.Name = "_ctrlMBValueType";
            this._ctrlMBValueType.Size = new System.Drawing.Size(188, 28);
            this._ctrlMBValueType.TabIndex = 9;
            this._ctrlMBValueType.SelectedIndexChanged += new System.EventHandler(this.OnMBRegisterValueTypeSelectedIndexChanged);
            this._ctrlMBValueType.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingTagType);
            // 
            // _ctrlMBRegisterType
            // 
            this._ctrlMBRegisterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlMBRegisterType.Enabled = false;
            this._ctrlMBRegisterType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._ctrlMBRegisterType.FormattingEnabled = true;
            this._ctrlMBRegisterType.Items.AddRange(new object[] {
            "Digital Output [1..9999]",
            "Digital Input [10001..19999]",
            "Analog Input [30001..39999]",
            "Holding Register [40001..49999]"});
            this._ctrlMBRegisterType.Location = new System.Drawing.Point(134, 49);
            this._ctrlMBRegisterType.Name = "_ctrlMBRegisterType";
            this._ctrlMBRegisterType.Size = new System.Drawing.Size(188, 28);
            this._ctrlMBRegisterType.TabIndex = 9;
            this._ctrlMBRegisterType.SelectedIndexChanged += new System.EventHandler(this.OnMBRegisterTypeSelectedIndexChanged);
            this._ctrlMBRegisterType.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingTagType);
            // 
            // label28
            // 
            this.label28.ForeColor = System.Drawing.Color.Black;
            this.label28.Location = new System.Drawing.Point(6, 132);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(112, 28);
            this.label28.TabIndex = 0;
            this.label28.Text = "Byte Order";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label27
            // 
            this.label27.ForeColor = System.Drawing.Color.Black;
            this.label27.Location = new System.Drawing.Point(6, 104);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(112, 28);
            this.label27.TabIndex = 0;
            this.label27.Text = "Value Type";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label19
            // 
            this.label19.ForeColor = System.Drawing.Color.Black;
            this.label19.Location = new System.Drawing.Point(6, 76);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(112, 28);
            this.label19.TabIndex = 0;
            this.label19.Text = "Modbus Register";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(6, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 28);
            this.label5.TabIndex = 0;
            this.label5.Text = "Register Type";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlMBRegister
            // 
            this._ctrlMBRegister.Enabled = false;
            this._ctrlMBRegister.Location = new System.Drawing.Point(134, 79);
            this._ctrlMBRegister.MaxLength = 5;
            this._ctrlMBRegister.Name = "_ctrlMBRegister";
            this._ctrlMBRegister.Size = new System.Drawing.Size(90, 26);
            this._ctrlMBRegister.TabIndex = 10;
            this._ctrlMBRegister.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._ctrlMBRegister.TextChanged += new System.EventHandler(this.OnTextChangedModbusRegister);
            this._ctrlMBRegister.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressMBRegister);
            this._ctrlMBRegister.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingModbusRegister);
            // 
            // _ctrlMBRtu
            // 
            this._ctrlMBRtu.Enabled = false;
            this._ctrlMBRtu.Location = new System.Drawing.Point(134, 21);
            this._ctrlMBRtu.MaxLength = 3;
            this._ctrlMBRtu.Name = "_ctrlMBRtu";
            this._ctrlMBRtu.Size = new System.Drawing.Size(44, 26);
            this._ctrlMBRtu.TabIndex = 8;
            this._ctrlMBRtu.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._ctrlMBRtu.TextChanged += new System.EventHandler(this.OnTextChangedRtuNumber);
            this._ctrlMBRtu.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressMBRtu);
            this._ctrlMBRtu.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingRtuNumber);
            // 
            // _ctrlTagCfgTabs
            // 
            this._ctrlTagCfgTabs.Controls.Add(this._tabGeneral);
            this._ctrlTagCfgTabs.Controls.Add(this._tabValuesMap);
            this._ctrlTagCfgTabs.Controls.Add(this._tabBitMap);
            this._ctrlTagCfgTabs.Controls.Add(this._tabCalibrateAndScaling);
            this._ctrlTagCfgTabs.Controls.Add(this._tabAlarms);
            this._ctrlTagCfgTabs.Location = new System.Drawing.Point(12, 12);
            this._ctrlTagCfgTabs.Name = "_ctrlTagCfgTabs";
            this._ctrlTagCfgTabs.SelectedIndex = 0;
            this._ctrlTagCfgTabs.Size = new System.Drawing.Size(794, 510);
            this._ctrlTagCfgTabs.TabIndex = 33;
            this._ctrlTagCfgTabs.SelectedIndexChanged += new System.EventHandler(this.TagCfgTabs_OnSelectedIndexChanged);
            // 
            // _tabGeneral
            // 
            this._tabGeneral.BackColor = System.Drawing.SystemColors.Control;
            this._tabGeneral.Controls.Add(this._ctrlExtraOptions);
            this._tabGeneral.Controls.Add(this.groupBox3);
            this._tabGeneral.Controls.Add(this.groupBox4);
            this._tabGeneral.Location = new System.Drawing.Point(4, 25);
            this._tabGeneral.Name = "_tabGeneral";
            this._tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            this._tabGeneral.Size = new System.Drawing.Size(786, 481);
            this._tabGeneral.TabIndex = 0;
            this._tabGeneral.Text = "General";
            // 
            // _ctrlExtraOptions
            // 
            this._ctrlExtraOptions.Location = new System.Drawing.Point(425, 6);
            this._ctrlExtraOptions.Name = "_ctrlExtraOptions";
            this._ctrlExtraOptions.Size = new System.Drawing.Size(355, 293);
            this._ctrlExtraOptions.TabIndex = 8;
            this._ctrlExtraOptions.TabStop = false;
            this._ctrlExtraOptions.Text = "Extra Options";
            // 
            // _tabValuesMap
            // 
            this._tabValuesMap.BackColor = System.Drawing.SystemColors.Control;
            this._tabValuesMap.Controls.Add(this._ctrlValueMapItem_ValueEdit);
            this._tabValuesMap.Controls.Add(this._ctrlValueMapItem_TextEdit);
            this._tabValuesMap.Controls.Add(this._ctrlValueMapList);
            this._tabValuesMap.Controls.Add(this._ctrlEnableVMap);
            this._tabValuesMap.Controls.Add(this._btnDeleteAllVMapitem);
            this._tabValuesMap.Controls.Add(this._btnDeleteVMapitem);
            this._tabValuesMap.Controls.Add(this._btnAddVMapitem);
            this._tabValuesMap.Location = new System.Drawing.Point(4, 25);
            this._tabValuesMap.Name = "_tabValuesMap";
            this._tabValuesMap.Size = new System.Drawing.Size(786, 481);
            this._tabValuesMap.TabIndex = 3;
            this._tabValuesMap.Text = "Values Map";
            // 
            // _ctrlValueMapItem_ValueEdit
            // 
            this._ctrlValueMapItem_ValueEdit.Location = new System.Drawing.Point(270, 7);
            this._ctrlValueMapItem_ValueEdit.MaxLength = 63;
            this._ctrlValueMapItem_ValueEdit.Name = "_ctrlValueMapItem_ValueEdit";
            this._ctrlValueMapItem_ValueEdit.Size = new System.Drawing.Size(75, 25);
            this._ctrlValueMapItem_ValueEdit.TabIndex = 32;
            this._ctrlValueMapItem_ValueEdit.Visible = false;
            this._ctrlValueMapItem_ValueEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress_ValueMapItem_ValueEdit);
            // 
            // _ctrlValueMapItem_TextEdit
            // 
            this._ctrlValueMapItem_TextEdit.Location = new System.Drawing.Point(351, 7);
            this._ctrlValueMapItem_TextEdit.MaxLength = 63;
            this._ctrlValueMapItem_TextEdit.Name = "_ctrlValueMapItem_TextEdit";
            this._ctrlValueMapItem_TextEdit.Size = new System.Drawing.Size(75, 25);
            this._ctrlValueMapItem_TextEdit.TabIndex = 32;
            this._ctrlValueMapItem_TextEdit.Visible = false;
            // 
            // _ctrlValueMapList
            // 
            this._ctrlValueMapList.AllowColumnReorder = true;
            this._ctrlValueMapList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colValue,
            this._colText});
            this._ctrlValueMapList.DoubleClickActivation = true;
            this._ctrlValueMapList.FullRowSelect = true;
            this._ctrlValueMapList.GridLines = true;
            this._ctrlValueMapList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._ctrlValueMapList.Location = new System.Drawing.Point(4, 37);
            this._ctrlValueMapList.Name = "_ctrlValueMapList";
            this._ctrlValueMapList.Size = new System.Drawing.Size(689, 431);
            this._ctrlValueMapList.TabIndex = 9;
            this._ctrlValueMapList.UseCompatibleStateImageBehavior = false;
            this._ctrlValueMapList.View = System.Windows.Forms.View.Details;
            this._ctrlValueMapList.SubItemClicked += new GalroRa.WinMLib.Controls.SubItemEventHandler(this.OnSubItemClicked_ValueMapList);
            this._ctrlValueMapList.SubItemEndEditing += new GalroRa.WinMLib.Controls.SubItemEndEditingEventHandler(this.OnSubItemEndEditing_ValueMapList);
            this._ctrlValueMapList.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged_ValueMapList);
            this._ctrlValueMapList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown_ValueMapList);
            // 
            // _colValue
            // 
            this._colValue.Text = "Value";
            this._colValue.Width = 120;
            // 
            // _colText
            // 
            this._colText.Text = "Text";
            this._colText.Width = 553;
            // 
            // _ctrlEnableVMap
            // 
            this._ctrlEnableVMap.AutoSize = true;
            this._ctrlEnableVMap.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ctrlEnableVMap.Location = new System.Drawing.Point(3, 13);
            this._ctrlEnableVMap.Name = "_ctrlEnableVMap";
            this._ctrlEnableVMap.Size = new System.Drawing.Size(165, 19);
            this._ctrlEnableVMap.TabIndex = 8;
            this._ctrlEnableVMap.Text = "Enable Values Map";
            this._ctrlEnableVMap.UseVisualStyleBackColor = true;
            this._ctrlEnableVMap.CheckedChanged += new System.EventHandler(this.OnCheckedChanged_EnableVMap);
            // 
            // _btnDeleteAllVMapitem
            // 
            this._btnDeleteAllVMapitem.Location = new System.Drawing.Point(699, 95);
            this._btnDeleteAllVMapitem.Name = "_btnDeleteAllVMapitem";
            this._btnDeleteAllVMapitem.Size = new System.Drawing.Size(75, 23);
            this._btnDeleteAllVMapitem.TabIndex = 31;
            this._btnDeleteAllVMapitem.Text = "Delete All";
            this._btnDeleteAllVMapitem.UseVisualStyleBackColor = true;
            this._btnDeleteAllVMapitem.Click += new System.EventHandler(this.OnClick_DeleteAllVMapItem);
            // 
            // _btnDeleteVMapitem
            // 
            this._btnDeleteVMapitem.Location = new System.Drawing.Point(699, 66);
            this._btnDeleteVMapitem.Name = "_btnDeleteVMapitem";
            this._btnDeleteVMapitem.Size = new System.Drawing.Size(75, 23);
            this._btnDeleteVMapitem.TabIndex = 31;
            this._btnDeleteVMapitem.Text = "Delete";
            this._btnDeleteVMapitem.UseVisualStyleBackColor = true;
            this._btnDeleteVMapitem.Click += new System.EventHandler(this.OnClick_DeleteVMapItem);
            // 
            // _btnAddVMapitem
            // 
            this._btnAddVMapitem.Location = new System.Drawing.Point(699, 37);
            this._btnAddVMapitem.Name = "_btnAddVMapitem";
            this._btnAddVMapitem.Size = new System.Drawing.Size(75, 23);
            this._btnAddVMapitem.TabIndex = 31;
            this._btnAddVMapitem.Text = "Add";
            this._btnAddVMapitem.UseVisualStyleBackColor = true;
            this._btnAddVMapitem.Click += new System.EventHandler(this.OnClick_AddVMapItem);
            // 
            // _tabBitMap
            // 
            this._tabBitMap.BackColor = System.Drawing.SystemColors.Control;
            this._tabBitMap.Controls.Add(this._ctrlBitMapList);
            this._tabBitMap.Controls.Add(this._ctrlBitValue1Edit);
            this._tabBitMap.Controls.Add(this._ctrlBitValue0Edit);
            this._tabBitMap.Controls.Add(this._ctrlEnableBitMap);
            this._tabBitMap.Location = new System.Drawing.Point(4, 25);
            this._tabBitMap.Name = "_tabBitMap";
            this._tabBitMap.Size = new System.Drawing.Size(786, 481);
            this._tabBitMap.TabIndex = 4;
            this._tabBitMap.Text = "Bit Map";
            // 
            // _ctrlBitMapList
            // 
            this._ctrlBitMapList.AllowColumnReorder = true;
            this._ctrlBitMapList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colBitPosition,
            this._colState0,
            this._colState1});
            this._ctrlBitMapList.DoubleClickActivation = true;
            this._ctrlBitMapList.FullRowSelect = true;
            this._ctrlBitMapList.GridLines = true;
            this._ctrlBitMapList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._ctrlBitMapList.Location = new System.Drawing.Point(3, 36);
            this._ctrlBitMapList.Name = "_ctrlBitMapList";
            this._ctrlBitMapList.Size = new System.Drawing.Size(780, 431);
            this._ctrlBitMapList.TabIndex = 35;
            this._ctrlBitMapList.UseCompatibleStateImageBehavior = false;
            this._ctrlBitMapList.View = System.Windows.Forms.View.Details;
            this._ctrlBitMapList.SubItemClicked += new GalroRa.WinMLib.Controls.SubItemEventHandler(this.BitMapList_OnSubItemClicked);
            this._ctrlBitMapList.SubItemEndEditing += new GalroRa.WinMLib.Controls.SubItemEndEditingEventHandler(this.BitMapList_OnSubItemEndEditing);
            this._ctrlBitMapList.SelectedIndexChanged += new System.EventHandler(this.BitMapList_OnSelectedIndexChanged);
            this._ctrlBitMapList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BitMapList_OnKeyDown);
            // 
            // _colBitPosition
            // 
            this._colBitPosition.Text = "Bit Position";
            this._colBitPosition.Width = 65;
            // 
            // _colState0
            // 
            this._colState0.Text = "0 State";
            this._colState0.Width = 350;
            // 
            // _colState1
            // 
            this._colState1.Text = "1 State";
            this._colState1.Width = 355;
            // 
            // _ctrlBitValue1Edit
            // 
            this._ctrlBitValue1Edit.Location = new System.Drawing.Point(313, 7);
            this._ctrlBitValue1Edit.MaxLength = 80;
            this._ctrlBitValue1Edit.Name = "_ctrlBitValue1Edit";
            this._ctrlBitValue1Edit.Size = new System.Drawing.Size(171, 25);
            this._ctrlBitValue1Edit.TabIndex = 33;
            this._ctrlBitValue1Edit.Visible = false;
            // 
            // _ctrlBitValue0Edit
            // 
            this._ctrlBitValue0Edit.Location = new System.Drawing.Point(136, 7);
            this._ctrlBitValue0Edit.MaxLength = 80;
            this._ctrlBitValue0Edit.Name = "_ctrlBitValue0Edit";
            this._ctrlBitValue0Edit.Size = new System.Drawing.Size(171, 25);
            this._ctrlBitValue0Edit.TabIndex = 34;
            this._ctrlBitValue0Edit.Visible = false;
            // 
            // _ctrlEnableBitMap
            // 
            this._ctrlEnableBitMap.AutoSize = true;
            this._ctrlEnableBitMap.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ctrlEnableBitMap.Location = new System.Drawing.Point(3, 13);
            this._ctrlEnableBitMap.Name = "_ctrlEnableBitMap";
            this._ctrlEnableBitMap.Size = new System.Drawing.Size(141, 19);
            this._ctrlEnableBitMap.TabIndex = 9;
            this._ctrlEnableBitMap.Text = "Enable Bit Map";
            this._ctrlEnableBitMap.UseVisualStyleBackColor = true;
            this._ctrlEnableBitMap.CheckedChanged += new System.EventHandler(this.EnableBitMap_OnCheckedChanged);
            // 
            // _tabCalibrateAndScaling
            // 
            this._tabCalibrateAndScaling.BackColor = System.Drawing.SystemColors.Control;
            this._tabCalibrateAndScaling.Controls.Add(this.groupBox5);
            this._tabCalibrateAndScaling.Controls.Add(this.groupBox2);
            this._tabCalibrateAndScaling.Location = new System.Drawing.Point(4, 25);
            this._tabCalibrateAndScaling.Name = "_tabCalibrateAndScaling";
            this._tabCalibrateAndScaling.Padding = new System.Windows.Forms.Padding(3);
            this._tabCalibrateAndScaling.Size = new System.Drawing.Size(786, 481);
            this._tabCalibrateAndScaling.TabIndex = 1;
            this._tabCalibrateAndScaling.Text = "Calculations & Scaling";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this._ctrlEnableScaling);
            this.groupBox5.Controls.Add(this._btnSetZeroScaleCounts);
            this.groupBox5.Controls.Add(this._btnSetFullScaleCounts);
            this.groupBox5.Controls.Add(this.label26);
            this.groupBox5.Controls.Add(this._ctrlFullScaleCounts);
            this.groupBox5.Controls.Add(this._ctrlFullScaleOutput);
            this.groupBox5.Controls.Add(this._ctrlZeroScaleCounts);
            this.groupBox5.Controls.Add(this._ctrlZeroScaleOutput);
            this.groupBox5.Controls.Add(this.label23);
            this.groupBox5.Controls.Add(this.label25);
            this.groupBox5.Controls.Add(this.label22);
            this.groupBox5.Controls.Add(this._ctrlCurrentCounts);
            this.groupBox5.Controls.Add(this.label21);
            this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox5.ForeColor = System.Drawing.Color.RoyalBlue;
            this.groupBox5.Location = new System.Drawing.Point(6, 140);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(413, 195);
            this.groupBox5.TabIndex = 11;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Scaling";
            // 
            // _ctrlEnableScaling
            // 
            this._ctrlEnableScaling.AutoSize = true;
            this._ctrlEnableScaling.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ctrlEnableScaling.Location = new System.Drawing.Point(9, 21);
            this._ctrlEnableScaling.Name = "_ctrlEnableScaling";
            this._ctrlEnableScaling.Size = new System.Drawing.Size(142, 24);
            this._ctrlEnableScaling.TabIndex = 33;
            this._ctrlEnableScaling.Text = "Enable Scaling";
            this._ctrlEnableScaling.UseVisualStyleBackColor = true;
            this._ctrlEnableScaling.CheckedChanged += new System.EventHandler(this.OnCheckedChanged_ScalingEnabled);
            // 
            // _btnSetZeroScaleCounts
            // 
            this._btnSetZeroScaleCounts.CausesValidation = false;
            this._btnSetZeroScaleCounts.Enabled = false;
            this._btnSetZeroScaleCounts.ForeColor = System.Drawing.SystemColors.ControlText;
            this._btnSetZeroScaleCounts.Location = new System.Drawing.Point(271, 76);
            this._btnSetZeroScaleCounts.Name = "_btnSetZeroScaleCounts";
            this._btnSetZeroScaleCounts.Size = new System.Drawing.Size(79, 25);
            this._btnSetZeroScaleCounts.TabIndex = 32;
            this._btnSetZeroScaleCounts.Text = "Set";
            this._btnSetZeroScaleCounts.UseVisualStyleBackColor = true;
            this._btnSetZeroScaleCounts.Click += new System.EventHandler(this.OnClick_SetZeroScaleCounts);
            // 
            // _btnSetFullScaleCounts
            // 
            this._btnSetFullScaleCounts.CausesValidation = false;
            this._btnSetFullScaleCounts.Enabled = false;
            this._btnSetFullScaleCounts.ForeColor = System.Drawing.SystemColors.ControlText;
            this._btnSetFullScaleCounts.Location = new System.Drawing.Point(271, 102);
            this._btnSetFullScaleCounts.Name = "_btnSetFullScaleCounts";
            this._btnSetFullScaleCounts.Size = new System.Drawing.Size(79, 25);
            this._btnSetFullScaleCounts.TabIndex = 32;
            this._btnSetFullScaleCounts.Text = "Set";
            this._btnSetFullScaleCounts.UseVisualStyleBackColor = true;
            this._btnSetFullScaleCounts.Click += new System.EventHandler(this.OnClick_SetFullScaleCounts);
            // 
            // label26
            // 
            this.label26.ForeColor = System.Drawing.Color.Black;
            this.label26.Location = new System.Drawing.Point(6, 159);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(112, 28);
            this.label26.TabIndex = 0;
            this.label26.Text = "Full Scale Output";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlFullScaleCounts
            // 
            this._ctrlFullScaleCounts.Enabled = false;
            this._ctrlFullScaleCounts.Location = new System.Drawing.Point(134, 106);
            this._ctrlFullScaleCounts.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this._ctrlFullScaleCounts.Name = "_ctrlFullScaleCounts";
            this._ctrlFullScaleCounts.Size = new System.Drawing.Size(131, 26);
            this._ctrlFullScaleCounts.TabIndex = 13;
            this._ctrlFullScaleCounts.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._ctrlFullScaleCounts.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress_FloatValue);
            // 
            // _ctrlFullScaleOutput
            // 
            this._ctrlFullScaleOutput.DecimalPlaces = 3;
            this._ctrlFullScaleOutput.Enabled = false;
            this._ctrlFullScaleOutput.Location = new System.Drawing.Point(134, 163);
            this._ctrlFullScaleOutput.Name = "_ctrlFullScaleOutput";
            this._ctrlFullScaleOutput.Size = new System.Drawing.Size(131, 26);
            this._ctrlFullScaleOutput.TabIndex = 13;
            this._ctrlFullScaleOutput.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._ctrlFullScaleOutput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress_FloatValue);
            // 
            // _ctrlZeroScaleCounts
            // 
            this._ctrlZeroScaleCounts.Enabled = false;
            this._ctrlZeroScaleCounts.Location = new System.Drawing.Point(134, 78);
            this._ctrlZeroScaleCounts.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this._ctrlZeroScaleCounts.Name = "_ctrlZeroScaleCounts";
            this._ctrlZeroScaleCounts.Size = new System.Drawing.Size(131, 26);
            this._ctrlZeroScaleCounts.TabIndex = 13;
            this._ctrlZeroScaleCounts.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._ctrlZeroScaleCounts.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress_FloatValue);
            // 
            // _ctrlZeroScaleOutput
            // 
            this._ctrlZeroScaleOutput.DecimalPlaces = 3;
            this._ctrlZeroScaleOutput.Enabled = false;
            this._ctrlZeroScaleOutput.Location = new System.Drawing.Point(134, 135);
            this._ctrlZeroScaleOutput.Name = "_ctrlZeroScaleOutput";
            this._ctrlZeroScaleOutput.Size = new System.Drawing.Size(131, 26);
            this._ctrlZeroScaleOutput.TabIndex = 13;
            this._ctrlZeroScaleOutput.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._ctrlZeroScaleOutput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress_FloatValue);
            // 
            // label23
            // 
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.Location = new System.Drawing.Point(6, 102);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(112, 28);
            this.label23.TabIndex = 0;
            this.label23.Text = "Full Scale Counts";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label25
            // 
            this.label25.ForeColor = System.Drawing.Color.Black;
            this.label25.Location = new System.Drawing.Point(6, 131);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(122, 28);
            this.label25.TabIndex = 0;
            this.label25.Text = "Zero Scale Output";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label22
            // 
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(6, 74);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(122, 28);
            this.label22.TabIndex = 0;
            this.label22.Text = "Zero Scale Counts";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlCurrentCounts
            // 
            this._ctrlCurrentCounts.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._ctrlCurrentCounts.ForeColor = System.Drawing.Color.Black;
            this._ctrlCurrentCounts.Location = new System.Drawing.Point(134, 49);
            this._ctrlCurrentCounts.Name = "_ctrlCurrentCounts";
            this._ctrlCurrentCounts.Size = new System.Drawing.Size(90, 22);
            this._ctrlCurrentCounts.TabIndex = 0;
            this._ctrlCurrentCounts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label21
            // 
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(6, 46);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(112, 28);
            this.label21.TabIndex = 0;
            this.label21.Text = "Current Counts";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _tabAlarms
            // 
            this._tabAlarms.BackColor = System.Drawing.SystemColors.Control;
            this._tabAlarms.Controls.Add(this._gbAlrmInfo);
            this._tabAlarms.Location = new System.Drawing.Point(4, 25);
            this._tabAlarms.Name = "_tabAlarms";
            this._tabAlarms.Size = new System.Drawing.Size(786, 481);
            this._tabAlarms.TabIndex = 2;
            this._tabAlarms.Text = "Alarms";
            // 
            // FormTagInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this._btnCancel;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(898, 525);
            this.Controls.Add(this._ctrlTagCfgTabs);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnAccept);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTagInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tag Info";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.Load += new System.EventHandler(this.OnLoad);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlLogPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlValueB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlValueA)).EndInit();
            this._gbAlrmInfo.ResumeLayout(false);
            this._ctrlBitMapAlarmPanel.ResumeLayout(false);
            this._ctrlLimitAlarmPanel.ResumeLayout(false);
            this._ctrlLimitAlarmPanel.PerformLayout();
            this._ctrlValueChangedPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._ctrlDeadband)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlHighHigh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlLowLow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlLow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlHigh)).EndInit();
            this._ctrlExactAlarmValuesPanel.ResumeLayout(false);
            this._ctrlExactAlarmValuesPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlAlarmTimeout)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this._ctrlTagCfgTabs.ResumeLayout(false);
            this._tabGeneral.ResumeLayout(false);
            this._tabValuesMap.ResumeLayout(false);
            this._tabValuesMap.PerformLayout();
            this._tabBitMap.ResumeLayout(false);
            this._tabBitMap.PerformLayout();
            this._tabCalibrateAndScaling.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlFullScaleCounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlFullScaleOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlZeroScaleCounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlZeroScaleOutput)).EndInit();
            this._tabAlarms.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
