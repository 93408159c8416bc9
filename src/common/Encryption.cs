using System;
using System.Security.Cryptography;
using System.Text;

namespace nornelio.common
{
    /// <summary>
    /// Builds the customer number shown on the licence screen from this machine's system info,
    /// and the serial key that belongs to it. Both are 25 characters of capitals and digits.
    /// </summary>
    public static class Encryption
    {
        private const string _digits = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// Writes the code of each character in the given base (2 to 36) and reverses the whole
        /// string. For example, "AB" in base 10 is "6566", which gives "6656".
        /// </summary>
        public static string InverseByBase(string text, int numberBase)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in text)
            {
                string part = string.Empty;
                int n = ch;
                do
                {
                    part = _digits[n % numberBase] + part;
                    n /= numberBase;
                } while (n > 0);
                sb.Append(part);
            }
            char[] chars = sb.ToString().ToCharArray();
            Array.Reverse(chars);
            return new string(chars);
        }

        /// <summary>
        /// Folds any text into 25 characters of capitals and digits: character i of the text is
        /// mixed into place i mod 25, so every character counts. Places no character reaches
        /// stay "0".
        /// </summary>
        public static string Boring(string text)
        {
            int[] places = new int[25];
            for (int i = 0; i < text.Length; i++)
            {
                places[i % 25] = (places[i % 25] * 31 + text[i]) % 36;
            }
            StringBuilder sb = new StringBuilder();
            foreach (int place in places)
            {
                sb.Append(_digits[place]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// The serial key for a customer number: the SHA-256 hash of key and salt, its first 25
        /// bytes each turned into a capital or digit.
        /// </summary>
        public static string MakePassword(string key, string salt)
        {
            byte[] hash;
            using (SHA256 sha = SHA256.Create())
            {
                hash = sha.ComputeHash(Encoding.UTF8.GetBytes(key + salt));
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < 25; i++)
            {
                sb.Append(_digits[hash[i] % 36]);
            }
            return sb.ToString();
        }
    }
}
