/*
 * Holds the program's version as four fixed numbers, exposed as properties and as two dotted
 * strings built from them.
 */
namespace Notatnik
{
    public static class NotatnikVersionInfo
    {
        /// <summary>
        /// These are compile-time constants, so a version change means editing these values and
        /// rebuilding.
        /// </summary>
        private const int m_Major = 0;
        private const int m_Minor = 9;
        private const int m_Build = 1;
        private const int m_Revision = 0;

        public static int Major
        {
            get { return m_Major; }
        }

        public static int Minor
        {
            get { return m_Minor; }
        }

        public static int Build
        {
            get { return m_Build; }
        }

        public static int Revision
        {
            get { return m_Revision; }
        }

        public static string ShortVersion
        {
            get
            {
                // Major and minor only, giving "0.9" for the values here.
                return m_Major.ToString() + "." + m_Minor.ToString();
            }
        }

        public static string LongVersion
        {
            get
            {
                return m_Major.ToString() + "." + m_Minor.ToString() + "." + m_Build.ToString() + "." +
                    m_Revision.ToString();
            }
        }
    };
};
