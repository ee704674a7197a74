/*
 * Small text and path helpers: reversing a string, trimming build folders off a directory path,
 * and splitting a file name at its last dot.
 */
using System;
using System.IO;

namespace Jaldavik.Net;

    public class StringRoutines
    {
        // Some usefull string routines in C# 

        //****************************************************************************

        public static string StrRev(string s)
        {
            // A string is arrays of chars and can thus be reversed by the 
            // built-in Array.Reverse method:

            char[] chArr = s.ToCharArray();
            Array.Reverse(chArr);
            return new string(chArr);
        }

        //****************************************************************************

        public static string StripDebugDirectories(string path)
        {
            string dirName;

            while (true)
            {
                dirName = Path.GetFileName(path);
                if (dirName == null) break;

                dirName = dirName.ToLower();
                // Names are compared case-insensitively and stripped repeatedly, so
                // C:\App\bin\Release becomes C:\App; the loop stops at the first other name, or at
                // an empty name such as the one a root like C:\ gives.
                if ((dirName.Equals("debug")) || (dirName.Equals("release")) || (dirName.Equals("bin")))
                    path = Path.GetDirectoryName(path);
                else break;
            }

            return path;
        }

        //****************************************************************************

        public static string StripExtension(string fileName)
        {
            int pos;

            pos = fileName.LastIndexOf(".");
            // The last dot wins, so "report.tar.gz" becomes "report.tar"; a name with no dot is
            // returned unchanged.
            if (pos < 0) return fileName;

            return fileName.Substring(0, pos);
        }

        //****************************************************************************

        public static string GetExtension(string fileName)
        {
            int pos;

            pos = fileName.LastIndexOf(".");
            if (pos < 0) return "";

            // Returns the text after the last dot, without the dot, so "report.tar.gz" gives "gz".
            return fileName.Substring(pos + 1);
        }
    }
