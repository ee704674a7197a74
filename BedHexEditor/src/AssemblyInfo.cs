using System;
using System.Reflection;

namespace BedHexEditor {
    /// <summary>
    /// Each getter reads the first matching attribute of the executing assembly and returns an
    /// empty string when the attribute is absent.
    /// </summary>
    class AssemblyInfo {
        public static string GetAssemblyCopyright() {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes( typeof (AssemblyCopyrightAttribute), false );
            if (attributes.Length > 0) return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            else return "";
        }

        public static string GetAssemblyProductName() {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes( typeof(AssemblyProductAttribute), false);
            if (attributes.Length > 0) return ((AssemblyProductAttribute)attributes[0]).Product;
            else return "";
        }

        public static string GetAssemblyCompany() {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes( typeof(AssemblyCompanyAttribute), false);
            if (attributes.Length > 0) return ((AssemblyCompanyAttribute)attributes[0]).Company;
            else return "";
        }

        public static string GetAssemblyVersion() {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
        }

        public static string GetAssemblyDescription() {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes( typeof(AssemblyDescriptionAttribute), false);
            if (attributes.Length > 0) return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            else return "";
        }

    } // AssemblyInfo
} // BedHexEditor
