/*
 * Covers restoring notes from recovery entries and the settings dialog. Find returns the first
 * entry of a given type from what GatherRecoverInfo collected, or null; RestoreNote turns an entry
 * into a new tab whose Tag is the note. The settings tests drive frmSettings controls by name and
 * read the saved settings file and the autorun registry value.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Notatnik;
using Xunit;

namespace CupNotes.Tests
{
    public class RestoreAndSettingsTests
    {
        private static NotatnikRecoverEntry Find(ArrayList entries, NotatnikRecoverEntryType type)
        {
            foreach (NotatnikRecoverEntry entry in entries)
            {
                if (entry.EntryType == type)
                {
                    return entry;
                }
            }
            return null;
        }

        [Fact]
        public void AClosedNoteAndAnOlderRevisionComeBackAsNewNotes()
        {
            string dir = TestEnv.NewFolder();
            File.WriteAllText(dir + "n1", "one now");
            File.WriteAllText(dir + "n1.bak", "one before");
            File.WriteAllText(dir + "n2", "two");
            // n1 has an older revision in n1.bak; closing Second drops n2 from the index, so
            // GatherRecoverInfo finds exactly two entries: n2 missing from the index and the
            // backup of n1.
            File.WriteAllText(dir + ".index", "First?n1\r\nSecond?n2\r\n");
            File.WriteAllText(dir + ".settings", "");
            NotatnikEnv env = TestEnv.Start();
            frmMain form = new frmMain(env);
            form.CloseNote((TabPage)env.GetNote(1).Tab.Parent);

            ArrayList entries = new ArrayList();
            env.GatherRecoverInfo(entries, false);
            Assert.Equal(2, entries.Count);
            TabPage closed = form.RestoreNote(Find(entries, NotatnikRecoverEntryType.MissingInIndexFile));
            TabPage older = form.RestoreNote(Find(entries, NotatnikRecoverEntryType.PreviousRevisionBackup));
            env.Cleanup();

            // A restored closed note is named Untitled, while the older revision keeps the name
            // First, gets a file of its own and leaves n1 untouched; the count of 3 is First plus
            // the two restored notes.
            Assert.Equal("Untitled", closed.Text);
            Assert.Equal("two", TestEnv.Editor((NotatnikNote)closed.Tag).Text);
            Assert.Equal("First", older.Text);
            Assert.Equal("one before", TestEnv.Editor((NotatnikNote)older.Tag).Text);
            Assert.Equal("one now", File.ReadAllText(dir + "n1"));
            Assert.Equal(3, env.GetNoteCount());
            Assert.Contains("First?" + Path.GetFileName(((NotatnikNote)older.Tag).Filename), File.ReadAllText(dir + ".index"));
        }

        [Fact]
        public void ADeletedProtectedNoteComesBackFromItsBackup()
        {
            string dir = TestEnv.NewFolder();
            // gone.bak has no note file beside it, which makes it a deleted-note backup; after
            // SaveAll the restored file is byte for byte the backup, still encrypted, and it opens
            // with the password.
            File.Copy(TestEnv.ProtectedNote, dir + "gone.bak");
            NotatnikEnv env = TestEnv.Start();
            frmMain form = new frmMain(env);

            ArrayList entries = new ArrayList();
            env.GatherRecoverInfo(entries, false);
            NotatnikNote note = (NotatnikNote)form.RestoreNote(Find(entries, NotatnikRecoverEntryType.DeletedNoteBackup)).Tag;
            form.SaveAll();
            env.Cleanup();

            Assert.Equal(File.ReadAllBytes(dir + "gone.bak"), File.ReadAllBytes(note.Filename));
            Assert.True(note.Tab.Unlock("secret"));
            Assert.Equal("Top secret text", TestEnv.Editor(note).Text);
        }

        [Fact]
        public void SettingsChosenInTheDialogAreSavedAndInEffect()
        {
            string dir = TestEnv.NewFolder();
            // The autorun key is created beforehand, and the assert at the end reads the
            // executable path from it.
            Registry.CurrentUser.CreateSubKey(NotatnikConsts.RegistryAutorun).Close();
            NotatnikEnv env = TestEnv.Start();
            frmMain form = new frmMain(env);
            frmSettings dlg = new frmSettings();
            dlg.Init(env);
            dlg.Show();
            Assert.Equal(env.ConfDir, dlg.Controls.Find("tbAppDir", true)[0].Text);
            dlg.cbRunOnStartup.Checked = true;
            dlg.cbCheckForUpdates.Checked = true;
            dlg.Controls.Find("tbBackupPeriodMins", true)[0].Text = "0";
            dlg.Controls.Find("tbAutoSavePeriodSecs", true)[0].Text = "5";
            ((Button)dlg.AcceptButton).PerformClick();
            // Clicking the accept button commits the dialog's values; ApplySettings then writes
            // them to .settings, with yes for the check boxes, and puts AutoSavePeriod into
            // effect.
            form.ApplySettings(dlg);
            dlg.Close();
            env.Cleanup();

            string settings = File.ReadAllText(dir + ".settings");
            Assert.Contains("RunOnStartup=yes", settings);
            Assert.Contains("AutoUpdate=yes", settings);
            Assert.Contains("BackupPeriod=0", settings);
            Assert.Contains("AutoSavePeriod=5", settings);
            Assert.Equal(5, env.Settings.AutoSavePeriod);
            using (RegistryKey run = Registry.CurrentUser.OpenSubKey(NotatnikConsts.RegistryAutorun))
            {
                Assert.Equal(Application.ExecutablePath, run.GetValue(NotatnikConsts.RegistryAutorunKeyName));
            }
        }

        [Fact]
        public void AfterTheSwitchToPortableModeTheSettingsOfferNormalMode()
        {
            TestEnv.NewFolder();
            NotatnikEnv env = TestEnv.Start();
            string dest = Path.GetTempPath() + "cupnotes-portable-" + Guid.NewGuid().ToString("N");
            // The switch copies the configuration to a config folder under dest; the dialog then
            // offers the way back and disables run on startup. Dispose frees the dialog, which was
            // never shown.
            env.SwitchToPortableMode(dest);
            env.Cleanup();
            Assert.True(File.Exists(dest + "\\config\\.index"));
            frmSettings dlg = new frmSettings();
            dlg.Init(env);
            Assert.Equal("Switch to normal mode", dlg.Controls.Find("btnSwitchMode", true)[0].Text);
            Assert.False(dlg.cbRunOnStartup.Enabled);
            dlg.Dispose();
        }
    }
}
