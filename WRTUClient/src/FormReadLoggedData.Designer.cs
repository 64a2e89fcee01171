namespace WRTUClient
{
    partial class FormReadLoggedData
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReadLoggedData));
            this.label1 = new System.Windows.Forms.Label();
            this._ctrlTitle = new System.Windows.Forms.Label();
            this._StaticProgressImage = new System.Windows.Forms.PictureBox();
            this._btnCancel = new System.Windows.Forms.Button();
            this._ctrlRecordsCount = new System.Windows.Forms.Label();
            this._ctrlLastRecordTime = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this._ctrlErrorText = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._StaticProgressImage)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(520, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Reading logged data from device can take time. When all the data is read, this dialog window will disappear.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _ctrlTitle
            // 
            this._ctrlTitle.Location = new System.Drawing.Point(3, 48);
            this._ctrlTitle.Name = "_ctrlTitle";
            this._ctrlTitle.Size = new System.Drawing.Size(517, 23);
            this._ctrlTitle.TabIndex = 0;
            this._ctrlTitle.Text = "Please wait...";
            this._ctrlTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _StaticProgressImage
            // 
            this._StaticProgressImage.Image = ((System.Drawing.Image)(resources.GetObject("_StaticProgressImage.Image")));
            this._StaticProgressImage.Location = new System.Drawing.Point(12, 74);
            this._StaticProgressImage.Name = "_StaticProgressImage";
            this._StaticProgressImage.Size = new System.Drawing.Size(498, 29);
            this._StaticProgressImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this._StaticProgressImage.TabIndex = 1;
            this._StaticProgressImage.TabStop = false;
            // 
            // _btnCancel
            // 
            this._btnCancel.Location = new System.Drawing.Point(221, 209);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(88, 29);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this.Cancel_OnClick);
            // 
            // _ctrlRecordsCount
            // 
            this._ctrlRecordsCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._ctrlRecordsCount.Location = new System.Drawing.Point(270, 113);
            this._ctrlRecordsCount.Name = "_ctrlRecordsCount";
            this._ctrlRecordsCount.Size = new System.Drawing.Size(145, 23);
            this._ctrlRecordsCount.TabIndex = 0;
            this._ctrlRecordsCount.Text = " 0";
            this._ctrlRecordsCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _ctrlLastRecordTime
            // 
            this._ctrlLastRecordTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._ctrlLastRecordTime.Location = new System.Drawing.Point(270, 145);
            this._ctrlLastRecordTime.Name = "_ctrlLastRecordTime";
            this._ctrlLastRecordTime.Size = new System.Drawing.Size(145, 23);
            this._ctrlLastRecordTime.TabIndex = 0;
            this._ctrlLastRecordTime.Text = " N/A";
            this._ctrlLastRecordTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(185, 118);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Records Read:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(142, 150);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(122, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Last Record Date/Time:";
            // 
            // _ctrlErrorText
            // 
            this._ctrlErrorText.BackColor = System.Drawing.Color.Red;
            this._ctrlErrorText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._ctrlErrorText.ForeColor = System.Drawing.Color.White;
            this._ctrlErrorText.Location = new System.Drawing.Point(12, 177);
            this._ctrlErrorText.Name = "_ctrlErrorText";
            this._ctrlErrorText.Size = new System.Drawing.Size(498, 29);
            this._ctrlErrorText.TabIndex = 3;
            this._ctrlErrorText.Text = "Error";
            this._ctrlErrorText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._ctrlErrorText.Visible = false;
            // 
            // FormReadLoggedData
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(522, 250);
            this.Controls.Add(this._ctrlErrorText);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._StaticProgressImage);
            this.Controls.Add(this._ctrlLastRecordTime);
            this.Controls.Add(this._ctrlRecordsCount);
            this.Controls.Add(this._ctrlTitle);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormReadLoggedData";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reading data ...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this._StaticProgressImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label _ctrlTitle;
        private System.Windows.Forms.PictureBox _StaticProgressImage;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Label _ctrlRecordsCount;
        private System.Windows.Forms.Label _ctrlLastRecordTime;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label _ctrlErrorText;
    }
}
