using System.Linq;

namespace Notatnik
{
    /// <summary>
    /// Lookups in the tables of issued license key identifiers. The tables are the vendor's data
    /// and are not part of the sources, so both are empty and only the empty key (FREE) is valid.
    /// </summary>
    public static class MiscTools
    {
        private static readonly byte[][] m_Identifiers = new byte[0][];
        private static readonly byte[][] m_PIdentifiers = new byte[0][];

        /// <summary>
        /// Index of the 16-byte identifier among the LITE key identifiers, -1 when absent.
        /// </summary>
        public static int FindIdentifier(byte[] identifier)
        {
            return Find(m_Identifiers, identifier);
        }

        /// <summary>
        /// Index of the 16-byte identifier among the PRO key identifiers, -1 when absent.
        /// </summary>
        public static int FindPIdentifier(byte[] identifier)
        {
            return Find(m_PIdentifiers, identifier);
        }

        private static int Find(byte[][] table, byte[] identifier)
        {
            for (int i = 0; i < table.Length; i++)
            {
                if (table[i].SequenceEqual(identifier))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
