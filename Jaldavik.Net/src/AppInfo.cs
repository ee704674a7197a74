/*
 * Reports a version string by reflection, and the program's folder from the executable path.
 */
namespace Jaldavik.Net;

    public class AppInfo
    {
        public static string GetApplicationVersion(int level)
        {
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(level);
        }

        public static string GetApplicationPath()
        {
            string appPath;
            string dirPath;

            appPath = System.Windows.Forms.Application.ExecutablePath;

            dirPath = System.IO.Path.GetDirectoryName(appPath);
            if (dirPath == null) return appPath;

            dirPath = StringRoutines.StripDebugDirectories(dirPath);

            return dirPath;
        }
    }
