/*
 * Works out the license tier from a key string and exposes the limits for each tier. A trimmed key
 * is hashed through a salted SHA-256 chain, and the first 16 bytes of the result are looked up in
 * two identifier tables. The table that matches sets m_KeyType, which every public property
 * switches on. The constructor can load the stored key from the current user's registry, and
 * SetLicenseKey writes a key back only when it is accepted.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace Notatnik
{
    public class NotatnikLicenseMan
    {
        private const string KeyInfos = "";

        private string m_LicenseKey = "";
        public string LicenseKey
        {
            get { return this.m_LicenseKey; }
        }

        /// <summary>
        /// Starts at -1, so until a key is applied the properties report "No license" and MaxNotes
        /// allows 1 note.
        /// </summary>
        private int m_KeyType = -1;
        public string LicenseDescription
        {
            get
            {
                switch (this.m_KeyType)
                {
                    case 0: return "FREE";
                    case 1: return "LITE";
                    case 2: return "PRO";
                    default: return "No license";
                }
            }
        }

        public String LicenseLimitations
        {
            get
            {
                switch (this.m_KeyType)
                {
                    case 0: return "5 notes max, no encryption";
                    case 1: return "20 notes max, no encryption";
                    case 2: return "none";
                    default: return "No license";
                }
            }
        }

        public int MaxNotes
        {
            get
            {
                switch (this.m_KeyType)
                {
                    case 0: return 5;
                    case 1: return 20;
                    case 2: return 65536;
                    default: return 1;
                }
            }
        }

        public bool PasswordProtectionEnabled     
        {
            get
            {
                return this.m_KeyType == 2;
            }
        }

        //0 - empty, 1 - lite, 2 - PRO, -1 - invalid
        private bool IsKeyValid(string key, ref int keyType)
        {
            keyType = -1;
            
            // An empty key is accepted as FREE without hashing. LoadKeyFromRegistry returns ""
            // when no value is stored, so that case lands here.
            if(String.IsNullOrEmpty(key))
            {
                keyType = 0;
                return true;
            }

            key.Trim();

            byte[] challenge = Encoding.UTF8.GetBytes(key);
            byte[] salt      = Encoding.UTF8.GetBytes("LICENSE_KEY_SALT_PLACEHOLDER");

            // Runs 0x404 (1028) rounds. Each round hashes the current bytes followed by the salt,
            // and the 32-byte digest becomes the input to the next round.
            for(int i = 0; i < 0x404; ++i)
            {
                SHA256Managed waterfall  = new SHA256Managed();
                byte[] tempPass = new byte[challenge.Length + salt.Length];

                Array.Copy(challenge,0,tempPass,0,challenge.Length);
                Array.Copy(salt,0,tempPass,challenge.Length,salt.Length);
                   
                byte[] hash = waterfall.ComputeHash(tempPass);
                   
                challenge = new byte[32];
                Array.Copy(hash,0,challenge,0,32);
            }

            // Only the first 16 of the final 32 bytes are compared. The lite table is checked
            // first, so an identifier found in both tables yields lite.
            byte[] identifier = new byte[16];
            Array.Copy(challenge,0,identifier,0,16);

            if(MiscTools.FindIdentifier(identifier) >= 0)
            {
                keyType = 1;
                return true;
            }

            if (MiscTools.FindPIdentifier(identifier) >= 0)
            {
                keyType = 2;
                return true;
            }

            return false;
        }

        //Save license to registry
        private void SaveKeyToRegistry(string key)
        {
            key = key.Trim();

            // The subkey is opened for writing but not created, so if it is absent nothing is
            // stored and no error is raised.
            RegistryKey r = Registry.CurrentUser.OpenSubKey(NotatnikConsts.RegistryHome, true);

            if (r != null)
            {
                try
                {
                    r.SetValue(NotatnikConsts.RegistryLicenseKeyName, key);

                }
                finally
                {
                    r.Close();
                }
            }
        }
        
        //Retrieve license from registry
        private string LoadKeyFromRegistry()
        {
            string r = "";

            RegistryKey k = Registry.CurrentUser.OpenSubKey(NotatnikConsts.RegistryHome, false);

            if (k != null)
            {
                try
                {
                    // A value that is not a string is ignored, and the empty default is returned.
                    Object value = k.GetValue(NotatnikConsts.RegistryLicenseKeyName);

                    if (value is string)
                    {
                        r = (string)value;
                    }
                }
                finally
                {
                    k.Close();
                }
            }

            return r;
        }
       
        /// <summary>
        /// Any failure while reading or applying the stored key is swallowed, which leaves the
        /// instance at no license until SetLicenseKey succeeds.
        /// </summary>
        public NotatnikLicenseMan(bool pickLicenseInfo)
        {
            if (pickLicenseInfo)
            {
                try
                {
                    string key = LoadKeyFromRegistry();
                    ApplyLicense(key);
                }
                catch(Exception)
                {
                }
            }
        }

        /// <summary>
        /// Updates state without writing the registry value back, and a rejected key leaves the
        /// previous state untouched.
        /// </summary>
        private void ApplyLicense(string key)
        {
            key = key.Trim();
            int keyType = -1;

            if(this.IsKeyValid(key,ref keyType))
            {
                this.m_LicenseKey = key;
                this.m_KeyType = keyType;
            }
        }

        /// <summary>
        /// Returns true even when the subkey is missing and nothing was saved. An empty string is
        /// accepted as FREE and is stored as the key.
        /// </summary>
        public bool SetLicenseKey(string key)
        {
            key = key.Trim();
            int keyType = -1;

            if (this.IsKeyValid(key, ref keyType))
            {
                this.m_LicenseKey = key;
                this.m_KeyType = keyType;

                this.SaveKeyToRegistry(key);
                return true;
            }

            return false;
        }
    }
}
