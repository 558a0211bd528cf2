/*
 * Encrypts and decrypts text with RijndaelManaged, giving Base64 ciphertext. Each call rebuilds
 * the key from Helper.EncryptKey and the IV from a fixed string, each cut or space-padded to the
 * algorithm's byte length. Because of this, Decrypto reverses Encrypto even across instances. If
 * the provider could not be created, or after Uninit or Dispose, both methods return an empty
 * string.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GameDesignerToolsHelper
{
    //对称加密算法(Rijndael)
    class SymmetricMethod : IDisposable
    {
        /// <summary>
        /// Null when construction failed or after Uninit, and both public crypto methods check for
        /// this first.
        /// </summary>
        private SymmetricAlgorithm cryptService;
        private string keyString;

        /// <summary>
        /// Becomes true only when Uninit releases a provider. It stays false if none was ever
        /// created.
        /// </summary>
        public bool Uninted
        {
            get;
            private set;
        }

        public SymmetricMethod()
        {
            // Only InvalidOperationException is caught. Any other exception from creating the
            // provider propagates.
            try{
                //Rijndael 算法可以为 128、192 或 256 位,系统未能成功加载加密服务提供程序
                cryptService = new RijndaelManaged();
            }
            catch(InvalidOperationException){
            }

            keyString = Helper.EncryptKey;
        }

        public void Dispose()
        {
            Uninit();
        }

        public void Uninit()
        {
            // A repeated call finds the field null and does nothing.
            if (cryptService != null) {
                cryptService.Dispose();
                cryptService = null;
                Uninted = true;
            }
        }

        private byte[] GetLegalKey()
        {
            if (cryptService == null) {
                return null;
            }

            string sKey = keyString;

            // The generated key is used only for its length (32 bytes at the default 256-bit
            // size). Example: a 10-character key string gets 22 spaces. ASCII encoding writes one
            // byte per character, turning non-ASCII characters into '?', so the length still
            // matches.
            cryptService.GenerateKey();
            byte[] bytes = cryptService.Key;
            int keyLenth = bytes.Length;
            if (sKey.Length > keyLenth) {
                sKey = sKey.Substring(0, keyLenth);
            } else if (sKey.Length < keyLenth) {
                sKey = sKey.PadRight(keyLenth, ' ');
            }

            return Encoding.ASCII.GetBytes(sKey);
        }

        private byte[] GetLegalIV()
        {
            if (cryptService == null) {
                return null;
            }

            string sIV = "<IV_PLACEHOLDER>";

            // Sized like the key, but to the block length (16 bytes at the default block size).
            cryptService.GenerateIV();
            byte[] bytes = cryptService.IV;
            int ivLenth = bytes.Length;
            if (sIV.Length > ivLenth) {
                sIV = sIV.Substring(0, ivLenth);
            } else if (sIV.Length < ivLenth) {
                sIV = sIV.PadRight(ivLenth, ' ');
            }

            return Encoding.ASCII.GetBytes(sIV);
        }

        public string Encrypto(string content)
        {
            if (cryptService == null || string.IsNullOrEmpty(content)) {
                return "";
            }

            // Plaintext is encoded as UTF-8. FlushFinalBlock writes the padded last block before
            // the buffer is read.
            byte[] contentBytes = Encoding.UTF8.GetBytes(content);
            byte[] outputBuf = null;

            using (MemoryStream mStream = new MemoryStream()) {
                cryptService.Key = GetLegalKey();
                cryptService.IV = GetLegalIV();
                ICryptoTransform cTransform = cryptService.CreateEncryptor();
                using (CryptoStream cryptoStream = new CryptoStream(mStream, cTransform, CryptoStreamMode.Write)) {
                    cryptoStream.Write(contentBytes, 0, contentBytes.Length);
                    cryptoStream.FlushFinalBlock();
                }
                // ToArray still works after disposing the CryptoStream has closed mStream.
                outputBuf = mStream.ToArray();
            }

            return Convert.ToBase64String(outputBuf);
        }

        public string Decrypto(string content)
        {
            if (cryptService == null || string.IsNullOrEmpty(content)) {
                return "";
            }

            // Text that is not Base64 throws FormatException. A different key or damaged data
            // makes the read throw CryptographicException.
            byte[] testKeyBytes = Convert.FromBase64String(content);
            string originalContent = "";
            using (MemoryStream mStream = new MemoryStream(testKeyBytes, 0, testKeyBytes.Length)) {
                cryptService.Key = GetLegalKey();
                cryptService.IV = GetLegalIV();
                ICryptoTransform cTransform = cryptService.CreateDecryptor();
                using (CryptoStream cryptoStream = new CryptoStream(mStream, cTransform, CryptoStreamMode.Read)) {
                    // StreamReader decodes as UTF-8 by default, matching the encoding used in
                    // Encrypto.
                    using (StreamReader sr = new StreamReader(cryptoStream)) {
                        originalContent = sr.ReadToEnd();
                    }
                }
            }

            return originalContent;
        }
    }
}
