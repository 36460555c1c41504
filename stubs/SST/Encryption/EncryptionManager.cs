// Stand-in for the maker's shared library (SST.Encryption): AES-256 (CBC) with a key derived from the Key
// setting; the output is URL-safe Base64 of a random IV followed by the cipher text.
using System;
using System.Security.Cryptography;
using System.Text;

namespace SST.Encryption
{
    public static class EncryptionManager
    {
        // The secret the AES key is derived from (SHA-256), set by the caller.
        public static string Key { get; set; }

        public static string EncryptUrl(string text)
        {
            using (var aes = CreateAes())
            {
                aes.GenerateIV();
                var cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aes.IV);
                var data = new byte[aes.IV.Length + cipher.Length];
                aes.IV.CopyTo(data, 0);
                cipher.CopyTo(data, aes.IV.Length);
                return Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            }
        }

        // The reverse of EncryptUrl, for whoever reads the link back.
        public static string DecryptUrl(string encrypted)
        {
            var base64 = encrypted.Replace('-', '+').Replace('_', '/');
            base64 = base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '=');
            var data = Convert.FromBase64String(base64);
            using (var aes = CreateAes())
            {
                var iv = data.AsSpan(0, 16).ToArray();
                return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(16), iv));
            }
        }

        private static Aes CreateAes()
        {
            if (string.IsNullOrEmpty(Key))
                throw new InvalidOperationException("EncryptionManager.Key is not set.");
            var aes = Aes.Create();
            aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(Key));
            return aes;
        }
    }
}
