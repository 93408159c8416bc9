/*
 * Converts strings to and from Rijndael ciphertext, using a key and IV derived from one fixed
 * passphrase and salt, so text encrypted here can be decrypted by the same class. The public
 * extension methods encode the text and derive the key, then pass the bytes to a private overload
 * of the same name that runs them through a CryptoStream.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Security;
using nornelio.viewmodel;
using System.Windows.Controls;
using DesktopAlert;

namespace nornelio.common
{
    public static class StringEncryptor
    {
        public static string Decrypt(this byte[] encryptedData)
        {
            string secretKey = "SECRET_KEY_PLACEHOLDER";
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(secretKey, Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
            // Key and IV come from two successive GetBytes calls on one PasswordDeriveBytes, 32
            // bytes and then 16, in the same order as Encrypt; changing the order or the sizes
            // would give a different key and IV.
            byte[] decryptedData = Decrypt(encryptedData, pdb.GetBytes(32), pdb.GetBytes(16));
            return Encoding.Unicode.GetString(decryptedData);
        }

        private static byte[] Decrypt(byte[] encryptedData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();
            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(ms,
                alg.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(encryptedData, 0, encryptedData.Length);
            // Closing the CryptoStream flushes the final padded block into the MemoryStream, so
            // ToArray must come after it.
            cs.Close();
            byte[] decryptedData = ms.ToArray();
            return decryptedData;
        }

        public static byte[] Encrypt(this string clearText)
        {
            string secretKey = "SECRET_KEY_PLACEHOLDER";
            // UTF-16 bytes, matching the Encoding.Unicode that Decrypt uses to turn the result
            // back into text.
            byte[] clearBytes = Encoding.Unicode.GetBytes(clearText);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(secretKey, Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
            return Encrypt(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        private static byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();
            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(clearData, 0, clearData.Length);
            cs.Close();
            byte[] encryptedData = ms.ToArray();
            return encryptedData;
        }
    }
}
