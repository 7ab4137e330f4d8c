using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace Notatnik
{
    /// <summary>
    /// one note, either plain UTF-8 text or an encrypted blob. Encrypted notes keep the raw
    /// ciphertext, salt and verifier until a password lets DecryptIfNeeded fill Body.
    /// </summary>
    public class NotatnikNote
    {
        private string m_Filename = "";
        private string m_Body = "";

        private byte[] m_EncBody;
        private byte[] m_Salt;
        private byte[] m_PasswordVerify;
        private bool m_Encrypted;
        /// <summary>
        /// the password used for key derivation. It is empty when not protected and null after
        /// ForgetPassword.
        /// </summary>
        private string m_CachedPassword = "";

        private NotatnikTab m_Tab;
        private NotatnikEnv m_Env;
        /// <summary>
        /// true once Body holds plaintext for an encrypted note. It is irrelevant for plain notes.
        /// </summary>
        private bool m_Decrypted;
        private Font m_Font = new Font(FontFamily.GenericSansSerif, 8);
        private string m_DisplayName = "";

        public NotatnikNote(NotatnikEnv env)
        {
            m_Body = "";
            m_Env = env;
        }

        /////////////////////////////////////
        // Properties containing metadata //
        /////////////////////////////////////

        public string Filename
        {
            get { return m_Filename; }
            set { m_Filename = value; }
        }

        public string Body
        {
            get { return m_Body; }
            set { m_Body = value; }
        }
        
        public bool Encrypted
        {
            get { return m_Encrypted; }
        }

        public bool Decrypted
        {
            get { return m_Decrypted; }
        }

        public string CachedPassword
        {
            get { return m_CachedPassword; }
        }

        public Font Font
        {
            get { return m_Font; }
        }

        public NotatnikTab Tab
        {
            get { return m_Tab; }
            set { m_Tab = value; }
        }

        public string DisplayName
        {
            get { return m_DisplayName; }
            set { m_DisplayName = value;}
        }

        //////////////////////////////
        // Loading and saving notes //
        //////////////////////////////

        public void LoadFromFile(string dispName, string fname)
        {
            // read the file into a buffer, then decide whether
            //  it's encrypted or not.  if it's not crypted,
            //  decode it now.  if it is encrypted, we're going
            //  to defer decoding until the password is known

            byte[] buf = null;
            // FileMode.Open throws if the file does not exist, so callers get the IO exception.
            FileStream fs = new FileStream(fname, FileMode.Open);
            try
            {
                buf = new byte[fs.Length];
                // assumes a single Read fills the buffer with the whole file.
                fs.Read(buf, 0, buf.Length);
            }
            finally
            {
                fs.Close();
            }
            if (buf != null)
            {
                // name and path are set only after parsing, so a failed parse leaves them
                // unchanged.
                LoadFromBuffer(buf);
                m_DisplayName = dispName;
                m_Filename = fname;
            }
        }

        /// <summary>
        /// the encrypted layout is a 4-byte marker FF 01 21 01, a 16-byte salt at offset 4, a
        /// 16-byte verifier at offset 20, then ciphertext from offset 36. Anything else, including
        /// files shorter than 36 bytes, is read as UTF-8 text.
        /// </summary>
        private void LoadFromBuffer(byte[] buf)
        {
            // 36 = 4 marker + 16 salt + 16 verifier. A file of exactly 36 bytes gives an empty
            // ciphertext.
            if (buf.Length >= 36 &&
                buf[0] == 0xFF &&
                buf[1] == 0x01 &&
                buf[2] == 0x21 &&
                buf[3] == 0x01)
            {
                // we have an encrypted document
                m_Encrypted = true;
                // a freshly loaded encrypted note needs a new password before DecryptIfNeeded.
                m_CachedPassword = "";
                
                // get length of encrypted data
                m_EncBody = new byte[buf.Length - 36];
                m_Salt = new byte[16];
                m_PasswordVerify = new byte[16];
                
                // copy salt
                Array.Copy(buf, 4, m_Salt, 0, m_Salt.Length);
                
                // copy password verifier
                Array.Copy(buf, 20, m_PasswordVerify, 0, m_PasswordVerify.Length);
                
                // copy encrypted data
                Array.Copy(buf, 36, m_EncBody, 0, m_EncBody.Length);

                // we obviously have to defer decryption until we get the
                //  password read from the user
                m_Decrypted = false;
            }
            else
            {
                // it's just a text document
                m_Body = UTF8Encoding.UTF8.GetString(buf);
                // the existing salt, verifier and ciphertext fields are left as they were.
                m_Encrypted = false;
            }
        }

        public void SaveToFile(string fname)
        {
            // this writes Body as plain UTF-8. Encrypted output comes from ProtectContent instead.
            byte[] noteBytes = UTF8Encoding.UTF8.GetBytes(m_Body);
            if (noteBytes != null)
            {
                string dirName = Path.GetDirectoryName(fname);
                // SafeSaver receives the directory with a trailing backslash.
                if (!dirName.EndsWith(@"\"))
                {
                    dirName += @"\";
                }
                SafeSaver.Save(noteBytes, fname, dirName);
            }
        }

        //////////////////////////
        // Password protection //
        /////////////////////////

        public void Setup()
        {
            // new notes live in the config dir under a random hex name.
            m_Filename = m_Env.ConfDir + GenerateTempFilenameForNote();
            m_DisplayName = "Untitled";
        }
        
        /// <summary>
        /// this switches protection on or off or changes the password. Turning protection on, or
        /// changing the password while it stays on, needs the license feature and gets a fresh salt
        /// and verifier. Turning it off only clears the password and flag.
        /// </summary>
        public void ChangeProtection(bool protect, string password)
        {
            // when protection is already off and stays off, nothing changes.
            if (protect == m_Encrypted)
            {
                // change in protection passwords only
                //  protection state is the same
                if (protect &&
                    password != m_CachedPassword)
                {
                    // actually passwords are different, so
                    //  update our password and rekey the
                    //  document
                    if (!m_Env.LicenseMan.PasswordProtectionEnabled)
                    {
                        throw new NotatnikException(
                            (
                                "Your license does not cover password protection feature, " +
                                "sorry. If you would like to unlock this feature, please " +
                                "upgrade your license at http://www.talvelix.example/"
                            ));
                    }
                    m_CachedPassword = password;
                    // a new salt means a new key, IV and verifier, so the next save is keyed to
                    // the new password.
                    RegenerateSaltAndVerify();
                }
            }
            else
            {
                // encryption state changed, which means
                //  we're either encrypting (happens the first time
                //  the user encrypts a document that was not
                //  encrypted) or we're decrypting (happens when the
                //  user removes the password, basically)
                if (protect)
                {
                    // encrypting
                    if (!m_Env.LicenseMan.PasswordProtectionEnabled)
                    {
                        throw new NotatnikException(
                            (
                                "Your license does not cover password protection feature, " +
                                "sorry. If you would like to unlock this feature, please " +
                                "upgrade your license at http://www.talvelix.example/"
                            ));
                    }
                    m_Encrypted = true;
                    // the plaintext is already in Body, so DecryptIfNeeded must not try to decrypt
                    // it.
                    m_Decrypted = true; // the content is already decrypted at this point
                    m_CachedPassword = password;
                    RegenerateSaltAndVerify();
                }
                else
                {
                    // decrypting
                    m_Encrypted = false;
                    m_CachedPassword = "";
                }
            }
        }
        
        public void CachePassword(string pass)
        {
            // no check is made here. CanDecrypt verifies against the stored verifier.
            m_CachedPassword = pass;
        }
        
        public void ForgetPassword()
        {
            m_CachedPassword = null;
        }
        
        /// <summary>
        /// drops the plaintext so that DecryptIfNeeded decrypts again from the stored ciphertext.
        /// </summary>
        public void ForgetDecrypted()
        {
            m_Body = "";
            m_Decrypted = false;
        }
        
        /// <summary>
        /// reparses a full file image, including the marker and header.
        /// </summary>
        public void SetEncryptedContent(byte[] buf)
        {
            LoadFromBuffer(buf);
        }
        
        /// <summary>
        /// requires CachedPassword to be set to the right password. A wrong one is caught by the
        /// trailing hash check, not by the verifier.
        /// </summary>
        public void DecryptIfNeeded()
        {
            if (!m_Decrypted)
            {
                if (m_EncBody != null)
                {
                    byte[] priv = null;
                    byte[] iv = null;
                    
                    // convert password string
                    //  to a key-vector pair that would be used
                    //  to decrypt the note
                    priv = PasswordToKey(m_CachedPassword,
                                              m_Salt,
                                              out iv);
                    
                    // decrypt the buffer
                    RijndaelManaged aes = new RijndaelManaged();
                    // 8-bit CFB without padding is a stream mode, so the output length equals the
                    // input length and no block alignment is needed.
                    aes.Mode = CipherMode.CFB;
                    aes.Padding = PaddingMode.None;
                    aes.FeedbackSize = 8;
                    ICryptoTransform xform =
                        aes.CreateDecryptor(priv, iv);
                    
                    // decrypt the encrypted buffer
                    byte[] decrypted = new byte[m_EncBody.Length + 16];
                    int numDecrypted = xform.TransformBlock(m_EncBody, 0,
                        m_EncBody.Length, decrypted, 0);
                    // the plaintext is the body followed by the first 16 bytes of its SHA-256. For
                    // example, 19 decrypted bytes give a 3-byte body and a 16-byte hash.
                    if (numDecrypted < 16)
                    {
                        // not even enough room to put a hash
                        throw new NotatnikException(
                            "The document seems to have been truncated"
                        );
                    }
                    
                    // calculate a hash of the message we decrypted
                    //  and compare it with the last 16 bytes of the
                    //  buffer, which hold the hash of the note itself.
                    //  a wrong password would otherwise go unnoticed
                    //  and saving over would break the document
                    SHA256Managed sha256 = new SHA256Managed();
                    // hashes only the body part, mirroring ProtectContent, which hashes the UTF-8
                    // body before appending.
                    byte[] hash = sha256.ComputeHash(decrypted, 0, numDecrypted - 16);
                    if (!CompareArr(hash, 0, 16,
                                    decrypted, numDecrypted - 16, 16))
                    {
                        throw new NotatnikException(
                            "The document has been tampered with"
                        );
                    }
                    
                    // determine the length of the body
                    byte[] bodyBytes = new byte[numDecrypted - 16];
                    Array.Copy(decrypted, bodyBytes, bodyBytes.Length);
    
                    // reconstruct the body of the note
                    m_Body = UTF8Encoding.UTF8.GetString(bodyBytes);
                }
                else
                {
                    // document does not seem to have any body
                    m_Body = "";
                }
                // an encrypted note without ciphertext decrypts to an empty body.
                m_Decrypted = true;
            }
        }
        
        /// <summary>
        /// checks the verifier with the cached password first, then with pass. This avoids a full
        /// decrypt. It is always true for unencrypted notes.
        /// </summary>
        public bool CanDecrypt(string pass)
        {
            if (!m_Encrypted)
            {
                return true;
            }

            byte[] key = null;
            byte[] iv = null;
            byte[] verify = null;

            // each attempt costs 1029 plus 771 SHA-256 rounds.
            if (!String.IsNullOrEmpty(m_CachedPassword))
            {
                // convert password string to a key-vector pair
                iv = null;
                key = PasswordToKey(m_CachedPassword,
                                    m_Salt,
                                    out iv);
                verify = CalculateKeyVerify(key, iv, m_Salt);
                if (CompareArr(m_PasswordVerify, verify))
                {
                    return true;
                }
            }

            // a null pass skips the second attempt. An empty string is still tried.
            if (pass != null)
            {
                iv = null;
                key = PasswordToKey(pass,
                                    m_Salt,
                                    out iv);
                verify = CalculateKeyVerify(key, iv, m_Salt);
                if (CompareArr(m_PasswordVerify, verify))
                {
                    return true;
                }
            }

            return false;
        }
        

        /// <summary>
        /// returns the bytes to write to disk. Plain notes give UTF-8 only. Protected notes give
        /// the header plus ciphertext of the body and hash. For example, "abc" gives 36 + 3 + 16 =
        /// 55 bytes.
        /// </summary>
        public byte[] ProtectContent(string content)
        {
            byte[] ret = UTF8Encoding.UTF8.GetBytes(content);
            if (!m_Encrypted)
            {
                // encryption not enabled, so return the unencrypted
                //  content, beautifully encoded into UTF-8
                return ret;
            }

            // create the hash
            // when decrypting, we'll use this to detect
            //  a wrong password
            SHA256Managed sha256 = new SHA256Managed();
            // only the first 16 of the 32 hash bytes are kept.
            byte[] hash = sha256.ComputeHash(ret);

            // "append" hash to our message before encryption.
            //  we're actually operating on a new buffer, of
            //  course.  while creating the new buffer, notice
            //  that Array.Copy() with zero-length count will
            //  do just the right thing for us - just what we
            //  need for the "no text" case
            byte[] msgPlusHash = new byte[ret.Length + 16];
            Array.Copy(ret, msgPlusHash, ret.Length);
            Array.Copy(hash, 0, msgPlusHash, ret.Length, 16);
            ret = msgPlusHash;

            // encrypted - so append the salt too
            byte[] encrypted = new byte[4 +  // 0xFF, 0x01, 0x21, 0x01
                                        16 + // salt
                                        16 + // password verify
                                        0*16]; // data for "no text" case
            encrypted[0] = 0xFF;
            encrypted[1] = 0x01;
            encrypted[2] = 0x21;
            encrypted[3] = 0x01;
            // every save gets a new salt, and so a new key and IV: no two saves share them.
            RegenerateSaltAndVerify();
            Array.Copy(m_Salt, 0, encrypted, 4, m_Salt.Length);
            // the copy length is taken from the salt, which is also 16 bytes.
            Array.Copy(m_PasswordVerify, 0, encrypted, 20, m_Salt.Length);

            // encrypt
            byte[] priv = null;
            byte[] iv = null;
            // the key and IV come from the same salt written to the header, so loading can derive
            // them again.
            priv = PasswordToKey(m_CachedPassword,
                                      m_Salt,
                                      out iv);
            // encrypt the buffer
            RijndaelManaged aes = new RijndaelManaged();
            aes.Mode = CipherMode.CFB;
            aes.Padding = PaddingMode.None;
            aes.FeedbackSize = 8;
            ICryptoTransform xform =
                aes.CreateEncryptor(priv, iv);

            // the size of the encrypted content will be the same
            //  as ret since we're doing stream ciphers...
            byte[] enc = new byte[ret.Length+ // size of note content
                                    16];        // size of SHA256 hash
            // with CFB-8 and no padding, numEncrypted equals ret.Length.
            int numEncrypted = xform.TransformBlock(ret, 0,
                ret.Length, enc, 0);

            // now copy to our content buffer
            byte[] ret2 = new byte[encrypted.Length + numEncrypted];
            Array.Copy(encrypted, ret2, encrypted.Length);
            Array.Copy(enc, 0, ret2, encrypted.Length, numEncrypted);

            return ret2;
        }
        
        /// <summary>
        /// the verifier is tied to the current cached password, so the password must be set before
        /// calling this.
        /// </summary>
        private void RegenerateSaltAndVerify()
        {
            m_Salt = new byte[16];
            RNGCryptoServiceProvider rnd = new RNGCryptoServiceProvider();
            rnd.GetBytes(m_Salt);
            byte[] key;
            byte[] iv;
            key = PasswordToKey(m_CachedPassword,
                                      m_Salt,
                                      out iv);
            m_PasswordVerify = CalculateKeyVerify(key, iv, m_Salt);
        }

        // calculates a 128-bit password verifier from the key,
        //  its IV and the salt by iterated SHA-256
        private byte[] CalculateKeyVerify(byte[] key, byte[] iv, byte[] salt)
        {
            // put it all together
            // note that we hash the calculated key,
            //  its IV, and the salt
            byte[] ikb = new byte[key.Length + iv.Length + salt.Length];
            Array.Copy(key, 0, ikb, 0, key.Length);
            Array.Copy(iv, 0, ikb, key.Length, iv.Length);
            Array.Copy(salt, 0, ikb, key.Length+iv.Length, salt.Length);

            byte[] inner = null;
            // the iteration count is part of the file format. Changing it makes existing verifiers
            // stop matching.
            for (int i=771; i != 0; --i)
            {
                SHA256Managed sha256 = new SHA256Managed();
                inner = sha256.ComputeHash(ikb);
                
                // re-create our buffer
                ikb = new byte[inner.Length + key.Length + iv.Length + salt.Length];
                
                // and fill it
                Array.Copy(inner, 0, ikb, 0, inner.Length);
                Array.Copy(key, 0, ikb, inner.Length, key.Length);
                Array.Copy(iv, 0, ikb, inner.Length + key.Length, iv.Length);
                Array.Copy(salt, 0, ikb, inner.Length + key.Length + iv.Length,
                                            salt.Length);
            }
            // return the first 16 bytes of our hash
            byte[] verify = new byte[16];
            Array.Copy(ikb, verify, 16);
            return verify;
        }

        // derives a 128-bit key and a 128-bit IV from the password
        //  and the salt by iterated SHA-256
        private byte[] PasswordToKey(string password, byte[] salt, out byte[] iv)
        {
            byte[] passwd = UTF8Encoding.UTF8.GetBytes(password);
            byte[] h0 = new byte[passwd.Length + salt.Length];
            Array.Copy(passwd, 0, h0, 0, passwd.Length);
            Array.Copy(salt, 0, h0, passwd.Length, salt.Length);

            byte[] inner = null;
            // part of the file format. Changing it makes existing encrypted notes unreadable.
            for (int i=1029; i != 0; --i)
            {
                SHA256Managed sha256 = new SHA256Managed();
                inner = sha256.ComputeHash(h0);
                
                // re-create our buffer
                h0 = new byte[inner.Length + passwd.Length + salt.Length];
                
                // and fill it
                Array.Copy(inner, 0, h0, 0, inner.Length);
                Array.Copy(passwd, 0, h0, inner.Length, passwd.Length);
                Array.Copy(salt, 0, h0, inner.Length + passwd.Length, salt.Length);
            }
            // the key is the first 16 bytes of our hash
            byte[] key = new byte[16];
            Array.Copy(inner, 0, key, 0, 16);

            // the IV is the last 16 bytes of our hash
            iv = new byte[16];
            Array.Copy(inner, 16, iv, 0, 16);
            return key;
        }

        /// <summary>
        /// two nulls compare equal. One null, or a length difference, compares unequal. The loop
        /// returns at the first differing byte.
        /// </summary>
        private bool CompareArr(byte[] a, byte[] b)
        {
            if (a == null && b == null)
            {
                return true;
            }
            else if ((a == null && b != null)||(a != null && b == null))
            {
                return false;
            }
            if (a.Length != b.Length)
            {
                return false;
            }
            int i;
            for (i=0; i != a.Length; ++i)
            {
                if (a[i] != b[i])
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// compares alen bytes from aindex with blen bytes from bindex. The caller keeps the
        /// indexes in range.
        /// </summary>
        private bool CompareArr(byte[] a, int aindex, int alen, byte[] b, int bindex, int blen)
        {
            if (a == null && b == null)
            {
                return true;
            }
            else if ((a == null && b != null)||(a != null && b == null))
            {
                return false;
            }
            if (alen != blen)
            {
                return false;
            }
            int i;
            for (i=0; i != alen; ++i)
            {
                if (a[i+aindex] != b[i+bindex])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// joins four Random.Next values in hex with no separator, so the name length varies.
        /// </summary>
        private string GenerateTempFilenameForNote()
        {
            string fname = "";
            for (int i=0; i != 4; ++i)
            {
                fname += Convert.ToString(m_Env.Random.Next(), 16);
            }
            return fname;
        }
    }
}
