/*
 * Holds a license as a user text and a DES-encrypted key code, and checks it by decrypting the key
 * code and comparing it with the text. Instances come from the static factories: read from an XML
 * file, or built from a product key, user and organization. Save writes the public fields to a
 * fixed file under the common application data folder. Trial licenses store "Trial Version N" as
 * their text, and IncrementTrialCount writes a new license with N+1 over that same file. Read,
 * DecryptKey and the product-key factory swallow their exceptions and return an empty or invalid
 * license instead of throwing.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace HumiCalc
{

    public class HumiLicense
    {
        /// <summary>
        /// Bare file name, so the File.Exists and Read calls in CreateHumiLicense() resolve it
        /// against the current working directory, not LicensePath.
        /// </summary>
        const string LicenseFileName = "HumiLicense.xml";
        const string TRIAL_TAG = "Trial Version";
        /// <summary>
        /// TrialExpired is true once the count parsed from the user text reaches this value, e.g.
        /// "Trial Version 5".
        /// </summary>
        const int MAX_TRIAL_COUNT = 5;

        /// <summary>
        /// Set once by the static constructor and shared by every instance; Save always writes to
        /// LicenseFile.
        /// </summary>
        static string LicensePath;
        static string LicenseFile;

        /// <summary>
        /// Public so XmlSerializer writes and reads it; byte arrays are stored as base64 in the
        /// XML.
        /// </summary>
        public byte[] m_keyCode = new byte[0];
        public string m_userText = "";

        // Creates License object from XML file
        #region "Constructors"
        private HumiLicense() { }
        /// <summary>
        /// Assigns the array reference, so the copy and the source share the same key code bytes.
        /// </summary>
        public HumiLicense(HumiLicense license)
        {
            m_keyCode = license.m_keyCode;
            m_userText = license.m_userText;
        }

        static HumiLicense()
        {
            LicensePath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "RalteVik\\HumiCalc with Uncertainty");
            LicenseFile = Path.Combine(LicensePath, "HumiLicense.xml");
        }

        /// <summary>
        /// If the common-folder license is missing or fails IsValid, a license file in the working
        /// directory is read and saved to the common folder, whether or not it is valid itself.
        /// </summary>
        static public HumiLicense CreateHumiLicense()  // Create license from default license file
        {
            HumiLicense hlicense = Read(LicenseFile);

            if (!hlicense.IsValid())  // checks for older license file
            {
                if (File.Exists(LicenseFileName))
                {
                    hlicense = Read(LicenseFileName);
                    hlicense.Save();
                }
            }

            return hlicense;
        }

        static public HumiLicense CreateHumiLicense(string filename)  // Create license from a given file
        {
            return HumiLicense.Read(filename);
        }

        // Create a License object wrapped around product key
        static public HumiLicense CreateHumiLicense(string productKey, string user, string organization)
        {
            // Starts empty, so any rejected or unparsable product key returns a license that fails
            // IsValid.
            HumiLicense hlicense = new HumiLicense();

            try
            {
                // Non-hex characters make Convert.ToByte throw; the catch below then returns the
                // empty license.
                byte[] keyCode = ConvertKeyString(productKey);
                string serialNum = DecryptKey(keyCode);
                int num = Convert.ToInt32(serialNum); // serial number must be a positive integer less than 100K				

                if (num > 0 && num < 100000)
                {
                    string userTxt = user;
                    if (organization.Length > 0)
                    {
                        userTxt += " (" + organization + ")";
                    }

                    hlicense.m_userText = userTxt;
                    // The stored key code encrypts the user text, not the product key; the product
                    // key only gates whether a license is issued at all.
                    hlicense.m_keyCode = CreateKeyCode(hlicense.m_userText);
                }
            }
            catch (Exception ex)
            {
                string s = ex.Message;
            }

            return hlicense;
        }

        /// <summary>
        /// Any failure (missing file, bad XML) is caught and leaves the empty license, which
        /// IsValid rejects.
        /// </summary>
        static HumiLicense Read(string filename)  // Read a previously written license file
        {
            HumiLicense license = new HumiLicense();
            FileStream fileStream = null;
            try
            {
                fileStream = new System.IO.FileStream(filename, FileMode.Open, FileAccess.Read);
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are refused and no resolver is set, so the document cannot pull in external
                // entities.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                XmlReader xmlReader = XmlReader.Create(fileStream, settings);
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(HumiLicense));
                license = (HumiLicense)xmlSerializer.Deserialize(xmlReader);
            }
            catch (Exception ex)
            {
                string s = ex.Message;
            }

            if (fileStream != null)
            {
                fileStream.Close();
            }

            return license;
        }
        #endregion
        
        #region "Public Methods"
        public void SetUserText(string text)
        {
            m_userText = text;
        }

        public void SetKeyCode(string keyCode)
        {
            m_keyCode = ConvertKeyString(keyCode);
        }

        public string GetUserText()
        {
            return m_userText;
        }

        /// <summary>
        /// Hex-encodes the key bytes and inserts a dash after every third byte, e.g. 7 bytes give
        /// "AABBCC-DDEEFF-GG"; j starts at -1 so the first group also holds three bytes.
        /// </summary>
        public string GetKeyCode()
        {
            string result = "";
            int j = -1;
            foreach (byte b in m_keyCode)
            {
                if (j++ > 1)
                {
                    result += "-";
                    j = 0;
                }
                result += b.ToString("X2");
            }
            return result;
        }

        /// <summary>
        /// Empty user text is never valid, so an empty license cannot match an empty decryption
        /// result.
        /// </summary>
        public bool IsValid()
        {
            bool valid = false;
            try
            {
                if (m_userText.Length > 0)
                {
                    valid = DecryptKey(m_keyCode) == m_userText;
                }
            }
            catch (Exception ex)
            {
                string s = ex.Message;
            }
            return valid;
        }

        /// <summary>
        /// Overwrites LicenseFile; CreateDirectory does nothing if the folder exists, and I/O
        /// errors here are not caught.
        /// </summary>
        public void Save()
        {
            Directory.CreateDirectory(LicensePath);
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(HumiLicense));
            TextWriter textWriter = new StreamWriter(LicenseFile);
            xmlSerializer.Serialize(textWriter, this);
            textWriter.Close();
        }

        public bool IsTrialVersion()
        {
            return m_userText.Contains(TRIAL_TAG);
        }

        public bool TrialExpired()
        {
            return GetTrialCount() >= MAX_TRIAL_COUNT;
        }

        /// <summary>
        /// Leaves this instance unchanged; the next CreateHumiLicense() call reads the incremented
        /// count from disk.
        /// </summary>
        public void IncrementTrialCount()
        {
            int count = GetTrialCount() + 1;
            HumiLicense license = new HumiLicense();

            try
            {
                string userText = TRIAL_TAG + " " + count.ToString();
                license.m_userText = userText;
                license.m_keyCode = CreateKeyCode(license.m_userText);
            }
            catch (Exception ex)
            {
                string s = ex.Message;
            }

            license.Save();
        }
        #endregion

        private int GetTrialCount()
        {
            int count = 0;

            if (IsTrialVersion())
            {
                // "Trial Version 3" becomes " 3", which TryParse accepts with its leading space;
                // text with no number after the tag leaves count at 0.
                Int32.TryParse(m_userText.Replace(TRIAL_TAG, ""), out count);
            }

            return Math.Abs(count);  // just ensures count will not be negative
        }

        /// <summary>
        /// Encryptor and decryptor are built from the same fixed key and IV, so CreateKeyCode
        /// output always decrypts in DecryptKey.
        /// </summary>
        private static DESCryptoServiceProvider CreateKey()  // product key uses these values
        {
            // Create a new instance of the DESCryptoServiceProvider 
            // class to generate a key and initialization vector (IV).
            DESCryptoServiceProvider desCrypto = new DESCryptoServiceProvider();

            // Create a new key and initialization vector.
            desCrypto.Key = System.Text.Encoding.ASCII.GetBytes("KEY_HERE");
            desCrypto.IV = System.Text.Encoding.ASCII.GetBytes("HumiCalc");

            return desCrypto;
        }

        /// <summary>
        /// Returns only the first line; CreateKeyCode writes its text with WriteLine, so ReadLine
        /// strips the trailing newline and the result can equal m_userText.
        /// </summary>
        private static string DecryptKey(byte[] keyCode)
        {
            string cleartext = "";

            try
            {
                MemoryStream memoryStream = new MemoryStream(keyCode);

                DESCryptoServiceProvider desCrypto = CreateKey();

                // Decrypt the message.
                CryptoStream csDecrypt = new CryptoStream(memoryStream, desCrypto.CreateDecryptor(), CryptoStreamMode.Read);
                StreamReader streamReader = new StreamReader(csDecrypt);
                cleartext = streamReader.ReadLine();

                streamReader.Close();
                csDecrypt.Close();
                memoryStream.Close();
            }
            catch (Exception ex)
            {
                // Padding or stream errors land here and return "" or whatever was read before the
                // failure.
                string s = ex.Message;
            }

            return cleartext;
        }

        /// <summary>
        /// Strips dashes, then parses two hex digits per byte; an odd trailing digit is dropped
        /// because len rounds down.
        /// </summary>
        private static byte[] ConvertKeyString(string keyCode)  // convert string key to byte array
        {
            string txt = "";
            for (int i = 0; i < keyCode.Length; i++)
            {
                string s = keyCode.Substring(i, 1);
                if (s != "-")
                {
                    txt += s;
                }
            }

            int len = txt.Length / 2;
            byte[] bytes = new byte[len];
            for (int k = 0; k < len; k++)
            {
                string s = txt.Substring(k * 2, 2);
                bytes[k] = Convert.ToByte(s, 16);
            }

            return bytes;
        }

        private static byte[] CreateKeyCode(string plainText)
        {
            MemoryStream memoryStream = new MemoryStream();

            DESCryptoServiceProvider desCrypto = CreateKey();

            // Create a CryptoStream using the memoryStream and the passphrase key to encrypt  
            CryptoStream encStream = new CryptoStream(memoryStream, desCrypto.CreateEncryptor(), CryptoStreamMode.Write);

            // Create a StreamWriter to write a string to the stream.
            StreamWriter streamWriter = new StreamWriter(encStream);
            streamWriter.WriteLine(plainText);

            // Close the streams
            streamWriter.Close();
            // Closing the crypto stream flushes the final padded block, so ToArray must come after
            // it.
            encStream.Close();

            byte[] keyCode = memoryStream.ToArray();
            memoryStream.Close();  // Close memory stream
            return keyCode;
        }
    }
}
