using System.Runtime.InteropServices;

namespace Jaldavik.Net;
    public class AboutWindow
    {
        [DllImport("jaldavik32.dll", EntryPoint = "JaldavikAbout", CallingConvention = CallingConvention.Cdecl)]
        public static extern int JaldavikAbout(int productID, int parent, int instance, string name, string version, string copyright, string modules, string thirdParty, int param, int flags);
        [DllImport("jaldavik32.dll", EntryPoint = "JaldavikAboutExt", CallingConvention = CallingConvention.Cdecl)]
        public static extern int JaldavikAboutExt(int productID, int parent, int instance, string name, string version, string copyright, string modules, string thirdParty, string manuURL, string distiURL, int param, int flags);

        private JaldavikLicense.JaldavikPID productID;
        private string appName;
        private string appVersion;
        private string appCopyright;
        /// <summary>
        /// Show reads these public fields only when it runs, so set them before calling it; any
        /// field left unset reaches the native call as a null string.
        /// </summary>
        public string modules;
        public string thirdParty;
        public string manuURL;
        public string distiURL;

        public AboutWindow(JaldavikLicense.JaldavikPID productID, string appName, string appVersion, string appCopyright)
        {
            this.productID = productID;
            this.appName = appName;
            this.appVersion = appVersion;
            this.appCopyright = appCopyright;
        }

        public void Show(nint parent)
        {
            // Instance, param and flags are always 0 here, and the product enum is passed as its
            // int value.
            AboutWindow.JaldavikAboutExt((int)this.productID, (int)parent, 0, this.appName, this.appVersion, this.appCopyright, this.modules, this.thirdParty, this.manuURL, this.distiURL, 0, 0);
        }
    }
