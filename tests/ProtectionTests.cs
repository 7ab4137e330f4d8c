/*
 * Checks password protection of a note against a stored file written with the password secret.
 * StartWithProtectedNote copies that file into a fresh folder as a note named Secret and keeps the
 * environment, form and note in fields for the tests; Salt reads the 16 bytes at offset 4 of a
 * file.
 */
using System;
using System.IO;
using Notatnik;
using Xunit;

namespace CupNotes.Tests
{
    public class ProtectionTests
    {
        private string m_Dir;
        private NotatnikEnv m_Env;
        private frmMain m_Form;
        private NotatnikNote m_Note;

        private void StartWithProtectedNote()
        {
            m_Dir = TestEnv.NewFolder();
            File.Copy(TestEnv.ProtectedNote, m_Dir + "pnote");
            File.WriteAllText(m_Dir + ".index", "Secret?pnote\r\n");
            m_Env = TestEnv.Start();
            m_Form = new frmMain(m_Env);
            m_Note = m_Env.GetNote(0);
        }

        private static byte[] Salt(byte[] file)
        {
            byte[] salt = new byte[16];
            Array.Copy(file, 4, salt, 0, 16);
            return salt;
        }

        [Fact]
        public void AProtectedNoteOpensOnlyWithItsPassword()
        {
            StartWithProtectedNote();
            m_Env.Cleanup();
            Assert.True(m_Note.Encrypted);
            Assert.Equal("", TestEnv.Editor(m_Note).Text);

            // A wrong password leaves the note locked and the editor empty.
            Assert.False(m_Note.Tab.Unlock("wrong"));
            Assert.False(m_Note.Decrypted);
            Assert.Equal("", TestEnv.Editor(m_Note).Text);

            Assert.True(m_Note.Tab.Unlock("secret"));
            Assert.Equal("Top secret text", TestEnv.Editor(m_Note).Text);
        }

        [Fact]
        public void TheFreeLicenseRefusesToProtectANote()
        {
            TestEnv.NewFolder();
            NotatnikEnv env = TestEnv.Start();
            frmMain form = new frmMain(env);
            NotatnikNote note = env.GetNote(0);
            TestEnv.Editor(note).Text = "plain";

            // The free licence throws on SetPassword, and the note saved afterwards is still plain
            // text on disk.
            NotatnikException e = Assert.Throws<NotatnikException>(() => form.SetPassword(note, "pw"));
            form.SaveAll();
            env.Cleanup();
            Assert.Contains("does not cover password protection", e.Message);
            Assert.False(note.Encrypted);
            Assert.Equal(note.Body, File.ReadAllText(note.Filename));
        }

        [Fact]
        public void RemovingThePasswordSavesThePlainNote()
        {
            StartWithProtectedNote();
            Assert.True(m_Note.Tab.Unlock("secret"));
            // An empty password removes protection, and the note's file then holds the plain text.
            m_Form.SetPassword(m_Note, "");
            m_Env.Cleanup();
            Assert.False(m_Note.Encrypted);
            Assert.Equal("Top secret text", File.ReadAllText(m_Dir + "pnote"));
        }

        [Fact]
        public void ANoteLockedAfterAnEditOpensWithTheEditedText()
        {
            StartWithProtectedNote();
            Assert.True(m_Note.Tab.Unlock("secret"));
            TestEnv.Editor(m_Note).Text = "edited";
            // LockNote saves the edited text encrypted and clears the editor; the saved file
            // starts with 0xFF and carries a salt other than the original's.
            m_Form.LockNote(m_Note);
            m_Env.Cleanup();
            Assert.False(m_Note.Decrypted);
            Assert.Equal("", TestEnv.Editor(m_Note).Text);
            byte[] file = File.ReadAllBytes(m_Dir + "pnote");
            Assert.Equal(0xFF, file[0]);
            // a new salt, and so a new key and IV, for this save
            Assert.NotEqual(Salt(File.ReadAllBytes(TestEnv.ProtectedNote)), Salt(file));

            Assert.True(m_Note.Tab.Unlock("secret"));
            Assert.StartsWith("edited", TestEnv.Editor(m_Note).Text);
            // A second note read straight from the file must give the same Body once the password
            // is cached and DecryptIfNeeded runs, in that order.
            NotatnikNote saved = new NotatnikNote(m_Env);
            saved.LoadFromFile("Secret", m_Dir + "pnote");
            saved.CachePassword("secret");
            saved.DecryptIfNeeded();
            Assert.Equal(m_Note.Body, saved.Body);
        }
    }
}
