/*
 * Encrypts text to base64 and back with the XXTEA block cipher. Encrypt packs the UTF-8 bytes into
 * little-endian 32-bit words, adds a trailing length word and mixes the words with the 128-bit key
 * built by FixKey; it then base64-encodes them. Decrypt undoes each of these steps, checks the
 * stored length and returns null when the input is malformed. Both directions share MX and the
 * same round count, so a change to one must be matched in the other.
 */
using System;
using System.Text;

namespace GameLib
{
    /// <summary>
    /// XXTEA (corrected block TEA) over the UTF-8 bytes of a text, with the length of the plain
    /// bytes kept in the last word; the cipher text is base64. The key is the first 16 UTF-8 bytes
    /// of the key text, padded with zeros.
    /// </summary>
    public static class XXTEA
    {
        /// <summary>
        /// Encryption adds this to sum once per round; decryption starts from rounds × Delta and
        /// subtracts it back down to zero.
        /// </summary>
        private const uint Delta = 0x9E3779B9;

        public static string Encrypt(string data, string key)
        {
            // Null or empty text is returned unchanged, not encrypted.
            if (string.IsNullOrEmpty(data))
            {
                return data;
            }
            // The true flag appends the byte count as an extra word: "abcde" (5 bytes) becomes 2
            // data words plus 1 length word, 3 words in all.
            uint[] v = ToUInt32Array(Encoding.UTF8.GetBytes(data), true);
            EncryptBlock(v, ToUInt32Array(FixKey(key), false));
            return Convert.ToBase64String(ToByteArray(v, false));
        }

        /// <summary>
        /// Null when the text is not base64 of a cipher text made with this key.
        /// </summary>
        public static string Decrypt(string data, string key)
        {
            if (string.IsNullOrEmpty(data))
            {
                return data;
            }
            byte[] bytes;
            try
            {
                bytes = Convert.FromBase64String(data.Trim());
            }
            catch (FormatException)
            {
                return null;
            }
            // Cipher text is made of whole 32-bit words, so its length must be a nonzero multiple
            // of 4.
            if (bytes.Length == 0 || (bytes.Length & 3) != 0)
            {
                return null;
            }
            uint[] v = ToUInt32Array(bytes, false);
            DecryptBlock(v, ToUInt32Array(FixKey(key), false));
            // ToByteArray gives null when the decrypted length word does not fit the word count,
            // so a wrong key or damaged text that yields an out-of-range length ends here.
            byte[] plain = ToByteArray(v, true);
            if (plain == null)
            {
                return null;
            }
            try
            {
                // This encoder throws on invalid byte sequences, so garbled output becomes null
                // and not replacement characters.
                return new UTF8Encoding(false, true).GetString(plain);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>
        /// The round mixing function; (p &amp; 3) ^ e chooses which of the four key words takes
        /// part.
        /// </summary>
        private static uint MX(uint sum, uint y, uint z, int p, uint e, uint[] k)
        {
            return (((z >> 5) ^ (y << 2)) + ((y >> 3) ^ (z << 4))) ^ ((sum ^ y) + (k[(p & 3) ^ e] ^ z));
        }

        private static void EncryptBlock(uint[] v, uint[] k)
        {
            int n = v.Length - 1;
            // With fewer than two words there is nothing to mix, and the block is left as it is.
            if (n < 1)
            {
                return;
            }
            uint z = v[n], y, sum = 0, e;
            // The round count falls as the block grows: 3 words give 6 + 52/3 = 23 rounds.
            int p, q = 6 + 52 / (n + 1);
            unchecked
            {
                while (0 < q--)
                {
                    sum += Delta;
                    e = sum >> 2 & 3;
                    for (p = 0; p < n; p++)
                    {
                        y = v[p + 1];
                        // Each word is updated from its two neighbours; z carries the word just
                        // written into the next step.
                        z = v[p] += MX(sum, y, z, p, e, k);
                    }
                    y = v[0];
                    z = v[n] += MX(sum, y, z, p, e, k);
                }
            }
        }

        private static void DecryptBlock(uint[] v, uint[] k)
        {
            int n = v.Length - 1;
            if (n < 1)
            {
                return;
            }
            uint z, y = v[0], sum, e;
            int p, q = 6 + 52 / (n + 1);
            unchecked
            {
                // Unchecked multiplication wraps the same way the repeated adds wrap, so sum
                // reaches exactly 0 after q rounds.
                sum = (uint)(q * Delta);
                while (sum != 0)
                {
                    e = sum >> 2 & 3;
                    // The words are walked backwards, undoing the forward pass of encryption; p
                    // ends at 0 for the wrap-around step on v[0].
                    for (p = n; p > 0; p--)
                    {
                        z = v[p - 1];
                        y = v[p] -= MX(sum, y, z, p, e, k);
                    }
                    z = v[n];
                    y = v[0] -= MX(sum, y, z, p, e, k);
                    sum -= Delta;
                }
            }
        }

        private static byte[] FixKey(string key)
        {
            // The key is always 16 bytes: longer key text is cut off, shorter key text is
            // zero-padded, and null counts as empty.
            byte[] fixedKey = new byte[16];
            byte[] bytes = Encoding.UTF8.GetBytes(key ?? string.Empty);
            Array.Copy(bytes, fixedKey, Math.Min(bytes.Length, 16));
            return fixedKey;
        }

        private static uint[] ToUInt32Array(byte[] data, bool includeLength)
        {
            int length = data.Length;
            // Rounds up to whole words: 5 bytes give 2 words.
            int n = (length & 3) == 0 ? length >> 2 : (length >> 2) + 1;
            uint[] result = new uint[includeLength ? n + 1 : n];
            if (includeLength)
            {
                result[n] = (uint)length;
            }
            for (int i = 0; i < length; i++)
            {
                // Little-endian packing: byte i goes into word i/4 at bit (i%4)*8.
                result[i >> 2] |= (uint)data[i] << ((i & 3) << 3);
            }
            return result;
        }

        private static byte[] ToByteArray(uint[] data, bool includeLength)
        {
            int n = data.Length << 2;
            if (includeLength)
            {
                uint m = data[data.Length - 1];
                n -= 4;
                // The stored length must fall within the last word's four bytes: with 3 words, n
                // is 8, so only 5 to 8 is accepted.
                if (m < n - 3 || m > n)
                {
                    return null;
                }
                n = (int)m;
            }
            byte[] result = new byte[n];
            for (int i = 0; i < n; i++)
            {
                result[i] = (byte)(data[i >> 2] >> ((i & 3) << 3));
            }
            return result;
        }
    }
}
