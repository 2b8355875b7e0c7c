/*
 * Decrypts values that the external config file keeps encrypted (DbPassword): Base64 text of
 * Triple-DES in ECB mode with PKCS7 padding, the 16-byte key being the MD5 hash of the UTF-8
 * password. README.md says how such a value is made.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Daten
{
    public static class TripleDES
    {
        public static string Decrypt(string cipherText, string password)
        {
            byte[] cipher = Convert.FromBase64String(cipherText);
            using (var md5 = MD5.Create())
            using (var des = new TripleDESCryptoServiceProvider())
            {
                des.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(password));
                des.Mode = CipherMode.ECB;
                des.Padding = PaddingMode.PKCS7;
                using (var decryptor = des.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
                }
            }
        }
    }
}
