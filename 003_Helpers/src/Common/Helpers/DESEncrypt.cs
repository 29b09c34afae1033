/*
 * Provides repeated MD5 hex hashing, plain UTF-8 Base64 encoding and decoding, and DES encryption
 * and decryption with the ciphertext carried as Base64. The two-argument DES methods use UTF-8 and
 * delegate to the overloads that take an encoding, which share Transform. DecryptByBase64 recovers
 * the text only when given the same key string and text encoding that were used to encrypt.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Common
{
    /// <summary>
    /// 加密解密（MD5、DES + Base64）
    /// </summary>
    public class DESEncrypt
    {
        /// <summary>
        /// MD5加密，结果再作为原文重复加密，共times次
        /// </summary>
        /// <param name="source">原文</param>
        /// <param name="upper">是否大写</param>
        /// <param name="times">加密次数</param>
        public static string EncryptByMD5(string source, bool upper, int times)
        {
            using (MD5 md5 = MD5.Create())
            {
                // Each round hashes the hex text of the previous round, so upper changes later
                // rounds too: hashing uppercase hex gives a different digest from hashing
                // lowercase hex. A times of 0 or less returns source unchanged.
                for (int i = 0; i < times; i++)
                {
                    string hex = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(source))).Replace("-", "");
                    source = upper ? hex : hex.ToLower();
                }
            }
            return source;
        }

        /// <summary>
        /// Base64编码
        /// </summary>
        public static string EncryptBase64(string source)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(source));
        }

        /// <summary>
        /// Base64解码
        /// </summary>
        public static string DecryptBase64(string source)
        {
            // Throws FormatException when source is not valid Base64.
            return Encoding.UTF8.GetString(Convert.FromBase64String(source));
        }

        /// <summary>
        /// DES加密，结果Base64编码
        /// </summary>
        /// <param name="source">原文</param>
        /// <param name="key">密钥（取前8位）</param>
        public static string EncryptByBase64(string source, string key)
        {
            return EncryptByBase64(source, key, Encoding.UTF8);
        }

        /// <summary>
        /// Base64编码的DES密文解密
        /// </summary>
        /// <param name="source">密文</param>
        /// <param name="key">密钥（取前8位）</param>
        public static string DecryptByBase64(string source, string key)
        {
            return DecryptByBase64(source, key, Encoding.UTF8);
        }

        public static string EncryptByBase64(string source, string key, Encoding encoding)
        {
            return Convert.ToBase64String(Transform(encoding.GetBytes(source), key, true));
        }

        public static string DecryptByBase64(string source, string key, Encoding encoding)
        {
            return encoding.GetString(Transform(Convert.FromBase64String(source), key, false));
        }

        private static byte[] Transform(byte[] data, string key, bool encrypt)
        {
            // The key is cut or right-padded with spaces to 8 characters; for example "abc"
            // becomes "abc" followed by five spaces. Characters outside ASCII encode as '?'. The
            // same 8 bytes serve as both key and IV. A null key throws here.
            byte[] rgbKey = Encoding.ASCII.GetBytes(key.PadRight(8).Substring(0, 8));
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (MemoryStream ms = new MemoryStream())
            {
                ICryptoTransform transform = encrypt ? des.CreateEncryptor(rgbKey, rgbKey) : des.CreateDecryptor(rgbKey, rgbKey);
                using (CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write))
                {
                    cs.Write(data, 0, data.Length);
                }
                // Runs only after the CryptoStream has been disposed, which writes the final
                // padded block into ms. With the DES defaults (CBC, PKCS7), encrypted output is
                // the input length rounded up to the next multiple of 8: 5 bytes become 8, and 8
                // bytes become 16.
                return ms.ToArray();
            }
        }
    }
}
