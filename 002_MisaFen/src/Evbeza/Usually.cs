/*
 * Turns strings into Base64 DES ciphertext and back. Encode and Decode share the class's fixed key
 * and IV. EncodeByKey and DecodeByKey take a caller-supplied key and use it as the IV too. Text
 * only round-trips when it is decoded by the partner of the method that encoded it, with the same
 * key.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;

namespace Evbeza
{
    /// <summary>
    /// All members are static, so callers use the class without creating an instance.
    /// </summary>
    public class Usually
    {
        /// <summary>
        /// KEY_64
        /// </summary>
        private const string KEY_64 = "CHANGEME";

        /// <summary>
        /// IV_64
        /// </summary>
        private const string IV_64 = "CHANGEME";



        public static string currentSuccess;

        /// <summary>
        /// Encode
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string Encode(string data)
        {
            byte[] byKey = System.Text.Encoding.ASCII.GetBytes(KEY_64);
            byte[] byIV = System.Text.Encoding.ASCII.GetBytes(IV_64);

            // Empty or whitespace-only input comes back unchanged, not encrypted. A null argument
            // throws here, at Trim, before any crypto work starts.
            if (data.Trim().Length < 1)
            {
                return data;
            }
            else
            {
                DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
                int i = cryptoProvider.KeySize;
                MemoryStream ms = new System.IO.MemoryStream();
                CryptoStream cst = new CryptoStream(ms, cryptoProvider.CreateEncryptor(byKey, byIV), CryptoStreamMode.Write);

                StreamWriter sw = new StreamWriter(cst);
                sw.Write(data);
                sw.Flush();
                // The writer must be flushed first so its buffered text reaches the CryptoStream.
                // FlushFinalBlock then pads the data with PKCS7 to a multiple of 8 bytes. For
                // example, "hello" is 5 bytes, becomes one 8-byte block, and gives 12 Base64
                // characters. An 8-byte input gains a full extra padding block, giving 16 bytes
                // and 24 characters.
                cst.FlushFinalBlock();
                sw.Flush();
                // GetBuffer can return a buffer larger than the data written, so only the first
                // Length bytes are encoded.
                return Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);
            }

        }


        /// <summary>
        /// EncodeByKey
        /// </summary>
        /// <param name="data"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public static string EncodeByKey(string data, string Key)
        {
            // The key string's ASCII bytes serve as both DES key and IV, so the key must be 8
            // ASCII characters. Any other length makes CreateEncryptor throw. Non-ASCII characters
            // turn into '?' bytes.
            byte[] byKey = System.Text.Encoding.ASCII.GetBytes(Key);
            byte[] byIV = System.Text.Encoding.ASCII.GetBytes(Key);

            if (data.Trim().Length < 1)
            {
                return data;
            }
            else
            {
                DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
                int i = cryptoProvider.KeySize;
                MemoryStream ms = new System.IO.MemoryStream();
                CryptoStream cst = new CryptoStream(ms, cryptoProvider.CreateEncryptor(byKey, byIV), CryptoStreamMode.Write);

                StreamWriter sw = new StreamWriter(cst);
                sw.Write(data);
                sw.Flush();
                cst.FlushFinalBlock();
                sw.Flush();
                return Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);
            }
            
        }
        /// <summary>
        /// Decode
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string Decode(string data)
        {
            byte[] byKey = System.Text.Encoding.ASCII.GetBytes(KEY_64);
            byte[] byIV = System.Text.Encoding.ASCII.GetBytes(IV_64);

            if (data.Trim().Length < 1)
            {
                return data;
            }
            else
            {
                byte[] byEnc;
                try
                {
                    // Base64 that cannot be parsed gives null rather than an exception. Callers
                    // must therefore tell apart null (bad input) from an unchanged whitespace
                    // string (empty input).
                    byEnc = Convert.FromBase64String(data);
                }
                catch
                {
                    return null;
                }

                DESCryptoServiceProvider cryptoProvider =
                    new DESCryptoServiceProvider();
                MemoryStream ms = new MemoryStream(byEnc);
                CryptoStream cst = new CryptoStream(ms, cryptoProvider.CreateDecryptor(byKey, byIV), CryptoStreamMode.Read);
                StreamReader sr = new StreamReader(cst);
                // Reading to the end decrypts the text and strips the PKCS7 padding. If the wrong
                // key is used, this may throw or return garbled text.
                return sr.ReadToEnd();
            }
        }

        /// <summary>
        /// DecodeByKey
        /// </summary>
        /// <param name="data"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public static string DecodeByKey(string data, string Key)
        {
            byte[] byKey = System.Text.Encoding.ASCII.GetBytes(Key);
            byte[] byIV = System.Text.Encoding.ASCII.GetBytes(Key);

            if (data.Trim().Length < 1)
            {
                return data;
            }
            else
            {
                byte[] byEnc;
                try
                {
                    // This follows the same null-on-bad-Base64 rule as Decode, but uses the
                    // caller's key as both key and IV, to match EncodeByKey.
                    byEnc = Convert.FromBase64String(data);
                }
                catch
                {
                    return null;
                }

                DESCryptoServiceProvider cryptoProvider =
                    new DESCryptoServiceProvider();
                MemoryStream ms = new MemoryStream(byEnc);
                CryptoStream cst = new CryptoStream(ms, cryptoProvider.CreateDecryptor(byKey, byIV), CryptoStreamMode.Read);
                StreamReader sr = new StreamReader(cst);
                return sr.ReadToEnd();
            }

        }



    }
}
