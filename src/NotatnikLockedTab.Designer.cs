namespace Notatnik
{
    partial class NotatnikLockedTab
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
            this.pMain = new System.Windows.Forms.Panel();
            this.pMessageAndButton = new System.Windows.Forms.Panel();
            this.lMessage = new System.Windows.Forms.Label();
            this.lOpen = new System.Windows.Forms.LinkLabel();
            this.pMain.SuspendLayout();
            this.pMessageAndButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // pMain
            // 
            this.pMain.Controls.Add(this.pMessageAndButton);
            this.pMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMain.Location = new System.Drawing.Point(0, 0);
            this.pMain.Name = "pMain";
            this.pMain.Size = new System.Drawing.Size(482, 268);
            this.pMain.TabIndex = 0;
            this.pMain.Resize += new System.EventHandler(this.pMain_Resize);
            // 
            // pMessageAndButton
            // 
            this.pMessageAndButton.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pMessageAndButton.Controls.Add(this.lOpen);
            this.pMessageAndButton.Controls.Add(this.lMessage);
            this.pMessageAndButton.Location = new System.Drawing.Point(0, 77);
            this.pMessageAndButton.Name = "pMessageAndButton";
            this.pMessageAndButton.Size = new System.Drawing.Size(482, 105);
            this.pMessageAndButton.TabIndex = 0;
            // 
            // lMessage
            // 
            this.lMessage.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lMessage.Location = new System.Drawing.Point(3, 33);
            this.lMessage.Name = "lMessage";
            this.lMessage.Size = new System.Drawing.Size(476, 23);
            this.lMessage.TabIndex = 0;
            this.lMessage.Text = "This note is protected with password.";
            this.lMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lOpen
            // 
            this.lOpen.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lOpen.Location = new System.Drawing.Point(3, 56);
            this.lOpen.Name = "lOpen";
            this.lOpen.Size = new System.Drawing.Size(479, 17);
            this.lOpen.TabIndex = 1;
            this.lOpen.TabStop = true;
            this.lOpen.Text = "Open...";
            this.lOpen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lOpen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lOpen_LinkClicked);
            // 
            // NotatnikLockedTab
            // 
            this.Controls.Add(this.pMain);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "NotatnikLockedTab";
            this.Size = new System.Drawing.Size(482, 268);
            this.pMain.ResumeLayout(false);
            this.pMessageAndButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pMain;
        private System.Windows.Forms.Panel pMessageAndButton;
        private System.Windows.Forms.Label lMessage;
        private System.Windows.Forms.LinkLabel lOpen;
    }
}
