using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Notatnik;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CupNotes.Tests
{
    /// <summary>
    /// Each test points the registry's notes folder at a new folder. Tests run with a throwaway
    /// HOME (see the README), since they write Mono's registry and the notes folder under it.
    /// </summary>
    static class TestEnv
    {
        /// <summary>
        /// Written by ../shared/make-protected-note with the password "secret" and the text
        /// "Top secret text".
        /// </summary>
        public static readonly string ProtectedNote = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "protected-note");

        /// <summary>
        /// A new notes folder of a user who has started CupNotes before.
        /// </summary>
        public static string NewFolder()
        {
            Assert.StartsWith(Path.GetTempPath(), Environment.GetEnvironmentVariable("HOME") + "/");
            string dir = Path.GetTempPath() + "cupnotes-" + Guid.NewGuid().ToString("N") + "\\";
            Directory.CreateDirectory(dir);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(NotatnikConsts.RegistryHome))
            {
                key.SetValue("Folder", dir);
                key.DeleteValue(NotatnikConsts.RegistryFirstRunKeyName, false);
            }
            return dir;
        }

        /// <summary>
        /// Prepares and loads a new environment on dir, as the start does.
        /// </summary>
        public static NotatnikEnv Start()
        {
            NotatnikEnv env = new NotatnikEnv();
            env.PrepareEnvironment();
            return env;
        }

        public static RichTextBox Editor(NotatnikNote note)
        {
            return (RichTextBox)note.Tab.Controls["rtbNote"];
        }
    }
}
