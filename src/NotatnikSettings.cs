/*
 * Holds the main window's position and size plus a few preferences, and turns them into and out of
 * UTF-8 text made of "Key=value" lines joined by CRLF. SaveToBuffer writes every key in a fixed
 * order. LoadFromBuffer first resets all fields to defaults and then overrides only the keys it
 * recognises and can parse. SaveToFile passes the bytes to SafeSaver, while LoadFromFile reads a
 * whole file into LoadFromBuffer. The RunOnStartup setter also writes or deletes the autorun
 * registry value, whereas loading only sets the field.
 */
using System;
using System.Text;
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;

namespace Notatnik
{
	public class NotatnikSettings
	{
		public bool PortableMode { get { return m_PortableMode; } }

		public int MainWinLeft { get { return m_MainWinLeft; } set { m_MainWinLeft = value; } }
		public int MainWinTop { get { return m_MainWinTop; } set { m_MainWinTop = value; } }
		public int MainWinWidth { get { return m_MainWinWidth; } set { m_MainWinWidth = value; } }
		public int MainWinHeight { get { return m_MainWinHeight; } set { m_MainWinHeight = value; } }
        /// <summary>
        /// Assigning here goes through SetRunOnStartup and changes the registry. LoadFromBuffer
        /// sets m_RunOnStartup directly and leaves the registry alone.
        /// </summary>
        public bool RunOnStartup { get { return m_RunOnStartup; } set { SetRunOnStartup(value); } }
        public int BackupPeriod { get { return m_BackupPeriod; } set { m_BackupPeriod = value; } }
        public bool AutomaticUpdateEnabled { get { return m_AutoUpdateEnabled; } set { m_AutoUpdateEnabled = value; } }
        public int AutoSavePeriod { get { return m_AutoSavePeriod; } set { m_AutoSavePeriod = value; } }
        public bool ShowTipsOnStartup { get { return m_ShowTipsOnStartup; } set { m_ShowTipsOnStartup = value; } }
        public int CurrTipIndex { get { return m_CurrTipIndex; } set { m_CurrTipIndex = value; } }

		public void SaveToFile(string fname)
		{
			byte[] buf = SaveToBuffer();
			string dir = Path.GetDirectoryName(fname);
			
			// Path.GetDirectoryName returns no trailing separator, so one is appended. This gives
			// the same "dir\" form that NotatnikEnv passes to SafeSaver.
			if(!(dir.EndsWith("\\")))
			{
				dir += "\\";	
			}
			
			SafeSaver.Save(buf, fname, dir);
		}
		
		public void LoadFromFile(string fname)
		{
			FileStream fstr = new FileStream(fname, FileMode.Open);
			try
			{
				byte[] buf = new byte[fstr.Length];
				fstr.Read(buf, 0, buf.Length);
				LoadFromBuffer(buf);
			}
			finally
			{
				fstr.Close();
			}
		}

        /// <summary>
        /// Does nothing when the value is unchanged. If the autorun key cannot be opened,
        /// m_RunOnStartup keeps its old value, so the property keeps reporting the registry state
        /// it last set.
        /// </summary>
        private void SetRunOnStartup(bool v)
        {
            if (m_RunOnStartup != v)
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(NotatnikConsts.RegistryAutorun, true);
                if (key != null)
                {
                    try
                    {
                        if (v)
                        {
                            key.SetValue(NotatnikConsts.RegistryAutorunKeyName, Application.ExecutablePath);
                        }
                        else
                        {
                            try
                            {
                                // A failed delete, for example when the value is already absent,
                                // is swallowed, and the setting still becomes false.
                                key.DeleteValue(NotatnikConsts.RegistryAutorunKeyName);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    finally
                    {
                        key.Close();
                    }
                    m_RunOnStartup = v;
                }
            }
        }

		private string WriteBoolean(bool b)
		{
			if(b)
			{
				return "yes";
			}
			return "no";
		}
		
		private string WriteInteger(int i)
		{
			return i.ToString();
		}
		
		/// <summary>
		/// Only the exact lowercase strings written by WriteBoolean match. "Yes", "true" or an
		/// empty value all return def.
		/// </summary>
		private bool ReadBoolean(string s, bool def)
		{
			try
			{
				if(s == "yes") return true;
				if(s == "no") return false;
				return def;
			}
			catch(Exception)
			{
				return def;
			}
		}
		
		/// <summary>
		/// Non-numeric or out-of-range text makes Convert.ToInt32 throw, and def is returned
		/// instead. For example, "12x" or "99999999999" keeps the current field value.
		/// </summary>
		private int ReadInteger(string s, int def)
		{
			try
			{
				return Convert.ToInt32(s);
			}
			catch(Exception)
			{
				return def;
			}
		}
		
		public byte[] SaveToBuffer()
		{
			String str = "";
			str += "Portable=" + WriteBoolean(this.PortableMode);
			str += "\r\nMWLeft=" + WriteInteger(m_MainWinLeft);
			str += "\r\nMWTop=" + WriteInteger(m_MainWinTop);
			str += "\r\nMWWidth=" + WriteInteger(m_MainWinWidth);
			str += "\r\nMWHeight=" + WriteInteger(m_MainWinHeight);
            str += "\r\nRunOnStartup=" + WriteBoolean(m_RunOnStartup);
            str += "\r\nBackupPeriod=" + WriteInteger(m_BackupPeriod);
            str += "\r\nAutoUpdate=" + WriteBoolean(m_AutoUpdateEnabled);
            str += "\r\nAutoSavePeriod=" + WriteInteger(m_AutoSavePeriod);
            str += "\r\nShowTipsOnStartup=" + WriteBoolean(m_ShowTipsOnStartup);
            str += "\r\nCurrTipIndex=" + WriteInteger(m_CurrTipIndex);
			return System.Text.Encoding.UTF8.GetBytes(str);
		}
		
		public void LoadFromBuffer(byte[] buf)
		{
			// Resetting first means keys missing from the buffer end up at their defaults, not at
			// values left over from an earlier load. Each ReadX call below then receives that
			// default as its fallback.
			Reset();
			string str = System.Text.Encoding.UTF8.GetString(buf);
			foreach(string item in str.Split(new string[]{"\r\n"}, StringSplitOptions.RemoveEmptyEntries))
			{
				// Splits at the first '=', so "MWLeft=15" gives key "MWLeft" and value "15". Lines
				// without '=' and unknown keys are skipped without error.
				int sep = item.IndexOf("=");
				if(sep >= 0)
				{
					string key = item.Substring(0, sep);
					string val = item.Substring(sep + 1); 
					if(key == "Portable")
					{	
					}
					else if(key == "MWLeft")
					{
						m_MainWinLeft = ReadInteger(val, m_MainWinLeft);
					}
					else if(key == "MWTop")
					{
						m_MainWinTop = ReadInteger(val, m_MainWinTop);
					}
					else if(key == "MWWidth")
					{
						m_MainWinWidth = ReadInteger(val, m_MainWinWidth);
					}
					else if(key == "MWHeight")
					{
						m_MainWinHeight = ReadInteger(val, m_MainWinHeight);
					}
					else if (key == "RunOnStartup")
					{
                        m_RunOnStartup = ReadBoolean(val, m_RunOnStartup);
					}
					else if (key == "BackupPeriod")
					{
                        m_BackupPeriod = ReadInteger(val, m_BackupPeriod);
					}
					else if (key == "AutoUpdate")
					{
                        m_AutoUpdateEnabled = ReadBoolean(val, m_AutoUpdateEnabled);
					}
					else if (key == "AutoSavePeriod")
					{
						m_AutoSavePeriod = ReadInteger(val, m_AutoSavePeriod);
					}
					else if (key == "ShowTipsOnStartup")
					{
						m_ShowTipsOnStartup = ReadBoolean(val, m_ShowTipsOnStartup);
					}
					else if (key == "CurrTipIndex")
					{
						m_CurrTipIndex = ReadInteger(val, m_CurrTipIndex);
					}
				}
			}
		}
		
		private void Reset()
		{
			m_PortableMode = false;
			// These values repeat the field initializers below, so a fresh object and one loaded
			// from an empty buffer hold the same settings.
			m_MainWinLeft = 20;
			m_MainWinTop = 20;
			m_MainWinWidth = 500;
			m_MainWinHeight = 360;
            m_RunOnStartup = false;
            m_BackupPeriod = 240;
            m_AutoUpdateEnabled = false; 
			m_AutoSavePeriod = 30;
			m_ShowTipsOnStartup = true;
			m_CurrTipIndex = 1;
		}
		
		private bool m_PortableMode;
		private int m_MainWinLeft = 20;
		private int m_MainWinTop = 20;
		private int m_MainWinWidth = 500;
		private int m_MainWinHeight = 360;
        private bool m_RunOnStartup;
        private int m_BackupPeriod = 240;
        private bool m_AutoUpdateEnabled;
		private int m_AutoSavePeriod = 30;
		private bool m_ShowTipsOnStartup = true;
		private int m_CurrTipIndex = 1;
	}
}
