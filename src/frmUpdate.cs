/*
 * Update prompt: Init sets the title, renders the content as HTML, and ticks the opt-out box when
 * automatic updates are disabled.
 */
using System.Windows.Forms;

namespace Notatnik
{
    public partial class frmUpdate : Form
    {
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
