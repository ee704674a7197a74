using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Jaldavik.Net;

    /// <summary>
    /// Symmetric AES encryption of strings with a key text. The result is Base64, so it can be
    /// stored as a registry string value; the same key decrypts it again.
    /// </summary>
    public class Crypt
    {
        // Fixed salt: the key text alone decides the AES key, so every run can decrypt what an
        // earlier run stored.
        private static readonly byte[] salt = Encoding.ASCII.GetBytes("Jaldavik.Net.Crypt");

        public static string CryptString(string value, string key)
        {
            using (Aes aes = CreateAes(key))
            using (MemoryStream ms = new MemoryStream())
            {
                // A random IV is written in front of the cipher text, so equal values give
                // different results.
                aes.GenerateIV();
                ms.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] plain = Encoding.UTF8.GetBytes(value);
                    cs.Write(plain, 0, plain.Length);
                }
                return System.Convert.ToBase64String(ms.ToArray());
            }
        }

        public static string DecryptString(string value, string key)
        {
            byte[] data = System.Convert.FromBase64String(value);

            using (Aes aes = CreateAes(key))
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static Aes CreateAes(string key)
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(key, salt, 10000))
            {
                aes.Key = derive.GetBytes(32);
            }
            return aes;
        }
    }
