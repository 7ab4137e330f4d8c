namespace Notatnik
{
    partial class frmSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.gbSettings = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbAutoSavePeriodSecs = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbCheckForUpdates = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbBackupPeriodMins = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSwitchMode = new System.Windows.Forms.Button();
            this.tbAppDir = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbRunOnStartup = new System.Windows.Forms.CheckBox();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSettings
            // 
            this.gbSettings.Controls.Add(this.label5);
            this.gbSettings.Controls.Add(this.tbAutoSavePeriodSecs);
            this.gbSettings.Controls.Add(this.label4);
            this.gbSettings.Controls.Add(this.cbCheckForUpdates);
            this.gbSettings.Controls.Add(this.label3);
            this.gbSettings.Controls.Add(this.tbBackupPeriodMins);
            this.gbSettings.Controls.Add(this.label2);
            this.gbSettings.Controls.Add(this.btnSwitchMode);
            this.gbSettings.Controls.Add(this.tbAppDir);
            this.gbSettings.Controls.Add(this.label1);
            this.gbSettings.Controls.Add(this.cbRunOnStartup);
            this.gbSettings.Location = new System.Drawing.Point(12, 12);
            this.gbSettings.Name = "gbSettings";
            this.gbSettings.Size = new System.Drawing.Size(413, 240);
            this.gbSettings.TabIndex = 0;
            this.gbSettings.TabStop = false;
            this.gbSettings.Text = "Application settings";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(200, 164);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "seconds";
            // 
            // tbAutoSavePeriodSecs
            // 
            this.tbAutoSavePeriodSecs.Location = new System.Drawing.Point(126, 161);
            this.tbAutoSavePeriodSecs.Name = "tbAutoSavePeriodSecs";
            this.tbAutoSavePeriodSecs.Size = new System.Drawing.Size(65, 20);
            this.tbAutoSavePeriodSecs.TabIndex = 10;
            this.tbAutoSavePeriodSecs.Text = "30";
            this.tbAutoSavePeriodSecs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 164);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(107, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Save sketches every";
            // 
            // cbCheckForUpdates
            // 
            this.cbCheckForUpdates.AutoSize = true;
            this.cbCheckForUpdates.Location = new System.Drawing.Point(18, 103);
            this.cbCheckForUpdates.Name = "cbCheckForUpdates";
            this.cbCheckForUpdates.Size = new System.Drawing.Size(177, 17);
            this.cbCheckForUpdates.TabIndex = 8;
            this.cbCheckForUpdates.Text = "Automatically check for updates";
            this.cbCheckForUpdates.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(200, 138);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "minutes";
            // 
            // tbBackupPeriodMins
            // 
            this.tbBackupPeriodMins.Location = new System.Drawing.Point(126, 135);
            this.tbBackupPeriodMins.Name = "tbBackupPeriodMins";
            this.tbBackupPeriodMins.Size = new System.Drawing.Size(65, 20);
            this.tbBackupPeriodMins.TabIndex = 6;
            this.tbBackupPeriodMins.Text = "240";
            this.tbBackupPeriodMins.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 138);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Backup period: each";
            // 
            // btnSwitchMode
            // 
            this.btnSwitchMode.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSwitchMode.Location = new System.Drawing.Point(234, 202);
            this.btnSwitchMode.Name = "btnSwitchMode";
            this.btnSwitchMode.Size = new System.Drawing.Size(164, 23);
            this.btnSwitchMode.TabIndex = 4;
            this.btnSwitchMode.Text = "Switch to portable mode...";
            this.btnSwitchMode.UseVisualStyleBackColor = true;
            this.btnSwitchMode.Visible = false;
            this.btnSwitchMode.Click += new System.EventHandler(this.btnSwitchMode_Click);
            // 
            // tbAppDir
            // 
            this.tbAppDir.Location = new System.Drawing.Point(18, 43);
            this.tbAppDir.Name = "tbAppDir";
            this.tbAppDir.ReadOnly = true;
            this.tbAppDir.Size = new System.Drawing.Size(380, 20);
            this.tbAppDir.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Notes directory:";
            // 
            // cbRunOnStartup
            // 
            this.cbRunOnStartup.AutoSize = true;
            this.cbRunOnStartup.Location = new System.Drawing.Point(18, 76);
            this.cbRunOnStartup.Name = "cbRunOnStartup";
            this.cbRunOnStartup.Size = new System.Drawing.Size(191, 17);
            this.cbRunOnStartup.TabIndex = 0;
            this.cbRunOnStartup.Text = "Automatically run on system startup";
            this.cbRunOnStartup.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(269, 258);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(350, 258);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmSettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(437, 293);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.gbSettings.ResumeLayout(false);
            this.gbSettings.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbSettings;
        private System.Windows.Forms.TextBox tbAppDir;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSwitchMode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbBackupPeriodMins;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbAutoSavePeriodSecs;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.CheckBox cbRunOnStartup;
        public System.Windows.Forms.CheckBox cbCheckForUpdates;
    }
}
