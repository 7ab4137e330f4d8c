/*
 * Exercises the notes environment, main form, saving manager, settings parser, licence manager and
 * SafeSaver against real files and Mono's registry. Most tests point the registry at a fresh
 * folder through TestEnv.NewFolder, start an environment, and call env.Cleanup before checking the
 * folder. Index lines are checked as display name, a question mark and the file name, ended by
 * CRLF.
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
    public class NotesTests
    {
        [Fact]
        public void FirstStartSetsUpTheNotesFolderWithASampleNote()
        {
            // The test deletes the registry home and the Personal\CupNotes folder, so it first
            // checks that HOME lies under the temp path; passing false lets DeleteSubKeyTree pass
            // over a missing key.
            Assert.StartsWith(Path.GetTempPath(), Environment.GetEnvironmentVariable("HOME") + "/");
            Registry.CurrentUser.DeleteSubKeyTree(NotatnikConsts.RegistryHome, false);
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\CupNotes\\";
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }

            // With neither key nor folder, PrepareEnvironment creates the folder, a single sample
            // note named Untitled, the index and the settings file.
            NotatnikEnv env = new NotatnikEnv();
            Assert.Equal(NotatnikEnvironmentPreparationResult.Success, env.PrepareEnvironment());
            env.Cleanup();

            // IsFirstLaunch answers true once, then false.
            Assert.True(env.IsFirstLaunch());
            Assert.False(env.IsFirstLaunch());
            Assert.Equal(1, env.GetNoteCount());
            Assert.Equal(dir, env.ConfDir);
            Assert.Equal("Untitled?" + Path.GetFileName(env.GetNote(0).Filename) + "\r\n", File.ReadAllText(dir + ".index"));
            Assert.True(File.Exists(env.GetNote(0).Filename));
            Assert.True(File.Exists(dir + ".settings"));
        }

        [Fact]
        public void NotesAreSavedAndLoadedAgainWithTheirNamesAndText()
        {
            TestEnv.NewFolder();
            NotatnikEnv env = TestEnv.Start();
            frmMain form = new frmMain(env);
            TabPage page = form.NewNote();
            form.RenameNote(page, "Shopping");
            TestEnv.Editor((NotatnikNote)page.Tag).Text = "milk";
            // Body is taken after the editor change, and the reload must return that same Body.
            string body = ((NotatnikNote)page.Tag).Body;
            env.Settings.ShowTipsOnStartup = false;
            form.Show();
            form.Close();
            env.Cleanup();

            env = TestEnv.Start();
            form = new frmMain(env);
            env.Cleanup();
            // The folder started with one note, so the renamed note is the second of two after the
            // reload.
            Assert.Equal(2, env.GetNoteCount());
            Assert.Equal("Shopping", env.GetNote(1).DisplayName);
            Assert.Equal(body, env.GetNote(1).Body);
            // Mono's RichTextBox reads the closing \par of its own RTF as a line break.
            Assert.StartsWith("milk", TestEnv.Editor(env.GetNote(1)).Text);
        }

        [Fact]
        public void NewNotesStopAtTheLicenseLimit()
        {
            TestEnv.NewFolder();
            NotatnikEnv env = TestEnv.Start();
            frmMain form = new frmMain(env);
            // Starting from one note, four more reach the free limit of five; the next NewNote
            // throws and the count stays at 5.
            for (int i = 1; i < 5; i++)
            {
                form.NewNote();
            }
            NotatnikException e = Assert.Throws<NotatnikException>(() => form.NewNote());
            env.Cleanup();
            Assert.Contains("no more than 5 notes", e.Message);
            Assert.Equal(5, env.GetNoteCount());
        }

        [Fact]
        public void RenamedAndClosedNotesReachTheIndex()
        {
            string dir = TestEnv.NewFolder();
            NotatnikEnv env = TestEnv.Start();
            frmMain form = new frmMain(env);
            TabPage kept = form.NewNote();
            TabPage closed = form.NewNote();
            form.SaveAll();
            form.RenameNote(kept, "Kept");
            form.RenameNote(closed, "");
            NotatnikNote closedNote = (NotatnikNote)closed.Tag;
            form.CloseNote(closed);
            form.SaveAll();
            env.Cleanup();

            string index = File.ReadAllText(dir + ".index");
            Assert.Contains("Kept?" + Path.GetFileName(((NotatnikNote)kept.Tag).Filename) + "\r\n", index);
            // Closing drops the note from the index yet leaves its file; the count of 2 is the
            // starting note plus Kept.
            Assert.DoesNotContain(Path.GetFileName(closedNote.Filename), index);
            Assert.Equal(2, env.GetNoteCount());
            Assert.True(File.Exists(closedNote.Filename));
        }

        [Fact]
        public void ABackupIsTakenOnlyWhenTheBackupPeriodAllows()
        {
            // With a 240-minute period, the first save has no earlier file, so there is no .bak;
            // the second backs up one; the third finds .bak younger than 240 minutes and keeps it.
            // Ageing .bak to 241 minutes lets the fourth back up three, while a period of 0 takes
            // no backup at all.
            string note = TestEnv.NewFolder() + "note";
            Save(note, "one", 240);
            Assert.False(File.Exists(note + ".bak"));
            Save(note, "two", 240);
            Assert.Equal("one", File.ReadAllText(note + ".bak"));
            Save(note, "three", 240);
            Assert.Equal("one", File.ReadAllText(note + ".bak"));

            File.SetLastWriteTime(note + ".bak", DateTime.Now.AddMinutes(-241));
            Save(note, "four", 240);
            Assert.Equal("three", File.ReadAllText(note + ".bak"));
            Assert.Equal("four", File.ReadAllText(note));

            File.SetLastWriteTime(note + ".bak", DateTime.Now.AddMinutes(-241));
            Save(note, "five", 0);
            Assert.Equal("three", File.ReadAllText(note + ".bak"));
        }

        private static void Save(string fname, string text, int backupPeriod)
        {
            // The write runs on the saver's thread; Terminate and a Join on that thread wait for
            // it to end before the file is read.
            NotatnikSavingManager saver = new NotatnikSavingManager();
            saver.ScheduleSaving(fname, text, backupPeriod);
            saver.Terminate(true);
            saver.Thread.Join();
        }

        [Fact]
        public void AMissingIndexIsRestoredFromItsBackup()
        {
            string dir = TestEnv.NewFolder();
            File.WriteAllText(dir + "a1", "first");
            File.WriteAllText(dir + "b2", "second");
            // Only a1 becomes a note: zz has no file and b2 is not listed in the backup index.
            File.WriteAllText(dir + ".index.bak", "Alpha?a1\r\nMissing?zz\r\n");

            NotatnikEnv env = new NotatnikEnv();
            Assert.Equal(NotatnikEnvironmentPreparationResult.BadIndexRepaired, env.PrepareEnvironment());
            env.Cleanup();
            Assert.Equal(1, env.GetNoteCount());
            Assert.Equal("Alpha", env.GetNote(0).DisplayName);
            Assert.Equal("first", env.GetNote(0).Body);
        }

        [Fact]
        public void AMissingIndexIsRebuiltFromTheNoteFiles()
        {
            string dir = TestEnv.NewFolder();
            // With no index and no backup of it, the index is rebuilt from the note files, naming
            // a1 Untitled and passing over a1.bak; the settings file is still read.
            File.WriteAllText(dir + "a1", "first");
            File.WriteAllText(dir + "a1.bak", "old");
            File.WriteAllText(dir + ".settings", "AutoSavePeriod=15");

            NotatnikEnv env = new NotatnikEnv();
            Assert.Equal(NotatnikEnvironmentPreparationResult.BadIndexRepaired, env.PrepareEnvironment());
            env.Cleanup();
            Assert.Equal("Untitled?a1\r\n", File.ReadAllText(dir + ".index"));
            Assert.Equal(1, env.GetNoteCount());
            Assert.Equal("first", env.GetNote(0).Body);
            Assert.Equal(15, env.Settings.AutoSavePeriod);
        }

        [Fact]
        public void MissingIndexAndSettingsFilesAreReportedAndWrittenAnew()
        {
            string dir = TestEnv.NewFolder();
            NotatnikEnv env = TestEnv.Start();
            env.Cleanup();
            // The files go after Cleanup, so memory keeps its state: GatherRecoverInfo lists the
            // index before the settings, and RecoverConfigurationFiles writes both from memory,
            // BackupPeriod=5 included.
            File.Delete(dir + ".index");
            File.Delete(dir + ".settings");
            env.Settings.BackupPeriod = 5;
            ArrayList entries = new ArrayList();
            env.GatherRecoverInfo(entries, true);
            Assert.Equal(2, entries.Count);
            Assert.Equal(NotatnikRecoverEntryType.IndexFileMissing, ((NotatnikRecoverEntry)entries[0]).EntryType);
            Assert.Equal(NotatnikRecoverEntryType.SettingsFileMissing, ((NotatnikRecoverEntry)entries[1]).EntryType);

            env.RecoverConfigurationFiles();
            Assert.Equal("Untitled?" + Path.GetFileName(env.GetNote(0).Filename) + "\r\n", File.ReadAllText(dir + ".index"));
            Assert.Contains("BackupPeriod=5", File.ReadAllText(dir + ".settings"));
        }

        [Fact]
        public void AKeyWithoutAFolderSetsUpTheNotesFolderAnew()
        {
            TestEnv.NewFolder();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(NotatnikConsts.RegistryHome))
            {
                // Without the Folder value, PrepareEnvironment reports a repaired directory and
                // falls back to Personal\CupNotes\; Load is called here before notes are counted.
                key.DeleteValue("Folder");
            }
            NotatnikEnv env = new NotatnikEnv();
            Assert.Equal(NotatnikEnvironmentPreparationResult.ConfigDirectoryRepaired, env.PrepareEnvironment());
            env.Load();
            env.Cleanup();
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\CupNotes\\", env.ConfDir);
            Assert.True(env.GetNoteCount() > 0);
        }

        [Fact]
        public void SettingsTextWithBadValuesKeepsTheDefaults()
        {
            NotatnikSettings settings = new NotatnikSettings();
            // MWLeft=abc and a BackupPeriod beyond the int range keep the defaults 20 and 240, and
            // AutoUpdate=Yes leaves updates off; the unknown key and the line without an equals
            // sign raise no error.
            settings.LoadFromBuffer(System.Text.Encoding.UTF8.GetBytes(
                "MWLeft=abc\r\nBackupPeriod=99999999999\r\nAutoUpdate=Yes\r\nShowTipsOnStartup=no\r\nAutoSavePeriod=15\r\nOther=1\r\nNoValue"));
            Assert.Equal(20, settings.MainWinLeft);
            Assert.Equal(240, settings.BackupPeriod);
            Assert.False(settings.AutomaticUpdateEnabled);
            Assert.False(settings.ShowTipsOnStartup);
            Assert.Equal(15, settings.AutoSavePeriod);

            settings.MainWinTop = 77;
            settings.CurrTipIndex = 3;
            NotatnikSettings loaded = new NotatnikSettings();
            // The saved buffer reloads both the values set in code and those parsed above.
            loaded.LoadFromBuffer(settings.SaveToBuffer());
            Assert.Equal(77, loaded.MainWinTop);
            Assert.Equal(3, loaded.CurrTipIndex);
            Assert.Equal(15, loaded.AutoSavePeriod);
            Assert.False(loaded.ShowTipsOnStartup);
        }

        [Fact]
        public void AKeyThatIsNotEmptyIsRefusedAndTheFreeLicenseStays()
        {
            TestEnv.NewFolder();
            NotatnikLicenseMan license = new NotatnikLicenseMan(true);
            Assert.Equal("FREE", license.LicenseDescription);

            // The key is refused: the licence stays FREE with 5 notes and no protection, and
            // nothing is written under the licence key name.
            Assert.False(license.SetLicenseKey("ABCD-EFGH-1234"));
            Assert.Equal("FREE", license.LicenseDescription);
            Assert.Equal(5, license.MaxNotes);
            Assert.False(license.PasswordProtectionEnabled);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(NotatnikConsts.RegistryHome))
            {
                Assert.Null(key.GetValue(NotatnikConsts.RegistryLicenseKeyName));
            }
        }

        [Fact]
        public void SafeSaverReplacesAFileAndLeavesItWholeOnFailure()
        {
            string dir = TestEnv.NewFolder();
            // The third argument is a folder; saving over f replaces its bytes.
            SafeSaver.Save(new byte[] { 1, 2 }, dir + "f", dir);
            SafeSaver.Save(new byte[] { 3 }, dir + "f", dir);
            Assert.Equal(new byte[] { 3 }, File.ReadAllBytes(dir + "f"));

            // If that folder is missing, Save throws, f keeps its bytes and no other file is left
            // in the folder.
            Assert.ThrowsAny<IOException>(() => SafeSaver.Save(new byte[] { 4 }, dir + "f", dir + "missing\\"));
            Assert.Equal(new byte[] { 3 }, File.ReadAllBytes(dir + "f"));
            Assert.Single(Directory.GetFiles(dir));
        }
    }
}
