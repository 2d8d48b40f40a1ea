/*
 * Runs the application from a splash screen. If an exception escapes the message loop, the
 * instance cache folder and the files directly inside the asset cache are deleted, an error log is
 * written, and the error is shown.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Media2DICOM
{
    static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new SplashScreen());
            }
            catch (Exception ex)
            {
                // Creating the folder first means the recursive delete below has a folder to
                // remove even if none existed.
                Directory.CreateDirectory(M2D.Settings.instanceCacheDirectory);

                DirectoryInfo dir = new DirectoryInfo(M2D.Settings.instanceCacheDirectory);
                DirectoryInfo assets = new DirectoryInfo(M2D.Settings.assetCache);

                // Only the files at the top level of the asset cache are deleted; its subfolders
                // and the folder itself remain.
                foreach(FileInfo file in assets.GetFiles())
                {
                    file.Delete();
                }
                dir.Delete(true);

                if (ShowThreadExceptionDialog("Error", ex) == DialogResult.OK)
                {
                    Application.Exit();
                }
            }
        }
        /// <summary>
        /// Writes the message and stack trace to M2D.ErrorPath, replacing any earlier log, and then
        /// returns the button the user pressed.
        /// </summary>
        static DialogResult ShowThreadExceptionDialog(string title, Exception e)
        {
            string errorMessage = "An application error occurred. Please contact your adminstrator or the Media2DICOM team with the following information:\n\n" 
                + e.Message + "\n\nAn error log is available here:\n" + M2D.ErrorPath;
            Error error = new Error(e.Message, e.StackTrace);
            File.WriteAllText(M2D.ErrorPath, error.ToString());
            return MessageBox.Show(errorMessage, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
