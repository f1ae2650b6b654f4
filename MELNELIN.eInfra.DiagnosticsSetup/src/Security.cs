using System;
using System.Configuration;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;

namespace MELNELIN.eInfra.DiagnosticsSetup
{
    /// <summary>
    /// Encryption of stored values (passwords, connection strings, vault settings) and a small
    /// HTTP post helper.
    /// The cipher is AES-256-CBC with PKCS7 padding. The key is the SHA-256 hash of the UTF-8 text
    /// of the appSetting "EncryptionKey". Encrypt returns Base64(IV || ciphertext) with a fresh
    /// random 16-byte IV. A value for a config or seed file can be made outside .NET with:
    ///   key=$(printf %s "$EncryptionKey" | sha256sum | cut -c1-64); iv=$(openssl rand -hex 16)
    ///   { printf %s "$iv" | xxd -r -p; printf %s "$plain" | openssl enc -aes-256-cbc -K "$key" -iv "$iv"; } | base64 -w0
    /// Every product (eInspection and eSales services and admin sites) hands on to this class, so a
    /// value encrypted by one can be read by the others when they share the setting.
    /// </summary>
    public class Security
    {
        /// <summary>The appSetting that holds the encryption pass phrase.</summary>
        public const string KeySetting = "EncryptionKey";

        #region Instance form: post data to a URL

        /// <summary>The URL CallHttpClient posts to.</summary>
        public string HttpUrl { get; set; }

        /// <summary>The request body CallHttpClient posts.</summary>
        public HttpContent data { get; set; }

        /// <summary>
        /// Posts data to HttpUrl with the given client and waits for the reply. The reply is
        /// returned whatever its status; the caller checks IsSuccessStatusCode.
        /// </summary>
        public HttpResponseMessage CallHttpClient(HttpClient client)
        {
            return client.PostAsync(HttpUrl, data).GetAwaiter().GetResult();
        }

        #endregion

        #region Static form: encrypt and decrypt

        /// <summary>Encrypts plain text; null or empty text is returned unchanged.</summary>
        public static string Encrypt(string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
                return plainText;
            using (Aes aes = CreateAes())
            {
                aes.GenerateIV();
                using (MemoryStream output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(plainText);
                        crypto.Write(bytes, 0, bytes.Length);
                    }
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }

        /// <summary>
        /// Decrypts text made by Encrypt; null or empty text is returned unchanged. Text that is
        /// not such a value throws (FormatException or CryptographicException).
        /// </summary>
        public static string Decrypt(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText))
                return cipherText;
            byte[] all = Convert.FromBase64String(cipherText);
            using (Aes aes = CreateAes())
            {
                int ivLength = aes.BlockSize / 8;
                if (all.Length <= ivLength)
                    throw new CryptographicException("The value is too short to be an encrypted value.");
                byte[] iv = new byte[ivLength];
                Buffer.BlockCopy(all, 0, iv, 0, ivLength);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(all, ivLength, all.Length - ivLength);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static Aes CreateAes()
        {
            string pass = ConfigurationManager.AppSettings[KeySetting];
            if (string.IsNullOrEmpty(pass))
                throw new ConfigurationErrorsException("The appSetting '" + KeySetting + "' is missing: it holds the key for encrypted values.");
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            using (SHA256 sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(pass));
            }
            return aes;
        }

        #endregion
    }
}
