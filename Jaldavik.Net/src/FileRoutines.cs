/*
 * Copies whole files to and from byte arrays. A per-call ErrorMode decides whether an I/O failure
 * is ignored, shown in a message box or rethrown to the caller.
 */
using System.IO;
using System.Windows.Forms;
using System;

namespace Jaldavik.Net;

    public class FileRoutines
    {
        //************************************************************************************

        public enum ErrorMode
        {
            /// <summary>
            /// silent reports failure only through the return value; message shows the exception
            /// text first; exception rethrows, so no failure value is returned.
            /// </summary>
            silent,
            message,
            exception
        }

        //************************************************************************************

        public static bool ByteArrayToFile(byte[] arr, string filename, ErrorMode mode)
        {
            try
            {
                // FileMode.Create overwrites an existing file. If Write throws, the stream is still
                // closed before the error handling.
                using FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write);

                stream.Write(arr, 0, arr.Length);
                stream.Close();

                return true;
            }
            catch (Exception e)
            {
                switch (mode)
                {
                    case ErrorMode.silent: break;
                    case ErrorMode.message: MessageBox.Show(e.Message); break;
                    case ErrorMode.exception: throw e;
                }

                // Only silent and message reach this line; true means the whole array was written.
                return false;
            }
        }


        //************************************************************************************

        public static byte[] FileToByteArray(string fileName, ErrorMode mode)
        {
            FileStream fileStream = null;

            try
            {
                fileStream = File.OpenRead(fileName);
                byte[] bytes = new byte[fileStream.Length];
                fileStream.Read(bytes, 0, System.Convert.ToInt32(fileStream.Length));
                fileStream.Close();

                return bytes;
            }
            catch (Exception e)
            {
                // Closing here frees the file handle before the message box appears or the
                // exception is rethrown.
                if (fileStream != null) fileStream.Close();

                switch (mode)
                {
                    case ErrorMode.silent: break;
                    case ErrorMode.message: MessageBox.Show(e.Message); break;
                    case ErrorMode.exception: throw e;
                }
            }

            // A failure in silent or message mode gives an empty array, the same result as reading
            // an empty file, so callers can't tell the two apart from the return value.
            return new byte[] { };
        }
    }
