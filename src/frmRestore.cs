/*
 * Dialog listing recoverable notes sorted by display name, with a read-only preview of the
 * selected one. The caller fills it with Init before showing it. A confirmed Restore closes the
 * dialog with OK and exposes the chosen entry through SelectedEntry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

namespace Notatnik
{
    public partial class frmRestore : Form
    {
        /// <summary>
        /// Stays null unless the user confirms a restore.
        /// </summary>
        private NotatnikRecoverEntry m_SelectedEntry;

        public frmRestore()
        {
            InitializeComponent();
        }

        public NotatnikRecoverEntry SelectedEntry
        {
            get
            {
                return m_SelectedEntry;
            }
        }

        private void AddListEntry(string name, string status, string date,
            NotatnikRecoverEntry entry)
        {
            ListViewItem lvi = new ListViewItem();
            lvi.Text = name;
            lvi.SubItems.Add(status);
            lvi.SubItems.Add(date);
            lvi.Tag = entry;

            lvBackups.Items.Add(lvi);
        }

        public void Init(ArrayList entries)
        {
            // Sorts the caller's list in place; entries of any type other than the three handled
            // below are not shown.
            entries.Sort(new AlphabeticalComparer());

            for (int i = 0; i < entries.Count; i++)
            {
                NotatnikRecoverEntry ent = (NotatnikRecoverEntry)entries[i];
                if (ent.EntryType == NotatnikRecoverEntryType.DeletedNoteBackup)
                {
                    // Deleted and unreferenced entries are listed as "<Unknown>" in place of their
                    // display name.
                    AddListEntry("<Unknown>", "Deleted", ent.Date.ToShortDateString() + " " +
                        ent.Date.ToShortTimeString(), ent);
                }
                else if (ent.EntryType == NotatnikRecoverEntryType.MissingInIndexFile)
                {
                    AddListEntry("<Unknown>", "Unreferenced", ent.Date.ToShortDateString() + " " +
                        ent.Date.ToShortTimeString(), ent);
                }
                else if (ent.EntryType == NotatnikRecoverEntryType.PreviousRevisionBackup)
                {
                    AddListEntry(ent.DisplayName, "Previous revision", ent.Date.ToShortDateString() + " " +
                        ent.Date.ToShortTimeString(), ent);
                }
            }
        }

        private void lvBackups_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Restore stays disabled unless the preview step below finishes without an exception,
            // so an entry whose body is rejected as RTF cannot be restored.
            btnRestore.Enabled = false;
            tbPreview.Clear();
            if (lvBackups.SelectedItems == null || lvBackups.SelectedItems.Count == 0)
            {
                return;
            }

            NotatnikRecoverEntry entry = (NotatnikRecoverEntry)lvBackups.SelectedItems[0].Tag;
            if (entry != null && entry.Note != null)
            {
                try
                {
                    if (entry.Note.Encrypted == true)
                    {
                        tbPreview.Text = "Note is encrypted and cannot be previewed";
                    }
                    else
                    {
                        // Assigning the Rtf property throws on malformed RTF, which lands in the
                        // catch below.
                        tbPreview.Rtf = entry.Note.Body;
                    }

                    btnRestore.Enabled = true;
                }
                catch (Exception)
                {
                    tbPreview.Text = "Cannot display note contents";
                }
            }
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            if (lvBackups.SelectedItems == null || lvBackups.SelectedItems.Count == 0)
            {
                return;
            }

            // The name comes from the list text, so deleted or unreferenced entries show
            // "<Unknown>" in the prompt.
            string name = lvBackups.SelectedItems[0].Text;
            NotatnikRecoverEntry entry = (NotatnikRecoverEntry)lvBackups.SelectedItems[0].Tag;
            if (entry != null && entry.Note != null)
            {
                if (MessageBox.Show("Do you really want to restore the note '" + name +
                    "'? A new tab will be created for the restored note (no existing notes will be changed).", 
                    "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    m_SelectedEntry = entry;
                    // Setting DialogResult closes the modal dialog; answering No leaves it open.
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        private class AlphabeticalComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                // Culture-sensitive comparison in which a null DisplayName sorts before any
                // string.
                return string.Compare(((NotatnikRecoverEntry)x).DisplayName, ((NotatnikRecoverEntry)y).DisplayName);
            }
        }
    }
}
