namespace WRTUClient.Forms
{
    partial class FormAlarmCondition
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
            this._ctrlContacts = new System.Windows.Forms.CheckedListBox();
            this._ctrlMessage = new System.Windows.Forms.TextBox();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _ctrlContacts
            // 
            this._ctrlContacts.CheckOnClick = true;
            this._ctrlContacts.Location = new System.Drawing.Point(12, 12);
            this._ctrlContacts.Name = "_ctrlContacts";
            this._ctrlContacts.Size = new System.Drawing.Size(336, 180);
            this._ctrlContacts.TabIndex = 0;
            // 
            // _ctrlMessage
            // 
            this._ctrlMessage.Location = new System.Drawing.Point(12, 12);
            this._ctrlMessage.MaxLength = 160;
            this._ctrlMessage.Multiline = true;
            this._ctrlMessage.Name = "_ctrlMessage";
            this._ctrlMessage.Size = new System.Drawing.Size(336, 180);
            this._ctrlMessage.TabIndex = 1;
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Location = new System.Drawing.Point(192, 204);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(75, 23);
            this._btnOK.TabIndex = 2;
            this._btnOK.Text = "OK";
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(273, 204);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 3;
            this._btnCancel.Text = "Cancel";
            // 
            // FormAlarmCondition
            // 
            this.AcceptButton = this._btnOK;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 239);
            this.Controls.Add(this._ctrlContacts);
            this.Controls.Add(this._ctrlMessage);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAlarmCondition";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckedListBox _ctrlContacts;
        private System.Windows.Forms.TextBox _ctrlMessage;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Button _btnCancel;
    }
}
