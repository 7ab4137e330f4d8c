/*
 * Queues file writes and performs them on one background thread started by the constructor, so
 * callers never wait on disk I/O. Normal requests are appended and OOB requests go to the front;
 * the thread always takes the entry at index 0 and leaves it in the queue until the write
 * succeeds. Before each write, the current file can be copied to a ".bak" file, refreshed at most
 * once per BackupPeriod minutes. Terminate sets two flags that the thread reads on each pass. The
 * thread then either stops at once or keeps saving until the queue is empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Threading;
using System.IO;

namespace Notatnik
{
    /// <summary>
    /// One pending write holding either text (Value) or raw bytes (EncValue); when EncValue is
    /// non-null the saving thread writes it and ignores Value.
    /// </summary>
    public class NotatnikSingleSaving
    {
        private string m_Value = "";
        private byte[] m_EncValue;
        private string m_Filename = "";
        /// <summary>
        /// Backup interval in minutes; 0 turns off the .bak copy for this request.
        /// </summary>
        private int m_BackupPeriod = 0;

        public NotatnikSingleSaving(string fname, string data, int backupPeriod)
        {
            m_Value = data;
            m_Filename = fname;
            m_BackupPeriod = backupPeriod;
        }

        public NotatnikSingleSaving(string fname, byte[] data, int backupPeriod)
        {
            // Copies the caller's array, so later changes to that array do not alter the queued
            // bytes; a null array throws here, before anything is queued.
            m_EncValue = CloneArray(data);
            m_Filename = fname;
            m_BackupPeriod = backupPeriod;
        }

        public string Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }

        public byte[] EncValue
        {
            get
            {
                return m_EncValue;
            }
            set
            {
                m_EncValue = value;
            }
        }

        public string Filename
        {
            get
            {
                return m_Filename;
            }
            set
            {
                m_Filename = value;
            }
        }

        public int BackupPeriod
        {
            get
            {
                return m_BackupPeriod;
            }
        }

        /// <summary>
        /// Allocates an array of the same length and copies every element into it.
        /// </summary>
        private byte[] CloneArray(byte[] src)
        {
            byte[] res = new byte[src.Length];
            Array.Copy(src, 0, res, 0, res.Length);
            return res;
        }
    }

    public class NotatnikSavingManager
    {
        private Thread m_Thread;
        /// <summary>
        /// Set only by Terminate and read by the saving thread at the start of each pass.
        /// </summary>
        private bool m_Terminate = false;
        /// <summary>
        /// Chooses how termination ends: false stops at once, true drains the queue first.
        /// </summary>
        private bool m_FlushCache = false;
        /// <summary>
        /// NotatnikSingleSaving entries; index 0 is the next to write, and every access goes
        /// through m_Lock.
        /// </summary>
        private ArrayList m_Queue = new ArrayList();
        private object m_Lock = new object();

        public NotatnikSavingManager()
        {
            m_Thread = new Thread(new ThreadStart(SavingThread));
            m_Thread.Start();
        }

        /// <summary>
        /// Appends to the end, so several requests for the same file are all kept and written in
        /// the order they were scheduled.
        /// </summary>
        public void ScheduleSaving(string fname, string data, int backupPeriod)
        {
            NotatnikSingleSaving ss = new NotatnikSingleSaving(fname, data, backupPeriod);
            Monitor.Enter(m_Lock);
            try
            {
                m_Queue.Add(ss);
            }
            finally
            {
                Monitor.Exit(m_Lock);
            }
        }

        public void ScheduleSaving(string fname, byte[] data, int backupPeriod)
        {
            NotatnikSingleSaving ss = new NotatnikSingleSaving(fname, data, backupPeriod);
            Monitor.Enter(m_Lock);
            try
            {
                m_Queue.Add(ss);
            }
            finally
            {
                Monitor.Exit(m_Lock);
            }
        }

        /// <summary>
        /// Inserting at index 0 makes this request the next one written, ahead of everything
        /// already queued.
        /// </summary>
        public void ScheduleOOBSaving(string fname, string data, int backupPeriod)
        {
            NotatnikSingleSaving ss = new NotatnikSingleSaving(fname, data, backupPeriod);
            Monitor.Enter(m_Lock);
            try
            {
                m_Queue.Insert(0, ss);
            }
            finally
            {
                Monitor.Exit(m_Lock);
            }
        }

        public void ScheduleOOBSaving(string fname, byte[] data, int backupPeriod)
        {
            NotatnikSingleSaving ss = new NotatnikSingleSaving(fname, data, backupPeriod);
            Monitor.Enter(m_Lock);
            try
            {
                m_Queue.Insert(0, ss);
            }
            finally
            {
                Monitor.Exit(m_Lock);
            }
        }

        /// <summary>
        /// A write already in progress finishes first, because the flags are checked only between
        /// passes.
        /// </summary>
        public void Terminate(bool FlushCache)
        {
            m_FlushCache = FlushCache;
            m_Terminate = true;
        }

        /// <summary>
        /// Lets the owner wait for the thread to end after calling Terminate.
        /// </summary>
        public Thread Thread
        {
            get
            {
                return m_Thread;
            }
        }

        private void SavingThread()
        {
            while (true)
            {
                NotatnikSingleSaving ss = null;
                Monitor.Enter(m_Lock);
                try
                {
                    if (m_Queue.Count > 0)
                    {
                        // Peeks without removing, so a failed write stays queued for retry and is
                        // later found again by reference.
                        ss = (NotatnikSingleSaving)m_Queue[0];
                    }
                }
                finally
                {
                    Monitor.Exit(m_Lock);
                }

                // Checked after the peek, so with flushing on the thread returns only once it sees
                // an empty queue.
                if (m_Terminate == true)
                {
                    if (m_FlushCache == false)
                    {
                        break;
                    }
                    else
                    {
                        if (ss == null)
                        {
                            return;
                        }
                    }
                }

                if (ss != null)
                {
                    // manage backup
                    string dir = Path.GetDirectoryName(ss.Filename);
                    // A trailing separator is needed because dir is joined directly with temp-file
                    // names; "C:\notes\a.txt" gives "C:\notes", which becomes "C:\notes\".
                    if (dir.EndsWith("\\") == false)
                    {
                        dir += "\\";
                    }

                    if (ss.BackupPeriod != 0 && File.Exists(ss.Filename) == true)
                    {
                        string backupFile = ss.Filename + ".bak";
                        bool bBackup = true;
                        bool bOld = false;
                        
                        if (File.Exists(backupFile) == true)
                        {
                            DateTime fromTime = File.GetLastWriteTime(backupFile);
                            // Example: with BackupPeriod 30, a .bak last written 45 minutes ago is
                            // refreshed (45 >= 30), while one written 10 minutes ago is left as it
                            // is.
                            if ((DateTime.Now - fromTime) >= new TimeSpan(0, ss.BackupPeriod, 0))
                            {
                                bBackup = true;
                            }
                            else
                            {
                                bBackup = false;
                            }

                            // Marks that a .bak already exists, so the overwrite path below is
                            // taken.
                            bOld = true;
                        }
                        
                        if (bBackup == true)
                        {
                            // Any backup failure is swallowed, and the new data is still written
                            // below.
                            try
                            {
                                if (bOld == true)
                                {
                                    // ok - if the file is old then we need to copy it twice - to avoid dual loss hazard
                                    string tmpf = GetTempFileName(dir);
                                    File.Copy(backupFile, tmpf, true);
                                    File.Copy(ss.Filename, backupFile, true);
                                    // Stamping the .bak with the current time makes the next
                                    // period check count from this backup.
                                    File.SetLastWriteTime(backupFile, DateTime.Now);
                                    // The temp copy lives only while the .bak is being replaced,
                                    // and is removed once the replacement has succeeded.
                                    File.Delete(tmpf);
                                }
                                else
                                {
                                    File.Copy(ss.Filename, backupFile, true);
                                    File.SetLastWriteTime(backupFile, DateTime.Now);
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }

                    bool bAck = false;
                    try
                    {
                        byte[] buf;

                        // Text requests are stored as UTF-8 bytes.
                        if (ss.EncValue != null)
                        {
                            buf = ss.EncValue;
                        }
                        else
                        {
                            buf = UTF8Encoding.UTF8.GetBytes(ss.Value);
                        }

                        // Any exception here counts as a failed write.
                        SafeSaver.Save(buf, ss.Filename, dir);
                        bAck = true;
                    }
                    catch (Exception)
                    {
                        bAck = false;
                    }

                    Monitor.Enter(m_Lock);
                    try
                    {
                        if (bAck == true)
                        {
                            m_Queue.Remove(ss);
                        }
                        else
                        {
                            // On failure the entry swaps places with the last one: [A,B,C] with A
                            // failing becomes [C,B,A]. IndexOf is used because an OOB insert may
                            // have shifted A since the peek.
                            int idx = m_Queue.IndexOf(ss);
                            object buf = m_Queue[m_Queue.Count - 1];
                            m_Queue[m_Queue.Count - 1] = ss;
                            m_Queue[idx] = buf;
                        }
                    }
                    finally
                    {
                        Monitor.Exit(m_Lock);
                    }
                }

                if (ss == null)
                {
                    Thread.Sleep(1000);    // nothing to save - go to sleep longer
                }
                else
                {
                    // A short pause between writes; it is also the retry delay when the failed
                    // entry is the only one queued.
                    Thread.Sleep(100);
                    ss = null;
                }
            }
        }

        /// <summary>
        /// Concatenates two non-negative random integers in hexadecimal, for example 1a2b and ff
        /// give "1a2bff".
        /// </summary>
        private string GenerateTemporaryToken()
        {
            Random rnd = new Random();
            return Convert.ToString(rnd.Next(), 16) + Convert.ToString(rnd.Next(), 16);
        }

        private string GetTempFileName(string basePath)
        {
            string fullname;

            // find a proper fullname
            do
            {
                // basePath must already end with a separator; names are regenerated until no file
                // of that name exists.
                fullname = basePath + GenerateTemporaryToken() + ".tmp";
            } while (File.Exists(fullname));

            return fullname;
        }
    }
}
