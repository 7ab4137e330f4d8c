/*
 * Shows every note of the environment as a tab page whose Tag holds the note and whose one control
 * is a NotatnikTab, and turns the menu commands into calls of the public methods, which change the
 * note, schedule or perform saving and then refresh its tab. The environment given to the
 * constructor is shared by all of them: its settings supply the window bounds, autosave period,
 * tip and update choices. A timer calls SaveAll at the autosave period, and closing the window
 * stores the bounds and saves once more.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace Notatnik
{
    /// <summary>
    /// The main window: one tab page per note, its Tag holding the note.
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// Set once in the constructor and used by every later call.
        /// </summary>
        private NotatnikEnv m_Env;

        public frmMain(NotatnikEnv env)
        {
            InitializeComponent();
            m_Env = env;
            NotatnikSettings settings = env.Settings;
            // Bounds come straight from the stored settings; frmMain_FormClosing writes them back
            // only from a normal window state.
            this.SetBounds(settings.MainWinLeft, settings.MainWinTop, settings.MainWinWidth, settings.MainWinHeight);
            for (int i = 0; i < env.GetNoteCount(); i++)
            {
                AddTab(env.GetNote(i));
            }
            // The timer starts after all tabs exist, so its first tick sees every note.
            StartAutoSave();
        }

        /// <summary>
        /// Adds a new note in a selected tab; at the license's note limit its NotatnikException is
        /// thrown and nothing is added.
        /// </summary>
        public TabPage NewNote()
        {
            // AddNote's return value is the index GetNote turns into the note; Setup runs before
            // AddTab so the tab's Init sees the prepared note.
            NotatnikNote note = m_Env.GetNote(m_Env.AddNote());
            note.Setup();
            TabPage page = AddTab(note);
            tcNotes.SelectedTab = page;
            return page;
        }

        /// <summary>
        /// An empty name leaves the name as it was.
        /// </summary>
        public void RenameNote(TabPage page, string name)
        {
            if (name != "")
            {
                ((NotatnikNote)page.Tag).DisplayName = name;
                // The caption is kept equal to DisplayName, which miCloseNote_Click shows in its
                // question.
                page.Text = name;
            }
        }

        /// <summary>
        /// The note leaves the index; its file stays, so Restore lists it.
        /// </summary>
        public void CloseNote(TabPage page)
        {
            m_Env.RemoveNote((NotatnikNote)page.Tag);
            // The index is read before removal so a neighbour can be selected afterwards: with
            // three tabs and index 2 closed, Min(2, 1) selects the new last tab 1; closing the
            // only tab gives Min(0, -1) = -1, so no tab is selected.
            int index = tcNotes.TabPages.IndexOf(page);
            // Mono's TabControl fails when the selected page is removed while it holds the focus.
            tcNotes.SelectedIndex = -1;
            tcNotes.TabPages.Remove(page);
            tcNotes.SelectedIndex = Math.Min(index, tcNotes.TabCount - 1);
            // The page is no longer in the control, so disposing it also disposes its NotatnikTab.
            page.Dispose();
        }

        /// <summary>
        /// Protects the note with the password or changes it; an empty password removes the
        /// protection. The note is saved, so its file matches it.
        /// </summary>
        public void SetPassword(NotatnikNote note, string password)
        {
            // ChangeProtection runs first so ProtectContent builds the file bytes under the new
            // protection; an empty password switches protection off and the bytes follow that.
            note.ChangeProtection(password != "", password);
            m_Env.SavingManager.ScheduleSaving(note.Filename, note.ProtectContent(note.Body), m_Env.Settings.BackupPeriod);
        }

        /// <summary>
        /// Locks an opened protected note again; other notes are left alone.
        /// </summary>
        public void LockNote(NotatnikNote note)
        {
            // Plain notes and notes still locked fail this test, so a second Lock changes nothing.
            if (note.Encrypted && note.Decrypted)
            {
                // The bytes are built from the open body before ForgetDecrypted and ForgetPassword
                // run, so they hold the latest edits; the same bytes become the note's encrypted
                // content and are scheduled for its file.
                byte[] content = note.ProtectContent(note.Body);
                note.SetEncryptedContent(content);
                note.ForgetDecrypted();
                note.ForgetPassword();
                m_Env.SavingManager.ScheduleSaving(note.Filename, content, m_Env.Settings.BackupPeriod);
                // Init runs last so the tab rebuilds from the new state, which is the locked view
                // when the note is encrypted and not decrypted.
                note.Tab.Init(note);
            }
        }

        /// <summary>
        /// The entry's note becomes a new note: a plain note's text, or a protected one's file
        /// bytes, written to the new note's file at once since a locked note is not saved.
        /// </summary>
        public TabPage RestoreNote(NotatnikRecoverEntry entry)
        {
            // NewNote throws at the note limit; then nothing is restored and miRestore_Click shows
            // the message.
            TabPage page = NewNote();
            NotatnikNote note = (NotatnikNote)page.Tag;
            // An empty DisplayName in the entry keeps the new note's default name, since
            // RenameNote ignores empty names.
            RenameNote(page, entry.DisplayName);
            if (entry.Note.Encrypted)
            {
                byte[] content = File.ReadAllBytes(entry.Note.Filename);
                note.SetEncryptedContent(content);
                // ConfDir is SafeSaver's directory argument, which needs a trailing separator; the
                // write happens now and an IO failure goes to the caller.
                SafeSaver.Save(content, note.Filename, m_Env.ConfDir);
            }
            else
            {
                // Setting Body here bypasses the editor; the Init below fills the editor from it.
                note.Body = entry.Note.Body;
            }
            note.Tab.Init(note);
            m_Env.Save(true);
            return page;
        }

        /// <summary>
        /// Takes the values of a Settings dialog closed with OK.
        /// </summary>
        public void ApplySettings(frmSettings dlg)
        {
            NotatnikSettings settings = m_Env.Settings;
            // The dialog's controls are read after it closed, which works because miSettings_Click
            // disposes it only after this call returns.
            settings.RunOnStartup = dlg.cbRunOnStartup.Checked;
            settings.AutomaticUpdateEnabled = dlg.cbCheckForUpdates.Checked;
            settings.BackupPeriod = dlg.BackupPeriodMins;
            settings.AutoSavePeriod = dlg.AutoSavePeriodSecs;
            // The timer restarts with the new period before saving, so a period of 0 or less stops
            // autosave at once.
            StartAutoSave();
            m_Env.Save(true);
        }

        /// <summary>
        /// Checks on the update manager's thread and offers an update in frmUpdate; a check asked
        /// for by the user tells when no update was found.
        /// </summary>
        public void CheckForUpdates(bool onDemand)
        {
            // A fresh update manager per check, so handlers of earlier checks are not called
            // again.
            NotatnikUpdateManager updater = new NotatnikUpdateManager();
            // Shared by both handlers: set when an update is offered, read when the check finishes
            // to decide on the no-update message.
            bool offered = false;
            updater.UpdateAvailable += delegate(object sender, string title, string content, ref bool ok)
            {
                offered = true;
                // Invoke runs OfferUpdate on the window's thread and waits for its answer, which
                // goes back to the update manager through the ref parameter ok.
                ok = (bool)Invoke(new Func<string, string, bool>(OfferUpdate), title, content);
            };
            // The background check from frmMain_Shown stays silent when nothing is found.
            if (onDemand)
            {
                updater.UpdateFinished += delegate
                {
                    if (!offered)
                    {
                        // BeginInvoke does not wait, so the finished handler returns while the
                        // message is shown on the window's thread.
                        BeginInvoke(new MethodInvoker(delegate
                        {
                            MessageBox.Show(this, "No update was found.", "Check for updates",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }));
                    }
                };
            }
            updater.CheckForUpdates();
        }

        /// <summary>
        /// Shows the tips from index; closing stores the box and the next tip for the next start.
        /// </summary>
        public void ShowTips(int index)
        {
            using (frmTips dlg = new frmTips())
            {
                dlg.Init(index, m_Env.Settings.ShowTipsOnStartup);
                dlg.ShowDialog(this);
                // The dialog's choices are read after ShowDialog returns and before the using
                // block disposes it; NextTipIndex turns the last tip shown into the one the next
                // start begins with.
                m_Env.Settings.ShowTipsOnStartup = dlg.ShowOnStartup;
                m_Env.Settings.CurrTipIndex = frmTips.NextTipIndex(dlg.Index);
                m_Env.Save(true);
            }
        }

        public void SaveAll()
        {
            // Notes are saved before the environment's own Save, the order used by both the timer
            // and closing.
            m_Env.SaveAllNotes();
            m_Env.Save(true);
        }

        private TabPage AddTab(NotatnikNote note)
        {
            NotatnikTab tab = new NotatnikTab();
            tab.Dock = DockStyle.Fill;
            tab.Init(note);
            TabPage page = new TabPage(note.DisplayName);
            // Every handler that reads page.Tag casts it to NotatnikNote, so each page gets its
            // note here.
            page.Tag = note;
            page.Controls.Add(tab);
            tcNotes.TabPages.Add(page);
            return page;
        }

        /// <summary>
        /// No timer runs when the period is 0 or less.
        /// </summary>
        private void StartAutoSave()
        {
            // Switching off first makes a new Interval start a fresh count; a period of 30 seconds
            // gives an Interval of 30000 ms.
            tmrAutoSave.Enabled = false;
            if (m_Env.Settings.AutoSavePeriod > 0)
            {
                tmrAutoSave.Interval = m_Env.Settings.AutoSavePeriod * 1000;
                tmrAutoSave.Enabled = true;
            }
        }

        private bool OfferUpdate(string title, string content)
        {
            using (frmUpdate dlg = new frmUpdate())
            {
                dlg.Init(title, content, m_Env.Settings.AutomaticUpdateEnabled);
                bool ok = dlg.ShowDialog(this) == DialogResult.OK;
                // The checkbox reads the other way round, checked meaning no automatic updates;
                // the setting is stored whichever button closed the dialog.
                m_Env.Settings.AutomaticUpdateEnabled = !dlg.cbDontAutoUpdate.Checked;
                m_Env.Save(true);
                return ok;
            }
        }

        private void ShowError(string message)
        {
            MessageBox.Show(this, message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        private void tmrAutoSave_Tick(object sender, EventArgs e)
        {
            SaveAll();
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            if (m_Env.IsFirstLaunch())
            {
                // A first launch starts the tips at 0 even when ShowTipsOnStartup is off.
                ShowTips(0);
            }
            else if (m_Env.Settings.ShowTipsOnStartup)
            {
                ShowTips(m_Env.Settings.CurrTipIndex);
            }
            // ShowTips is modal, so the update check starts only after the tips dialog closes.
            if (m_Env.Settings.AutomaticUpdateEnabled)
            {
                CheckForUpdates(false);
            }
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A maximized or minimized window keeps the bounds stored before, so the next start
            // opens at the last normal size.
            if (this.WindowState == FormWindowState.Normal)
            {
                m_Env.Settings.MainWinLeft = this.Left;
                m_Env.Settings.MainWinTop = this.Top;
                m_Env.Settings.MainWinWidth = this.Width;
                m_Env.Settings.MainWinHeight = this.Height;
            }
            SaveAll();
        }

        private void miNewNote_Click(object sender, EventArgs e)
        {
            try
            {
                NewNote();
            }
            catch (NotatnikException ex)
            {
                ShowError(ex.Message);
            }
        }

        private void miRenameNote_Click(object sender, EventArgs e)
        {
            TabPage page = tcNotes.SelectedTab;
            if (page == null)
            {
                return;
            }
            // The current name is the starting value; Cancel gives null and changes nothing, while
            // an empty answer reaches RenameNote and is ignored there.
            string name = frmInput.Ask(this, "Rename note", "Name of the note:", ((NotatnikNote)page.Tag).DisplayName, false);
            if (name != null)
            {
                RenameNote(page, name);
            }
        }

        private void miCloseNote_Click(object sender, EventArgs e)
        {
            TabPage page = tcNotes.SelectedTab;
            if (page != null && MessageBox.Show(this, "Close the note '" + page.Text + "'? Its file stays in the notes folder.",
                "Close note", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                CloseNote(page);
            }
        }

        private void miPassword_Click(object sender, EventArgs e)
        {
            TabPage page = tcNotes.SelectedTab;
            if (page == null)
            {
                return;
            }
            NotatnikNote note = (NotatnikNote)page.Tag;
            // A locked note must be opened first, as SetPassword builds the file from the open
            // body; a cancelled or wrong password stops here, and a plain note skips the prompt.
            if (note.Encrypted && !note.Decrypted && !note.Tab.AskUnlock())
            {
                return;
            }
            string password = frmInput.Ask(this, "Password", "Password of '" + note.DisplayName +
                "' (leave it empty to remove the protection):", "", true);
            if (password != null)
            {
                try
                {
                    SetPassword(note, password);
                }
                catch (NotatnikException ex)
                {
                    ShowError(ex.Message);
                }
            }
        }

        private void miLock_Click(object sender, EventArgs e)
        {
            if (tcNotes.SelectedTab != null)
            {
                LockNote((NotatnikNote)tcNotes.SelectedTab.Tag);
            }
        }

        private void miRestore_Click(object sender, EventArgs e)
        {
            ArrayList entries = new ArrayList();
            // Gathered with false here, unlike the startup call in Program, which passes true.
            m_Env.GatherRecoverInfo(entries, false);
            foreach (NotatnikRecoverEntry entry in entries)
            {
                // A missing index or settings file is rebuilt once before the dialog, however many
                // such entries there are; the dialog still gets the list gathered before.
                if (entry.EntryType == NotatnikRecoverEntryType.IndexFileMissing ||
                    entry.EntryType == NotatnikRecoverEntryType.SettingsFileMissing)
                {
                    m_Env.RecoverConfigurationFiles();
                    break;
                }
            }
            using (frmRestore dlg = new frmRestore())
            {
                dlg.Init(entries);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        RestoreNote(dlg.SelectedEntry);
                    }
                    catch (NotatnikException ex)
                    {
                        ShowError(ex.Message);
                    }
                }
            }
        }

        private void miSettings_Click(object sender, EventArgs e)
        {
            using (frmSettings dlg = new frmSettings())
            {
                dlg.Init(m_Env);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    ApplySettings(dlg);
                }
            }
        }

        private void miExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void miTips_Click(object sender, EventArgs e)
        {
            ShowTips(m_Env.Settings.CurrTipIndex);
        }

        private void miCheckForUpdates_Click(object sender, EventArgs e)
        {
            CheckForUpdates(true);
        }

        private void miLicense_Click(object sender, EventArgs e)
        {
            NotatnikLicenseMan license = m_Env.LicenseMan;
            // The current key is the starting value, so OK without edits sets the same key again.
            string key = frmInput.Ask(this, "License", "Edition: " + license.LicenseDescription +
                "\r\nLimitations: " + license.LicenseLimitations + "\r\nLicense key:", license.LicenseKey, false);
            if (key == null)
            {
                return;
            }
            if (license.SetLicenseKey(key))
            {
                // LicenseDescription is read after SetLicenseKey, so the message names the edition
                // of the key just accepted.
                MessageBox.Show(this, "The license was accepted: " + license.LicenseDescription + " edition.", "License",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                ShowError("The license key is not valid.");
            }
        }

        private void miAbout_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, NotatnikConsts.ProductName + " " + NotatnikConsts.ProductEditionName +
                "\r\nVersion " + NotatnikConsts.ProductVersionLong +
                "\r\n" + NotatnikConsts.ProductCopyright +
                "\r\nReleased " + NotatnikConsts.ProductReleaseDate +
                "\r\n" + NotatnikConsts.ProductPage,
                "About " + NotatnikConsts.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
