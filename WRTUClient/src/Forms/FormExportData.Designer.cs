namespace WRTUClient.Forms
{
    partial class FormExportData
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExportData));
            this._ctrlRecordData = new System.Windows.Forms.CheckBox();
            this._ctrlRecordAlarm = new System.Windows.Forms.CheckBox();
            this._ctrlRecordEvent = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._ctrlFormatExcel = new System.Windows.Forms.RadioButton();
            this._ctrlFormatCsv = new System.Windows.Forms.RadioButton();
            this._ctrlFilePath = new System.Windows.Forms.TextBox();
            this._ctrlFilePathLabel = new System.Windows.Forms.Label();
            this._btnSelectFile = new System.Windows.Forms.Button();
            this._btnExport = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._ctrlUseSeparateSheets = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this._ctrlFieldsRecordType = new System.Windows.Forms.CheckBox();
            this._ctrlFieldsDateTime = new System.Windows.Forms.CheckBox();
            this._ctrlFieldsUnits = new System.Windows.Forms.CheckBox();
            this._ctrlFieldsEventData = new System.Windows.Forms.CheckBox();
            this._ctrlFieldsEventDesc = new System.Windows.Forms.CheckBox();
            this._ctrlFieldsEventType = new System.Windows.Forms.CheckBox();
            this._ctrlFieldsAlarmType = new System.Windows.Forms.CheckBox();
            this._ctrlFieldsCalcValue = new System.Windows.Forms.CheckBox();
            this._ctrlFieldsRawValue = new System.Windows.Forms.CheckBox();
            this._ctrlFieldsTagName = new System.Windows.Forms.CheckBox();
            this._ctrlColorize = new System.Windows.Forms.CheckBox();
            this._ctrlFieldsEventId = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // _ctrlRecordData
            // 
            this._ctrlRecordData.AutoSize = true;
            this._ctrlRecordData.Checked = true;
            this._ctrlRecordData.CheckState = System.Windows.Forms.CheckState.Checked;
            this._ctrlRecordData.Location = new System.Drawing.Point(6, 21);
            this._ctrlRecordData.Name = "_ctrlRecordData";
            this._ctrlRecordData.Size = new System.Drawing.Size(49, 17);
            this._ctrlRecordData.TabIndex = 0;
            this._ctrlRecordData.Text = "Data";
            this._ctrlRecordData.UseVisualStyleBackColor = true;
            this._ctrlRecordData.CheckedChanged += new System.EventHandler(this.OnRecordsCheckedChanged);
            // 
            // _ctrlRecordAlarm
            // 
            this._ctrlRecordAlarm.AutoSize = true;
            this._ctrlRecordAlarm.Checked = true;
            this._ctrlRecordAlarm.CheckState = System.Windows.Forms.CheckState.Checked;
            this._ctrlRecordAlarm.Location = new System.Drawing.Point(5, 44);
            this._ctrlRecordAlarm.Name = "_ctrlRecordAlarm";
            this._ctrlRecordAlarm.Size = new System.Drawing.Size(57, 17);
            this._ctrlRecordAlarm.TabIndex = 0;
            this._ctrlRecordAlarm.Text = "Alarms";
            this._ctrlRecordAlarm.UseVisualStyleBackColor = true;
            this._ctrlRecordAlarm.CheckedChanged += new System.EventHandler(this.OnRecordsCheckedChanged);
            // 
            // _ctrlRecordEvent
            // 
            this._ctrlRecordEvent.AutoSize = true;
            this._ctrlRecordEvent.Checked = true;
            this._ctrlRecordEvent.CheckState = System.Windows.Forms.CheckState.Checked;
            this._ctrlRecordEvent.Location = new System.Drawing.Point(5, 67);
            this._ctrlRecordEvent.Name = "_ctrlRecordEvent";
            this._ctrlRecordEvent.Size = new System.Drawing.Size(59, 17);
            this._ctrlRecordEvent.TabIndex = 0;
            this._ctrlRecordEvent.Text = "Events";
            this._ctrlRecordEvent.UseVisualStyleBackColor = true;
            this._ctrlRecordEvent.CheckedChanged += new System.EventHandler(this.OnRecordsCheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._ctrlRecordData);
            this.groupBox1.Controls.Add(this._ctrlRecordAlarm);
            this.groupBox1.Controls.Add(this._ctrlRecordEvent);
            this.groupBox1.Location = new System.Drawing.Point(11, 51);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(106, 97);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Records";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._ctrlFormatExcel);
            this.groupBox2.Controls.Add(this._ctrlFormatCsv);
            this.groupBox2.Location = new System.Drawing.Point(123, 51);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(108, 97);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Format";
            // 
            // _ctrlFormatExcel
            // 
            this._ctrlFormatExcel.AutoSize = true;
            this._ctrlFormatExcel.Checked = true;
            this._ctrlFormatExcel.Location = new System.Drawing.Point(6, 43);
            this._ctrlFormatExcel.Name = "_ctrlFormatExcel";
            this._ctrlFormatExcel.Size = new System.Drawing.Size(70, 17);
            this._ctrlFormatExcel.TabIndex = 0;
            this._ctrlFormatExcel.TabStop = true;
            this._ctrlFormatExcel.Text = "Excel File";
            this._ctrlFormatExcel.UseVisualStyleBackColor = true;
            // 
            // _ctrlFormatCsv
            // 
            this._ctrlFormatCsv.AutoSize = true;
            this._ctrlFormatCsv.Location = new System.Drawing.Point(7, 20);
            this._ctrlFormatCsv.Name = "_ctrlFormatCsv";
            this._ctrlFormatCsv.Size = new System.Drawing.Size(65, 17);
            this._ctrlFormatCsv.TabIndex = 0;
            this._ctrlFormatCsv.Text = "CSV File";
            this._ctrlFormatCsv.UseVisualStyleBackColor = true;
            this._ctrlFormatCsv.CheckedChanged += new System.EventHandler(this.OnFileFormatChanged);
            // 
            // _ctrlFilePath
            // 
            this._ctrlFilePath.BackColor = System.Drawing.SystemColors.Control;
            this._ctrlFilePath.Cursor = System.Windows.Forms.Cursors.Default;
            this._ctrlFilePath.Location = new System.Drawing.Point(11, 25);
            this._ctrlFilePath.Name = "_ctrlFilePath";
            this._ctrlFilePath.ReadOnly = true;
            this._ctrlFilePath.Size = new System.Drawing.Size(368, 20);
            this._ctrlFilePath.TabIndex = 2;
            this._ctrlFilePath.TextChanged += new System.EventHandler(this.OnFilePathTextChanged);
            // 
            // _ctrlFilePathLabel
            // 
            this._ctrlFilePathLabel.AutoSize = true;
            this._ctrlFilePathLabel.Location = new System.Drawing.Point(12, 9);
            this._ctrlFilePathLabel.Name = "_ctrlFilePathLabel";
            this._ctrlFilePathLabel.Size = new System.Drawing.Size(48, 13);
            this._ctrlFilePathLabel.TabIndex = 3;
            this._ctrlFilePathLabel.Text = "File Path";
            // 
            // _btnSelectFile
            // 
            this._btnSelectFile.Location = new System.Drawing.Point(385, 23);
            this._btnSelectFile.Name = "_btnSelectFile";
            this._btnSelectFile.Size = new System.Drawing.Size(30, 23);
            this._btnSelectFile.TabIndex = 4;
            this._btnSelectFile.Text = "...";
            this._btnSelectFile.UseVisualStyleBackColor = true;
            this._btnSelectFile.Click += new System.EventHandler(this.OnSelectFileClick);
            // 
            // _btnExport
            // 
            this._btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnExport.Location = new System.Drawing.Point(435, 22);
            this._btnExport.Name = "_btnExport";
            this._btnExport.Size = new System.Drawing.Size(75, 23);
            this._btnExport.TabIndex = 5;
            this._btnExport.Text = "Export";
            this._btnExport.UseVisualStyleBackColor = true;
            this._btnExport.Click += new System.EventHandler(this.OnExportClick);
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(435, 51);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 5;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _ctrlUseSeparateSheets
            // 
            this._ctrlUseSeparateSheets.AutoSize = true;
            this._ctrlUseSeparateSheets.Checked = true;
            this._ctrlUseSeparateSheets.CheckState = System.Windows.Forms.CheckState.Checked;
            this._ctrlUseSeparateSheets.Location = new System.Drawing.Point(11, 154);
            this._ctrlUseSeparateSheets.Name = "_ctrlUseSeparateSheets";
            this._ctrlUseSeparateSheets.Size = new System.Drawing.Size(195, 17);
            this._ctrlUseSeparateSheets.TabIndex = 0;
            this._ctrlUseSeparateSheets.Text = "Each record type on separate sheet";
            this._ctrlUseSeparateSheets.UseVisualStyleBackColor = true;
            this._ctrlUseSeparateSheets.CheckedChanged += new System.EventHandler(this.OnSeparateSheetsCheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this._ctrlFieldsRecordType);
            this.groupBox3.Controls.Add(this._ctrlFieldsDateTime);
            this.groupBox3.Controls.Add(this._ctrlFieldsUnits);
            this.groupBox3.Controls.Add(this._ctrlFieldsEventId);
            this.groupBox3.Controls.Add(this._ctrlFieldsEventData);
            this.groupBox3.Controls.Add(this._ctrlFieldsEventDesc);
            this.groupBox3.Controls.Add(this._ctrlFieldsEventType);
            this.groupBox3.Controls.Add(this._ctrlFieldsAlarmType);
            this.groupBox3.Controls.Add(this._ctrlFieldsCalcValue);
            this.groupBox3.Controls.Add(this._ctrlFieldsRawValue);
            this.groupBox3.Controls.Add(this._ctrlFieldsTagName);
            this.groupBox3.Location = new System.Drawing.Point(237, 51);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(142, 277);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Fields";
            // 
            // _ctrlFieldsRecordType
            // 
            this._ctrlFieldsRecordType.AutoSize = true;
            this._ctrlFieldsRecordType.Checked = true;
            this._ctrlFieldsRecordType.CheckState = System.Windows.Forms.CheckState.Checked;
            this._ctrlFieldsRecordType.Location = new System.Drawing.Point(5, 44);
            this._ctrlFieldsRecordType.Name = "_ctrlFieldsRecordType";
            this._ctrlFieldsRecordType.Size = new System.Drawing.Size(88, 17);
            this._ctrlFieldsRecordType.TabIndex = 0;
            this._ctrlFieldsRecordType.Text = "Record Type";
            this._ctrlFieldsRecordType.UseVisualStyleBackColor = true;
            this._ctrlFieldsRecordType.CheckedChanged += new System.EventHandler(this.OnFieldsCheckedChanged);
            // 
            // _ctrlFieldsDateTime
            // 
            this._ctrlFieldsDateTime.AutoSize = true;
            this._ctrlFieldsDateTime.Checked = true;
            this._ctrlFieldsDateTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this._ctrlFieldsDateTime.Location = new System.Drawing.Point(6, 21);
            this._ctrlFieldsDateTime.Name = "_ctrlFieldsDateTime";
            this._ctrlFieldsDateTime.Size = new System.Drawing.Size(77, 17);
            this._ctrlFieldsDateTime.TabIndex = 0;
            this._ctrlFieldsDateTime.Text = "Date/Time";
            this._ctrlFieldsDateTime.UseVisualStyleBackColor = true;
            this._ctrlFieldsDateTime.CheckedChanged += new System.EventHandler(this.OnFieldsCheckedChanged);
            // 
            // _ctrlFieldsUnits
            // 
            this._ctrlFieldsUnits.AutoSize = true;
            this._ctrlFieldsUnits.Checked = true;
            this._ctrlFieldsUnits.CheckState = System.Windows.Forms.CheckState.Checked;
            this._ctrlFieldsUnits.Location = new System.Drawing.Point(6, 136);
            this._ctrlFieldsUnits.Name = "_ctrlFieldsUnits";
            this._ctrlFieldsUnits.Size = new System.Drawing.Size(50, 17);
            this._ctrlFieldsUnits.TabIndex = 0;
            this._ctrlFieldsUnits.Text = "Units";
            this._ctrlFieldsUnits.UseVisualStyleBackColor = true;
            this._ctrlFieldsUnits.CheckedChanged += new System.EventHandler(this.OnFieldsCheckedChanged);
            // 
            // _ctrlFieldsEventData
            // 
            this._ctrlFieldsEventData.AutoSize = true;
            this._ctrlFieldsEventData.Checked = true;
            this._ctrlFieldsEventData.CheckState = System.Windows.Forms.CheckState.Checked;
            this._ctrlFieldsEventData.Location = new System.Drawing.Point(6, 228);
            this._ctrlFieldsEventData.Name = "_ctrlFieldsEventData";
            this._ctrlFieldsEventData.Size = new System.Drawing.Size(80, 17);
            this._ctrlFieldsEventData.TabIndex = 0;
            this._ctrlFieldsEventData.Text = "Event Data";
            this._ctrlFieldsEventData.UseVisualStyleBackColor = true;
            this._ctrlFieldsEventData.CheckedChanged += new System.EventHandler(this.OnFieldsCheckedChanged);
            // 
            // _ctrlFieldsEventDesc
            // 
            this._ctrlFieldsEventDesc.AutoSize = true;
            this._ctrlFieldsEventDesc.Checked = true;
            this._ctrlFieldsEventDesc.CheckState = System.Windows.Forms.CheckState.Checked;
            this._ctrlFieldsEventDesc.Location = new System.Drawing.Point(6, 205);
            this._ctrlFieldsEventDesc.Name = "_ctrlFieldsEventDesc";
            this._ctrlFieldsEventDesc.Size = new System.Drawing.Size(110, 17);
            this._ctrlFieldsEventDesc.TabIndex = 0;
            this._ctrlFieldsEventDesc.Text = "Event Description";
            this._ctrlFieldsEventDesc.UseVisualStyleBackColor = true;
            this._ctrlFieldsEventDesc.CheckedChanged += new System.EventHandler(this.OnFieldsCheckedChanged);
            // 
            // _ctrlFieldsEventType
            // 
            this._ctrlFieldsEventType.AutoSize = true;
            this._ctrlFieldsEventType.Checked = true;
            this._ctrlFieldsEventType.CheckState = System.Windows.Forms.CheckState.Checked;
            this._ctrlFieldsEventType.Location = new System.Drawing.Point(6, 182);
            this._ctrlFieldsEventType.Name = "_ctrlFieldsEventType";
            this._ctrlFieldsEventType.Size = new System.Drawing.Size(81, 17);
            this._ctrlFieldsEventType.TabIndex = 0;
            this._ctrlFieldsEventType.Text = "Event Type";
            this._ctrlFieldsEventType.UseVisualStyleBackColor = true;
            this._ctrlFieldsEventType.CheckedChanged += new System.EventHandler(this.OnFieldsCheckedChanged);
            // 
            // _ctrlFieldsAlarmType
            // 
            this._ctrlFieldsAlarmType.AutoSize = true;
            this._ctrlFieldsAlarmType.Checked = true;
            this._ctrlFieldsAlarmType.CheckState = System.Windows.Forms.CheckState.Checked;
            this._ctrlFieldsAlarmType.Location = new System.Drawing.Point(6, 159);
            this._ctrlFieldsAlarmType.Name = "_ctrlFieldsAlarmType";
            this._ctrlFieldsAlarmType.Size = new System.Drawing.Size(79, 17);
            this._ctrlFieldsAlarmType.TabIndex = 0;
            this._ctrlFieldsAlarmType.Text = "Alarm Type";
            this._ctrlFieldsAlarmType.UseVisualStyleBackColor = true;
            this._ctrlFieldsAlarmType.CheckedChanged += new System.EventHandler(this.OnFieldsCheckedChanged);
            // 
            // _ctrlFieldsCalcValue
            // 
            this._ctrlFieldsCalcValue.AutoSize = true;
            this._ctrlFieldsCalcValue.Checked = true;
            this._ctrlFieldsCalcValue.CheckState = System.Windows.Forms.CheckState.Checked;
            this._ctrlFieldsCalcValue.Location = new System.Drawing.Point(6, 113);
            this._ctrlFieldsCalcValue.Name = "_ctrlFieldsCalcValue";
            this._ctrlFieldsCalcValue.Size = new System.Drawing.Size(106, 17);
            this._ctrlFieldsCalcValue.TabIndex = 0;
            this._ctrlFieldsCalcValue.Text = "Calculated Value";
            this._ctrlFieldsCalcValue.UseVisualStyleBackColor = true;
            this._ctrlFieldsCalcValue.CheckedChanged += new System.EventHandler(this.OnFieldsCheckedChanged);
            // 
            // _ctrlFieldsRawValue
            // 
            this._ctrlFieldsRawValue.AutoSize = true;
            this._ctrlFieldsRawValue.Checked = true;
            this._ctrlFieldsRawValue.CheckState = System.Windows.Forms.CheckState.Checked;
            this._ctrlFieldsRawValue.Location = new System.Drawing.Point(6, 90);
            this._ctrlFieldsRawValue.Name = "_ctrlFieldsRawValue";
            this._ctrlFieldsRawValue.Size = new System.Drawing.Size(78, 17);
            this._ctrlFieldsRawValue.TabIndex = 0;
            this._ctrlFieldsRawValue.Text = "Raw Value";
            this._ctrlFieldsRawValue.UseVisualStyleBackColor = true;
            this._ctrlFieldsRawValue.CheckedChanged += new System.EventHandler(this.OnFieldsCheckedChanged);
            // 
            // _ctrlFieldsTagName
            // 
            this._ctrlFieldsTagName.AutoSize = true;
            this._ctrlFieldsTagName.Checked = true;
            this._ctrlFieldsTagName.CheckState = System.Windows.Forms.CheckState.Checked;
            this._ctrlFieldsTagName.Location = new System.Drawing.Point(6, 67);
            this._ctrlFieldsTagName.Name = "_ctrlFieldsTagName";
            this._ctrlFieldsTagName.Size = new System.Drawing.Size(76, 17);
            this._ctrlFieldsTagName.TabIndex = 0;
            this._ctrlFieldsTagName.Text = "Tag Name";
            this._ctrlFieldsTagName.UseVisualStyleBackColor = true;
            this._ctrlFieldsTagName.CheckedChanged += new System.EventHandler(this.OnFieldsCheckedChanged);
            // 
            // _ctrlColorize
            // 
            this._ctrlColorize.AutoSize = true;
            this._ctrlColorize.Checked = true;
            this._ctrlColorize.CheckState = System.Windows.Forms.CheckState.Checked;
            this._ctrlColorize.Location = new System.Drawing.Point(11, 177);
            this._ctrlColorize.Name = "_ctrlColorize";
            this._ctrlColorize.Size = new System.Drawing.Size(106, 17);
            this._ctrlColorize.TabIndex = 0;
            this._ctrlColorize.Text = "Colorize Records";
            this._ctrlColorize.UseVisualStyleBackColor = true;
            this._ctrlColorize.CheckedChanged += new System.EventHandler(this.OnColorizeCheckedChanged);
            // 
            // _ctrlFieldsEventId
            // 
            this._ctrlFieldsEventId.AutoSize = true;
            this._ctrlFieldsEventId.Checked = true;
            this._ctrlFieldsEventId.CheckState = System.Windows.Forms.CheckState.Checked;
            this._ctrlFieldsEventId.Location = new System.Drawing.Point(6, 251);
            this._ctrlFieldsEventId.Name = "_ctrlFieldsEventId";
            this._ctrlFieldsEventId.Size = new System.Drawing.Size(66, 17);
            this._ctrlFieldsEventId.TabIndex = 0;
            this._ctrlFieldsEventId.Text = "Event Id";
            this._ctrlFieldsEventId.UseVisualStyleBackColor = true;
            this._ctrlFieldsEventId.CheckedChanged += new System.EventHandler(this.OnFieldsCheckedChanged);
            // 
            // FormExportData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(522, 340);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnExport);
            this.Controls.Add(this._ctrlColorize);
            this.Controls.Add(this._ctrlUseSeparateSheets);
            this.Controls.Add(this._btnSelectFile);
            this.Controls.Add(this._ctrlFilePathLabel);
            this.Controls.Add(this._ctrlFilePath);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormExportData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export data";
            this.Load += new System.EventHandler(this.OnLoad);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox _ctrlRecordData;
        private System.Windows.Forms.CheckBox _ctrlRecordAlarm;
        private System.Windows.Forms.CheckBox _ctrlRecordEvent;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton _ctrlFormatExcel;
        private System.Windows.Forms.RadioButton _ctrlFormatCsv;
        private System.Windows.Forms.TextBox _ctrlFilePath;
        private System.Windows.Forms.Label _ctrlFilePathLabel;
        private System.Windows.Forms.Button _btnSelectFile;
        private System.Windows.Forms.Button _btnExport;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.CheckBox _ctrlUseSeparateSheets;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox _ctrlFieldsDateTime;
        private System.Windows.Forms.CheckBox _ctrlFieldsEventData;
        private System.Windows.Forms.CheckBox _ctrlFieldsEventDesc;
        private System.Windows.Forms.CheckBox _ctrlFieldsEventType;
        private System.Windows.Forms.CheckBox _ctrlFieldsAlarmType;
        private System.Windows.Forms.CheckBox _ctrlFieldsCalcValue;
        private System.Windows.Forms.CheckBox _ctrlFieldsRawValue;
        private System.Windows.Forms.CheckBox _ctrlFieldsTagName;
        private System.Windows.Forms.CheckBox _ctrlFieldsRecordType;
        private System.Windows.Forms.CheckBox _ctrlColorize;
        private System.Windows.Forms.CheckBox _ctrlFieldsUnits;
        private System.Windows.Forms.CheckBox _ctrlFieldsEventId;
    }
}
