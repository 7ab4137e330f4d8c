using System;
using System.Windows.Forms;

namespace Notatnik
{
    /// <summary>
    /// Shows the startup tips one at a time. Tip 0 is the install tip; "Next tip" goes round the
    /// others.
    /// </summary>
    public partial class frmTips : Form
    {
        private int m_Index;

        public frmTips()
        {
            InitializeComponent();
        }

        public void Init(int index, bool showOnStartup)
        {
            ShowTip(index);
            this.cbShowTips.Checked = showOnStartup;
        }

        public int Index
        {
            get { return this.m_Index; }
        }

        public bool ShowOnStartup
        {
            get { return this.cbShowTips.Checked; }
        }

        /// <summary>
        /// The tip after index, wrapping back to tip 1.
        /// </summary>
        public static int NextTipIndex(int index)
        {
            return index + 1 < NotatnikStartupTips.GetCount() ? index + 1 : 1;
        }

        private void ShowTip(int index)
        {
            this.m_Index = index;
            this.lTip.Text = NotatnikStartupTips.GetTip(index);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            ShowTip(NextTipIndex(this.m_Index));
        }
    }
}
