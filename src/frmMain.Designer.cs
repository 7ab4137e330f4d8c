namespace Notatnik
{
    partial class frmMain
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
            this.components = new System.ComponentModel.Container();
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.miNote = new System.Windows.Forms.ToolStripMenuItem();
            this.miNewNote = new System.Windows.Forms.ToolStripMenuItem();
            this.miRenameNote = new System.Windows.Forms.ToolStripMenuItem();
            this.miCloseNote = new System.Windows.Forms.ToolStripMenuItem();
            this.miPassword = new System.Windows.Forms.ToolStripMenuItem();
            this.miLock = new System.Windows.Forms.ToolStripMenuItem();
            this.miSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.miSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.miSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miTips = new System.Windows.Forms.ToolStripMenuItem();
            this.miCheckForUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.miLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.miAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tcNotes = new System.Windows.Forms.TabControl();
            this.tmrAutoSave = new System.Windows.Forms.Timer(this.components);
            this.msMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // msMain
            // 
            this.msMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNote,
            this.miHelp});
            this.msMain.Location = new System.Drawing.Point(0, 0);
            this.msMain.Name = "msMain";
            this.msMain.Size = new System.Drawing.Size(484, 24);
            this.msMain.TabIndex = 0;
            // 
            // miNote
            // 
            this.miNote.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNewNote,
            this.miRenameNote,
            this.miCloseNote,
            this.miPassword,
            this.miLock,
            this.miSeparator1,
            this.miRestore,
            this.miSettings,
            this.miSeparator2,
            this.miExit});
            this.miNote.Name = "miNote";
            this.miNote.Text = "&Note";
            // 
            // miNewNote
            // 
            this.miNewNote.Name = "miNewNote";
            this.miNewNote.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
            this.miNewNote.Text = "&New note";
            this.miNewNote.Click += new System.EventHandler(this.miNewNote_Click);
            // 
            // miRenameNote
            // 
            this.miRenameNote.Name = "miRenameNote";
            this.miRenameNote.Text = "&Rename note...";
            this.miRenameNote.Click += new System.EventHandler(this.miRenameNote_Click);
            // 
            // miCloseNote
            // 
            this.miCloseNote.Name = "miCloseNote";
            this.miCloseNote.Text = "&Close note";
            this.miCloseNote.Click += new System.EventHandler(this.miCloseNote_Click);
            // 
            // miPassword
            // 
            this.miPassword.Name = "miPassword";
            this.miPassword.Text = "&Password...";
            this.miPassword.Click += new System.EventHandler(this.miPassword_Click);
            // 
            // miLock
            // 
            this.miLock.Name = "miLock";
            this.miLock.Text = "&Lock";
            this.miLock.Click += new System.EventHandler(this.miLock_Click);
            // 
            // miRestore
            // 
            this.miRestore.Name = "miRestore";
            this.miRestore.Text = "R&estore notes...";
            this.miRestore.Click += new System.EventHandler(this.miRestore_Click);
            // 
            // miSettings
            // 
            this.miSettings.Name = "miSettings";
            this.miSettings.Text = "&Settings...";
            this.miSettings.Click += new System.EventHandler(this.miSettings_Click);
            // 
            // miExit
            // 
            this.miExit.Name = "miExit";
            this.miExit.Text = "E&xit";
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            // 
            // miHelp
            // 
            this.miHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTips,
            this.miCheckForUpdates,
            this.miLicense,
            this.miAbout});
            this.miHelp.Name = "miHelp";
            this.miHelp.Text = "&Help";
            // 
            // miTips
            // 
            this.miTips.Name = "miTips";
            this.miTips.Text = "Startup &tips...";
            this.miTips.Click += new System.EventHandler(this.miTips_Click);
            // 
            // miCheckForUpdates
            // 
            this.miCheckForUpdates.Name = "miCheckForUpdates";
            this.miCheckForUpdates.Text = "&Check for updates";
            this.miCheckForUpdates.Click += new System.EventHandler(this.miCheckForUpdates_Click);
            // 
            // miLicense
            // 
            this.miLicense.Name = "miLicense";
            this.miLicense.Text = "&License...";
            this.miLicense.Click += new System.EventHandler(this.miLicense_Click);
            // 
            // miAbout
            // 
            this.miAbout.Name = "miAbout";
            this.miAbout.Text = "&About";
            this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
            // 
            // tcNotes
            // 
            this.tcNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcNotes.Location = new System.Drawing.Point(0, 24);
            this.tcNotes.Name = "tcNotes";
            this.tcNotes.SelectedIndex = 0;
            this.tcNotes.Size = new System.Drawing.Size(484, 298);
            this.tcNotes.TabIndex = 1;
            // 
            // tmrAutoSave
            // 
            this.tmrAutoSave.Tick += new System.EventHandler(this.tmrAutoSave_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 322);
            this.Controls.Add(this.tcNotes);
            this.Controls.Add(this.msMain);
            this.MainMenuStrip = this.msMain;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "CupNotes";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.msMain.ResumeLayout(false);
            this.msMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip msMain;
        private System.Windows.Forms.ToolStripMenuItem miNote;
        private System.Windows.Forms.ToolStripMenuItem miNewNote;
        private System.Windows.Forms.ToolStripMenuItem miRenameNote;
        private System.Windows.Forms.ToolStripMenuItem miCloseNote;
        private System.Windows.Forms.ToolStripMenuItem miPassword;
        private System.Windows.Forms.ToolStripMenuItem miLock;
        private System.Windows.Forms.ToolStripSeparator miSeparator1;
        private System.Windows.Forms.ToolStripMenuItem miRestore;
        private System.Windows.Forms.ToolStripMenuItem miSettings;
        private System.Windows.Forms.ToolStripSeparator miSeparator2;
        private System.Windows.Forms.ToolStripMenuItem miExit;
        private System.Windows.Forms.ToolStripMenuItem miHelp;
        private System.Windows.Forms.ToolStripMenuItem miTips;
        private System.Windows.Forms.ToolStripMenuItem miCheckForUpdates;
        private System.Windows.Forms.ToolStripMenuItem miLicense;
        private System.Windows.Forms.ToolStripMenuItem miAbout;
        private System.Windows.Forms.TabControl tcNotes;
        private System.Windows.Forms.Timer tmrAutoSave;
    }
}
