/*
 * Converts between strings, objects, numbers, booleans, colours and byte arrays, falling back to
 * 0, false or black instead of throwing on unparsable text, so the registry helpers can read
 * stored strings back as typed values.
 */
using System;
using System.Text;
using System.Drawing;

namespace Jaldavik.Net;

    //****************************************************************************

    public class Convert
    {
        //****************************************************************************

        public static int StringToInt(string s)
        {
            int i;

            // Non-numeric, empty, null or out-of-range text all give 0; for example, "abc" and
            // "3000000000" both return 0.
            if (!Int32.TryParse(s, out i)) return 0;
            return i;
        }

        //****************************************************************************

        public static long StringToInt64(string s)
        {
            long i;

            if (!Int64.TryParse(s, out i)) return 0;
            return i;
        }

        //****************************************************************************

        public static int ObjectToInt(object obj)
        {
            string s;

            // obj must not be null; the value is parsed from its text, so a boxed 42 returns 42.
            s = obj.ToString();
            return StringToInt(s);
        }

        public static long ObjectToInt64(object obj)
        {
            string s;

            s = obj.ToString();
            return StringToInt64(s);
        }

        //****************************************************************************

        public static bool StringToBool(string s) // is done on a string only, not an object
        {
            bool result;
            int i;

            // Boolean.TryParse accepts "true" or "false" in any case; otherwise "0" gives false,
            // any other integer such as "5" gives true, and anything else such as "yes" gives
            // false.
            if (Boolean.TryParse(s, out result)) return result;

            // Try to parse a integer:
            if (Int32.TryParse(s, out i))
            {
                if (i == 0) return false;
                else return true;
            }
            else return false;
        }

        //****************************************************************************

        public static string BoolToString(bool value)
        {
            // Lower-case output ("true" or "false") reads back through StringToBool.
            return value.ToString().ToLower();
        }

        //****************************************************************************

        public static string ColorToString(Color color)
        {
            string code;

            // Alpha is dropped, so orange gives "255,128,0", the format StringToColor parses.
            code = String.Format("{0},{1},{2}", color.R, color.G, color.B);
            return code;
        }

        public static Color StringToColor(string s)
        {
            int r, g, b;
            var rgb = s.Split(',');            // Split string on commas.
            if (rgb == null) return Color.FromArgb(0, 0, 0);
            // Fewer than three parts give black, parts after the third are ignored, a non-numeric
            // part becomes 0, and a part outside 0 to 255 makes Color.FromArgb throw.
            if (rgb.Length < 3) return Color.FromArgb(0, 0, 0);
            r = ObjectToInt(rgb[0].Trim());
            g = ObjectToInt(rgb[1].Trim());
            b = ObjectToInt(rgb[2].Trim());
            return Color.FromArgb(r, g, b);
        }

        //****************************************************************************

        public static string ByteArrayToString(Byte[] arr)
        {
            // ASCII decoding turns any byte above 127 into '?', and encoding turns any non-ASCII
            // character into '?'.
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();

            return encoding.GetString(arr);
        }

        public static Byte[] StringToByteArray(string str)
        {
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();

            return encoding.GetBytes(str);
        }
    }
