namespace WRTUClient
{
    partial class FormTagExpression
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
            this._ctrlExpressionLabel = new System.Windows.Forms.TextBox();
            this._btnSave = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._ctrlTagList = new System.Windows.Forms.ListBox();
            this._btnAND = new System.Windows.Forms.Button();
            this._btnOR = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._btnAddTag = new System.Windows.Forms.Button();
            this._btnClear = new System.Windows.Forms.Button();
            this._btnDIV = new System.Windows.Forms.Button();
            this._btnMUL = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _ctrlExpressionLabel
            // 
            this._ctrlExpressionLabel.Location = new System.Drawing.Point(193, 145);
            this._ctrlExpressionLabel.Multiline = true;
            this._ctrlExpressionLabel.Name = "_ctrlExpressionLabel";
            this._ctrlExpressionLabel.ReadOnly = true;
            this._ctrlExpressionLabel.Size = new System.Drawing.Size(324, 90);
            this._ctrlExpressionLabel.TabIndex = 0;
            // 
            // _btnSave
            // 
            this._btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnSave.Location = new System.Drawing.Point(361, 241);
            this._btnSave.Name = "_btnSave";
            this._btnSave.Size = new System.Drawing.Size(75, 23);
            this._btnSave.TabIndex = 2;
            this._btnSave.Text = "OK";
            this._btnSave.UseVisualStyleBackColor = true;
            this._btnSave.Click += new System.EventHandler(this.Save_OnClick);
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(442, 241);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 3;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _ctrlTagList
            // 
            this._ctrlTagList.FormattingEnabled = true;
            this._ctrlTagList.Location = new System.Drawing.Point(15, 36);
            this._ctrlTagList.Name = "_ctrlTagList";
            this._ctrlTagList.Size = new System.Drawing.Size(163, 199);
            this._ctrlTagList.TabIndex = 0;
            // 
            // _btnAND
            // 
            this._btnAND.Location = new System.Drawing.Point(32, 24);
            this._btnAND.Name = "_btnAND";
            this._btnAND.Size = new System.Drawing.Size(75, 23);
            this._btnAND.TabIndex = 0;
            this._btnAND.Text = "AND";
            this._btnAND.UseVisualStyleBackColor = true;
            this._btnAND.Click += new System.EventHandler(this.AddAND_OnClick);
            // 
            // _btnOR
            // 
            this._btnOR.Location = new System.Drawing.Point(123, 24);
            this._btnOR.Name = "_btnOR";
            this._btnOR.Size = new System.Drawing.Size(75, 23);
            this._btnOR.TabIndex = 1;
            this._btnOR.Text = "OR";
            this._btnOR.UseVisualStyleBackColor = true;
            this._btnOR.Click += new System.EventHandler(this.AddOR_OnClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._btnMUL);
            this.groupBox1.Controls.Add(this._btnAND);
            this.groupBox1.Controls.Add(this._btnDIV);
            this.groupBox1.Controls.Add(this._btnOR);
            this.groupBox1.Location = new System.Drawing.Point(292, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(225, 100);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Add operator to expression";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(193, 126);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Expression:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Select tag:";
            // 
            // _btnAddTag
            // 
            this._btnAddTag.Location = new System.Drawing.Point(193, 54);
            this._btnAddTag.Name = "_btnAddTag";
            this._btnAddTag.Size = new System.Drawing.Size(75, 23);
            this._btnAddTag.TabIndex = 1;
            this._btnAddTag.Text = "Add Tag";
            this._btnAddTag.UseVisualStyleBackColor = true;
            this._btnAddTag.Click += new System.EventHandler(this.AddTag_OnClick);
            // 
            // _btnClear
            // 
            this._btnClear.Location = new System.Drawing.Point(240, 241);
            this._btnClear.Name = "_btnClear";
            this._btnClear.Size = new System.Drawing.Size(75, 23);
            this._btnClear.TabIndex = 9;
            this._btnClear.Text = "Clear";
            this._btnClear.UseVisualStyleBackColor = true;
            this._btnClear.Click += new System.EventHandler(this.Clear_OnClick);
            // 
            // _btnDIV
            // 
            this._btnDIV.Location = new System.Drawing.Point(123, 53);
            this._btnDIV.Name = "_btnDIV";
            this._btnDIV.Size = new System.Drawing.Size(75, 23);
            this._btnDIV.TabIndex = 1;
            this._btnDIV.Text = "DIV";
            this._btnDIV.UseVisualStyleBackColor = true;
            this._btnDIV.Click += new System.EventHandler(this.AddDIV_OnClick);
            // 
            // _btnMUL
            // 
            this._btnMUL.Location = new System.Drawing.Point(32, 53);
            this._btnMUL.Name = "_btnMUL";
            this._btnMUL.Size = new System.Drawing.Size(75, 23);
            this._btnMUL.TabIndex = 0;
            this._btnMUL.Text = "MUL";
            this._btnMUL.UseVisualStyleBackColor = true;
            this._btnMUL.Click += new System.EventHandler(this.AddMUL_OnClick);
            // 
            // FormTagExpression
            // 
            this.AcceptButton = this._btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(529, 276);
            this.Controls.Add(this._btnClear);
            this.Controls.Add(this._btnAddTag);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._ctrlTagList);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnSave);
            this.Controls.Add(this._ctrlExpressionLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormTagExpression";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Expression editor";
            this.Load += new System.EventHandler(this.FormTagExpression_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox _ctrlExpressionLabel;
        private System.Windows.Forms.Button _btnSave;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.ListBox _ctrlTagList;
        private System.Windows.Forms.Button _btnAND;
        private System.Windows.Forms.Button _btnOR;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button _btnAddTag;
        private System.Windows.Forms.Button _btnClear;
        private System.Windows.Forms.Button _btnMUL;
        private System.Windows.Forms.Button _btnDIV;
    }
}
