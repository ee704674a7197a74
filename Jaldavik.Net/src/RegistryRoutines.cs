/*
 * Reads and writes typed settings under an open registry key. Every value, including ints, bools
 * and colours, is stored as a REG_SZ string produced by Convert and parsed back on read, and a
 * caller-supplied default covers most missing values.
 */
using System;
using Microsoft.Win32;
using System.Drawing;

namespace Jaldavik.Net;

    public class RegistryRoutines
    {
        public static string ReadStringFromRegistry(RegistryKey rk, string item, string defaultValue)
        {
            // GetValue yields defaultValue only when the name is absent; any stored value kind is
            // turned into text.
            return rk.GetValue(item, defaultValue).ToString();
        }

        public static void WriteStringToRegistry(RegistryKey rk, string item, string value)
        {
            rk.SetValue(item, value, RegistryValueKind.String);
        }

        public static string ReadCryptedStringFromRegistry(RegistryKey rk, string item, string cryptKey)
        {
            string value = rk.GetValue(item, "").ToString();
            // An empty or missing value returns "" without calling Crypt.
            if (!String.IsNullOrEmpty(value)) return Crypt.DecryptString(value, cryptKey);
            else return "";
        }

        public static void WriteCryptedStringToRegistry(RegistryKey rk, string item, string value, string cryptKey)
        {
            string encValue = Crypt.CryptString(value, cryptKey);

            rk.SetValue(item, encValue, RegistryValueKind.String);
        }

        public static int ReadIntFromRegistry(RegistryKey rk, string item, int defaultValue)
        {
            // A missing name returns defaultValue, but stored text that isn't an integer gives 0,
            // not the default.
            return Convert.ObjectToInt(rk.GetValue(item, defaultValue));
        }

        public static void WriteIntToRegistry(RegistryKey rk, string item, int value)
        {
            rk.SetValue(item, value.ToString(), RegistryValueKind.String);
        }

        public static bool ReadBoolFromRegistry(RegistryKey rk, string item, bool defaultValue)
        {
            string value;

            value = ReadStringFromRegistry(rk, item, "");
            // Missing or whitespace-only values give the default; other text goes through
            // StringToBool, so "yes" reads as false.
            if (!String.IsNullOrWhiteSpace(value))
                return Convert.StringToBool(value);
            
            return defaultValue;
        }

        public static void WriteBoolToRegistry(RegistryKey rk, string item, bool value)
        {
            WriteStringToRegistry(rk, item, Convert.BoolToString(value));
        }

        public static Color ReadColorFromRegistry(RegistryKey rk, string item, Color defaultValue)
        {
            string value;

            value = ReadStringFromRegistry(rk, item, "");
            // A stored "255,128,0" becomes that colour, while malformed text gives black rather
            // than the default.
            if (!String.IsNullOrWhiteSpace(value)) return Convert.StringToColor(value);

            return defaultValue;
        }

        public static void WriteColorToRegistry(RegistryKey rk, string item, Color value)
        {
            WriteStringToRegistry(rk, item, Convert.ColorToString(value));
        }
    }
