/*
 * Describes one recoverable item: its kind, file, display name and date. For backup kinds and for
 * notes missing from the index, the constructor loads the file into a note at once; any other kind
 * leaves Note null.
 */
using System;

namespace Notatnik
{
	public class NotatnikRecoverEntry
	{
		private NotatnikEnv m_Env;
		private NotatnikRecoverEntryType m_EntryType;
		private NotatnikNote m_Note;
        /// <summary>
        /// The constructor always overwrites this default with its date argument.
        /// </summary>
        private DateTime m_Date = DateTime.Now;
        private string m_Filename = "";
		private string m_DisplayName = "";

		public NotatnikRecoverEntry(NotatnikEnv env,
		    NotatnikRecoverEntryType entryType,
			string filename,
			string displayName,
			DateTime date)
		{
			m_Env = env;
			m_EntryType = entryType;
			m_Filename = filename;
			m_DisplayName = displayName;
            m_Date = date;
			// File errors from loading propagate out of the constructor; an encrypted note is only
			// parsed here, not decrypted.
			if (m_EntryType == NotatnikRecoverEntryType.DeletedNoteBackup ||
			    m_EntryType == NotatnikRecoverEntryType.PreviousRevisionBackup ||
			    m_EntryType == NotatnikRecoverEntryType.UpToDateBackup ||
                m_EntryType == NotatnikRecoverEntryType.MissingInIndexFile)
			{
			    m_Note = new NotatnikNote(m_Env);
				m_Note.LoadFromFile(m_DisplayName, m_Filename);
			}
		}
		
		public DateTime Date
		{
			get { return m_Date; }
		}

		public NotatnikRecoverEntryType EntryType
		{
			get { return m_EntryType; }
		}
		
		public string DisplayName
		{
			get { return m_DisplayName; }
		}
		
		public NotatnikNote Note
		{
			get { return m_Note; }
		}
	};
};
