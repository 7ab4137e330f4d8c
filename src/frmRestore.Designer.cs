namespace Notatnik
{
    partial class frmRestore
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
            this.gbRestore = new System.Windows.Forms.GroupBox();
            this.tbPreview = new System.Windows.Forms.RichTextBox();
            this.lvBackups = new System.Windows.Forms.ListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chStatus = new System.Windows.Forms.ColumnHeader();
            this.chDate = new System.Windows.Forms.ColumnHeader();
            this.btnRestore = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.cbRestoreIntoNewNote = new System.Windows.Forms.CheckBox();
            this.gbRestore.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbRestore
            // 
            this.gbRestore.Controls.Add(this.tbPreview);
            this.gbRestore.Controls.Add(this.lvBackups);
            this.gbRestore.Location = new System.Drawing.Point(12, 12);
            this.gbRestore.Name = "gbRestore";
            this.gbRestore.Size = new System.Drawing.Size(698, 284);
            this.gbRestore.TabIndex = 0;
            this.gbRestore.TabStop = false;
            this.gbRestore.Text = "Restore notes";
            // 
            // tbPreview
            // 
            this.tbPreview.Location = new System.Drawing.Point(347, 19);
            this.tbPreview.Name = "tbPreview";
            this.tbPreview.ReadOnly = true;
            this.tbPreview.Size = new System.Drawing.Size(333, 249);
            this.tbPreview.TabIndex = 1;
            this.tbPreview.Text = "";
            this.tbPreview.ZoomFactor = 0.5F;
            // 
            // lvBackups
            // 
            this.lvBackups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName,
            this.chStatus,
            this.chDate});
            this.lvBackups.FullRowSelect = true;
            this.lvBackups.Location = new System.Drawing.Point(15, 19);
            this.lvBackups.Name = "lvBackups";
            this.lvBackups.Size = new System.Drawing.Size(326, 249);
            this.lvBackups.TabIndex = 0;
            this.lvBackups.UseCompatibleStateImageBehavior = false;
            this.lvBackups.View = System.Windows.Forms.View.Details;
            this.lvBackups.SelectedIndexChanged += new System.EventHandler(this.lvBackups_SelectedIndexChanged);
            // 
            // chName
            // 
            this.chName.Text = "Name";
            this.chName.Width = 115;
            // 
            // chStatus
            // 
            this.chStatus.Text = "Status";
            this.chStatus.Width = 70;
            // 
            // chDate
            // 
            this.chDate.Text = "Date";
            this.chDate.Width = 114;
            // 
            // btnRestore
            // 
            this.btnRestore.Location = new System.Drawing.Point(554, 302);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(75, 23);
            this.btnRestore.TabIndex = 1;
            this.btnRestore.Text = "Restore";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(635, 302);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // cbRestoreIntoNewNote
            // 
            this.cbRestoreIntoNewNote.AutoSize = true;
            this.cbRestoreIntoNewNote.Checked = true;
            this.cbRestoreIntoNewNote.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbRestoreIntoNewNote.Location = new System.Drawing.Point(27, 302);
            this.cbRestoreIntoNewNote.Name = "cbRestoreIntoNewNote";
            this.cbRestoreIntoNewNote.Size = new System.Drawing.Size(130, 17);
            this.cbRestoreIntoNewNote.TabIndex = 3;
            this.cbRestoreIntoNewNote.Text = "Restore into new note";
            this.cbRestoreIntoNewNote.UseVisualStyleBackColor = true;
            this.cbRestoreIntoNewNote.Visible = false;
            // 
            // frmRestore
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(722, 337);
            this.Controls.Add(this.cbRestoreIntoNewNote);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.gbRestore);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRestore";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Restore notes";
            this.gbRestore.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbRestore;
        private System.Windows.Forms.RichTextBox tbPreview;
        private System.Windows.Forms.ListView lvBackups;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chDate;
        private System.Windows.Forms.ColumnHeader chStatus;
        private System.Windows.Forms.Button btnRestore;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.CheckBox cbRestoreIntoNewNote;
    }
}
