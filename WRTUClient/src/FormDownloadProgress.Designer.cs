namespace WRTUClient
{
	partial class FormDownloadProgress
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
			this._ctrlTitle = new System.Windows.Forms.Label();
			this._ctrlProgressBar = new System.Windows.Forms.ProgressBar();
			this._btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _ctrlTitle
			// 
			this._ctrlTitle.Location = new System.Drawing.Point(12, 9);
			this._ctrlTitle.Name = "_ctrlTitle";
			this._ctrlTitle.Size = new System.Drawing.Size(360, 23);
			this._ctrlTitle.TabIndex = 0;
			this._ctrlTitle.Text = "Downloading the software update...";
			// 
			// _ctrlProgressBar
			// 
			this._ctrlProgressBar.Location = new System.Drawing.Point(12, 35);
			this._ctrlProgressBar.Name = "_ctrlProgressBar";
			this._ctrlProgressBar.Size = new System.Drawing.Size(360, 23);
			this._ctrlProgressBar.TabIndex = 1;
			// 
			// _btnCancel
			// 
			this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btnCancel.Location = new System.Drawing.Point(148, 70);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new System.Drawing.Size(88, 29);
			this._btnCancel.TabIndex = 2;
			this._btnCancel.Text = "Cancel";
			this._btnCancel.UseVisualStyleBackColor = true;
			// 
			// FormDownloadProgress
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new System.Drawing.Size(384, 111);
			this.Controls.Add(this._btnCancel);
			this.Controls.Add(this._ctrlProgressBar);
			this.Controls.Add(this._ctrlTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDownloadProgress";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Software update";
			this.Shown += new System.EventHandler(this.OnShown);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label _ctrlTitle;
		private System.Windows.Forms.ProgressBar _ctrlProgressBar;
		private System.Windows.Forms.Button _btnCancel;
	}
}
