/*
 * Holds a license record and turns strings into Base64 AES ciphertext and back under a password.
 * Encrypt and Decrypt derive the same key and IV from the password and a fixed salt, so text
 * encrypted under one password decrypts only under that same password.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Lib
{
    public class AL
    {
        public string id { get; set; }
        public string Alic { get; set; }
        public DateTime ExpiryDate { get; set; }

    }

    public class CCryptoHelper
    {
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");
        public static string Encrypt(string plainText, string password)
        {
            using var aes = Aes.Create();

            // PBKDF2 with 10090 iterations yields one byte sequence: the first 32 bytes become the
            // key and the next 16 the IV, so both methods must request them in this order.
            var pdb = new Rfc2898DeriveBytes(password, Salt, 10090);
            aes.Key = pdb.GetBytes(32); // AES-256 key
            aes.IV = pdb.GetBytes(16);  // AES IV

            using var ms = new System.IO.MemoryStream();
            using var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write);

            var data = Encoding.UTF8.GetBytes(plainText);
            cs.Write(data, 0, data.Length);
            // FlushFinalBlock writes the padded last block; without it, ms.ToArray would miss the
            // tail of the ciphertext.
            cs.FlushFinalBlock();

            return Convert.ToBase64String(ms.ToArray());
        }
        public static string Decrypt(string cipherText, string password)
        {
            using var aes = Aes.Create();

            var pdb = new Rfc2898DeriveBytes(password, Salt, 10090);
            aes.Key = pdb.GetBytes(32);
            aes.IV = pdb.GetBytes(16);

            // Input that is not valid Base64 throws FormatException here, and a different password
            // typically throws CryptographicException while reading.
            using var ms = new System.IO.MemoryStream(Convert.FromBase64String(cipherText));
            using var cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Read);
            using var sr = new System.IO.StreamReader(cs);

            return sr.ReadToEnd();
        }

    }

}
