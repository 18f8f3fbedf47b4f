/*
 * Converts between raw bytes, integers and strings for the file routines, and turns byte counts
 * into readable sizes. FileOperation.FileWriteString writes the UTF-16 bytes that GetBytes builds,
 * and GetString turns them back into text. Each one-argument size formatter passes two decimals to
 * its two-argument form.
 */
using System;
using System.Text;

namespace LandaRel
{
    public class Formatting
    {
        private const int default_decimals = 2;

        // Returns the human-readable file size for an arbitrary, 64-bit file size 
        // The format is the rounded number followed by the suffix, e.g. "4.2KiB" or "1.43GiB"
        public string FormatSizeBinary(Int64 size)
        {
            // Call the method with decimals set to 2 decimal places
            return FormatSizeBinary(size, default_decimals);
        }

        public string FormatSizeBinary(Int64 size, int decimals)
        {
            string[] Suffix = {"B", "KiB", "MiB", "GiB", "TiB", "PiB", "EiB", "ZiB", "YiB"};
            double Size = size;
            int i = 0;
            // Each pass divides by 1024 and moves one suffix on. For example, 4300 becomes about
            // 4.199 with i at 1, which rounds to "4.2KiB".
            while (Size >= 1024 && i < Suffix.Length)
            {
                Size /= 1024;
                i++;
            }
            return Math.Round(Size, decimals) + Suffix[i];
        }

        public string FormatSizeDecimal(Int64 size)
        {
            // Call the method with decimals set to 2 decimal places
            return FormatSizeDecimal(size, default_decimals);
        }

        public string FormatSizeDecimal(Int64 size, int decimals)
        {
            string[] Suffix = {"B", "kB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB"};
            double Size = size;
            int i = 0;
            // Same scheme in powers of 1000, so 1500000 divides twice to 1.5 and gives "1.5MB".
            while (Size >= 1000 && i < Suffix.Length)
            {
                Size /= 1000;
                i++;
            }
            return Math.Round(Size, decimals) + Suffix[i];
        }

        public static string GetASCIIString(byte[] bytes)
        {
            char[] chars = Encoding.ASCII.GetChars(bytes);
            return new string(chars);
        }

        public static string GetUTF8String(byte[] bytes)
        {
            char[] chars = Encoding.UTF8.GetChars(bytes);
            return new string(chars);
        }

        public static int ByteArrayToInt(byte[] ByteArray)
        {
            // Reads the first four bytes in the machine's byte order, so the array needs at least
            // four bytes.
            return BitConverter.ToInt32(ByteArray, 0);
        }

        public static byte[] IntToByteArray(int iVal)
        {
            return BitConverter.GetBytes(iVal);
        }

        public static byte[] GetBytes(string str)
        {
            // Copies the raw UTF-16 code units, two bytes per char and no byte-order mark, which
            // is why FileWriteString writes Length*2 bytes.
            byte[] bytes = new byte[str.Length*sizeof (char)];
            Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }

        public static string GetString(byte[] bytes)
        {
            // Integer division drops a trailing odd byte, so five bytes give two chars.
            char[] chars = new char[bytes.Length/sizeof (char)];
            Buffer.BlockCopy(bytes, 0, chars, 0, chars.Length*sizeof (char));
            return new String(chars);
        }
    }
}
