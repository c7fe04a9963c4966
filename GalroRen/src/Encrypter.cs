using System;
using System.Text;

/* TEA is a symmetric 8-byte block encryption algorithm which encrypts data using a 128-bit (16-byte) key. TEA is fast and practical for transferring text. It theoretically has some known weaknesses, but these are mostly considered theoretical.

As TEA is symmetric, the same encryption key is used for encryption and decryption.

Drawbacks:
1) The string returned by Encrypt method contains lots of characters that cannot be visualized. This caused problem when passing an encrypted string by means of a HTML method and trying to URL encode. 
*/

namespace GalroRen
{
    /// <summary>
    /// Encrypts a UTF-16 string one character per 64-bit block, with 32 rounds per block. Decrypt
    /// reverses it with the same key.
    /// </summary>
    public class Encrypter
    {
        public Encrypter()
        {
        }

        public string EncryptString(string Data, string Key)
        {
            if (Data.Length == 0)
                throw new ArgumentException("Data must be at least 1 character " +
                    "in length.");

            UInt32[] k = FormatKey(Key);
           
            // An odd-length string gets one trailing '\0', and Decrypt drops a single trailing
            // '\0' again.
            if (Data.Length % 2 != 0)
                Data += '\0';

            byte[] d = Encoding.Unicode.GetBytes(Data);

            string rts = string.Empty;

            UInt32[] v = new UInt32[2];

            // Each byte fills its own 32-bit word, so each UTF-16 char becomes one block. For
            // example, "ab" gives bytes 61 00 62 00, which become the blocks (0x61, 0) and (0x62,
            // 0).
            for (int i = 0; i < d.Length; i += 2)
            {
                v[0] = d[i];
                v[1] = d[i + 1];
                Code(v, k);
                rts += GeneralFunctions.ConvertUIntToString(v[0]) + GeneralFunctions.ConvertUIntToString(v[1]);
            }

            return rts;
        }

        public string Decrypt(string Data, string Key)
        {
            UInt32[] k = FormatKey(Key);

            int p = 0;
            UInt32[] v = new UInt32[2];
            // Data must be nonempty and a multiple of 8 characters (4 per word). Otherwise
            // Substring or the last-character check throws.
            byte[] a = new byte[(Data.Length / 8) * 2];

            for (int i = 0; i < Data.Length; i += 8)
            {

                v[0] = GeneralFunctions.ConvertStringToUInt(Data.Substring(i, 4));
                v[1] = GeneralFunctions.ConvertStringToUInt(Data.Substring(i + 4, 4));
                Decode(v, k);
                // Only the low byte of each word carried data, so the cast recovers it.
                a[p++] = (byte)v[0];
                a[p++] = (byte)v[1];
            }

            string returnValue = System.Text.Encoding.Unicode.GetString(a, 0, a.Length);
            if(returnValue[returnValue.Length-1] == 0)
                returnValue = returnValue.Substring(0,returnValue.Length-1);
            // Return decoded string
            return returnValue;
        }

        public UInt32[] FormatKey(string Key)
        {
            // Verify key is of correct length:
            if (Key.Length == 0)
                throw new ArgumentException("Key must be between 1 and 16 characters " +
                    "in length");

            // Keys longer than 16 characters are cut, so keys sharing their first 16 characters
            // give the same k.
            Key = Key.PadRight(16, ' ').Substring(0, 16);
            // Convert the string to an array of UInt32:
            UInt32[] k = new UInt32[4];

            int j = 0;

            for (int i = 0; i < Key.Length; i += 4)
                k[j++] = GeneralFunctions.ConvertStringToUInt(Key.Substring(i, 4));

            return k;
        }

        void Code(UInt32[] v, UInt32[] k)
        {
            UInt32 y = v[0],
                   z = v[1],
                   sum = 0,
                   delta = 0x9E3779B9,
                   n = 32;

            while (n-- > 0)
            {
                // This parses as ((z<<4 ^ z>>5) + z) ^ (sum + k[sum & 3]), because + binds tighter
                // than ^.
                y += (z << 4 ^ z >> 5) + z ^ sum + k[sum & 3];

                sum += delta;

                // sum >> 11 & 3 parses as (sum >> 11) & 3.
                z += (y << 4 ^ y >> 5) + y ^ sum + k[sum >> 11 & 3];

            }

            v[0] = y; v[1] = z;

        }

        void Decode(UInt32[] v,
               UInt32[] k)
        {
            UInt32 y = v[0],
                  z = v[1],
                  sum = 0xC6EF3720,
                  delta = 0x9E3779B9,
                  n = 32;

            // Start sum at delta * n
            while (n-- > 0)
            {
                // Undoes Code in reverse order: z first with the current sum, then sum steps back,
                // then y.
                z -= (y << 4 ^ y >> 5) + y ^ sum + k[sum >> 11 & 3];

                sum -= delta;

                y -= (z << 4 ^ z >> 5) + z ^ sum + k[sum & 3];

            }

            v[0] = y; v[1] = z;
        }
    }//Encrypter
}//Namespace
