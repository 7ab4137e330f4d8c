using System;
using System.Windows.Forms;

namespace Notatnik
{
    /// <summary>
    /// The view of one note: its editor, or the locked view while the note is encrypted and not
    /// decrypted. Bodies are RTF; a body that is not RTF goes into the editor as plain text.
    /// </summary>
    public partial class NotatnikTab : UserControl
    {
        private NotatnikNote m_Note;

        public NotatnikTab()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the note as it is now; called again after the note is unlocked or locked.
        /// </summary>
        public void Init(NotatnikNote note)
        {
            // No note while the body goes in, so that filling the editor is not taken as an edit.
            m_Note = null;
            note.Tab = this;
            bool locked = note.Encrypted && !note.Decrypted;
            ltLocked.Visible = locked;
            rtbNote.Visible = !locked;
            rtbNote.Font = note.Font;
            if (locked)
            {
                rtbNote.Clear();
            }
            else if (note.Body.StartsWith(@"{\rtf", StringComparison.Ordinal))
            {
                rtbNote.Rtf = note.Body;
            }
            else
            {
                rtbNote.Text = note.Body;
            }
            m_Note = note;
        }

        public string GetNoteRtf()
        {
            return rtbNote.Rtf;
        }

        /// <summary>
        /// Opens the locked note with the password; false when the password is wrong. A
        /// NotatnikException from decrypting is passed on.
        /// </summary>
        public bool Unlock(string password)
        {
            if (!m_Note.CanDecrypt(password))
            {
                return false;
            }
            m_Note.CachePassword(password);
            m_Note.DecryptIfNeeded();
            Init(m_Note);
            return true;
        }

        /// <summary>
        /// Asks for the password and opens the note; false when it stays locked.
        /// </summary>
        public bool AskUnlock()
        {
            string password = frmInput.Ask(this, "Open note", "Password of '" + m_Note.DisplayName + "':", "", true);
            if (password == null)
            {
                return false;
            }
            try
            {
                if (Unlock(password))
                {
                    return true;
                }
                MessageBox.Show("The password is wrong.", "Open note", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (NotatnikException e)
            {
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            return false;
        }

        private void rtbNote_TextChanged(object sender, EventArgs e)
        {
            if (m_Note != null)
            {
                m_Note.Body = rtbNote.Rtf;
            }
        }

        private void ltLocked_UnlockClicked(object sender)
        {
            AskUnlock();
        }
    }
}
