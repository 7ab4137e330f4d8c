using System.Windows.Forms;

namespace Notatnik
{
    public partial class frmUpdate : Form
    {
        /// <summary>
        /// The check box is worded as "turn off", so it shows the inverse of the flag.
        /// </summary>
        public frmUpdate()
        {
            InitializeComponent();
        }

        public void Init(string title, string content, bool autoUpdateEnabled)
        {
            this.Text = title;
            webBrowser.DocumentText = content;
            cbDontAutoUpdate.Checked = !autoUpdateEnabled;
        }
    }
}
