namespace Notatnik
{
    partial class frmTips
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
            this.lTip = new System.Windows.Forms.Label();
            this.cbShowTips = new System.Windows.Forms.CheckBox();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lTip
            // 
            this.lTip.BackColor = System.Drawing.SystemColors.Window;
            this.lTip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lTip.Location = new System.Drawing.Point(12, 12);
            this.lTip.Name = "lTip";
            this.lTip.Padding = new System.Windows.Forms.Padding(6);
            this.lTip.Size = new System.Drawing.Size(360, 100);
            this.lTip.TabIndex = 0;
            // 
            // cbShowTips
            // 
            this.cbShowTips.AutoSize = true;
            this.cbShowTips.Location = new System.Drawing.Point(12, 128);
            this.cbShowTips.Name = "cbShowTips";
            this.cbShowTips.Size = new System.Drawing.Size(125, 17);
            this.cbShowTips.TabIndex = 1;
            this.cbShowTips.Text = "Show tips on startup";
            this.cbShowTips.UseVisualStyleBackColor = true;
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(216, 124);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "Next tip";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(297, 124);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // frmTips
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(384, 159);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.cbShowTips);
            this.Controls.Add(this.lTip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTips";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Did you know...";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lTip;
        private System.Windows.Forms.CheckBox cbShowTips;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnClose;
    }
}
