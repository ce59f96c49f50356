using System;
using System.Security.Cryptography;
using System.Text;

namespace PrivoTor.Commons
{
    public static class DESHelper
    {
        /// <summary>
        /// DES加密: the key and IV are the first 8 bytes of the key text (zero-padded); the result is hex, so
        /// it can stand in a form post as it is.
        /// </summary>
        public static string DesEncrypt(string key, string text)
        {
            var keyBytes = new byte[8];
            var secret = Encoding.UTF8.GetBytes(key);
            Array.Copy(secret, keyBytes, Math.Min(8, secret.Length));
            using (var des = new DESCryptoServiceProvider { Key = keyBytes, IV = keyBytes })
            using (var encryptor = des.CreateEncryptor())
            {
                var data = Encoding.UTF8.GetBytes(text);
                return BitConverter.ToString(encryptor.TransformFinalBlock(data, 0, data.Length)).Replace("-", "");
            }
        }
    }
}
