/*
 * Encrypts and decrypts data with the platform's Rijndael algorithm, using either an explicit key
 * and IV or a password. The password overloads derive a 32-byte key and then a 16-byte IV from the
 * password and the shared Salt. They then call the byte-array Key/IV overloads. The string
 * overloads add UTF-16 encoding and Base64 on top. Decryption only reproduces the clear data when
 * it uses the same password and Salt as encryption.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace NetworkAssetManager.General {
    /// <summary>
    /// This helper class will be used to encrypt and decrypt the 
    /// connections details
    /// </summary>
    public class CryptHelper {

        /// <summary>
        /// Placeholder salt; replace with the deployment's own value
        /// </summary>
        private static readonly Byte[] Salt = new Byte[] { 0x00, 0x00, 0x00, 0x00,
                    0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00};

        /// <summary>
        /// Password the stored credential passwords are encrypted with; replace with the
        /// deployment's own value, like the salt
        /// </summary>
        public const string CredentialKey = "NetworkAssetManager";

        #region Methods

        #region Encrypt

        /// <summary>
        /// Writes the clear bytes through an encrypting CryptoStream into memory. Closing the
        /// CryptoStream flushes the final padded block, so MS.ToArray must come after CS.Close or
        /// the output would lack its last block.
        /// </summary>
        public static Byte[] Encrypt(Byte[] clearData, Byte[] Key, Byte[] IV) {
            MemoryStream MS = new MemoryStream();
            Rijndael Alg = Rijndael.Create();
            Alg.Key = Key;
            Alg.IV = IV;
            CryptoStream CS = new CryptoStream(MS, Alg.CreateEncryptor(), CryptoStreamMode.Write);
            CS.Write(clearData, 0, clearData.Length);
            CS.Close();
            Byte[] encryptedData = MS.ToArray();
            return encryptedData;
        }

        /// <summary>
        /// Text is encoded as UTF-16 (Encoding.Unicode), so Decrypt(string, string) must decode
        /// with the same encoding. The ciphertext is returned as Base64 so it can be stored as a
        /// string.
        /// </summary>
        public static string Encrypt(string clearText, string Password) {
            Byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, Salt);
            // Both GetBytes calls draw from one deriver in order: the first 32 bytes become the
            // key and the next 16 the IV. The Decrypt overloads repeat this order, so changing it
            // on one side only breaks round trips.
            Byte[] encryptedData = Encrypt(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16));
            return Convert.ToBase64String(encryptedData);

        }

        public static Byte[] Encrypt(Byte[] clearData, string Password) {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, Salt);
            return Encrypt(clearData, pdb.GetBytes(32), pdb.GetBytes(16));
        }
        #endregion

        #region Decrypt

        /// <summary>
        /// Mirrors the Key/IV Encrypt. Closing the decrypting stream processes and strips the final
        /// padding, so a wrong key, wrong IV or truncated input raises a CryptographicException at
        /// CS.Close, which is not caught here.
        /// </summary>
        public static Byte[] Decrypt(Byte[] cipherData, Byte[] Key, Byte[] IV) {
            MemoryStream MS = new MemoryStream();
            Rijndael Alg = Rijndael.Create();
            Alg.Key = Key;
            Alg.IV = IV;
            CryptoStream CS = new CryptoStream(MS, Alg.CreateDecryptor(), CryptoStreamMode.Write);
            CS.Write(cipherData, 0, cipherData.Length);
            CS.Close();
            Byte[] decryptedData = MS.ToArray();
            return decryptedData;
        }

        public static string Decrypt(string cipherText, string Password) {
            // Throws FormatException when the text is not valid Base64, before any key is derived.
            Byte[] cipherBytes = Convert.FromBase64String(cipherText);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, Salt);
            Byte[] decryptedData = Decrypt(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));
            return System.Text.Encoding.Unicode.GetString(decryptedData);
        }

        public static Byte[] Decrypt(Byte[] cipherData, string Password) {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, Salt);
            return Decrypt(cipherData, pdb.GetBytes(32), pdb.GetBytes(16));
        }
        #endregion

        #endregion Methods
    }
}
