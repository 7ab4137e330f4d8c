using System.IO;

namespace Notatnik
{
    /// <summary>
    /// Writes a file through a temporary file in the same directory, so a failed write never
    /// leaves the target half written. Failures are thrown to the caller.
    /// </summary>
    public static class SafeSaver
    {
        /// <summary>
        /// dir is the target's directory with a trailing separator.
        /// </summary>
        public static void Save(byte[] buf, string fname, string dir)
        {
            string tmp = dir + Path.GetRandomFileName() + ".tmp";
            try
            {
                File.WriteAllBytes(tmp, buf);
                if (File.Exists(fname))
                {
                    File.Replace(tmp, fname, null);
                }
                else
                {
                    File.Move(tmp, fname);
                }
            }
            finally
            {
                if (File.Exists(tmp))
                {
                    File.Delete(tmp);
                }
            }
        }
    }
}
