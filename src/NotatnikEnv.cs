using System;
using System.Collections;
using System.Diagnostics;
using System.Text;
using System.IO;
using System.Drawing.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Notatnik
{
	/// <summary>
	/// Environment handling
	/// </summary>
	public class NotatnikEnv
	{
		public NotatnikEnv()
		{
			LoadFonts();	
		}
		
		public NotatnikSavingManager SavingManager { get { return m_SavingManager; } }
		public NotatnikSettings Settings { get { return m_Settings; } }
		
		public NotatnikNote GetNote(int index)
		{
			return (NotatnikNote)m_Notes[index];
		}
		
		public int GetNoteCount()
		{
			return m_Notes.Count;
		}
		
		public int AddNote()
		{
			if(m_Notes.Count >= m_LicenseMan.MaxNotes)
			{
				throw new NotatnikException("Your license only allows no more than " + m_LicenseMan.MaxNotes.ToString() + " notes, sorry");
			}
			return m_Notes.Add(new NotatnikNote(this));
		}
		
		public void RemoveNote(int index)
		{
			m_Notes.RemoveAt(index);
		}

		public void RemoveNote(NotatnikNote note)
		{
			int idx = m_Notes.IndexOf(note);
			if(idx >= 0)
			{
				m_Notes.RemoveAt(idx);
			}
		}

		public void ClearNotes()
		{
			m_Notes.Clear();
		}

		/// <summary>
		/// Only a process with the same name and the same executable path counts, so a copy run
		/// from another folder may start alongside.
		/// </summary>
		public bool StartSingleInstance()
		{
			Process currProc = Process.GetCurrentProcess();
			Process[] processes = Process.GetProcessesByName(currProc.ProcessName);
			for(int i = 0; i < processes.Length; i++)
			{
				if(processes[i].Id != currProc.Id)
				{
					if(processes[i].MainModule.FileName == currProc.MainModule.FileName)
					{
						return false;
					}
				}
			}
			return true;
		}
		
		public NotatnikEnvironmentPreparationResult PrepareEnvironment()
		{
			NotatnikEnvironmentPreparationResult res = NotatnikEnvironmentPreparationResult.Success;
			
			if(IsConfigAvailable())
			{
				// Everything seems right, go and load normally.
				try
				{
					Load();
				}
				catch(Exception e)
				{
					throw new NotatnikException("Failed to load application settings");
				}
			}
			else
			{
				// No config was found, we need to check what's wrong
				string dir = GetConfigurationDirectory();
				// An empty directory means the registry held no usable Folder value, so the
				// storage mode cannot be taken from it.
				if(dir == "")
				{
					// No configuration found, neither we're sure about the mode
					// Let's check registry for the notes directory
					res = NotatnikEnvironmentPreparationResult.ConfigDirectoryRepaired;
					bool found = false;
					RegistryKey key = Registry.CurrentUser.OpenSubKey(NotatnikConsts.RegistryHome);
					if(key != null)
					{
						found = true;
						key.Close();
					}
					if(found)
					{
						SetupNormalMode(); 
						res = NotatnikEnvironmentPreparationResult.ConfigDirectoryRepaired;
					}
					else
					{
						res = NotatnikEnvironmentPreparationResult.ModeDetectionFailure;
					}
				}
				else
				{
					// Just repair missing directory
					if(!Directory.Exists(dir))
					{
						Directory.CreateDirectory(dir);
					}
					// Check if we can roll back to backup file
					if(File.Exists(dir + ".index.bak"))
					{
						File.Copy(dir + ".index.bak", dir + ".index", true);
					}
					else
					{
						// Re-create index file
						string[] filenames = Directory.GetFiles(dir);
						string idx = "";
						for(int i = 0; i < filenames.Length; i++)
						{
							string fname = filenames[i];
							string simplename = Path.GetFileName(fname);
							// Every extensionless file other than .index and .settings is taken as
							// a note; display names are lost and become "Untitled".
							if(simplename != ".index" && simplename != ".settings")
							{
								if(Path.GetExtension(fname) == "")
								{
									// Each rebuilt line has the index format "display?filename",
									// e.g. "Untitled?abc123".
									idx += "Untitled?" + simplename + "\r\n";
								}
							}
						}
						byte[] buf = System.Text.Encoding.UTF8.GetBytes(idx);
						FileStream fstr = new FileStream(dir + ".index", FileMode.Create);
						try
						{
							fstr.Write(buf, 0, buf.Length);
						}
						finally
						{
							fstr.Close();
						}
					}

					// Loading after the repair makes the in-memory notes match the index just
					// written.
					Load();

					res = NotatnikEnvironmentPreparationResult.BadIndexRepaired;
				}
			}
			return res;
		}
		
		/// <summary>
		/// With scheduled saving both files go through the saving manager; otherwise they are
		/// written immediately through SafeSaver.
		/// </summary>
		public void Save(bool useScheduledSave)
		{
			string dir = GetConfigurationDirectory();
			
			if(!Directory.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}
			
			byte[] buftmp = SaveToBuffer();
			
			if(useScheduledSave)
			{
				m_SavingManager.ScheduleSaving(dir + ".index", buftmp, m_Settings.BackupPeriod);
			}
			else
			{
				SafeSaver.Save(buftmp, dir + ".index", dir);
			}
			
			buftmp = m_Settings.SaveToBuffer();
			
			if(useScheduledSave)
			{
				m_SavingManager.ScheduleSaving(dir + ".settings", buftmp, m_Settings.BackupPeriod);
			}
			else
			{
				SafeSaver.Save(buftmp, dir + ".settings", dir);
			}
		}
		
		public void SaveAllNotes()
		{
			for(int i = 0; i < m_Notes.Count; i++)
			{
				NotatnikNote note = GetNote(i);
				// An encrypted note that has not been decrypted in this session is skipped, since
				// its Body does not hold the real content.
				if(note.Encrypted)
				{
					// NOTE: We only save decrypted notes
					// Encrypted notes are saved elsewhere.
					// We don't want to have undecrypted binary garbage 
					// saved instead of the actual note content
					if(note.Decrypted)
					{
						byte[] enc = note.ProtectContent(note.Body);
						m_SavingManager.ScheduleSaving(note.Filename, enc, m_Settings.BackupPeriod);
					}
				}
				else
				{
					m_SavingManager.ScheduleSaving(note.Filename, note.Body, m_Settings.BackupPeriod);
				}
			}
		}
		
		/// <summary>
		/// Loading the index also fixes m_ConfDir, which relative note paths are resolved against.
		/// </summary>
		public void Load()
		{
			string dir = GetConfigurationDirectory();
			
			// Don't load non-existing configuration
			if(!Directory.Exists(dir)) return;
			
			if(File.Exists(dir + ".index"))
			{
				byte[] buf = null;
				FileStream fstr = new FileStream(dir + ".index", FileMode.Open);
				try
				{
					buf = new byte[fstr.Length];
					fstr.Read(buf, 0, buf.Length);
				}
				finally
				{
					fstr.Close();
				}

				LoadFromBuffer(buf);
				
				m_ConfDir = dir;
			}
			
			if(File.Exists(dir + ".settings"))
			{
				m_Settings.LoadFromFile(dir + ".settings");
			} 
		}
		
		public bool IsConfigAvailable()
		{
			bool res = false;
			string dir = GetConfigurationDirectory();
			if(Directory.Exists(dir))
			{
				if(File.Exists(dir + ".index"))
				{
					res = true;
				}
			}
			return res;
		}
		
		/// <summary>
		/// Registry errors are swallowed, so a failure here shows up later as a missing Folder
		/// value.
		/// </summary>
		public void SetupNormalMode()
		{
			string path = GetMyDocumentsSketchPalFolder();
			
			try
			{
				SetupNotesDirectory(path);

                RegistryKey key = Registry.CurrentUser.CreateSubKey(NotatnikConsts.RegistryHome);
                try
				{
					key.SetValue("Folder", path, RegistryValueKind.String);
					key.SetValue(NotatnikConsts.RegistryFirstRunKeyName, NotatnikConsts.RegistryFirstRunKeyValue);
				}
				finally
				{
					key.Close();
				}
			}
			catch(Exception e)
			{
				// Ignore
			}
		}
		
		public void SetupPortableMode()
		{
			string path = Path.GetDirectoryName(Application.ExecutablePath) + "\\config\\";
			SetupNotesDirectory(path);
			m_PortableMode = true;
		}
		
		public void SwitchToNormalMode()
		{
			string path = GetMyDocumentsSketchPalFolder();
			
			try
			{
				// Save old config path
				string old = m_ConfDir;
				
				// Set new config
				try
				{
					SetupNotesDirectory(path);
				}
				finally
				{
					m_ConfDir = old;
				}
				
				// Copy notes
				try
				{
					string[] files = Directory.GetFiles(m_ConfDir);
					
					if(files != null)
					{
						for(int i = 0; i < files.Length; i++)
						{
							string file = files[i];
							string fname = Path.GetFileName(file);
							// Files are copied flat, and existing files at the destination are
							// overwritten.
							File.Copy(m_ConfDir + fname, path + "\\" + fname, true);
						}
					}
				}
				catch(Exception e)
				{
					throw new NotatnikException("Failed to copy configuration files to new location");
				}
				
				RegistryKey key = Registry.CurrentUser.CreateSubKey(NotatnikConsts.RegistryHome);
				try
				{
					key.SetValue("Folder", path, RegistryValueKind.String);
				}
				finally
				{
					key.Close();
				}
				
				// Rename old configuration directory
				string newOld = old;
				if(newOld.EndsWith("\\"))
				{
					newOld = newOld.Substring(0, newOld.Length - 1);
				}
				// The old folder is renamed to the first free "<old>.N", e.g. "CupNotes.1", then
				// "CupNotes.2" if that exists.
				int suffix = 1;
				string di = "";
				do
				{
					di = newOld + "." + suffix.ToString();
					suffix++;
				} while(Directory.Exists(di));
				Directory.Move(m_ConfDir, di);
				m_PortableMode = false;
			}
			catch(Exception e)
			{
				throw;
			}
		}

        public void SwitchToPortableMode(string path)
		{
			try
			{
				string dest = path;
				if(!dest.EndsWith("\\")) dest += "\\";
                if (!Directory.Exists(dest))
                {
                    Directory.CreateDirectory(dest);
                }

				// Copy EXE
				File.Copy(Application.ExecutablePath, dest + Path.GetFileName(Application.ExecutablePath));

                // Config folder
                dest += "config";
					
				// Save old config path
				string old = m_ConfDir;
				
				// Set new config
				try
				{
					SetupNotesDirectory(dest);
				}
				finally
				{
					// Restored for the same reason as in SwitchToNormalMode: the copy must read
					// from the current folder.
					m_ConfDir = old;
				}
				
				// Copy notes
				try
				{
					string[] files = Directory.GetFiles(m_ConfDir);
					
					if(files != null)
					{
						for(int i = 0; i < files.Length; i++)
						{
							string file = files[i];
							string fname = Path.GetFileName(file);
							File.Copy(m_ConfDir + fname, dest + "\\" + fname, true);
						}
					}
				}
				catch(Exception e)
				{
					throw new NotatnikException("Failed to copy configuration files to new location");
				}
				
				// Delete registry key if any
				try
				{
					// Removing the Folder value makes GetConfigurationDirectory return an empty
					// path in this installation afterwards.
					RegistryKey key = Registry.CurrentUser.OpenSubKey(NotatnikConsts.RegistryHome, true);
					if (key != null)
					{
						try
						{
							key.DeleteValue("Folder");
						}
						finally
						{
							key.Close();
						}
					}
				}
				catch (Exception e)
				{ 
					// Ignore
				}

				// Delete registry Autorun key if any
				try
				{
					RegistryKey key = Registry.CurrentUser.OpenSubKey(NotatnikConsts.RegistryAutorun, true);
					if (key != null)
					{
						try
						{
							key.DeleteValue(NotatnikConsts.RegistryAutorunKeyName);
						}
						finally
						{
							key.Close();
						}
					}
				}
				catch (Exception e)
				{
					// Ignore
				}
				m_PortableMode = true;
			}
			catch(Exception e)
			{
				throw;
			}
		}

		public void Cleanup()
		{
			// Terminate the thread
			m_SavingManager.Terminate(true);
			// Waits up to 30 s for a graceful finish, then asks for a forced stop and waits
			// another 30 s at most.
			if(!m_SavingManager.Thread.Join(30000))
			{
				// Could not terminate in 30 seconds
				// In this case we no longer care about graceful termination
				// We just want the user to exit and we'll terminate the thread
				// by force.
				m_SavingManager.Terminate(false);
				m_SavingManager.Thread.Join(30000);
			}
		}
		
		/// <summary>
		/// Writes the index and settings files anew from what is loaded.
		/// </summary>
		public void RecoverConfigurationFiles()
		{
			Save(false);
		}
		
		public void GatherRecoverInfo(
			ArrayList entries,
			bool CheckOnlyVitalEntries)
		{
			string dir = GetConfigurationDirectory();
			
			if(Directory.Exists(dir))
			{
				string[] filenames = Directory.GetFiles(dir);
				
				/*
				 * Config files
				 */
				ArrayList notes = new ArrayList();
				ArrayList bak = new ArrayList();
				string indexFile = "";
				string settingsFile = "";
				// Files are sorted into the index, the settings, .bak backups and extensionless
				// notes; everything else is ignored.
				for(int i = 0; i < filenames.Length; i++)
				{
					if(filenames[i] == "")
						continue;
					
					string fname = Path.GetFileName(filenames[i]);
					
					if(fname == "") 
						continue;
					
					if(fname == ".index")
					{
						indexFile = filenames[i];
					}
					else if(fname == ".settings")
					{
						settingsFile = filenames[i];
					}
					else
					{
						string ext = Path.GetExtension(fname);
						if(ext == ".bak")
						{
							bak.Add(filenames[i]);
						}
						else if(ext == "")
						{
							notes.Add(filenames[i]);
						}
					}
				}
				
				#region Check vital files
				/*
				 * Check for missing vital files first
				 */
				if(indexFile == "")
				{
					entries.Add(new NotatnikRecoverEntry(this, NotatnikRecoverEntryType.IndexFileMissing, "", "", DateTime.Now));
				}
				if(settingsFile == "")
				{
					entries.Add(new NotatnikRecoverEntry(this, NotatnikRecoverEntryType.SettingsFileMissing, "", "", DateTime.Now));
				}
				#endregion

				if(CheckOnlyVitalEntries)
				{
					return;
				}
				
				#region Check missing in index

				/*
				 * Check if any note files are missing in the index
				 */
				for(int i = 0; i < notes.Count;)
				{
					bool isInIndex = false;
					string fname = Path.GetFileName((string)notes[i]);
					
					// Check if it's there
					for(int j = 0; j < m_Notes.Count; j++)
					{
						string simpleFileName = Path.GetFileName(((NotatnikNote)m_Notes[j]).Filename);
						if(simpleFileName == fname)
						{
							isInIndex = true;
							break;
						}
					}
					
					if(!isInIndex)
					{
						entries.Add(new NotatnikRecoverEntry(this, NotatnikRecoverEntryType.MissingInIndexFile, (string)notes[i], "", File.GetLastWriteTime((string)notes[i])));
						notes.RemoveAt(i);
						
						// Remove any corresponding .bak file
						for(int j = 0; j < bak.Count;)
						{
							string bakFname = Path.GetFileNameWithoutExtension((string)bak[j]);
							if(fname == bakFname)
							{
								bak.RemoveAt(j);
							}
							else
							{
								j++;
							}
						}
					}
					else
					{
						i++;
					}
				}
				#endregion
				
				#region Check remaining .bak files
				/*
				 * By now, the remaining .bak files which are not among .index files
				 * are definitely files with no more corresponding note.
				 */
				for(int i = 0; i < bak.Count; i++)
				{
					string bakFname = Path.GetFileNameWithoutExtension((string)bak[i]);
					// Backups of the index and settings files are not note backups.
					if(bakFname == ".settings" || bakFname == ".index")
						continue;
					
					bool found = false;
					for(int j = 0; j < notes.Count; j++)
					{
						string fname = Path.GetFileName((string)notes[j]);
						if(fname == bakFname)
						{
							found = true;
							break;
						}
					}
					
					if(!found)
					{
						// Missing note
						entries.Add(new NotatnikRecoverEntry(this, NotatnikRecoverEntryType.DeletedNoteBackup, (string)bak[i], "", File.GetLastWriteTime((string)bak[i])));
					}
					else
					{
						/*
						 * Check whether it's exactly the same as current note or it's a different version
						 */
						byte[] buf = null;
						FileStream fstr = new FileStream((string)bak[i], FileMode.Open, FileAccess.Read);
						try
						{
							buf = new byte[fstr.Length];
							fstr.Read(buf, 0, buf.Length);
						}
						finally
						{
							fstr.Close();
						}
						
						string cont = "";
						bool encrypted = false;
						
						// A backup of at least 36 bytes that starts with this 4-byte header is
						// treated as encrypted and never compared as text.
						if(buf.Length >= 36 && buf[0] == 0xFF && buf[1] == 0x01 && buf[2] == 0x21 && buf[3] == 0x01)
						{
							// Encrypted content, just mark differently
							encrypted = true;
						}
						else
						{
							// Plaintext
							cont = System.Text.Encoding.UTF8.GetString(buf);
						}
						
						for(int j = 0; j < m_Notes.Count; j++)
						{
							string fname = Path.GetFileName(((NotatnikNote)m_Notes[j]).Filename);
							if(fname == bakFname)
							{
								if(!encrypted)
								{
									string cont2 = ((NotatnikNote)m_Notes[j]).Tab.GetNoteRtf();
									// Equal text marks the backup as up to date; any difference,
									// even whitespace, marks it as an older revision.
									if(cont2 == cont)
									{
										entries.Add(new NotatnikRecoverEntry(this, NotatnikRecoverEntryType.UpToDateBackup, (string)bak[i], ((NotatnikNote)m_Notes[j]).DisplayName, File.GetLastWriteTime((string)bak[i])));
									}
									else
									{
										entries.Add(new NotatnikRecoverEntry(this, NotatnikRecoverEntryType.PreviousRevisionBackup, (string)bak[i], ((NotatnikNote)m_Notes[j]).DisplayName, File.GetLastWriteTime((string)bak[i])));
									}
								}
								else
								{
									// Encrypted file, just add without comparing 
									entries.Add(new NotatnikRecoverEntry(this, NotatnikRecoverEntryType.PreviousRevisionBackup, (string)bak[i], ((NotatnikNote)m_Notes[j]).DisplayName, File.GetLastWriteTime((string)bak[i])));
								}
								break;
							}
						}	
					}
				}
				#endregion
			}
		}
		
		public string ConfDir { get { return m_ConfDir; } }
		public Random Random { get { return m_Random; } }
		public ArrayList Fonts { get { return m_Fonts; } }
		
		public bool PortableMode { get { return m_PortableMode; } }
		public NotatnikLicenseMan LicenseMan { get { return m_LicenseMan; } }
		
		private void SetupNotesDirectory(string path)
		{
			if(!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			// An empty .index is created so IsConfigAvailable treats the folder as configured.
			if(!File.Exists(path + "\\.index"))
			{
				// Without an index file, the application will think there's no
				// configuration and make you go through setup again.
				FileStream fstr = new FileStream(path + "\\.index", FileMode.Create);
				fstr.Close();
			}
			
			m_ConfDir = path;
		}
		
		/// <summary>
		/// Side effects: creates the normal-mode folder and registry key when the key is missing,
		/// and always overwrites m_ConfDir.
		/// </summary>
		private string GetConfigurationDirectory()
		{
			string res = "";
			
			RegistryKey key = Registry.CurrentUser.OpenSubKey(NotatnikConsts.RegistryHome);
			try
			{
				if(key == null)
				{
					SetupNormalMode();
					key = Registry.CurrentUser.OpenSubKey(NotatnikConsts.RegistryHome);
				}
				if(key != null) 
				{
					object v = key.GetValue("Folder", "");
					if(v is string)
					{
						res = (string)v;
					}
				}
			}
			finally
			{
				if(key != null) key.Close();
			}
			
			// A trailing backslash is ensured because callers append file names like ".index"
			// directly.
			if(res != "" && res[res.Length - 1] != '\\')
			{
				res = res + "\\";
			}
			
			m_ConfDir = res;
			
			return res;	
		}
		
		private void LoadFromBuffer(byte[] buf)
		{
			ClearNotes();

			string buftmp = System.Text.Encoding.UTF8.GetString(buf);
			string[] pairs = buftmp.Split(new string[]{"\r\n"}, StringSplitOptions.RemoveEmptyEntries);
			if(pairs != null)
			{
				for(int i = 0; i < pairs.Length; i++)
				{
					string p = pairs[i];
					// The last '?' separates name from file, so display names may contain '?' but
					// file names may not.
					int idx = p.LastIndexOf('?');
					if(idx >= 0)
					{
						string disp = p.Substring(0, idx);
						string fname = p.Substring(idx + 1);
						if(!Path.IsPathRooted(fname))
						{
							// This handles both old and current format of storing paths:
							//		old format: paths were relative and we could just change config path and everything worked
							//		current format: paths provide an absolute path, but if it's in the same path like the config directory
							//						we just remove it and use only the notename
							fname = m_ConfDir + fname;
						}

						if(File.Exists(fname))
						{
							int noteIndex = -1;
							try
							{
								noteIndex = AddNote();	
							}
							catch(Exception e)
							{
								MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
								// Hitting the note limit stops loading the rest of the index
								// instead of reporting every remaining line.
								break;
							}
							try
							{
								GetNote(noteIndex).LoadFromFile(disp, fname);
							}
							catch(Exception e)
							{
								// A note that fails to load is removed, so one bad file does not
								// block the others.
								RemoveNote(noteIndex);
							}
						}
					}
				}
			}
			
			// An empty or fully unreadable index leaves a single sample note, which is then saved
			// along with the index.
			if(GetNoteCount() == 0)
			{
				// Create initial sample note
				int idx = -1;
				try
				{
					idx = AddNote();
				}
				catch(Exception e)
				{
					return;
				}
				GetNote(idx).Setup();
				// Save the note after a while, when we don't care whether it will work
				// We've just been installed, everything should be fine at the start.
				m_SavingManager.ScheduleSaving(GetNote(idx).Filename, GetNote(idx).Body, m_Settings.BackupPeriod);
				Save(true);
			}
		}
		
		private byte[] SaveToBuffer()
		{
			string str = "";
			for(int i = 0; i < GetNoteCount(); i++)
			{
				NotatnikNote note = GetNote(i);
				// Only the file name is stored, so the index stays valid when the folder is moved.
				string noteFnameOnly = Path.GetFileName(note.Filename);
				str += note.DisplayName + "?" + noteFnameOnly + "\r\n";
			}
			return System.Text.Encoding.UTF8.GetBytes(str);
		}

		/// <summary>
		/// Collects the installed font families.
		/// </summary>
		private void LoadFonts()
		{
			FontCollection f = new InstalledFontCollection();
			for(int i = 0; i < f.Families.Length; i++)
			{
				m_Fonts.Add(f.Families[i]);
			}
		}

		private string GetMyDocumentsSketchPalFolder()
		{
			return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\CupNotes";
		}
		
		private ArrayList m_Notes = new ArrayList();
		private string m_ConfDir = "";
		private bool m_PortableMode;
		private NotatnikSavingManager m_SavingManager = new NotatnikSavingManager();
		private Random m_Random = new Random(Environment.TickCount);
		private ArrayList m_Fonts = new ArrayList();
		private NotatnikSettings m_Settings = new NotatnikSettings();
		private NotatnikLicenseMan m_LicenseMan = new NotatnikLicenseMan(true);
		
		/// <summary>
		/// Returns true only once: the first-run marker is deleted the first time it is found.
		/// </summary>
		public bool IsFirstLaunch()
		{
			bool res = false;
			try
			{
				RegistryKey key = Registry.CurrentUser.OpenSubKey(NotatnikConsts.RegistryHome, true);
				if(key != null)
				{
					try
					{
						string v = (string)key.GetValue(NotatnikConsts.RegistryFirstRunKeyName);
						// Now that we're confident it exists, remove it and we have proof it's not an update
						if(v == NotatnikConsts.RegistryFirstRunKeyValue)
						{
							res = true;
							key.DeleteValue(NotatnikConsts.RegistryFirstRunKeyName);
						}
					}
					finally
					{
						key.Close();
					}
				}
			}
			catch(Exception)
			{
				// Exception? Doesn't matter - just tells us that
				// we don't need these registry settings removed.
			}
			return res;
		}
	}
}
