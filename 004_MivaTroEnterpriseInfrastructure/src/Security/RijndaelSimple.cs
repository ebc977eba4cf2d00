/*
 * Encrypts and decrypts strings with a fixed key and IV. Both methods derive the same 256-bit key
 * with PBKDF2 (Rfc2898DeriveBytes) from the constant pass phrase, salt and iteration count. They
 * then run Rijndael in CBC mode with the constant IV and exchange UTF-8 plaintext against Base64
 * ciphertext. Decrypt inverts Encrypt only while every constant is identical on both sides.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace MivaTro.Enterprise.Infrastructure.Security
{
    class RijndaelSimple
    {
        /// <summary>
        /// Encoded as ASCII, this must give 16 bytes to match the default 128-bit Rijndael block
        /// size; otherwise CreateEncryptor rejects it.
        /// </summary>
        private const String InitVector = @"INIT_VECTOR_16B!";
        private const Int32 KeySize = 256;
        private const String PassPhrase = @"PASSPHRASE_PLACEHOLDER";
        private const Int32 PasswordIterations = 2;
        private const String SaltValue = @"SALT_PLACEHOLDER";

        internal static String Encrypt(String plainText)
        {
            var initVectorBytes = Encoding.ASCII.GetBytes(InitVector);
            var saltValueBytes = Encoding.ASCII.GetBytes(SaltValue);

            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            var password = new Rfc2898DeriveBytes(PassPhrase, saltValueBytes, PasswordIterations);
            // KeySize / 8 = 256 / 8 = 32 bytes of derived key.
            var keyBytes = password.GetBytes(KeySize / 8);
            var symmetricKey = new RijndaelManaged() { Mode = CipherMode.CBC };

            var encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);
            using (var memoryStream = new MemoryStream())
            {
                using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                {
                    cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                    // FlushFinalBlock writes the padded last block, and ToArray is read only after
                    // it, so the Base64 covers the whole ciphertext.
                    cryptoStream.FlushFinalBlock();
                    return Convert.ToBase64String(memoryStream.ToArray());
                }
            }
        }

        internal static String Decrypt(String cipherText)
        {
            var initVectorBytes = Encoding.ASCII.GetBytes(InitVector);
            var saltValueBytes = Encoding.ASCII.GetBytes(SaltValue);
            // Text that is not valid Base64 throws a FormatException here, before any decryption.
            var cipherTextBytes = Convert.FromBase64String(cipherText);
            var password = new Rfc2898DeriveBytes(PassPhrase, saltValueBytes, PasswordIterations);
            var keyBytes = password.GetBytes(KeySize / 8);
            var symmetricKey = new RijndaelManaged() { Mode = CipherMode.CBC };

            var decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);
            using(var memoryStream = new MemoryStream(cipherTextBytes))
            {
                using(var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                {
                    // Padding makes the ciphertext at least as long as the plaintext, so a buffer
                    // of the ciphertext's length is large enough. For example, 5 plaintext bytes
                    // give 16 ciphertext bytes.
                    var plainTextBytes = new byte[cipherTextBytes.Length];
                    var decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);

                    return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
                }
            }
        }
    }
}
