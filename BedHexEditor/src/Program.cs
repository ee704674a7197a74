/*
 * Starts the application: opens or creates the per-user settings registry key and its Language
 * subkey, sets the UI culture from the stored language, then runs the main form on this thread.
 */
using Microsoft.Win32;
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Jaldavik.Net;

namespace BedHexEditor {
    static class Program {
        public static RegistryKey regKey;
        public static RegistryKey regKeyLanguage;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() {
            regKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Jaldavik Software\BED");
            regKeyLanguage = regKey.CreateSubKey("Language");
            string strLanguage = RegistryRoutines.ReadStringFromRegistry(regKeyLanguage, "AppLanguage", "DE-de");
            // The culture falls back to DE-de when no AppLanguage value is stored, and it is set
            // before MainForm exists so that text later read from resources on this thread uses
            // it.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(strLanguage);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
