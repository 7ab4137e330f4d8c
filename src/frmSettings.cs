/*
 * Backs the settings dialog. Init copies values from the environment into the controls, and the OK
 * handler parses the two period fields into properties that the caller reads after the dialog
 * closes. SwitchMode tells whether the mode button closed the dialog.
 */
using System;
using System.Windows.Forms;

namespace Notatnik
{
    public partial class frmSettings : Form
    {
        public frmSettings()
        {
            InitializeComponent();
        }

        public void Init(NotatnikEnv env)
        {
            //1. Set application directory
            this.tbAppDir.Text = env.ConfDir;

            //2. When portable mode - do not allow run on startup
            if (env.PortableMode)
            {
                // In portable mode the startup option is forced off and locked, whatever the
                // stored setting says.
                this.cbRunOnStartup.Checked = false;
                this.cbRunOnStartup.Enabled = false;

                this.btnSwitchMode.Text = "Switch to normal mode";
            }
            else
            {
                this.cbRunOnStartup.Checked = env.Settings.RunOnStartup;

                this.btnSwitchMode.Text = "Switch to portable mode";
            }

            this.cbCheckForUpdates.Checked = env.Settings.AutomaticUpdateEnabled;

            // 3. Set backup period in minutes and auto save period in seconds
            this.tbBackupPeriodMins.Text = env.Settings.BackupPeriod.ToString();
            this.tbAutoSavePeriodSecs.Text = env.Settings.AutoSavePeriod.ToString();
        }

        private bool m_SwitchMode = false;
        public bool SwitchMode
        {
            get { return this.m_SwitchMode; }
        }

        private int m_AutoSavePeriodSecs = 0;
        public int AutoSavePeriodSecs
        {
            get { return this.m_AutoSavePeriodSecs;  }
        }

        private int m_BackupPeriodMins = 0;
        public int BackupPeriodMins
        {
            get { return this.m_BackupPeriodMins; }
        }

        private void btnSwitchMode_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is Cancel, the same as the Cancel button's, so this flag
            // is the only way to tell the two apart.
            this.m_SwitchMode = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Read backup period and auto save period
            try
            {
                // No range check is made, so 0 and negative values pass. If the first field parses
                // and the second throws, the auto-save property has already been updated.
                this.m_AutoSavePeriodSecs = Convert.ToInt32(this.tbAutoSavePeriodSecs.Text);
                this.m_BackupPeriodMins = Convert.ToInt32(this.tbBackupPeriodMins.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("One or more fields contain incorrect numeric value");
                // Clearing the OK result that the button would otherwise set keeps the dialog open
                // after the error message.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }
    }
}
