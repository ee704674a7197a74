using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Jaldavik.HexEditorTools
{
    /// <summary>
    /// Static helpers converting between strings and bytes in the encodings named by the code
    /// strings.
    /// </summary>
    public class ByteCodec
    {
        /// <summary>
        /// Convert string to byte[]
        /// </summary>
        /// <param name="code">"ISO-8859-15", "UTF8", "UTF16" or "HEX-BYTES" </param>
        /// <returns></returns>
        public static byte[] StringToByteArray(string s, string code)
        {
            // The code strings must match exactly, including case; any other value returns an
            // empty array rather than throwing.
            switch (code)
            {
                case "ISO-8859-15":
                    return Encoding.GetEncoding("ISO-8859-15").GetBytes(s);
                case "UTF8":
                    return Encoding.UTF8.GetBytes(s);
                case "UTF16":
                    // Encoding.Unicode is little-endian UTF-16, so "A" becomes 41 00.
                    return Encoding.Unicode.GetBytes(s);
                case "HEX-BYTES":
                    return HexStringToByteArray(s);
                // An unknown code gives an empty array, which callers cannot tell apart from empty
                // input.
                default:
                    return new byte[0];
            }
        }

        /// <summary>
        /// Convert byte[] to string
        /// </summary>
        /// <param name="code">"ISO-8859-15", "UTF8", "UTF16" or "HEX-BYTES" </param>
        /// <returns></returns>
        public static string ByteArrayToString(byte[] bytes, string code)
        {
            switch (code)
            {
                case "ISO-8859-15":
                    return Encoding.GetEncoding("ISO-8859-15").GetString(bytes);
                case "UTF8":
                    return Encoding.UTF8.GetString(bytes);
                case "UTF16":
                    return Encoding.Unicode.GetString(bytes);
                case "HEX-BYTES":
                    return ByteArrayToHexString(bytes);
                default:
                    // An unknown code gives an empty string, mirroring StringToByteArray.
                    return "";
            }
        }

        /// <summary>
        /// Converts hex digits to the corresponding integer value. The string may have any length as long as it fits in an integer.
        /// </summary>
        /// <param name="s"></param>
        /// <returns>The integer value, or -1 if the string could not be converted</returns>
        public static int HexStringToInt(string s)
        {
            try
            {
                // Convert.ToInt32 with base 16 accepts an optional 0x prefix; "FF" gives 255 and
                // "7FFFFFFF" gives int.MaxValue.
                return Convert.ToInt32(s, 16);
            }
            catch (Exception)
            {
                // Bad digits and overflow both give -1, so -1 can never be told apart from a real
                // result.
                return -1;
            }
        }

        /// <summary>
        /// Gets the corresponding integer value for a single hex character
        /// </summary>
        /// <param name="digit"></param>
        /// <returns>0-15, or -1 for a non-hex character</returns>
        public static int HexDigitToInt(char digit)
        {
            if (digit >= '0' && digit <= '9')
            {
                return digit - '0';
            }

            if (digit >= 'A' && digit <= 'F')
            {
                return digit - 'A' + 10;
            }

            if (digit >= 'a' && digit <= 'f')
            {
                return digit - 'a' + 10;
            }

            return -1;
        }

        /// <summary>
        /// Converts a hex string to a byte array. Spaces are ignored and any other illegal chars are removed.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static byte[] HexStringToByteArray(string s)
        {
            s = s.Replace(" ", System.String.Empty);
            // Upper-casing first lets the filter below keep lowercase digits.
            s = s.ToUpper();
            string chars = "[^0-9A-F ]";
            // Every character that is not a hex digit is dropped without warning, so "12-G4"
            // becomes "124".
            s = Regex.Replace(s, chars, "");
            char[] digits = s.ToCharArray();
            // An odd digit count drops the last digit: "ABC" yields the single byte AB.
            int length = digits.Length / 2;
            byte[] newArray = new byte[length];
            for (int i = 0; i < length; i++)
            {
                byte a = (byte) HexDigitToInt(digits[2 * i]);
                byte b = (byte) HexDigitToInt(digits[2 * i + 1]);
                // The high nibble comes first: digits "3" and "F" give 0x3F.
                newArray[i] = (byte) ((a << 4) | b);
            }

            return newArray;
        }

        /// <summary>
        /// Converts a byte array to a hex string.
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string ByteArrayToHexString(byte[] bytes)
        {
            string s = "";

            foreach (var b in bytes)
            {
                // Each byte becomes two uppercase digits and a space, so 0x0A gives "0A ".
                s += String.Format("{0:X}{1:X} ", b >> 4, b & 0xF);
            }

            // Trim removes the trailing space; an empty array gives "".
            return s.Trim();
        }
    }
}
