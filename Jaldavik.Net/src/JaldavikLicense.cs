/*
 * Bridges to the license functions of jaldavik32.dll. Product IDs go in as their int values, and
 * the native int result is cast straight to LicenseType. GetLicense queries the state without
 * showing anything, while ActivationWindow shows a dialog and returns the state it reports.
 */
using System.Runtime.InteropServices;

namespace Jaldavik.Net;

    public class JaldavikLicense
    {

        [DllImport("jaldavik32.dll", EntryPoint = "JaldavikLicense_GetLicenseState", CallingConvention = CallingConvention.Cdecl)]
        public static extern int JaldavikLicense_GetLicenseState(int productID, string version); 
        [DllImport("jaldavik32.dll", EntryPoint = "JaldavikLicense_ActivationWindow", CallingConvention = CallingConvention.Cdecl)]
        public static extern int JaldavikLicense_ActivationWindow(int productID, string name, string version, int parent, int flags); 

    //**********************************************************************************************
    public enum JaldavikPID
    {
        Eforms = 11, EformsFiller = 12, Report = 13, TexAssOffice = 14, Quax = 15,
        Wcopy = 16, Wrename = 17, Sreplace = 18, FileState = 19, Exif = 20, School = 21,
        PdfMaker = 22, WinBed = 23, WinCed = 24, Submarine = 25, 
        /// <summary>
        /// AutomationCC and Sudoku share 27, and Horoscope and EformsHtmlExport share 28, so the
        /// native side receives the same ID for each pair.
        /// </summary>
        AutomationConfig = 26, AutomationCC = 27, Sudoku = 27,
        Horoscope = 28, EformsHtmlExport = 28, SdMan = 29,
        CrossRef = 30, PhotoBank = 31, AudioBase = 32
    }

    //**********************************************************************************************
    public enum LicenseType
    {
        Nil = 0, Demo = 1, Expired = 2, Activated = 3, Deactivated = 4
    }

    //**********************************************************************************************
    public enum ActivationFlags
    {
        SkipIfActivated = 0x0001
    }

    //**********************************************************************************************
    public static LicenseType GetLicense(JaldavikPID productID, string version)
    {
        int i;

        i = JaldavikLicense.JaldavikLicense_GetLicenseState((int)productID, version);

        // The enum cast does not check its range, so a native code outside 0 to 4 becomes an
        // unnamed LicenseType value rather than an error.
        return (LicenseType)i;
    }

    //**********************************************************************************************
    public static LicenseType ActivationWindow(JaldavikPID productID, string productName,
                                               string version, nint parent, ActivationFlags flags)
    {
        int i;

        // The window handle and flags go through as plain ints to match the native signature, so
        // SkipIfActivated arrives as bit 0x0001.
        i = JaldavikLicense.JaldavikLicense_ActivationWindow((int)productID, productName, version, (int)parent, (int)flags);

        return (LicenseType)i;
    }
}
