using System.Windows.Forms;

namespace Notatnik
{
    /// <summary>
    /// Asks the user for one line of text, shown or masked.
    /// </summary>
    public partial class frmInput : Form
    {
        public frmInput()
        {
            InitializeComponent();
        }

        public void Init(string title, string prompt, string value, bool masked)
        {
            this.Text = title;
            this.lPrompt.Text = prompt;
            this.tbValue.Text = value;
            this.tbValue.UseSystemPasswordChar = masked;
        }

        public string Value
        {
            get { return this.tbValue.Text; }
        }

        /// <summary>
        /// Shows the dialog and returns the text entered, or null when it was cancelled.
        /// </summary>
        public static string Ask(IWin32Window owner, string title, string prompt, string value, bool masked)
        {
            using (frmInput dlg = new frmInput())
            {
                dlg.Init(title, prompt, value, masked);
                if (dlg.ShowDialog(owner) != DialogResult.OK)
                {
                    return null;
                }
                return dlg.Value;
            }
        }
    }
}
