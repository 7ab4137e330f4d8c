namespace Notatnik
{
    partial class NotatnikTab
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rtbNote = new System.Windows.Forms.RichTextBox();
            this.ltLocked = new Notatnik.NotatnikLockedTab();
            this.SuspendLayout();
            // 
            // rtbNote
            // 
            this.rtbNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbNote.Location = new System.Drawing.Point(0, 0);
            this.rtbNote.Name = "rtbNote";
            this.rtbNote.Size = new System.Drawing.Size(482, 268);
            this.rtbNote.TabIndex = 0;
            this.rtbNote.Text = "";
            this.rtbNote.TextChanged += new System.EventHandler(this.rtbNote_TextChanged);
            // 
            // ltLocked
            // 
            this.ltLocked.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ltLocked.Location = new System.Drawing.Point(0, 0);
            this.ltLocked.Name = "ltLocked";
            this.ltLocked.Size = new System.Drawing.Size(482, 268);
            this.ltLocked.TabIndex = 1;
            this.ltLocked.Visible = false;
            this.ltLocked.UnlockClicked += new Notatnik.NotatnikLockedTabUnlockClickedEvent(this.ltLocked_UnlockClicked);
            // 
            // NotatnikTab
            // 
            this.Controls.Add(this.rtbNote);
            this.Controls.Add(this.ltLocked);
            this.Name = "NotatnikTab";
            this.Size = new System.Drawing.Size(482, 268);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox rtbNote;
        private Notatnik.NotatnikLockedTab ltLocked;
    }
}
