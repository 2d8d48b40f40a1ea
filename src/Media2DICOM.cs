/*
 * Declares the shared enums and M2D, which holds process-wide state: the loaded Settings, an
 * instance ID, and paths under the user's application data folder named after the assembly.
 */
using System;
using System.Windows.Forms;


namespace Media2DICOM
{
    public enum FileFormat
    {
        none,mp4,obj,mtl,stl,jpg,png,bmp
    }
    public enum FileType
    {
        none,video,model,image,dicom
    }
    /// <summary>
    /// The order matters, because the edit form uses each value as a combo box index.
    /// </summary>
    public enum FileUnit
    {
        mm,@in,cm
    }
    enum Plane
    {
        none, axial,coronal,sagittal
    }


    class M2D
    {



        public static Settings Settings;
        public static int InstanceID;

        /// <summary>
        /// Ends with a directory separator so that file names can be appended directly.
        /// </summary>
        public static string AppDataPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Name) + System.IO.Path.DirectorySeparatorChar;
        public static string ConfigPath = AppDataPath + "config.evtatro";
        /// <summary>
        /// Fixed at type initialization from the UTC file time, so the path stays the same for the
        /// whole run.
        /// </summary>
        public static string ErrorPath = string.Format("{0}{1}-{2}.log", AppDataPath, "error", DateTime.UtcNow.ToFileTime().ToString());
        public static readonly string MineliaUID = "1.2.826.0.1.3680043.10.1052";


        public static string Name { 
            get { 
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            } 
        }
        public static string Version { 
            get { 
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            } 
        }


        /// <summary>
        /// Settings must be set first. Every file and subfolder is deleted, but the directory
        /// itself is kept.
        /// </summary>
        public static void ClearInstanceCache()
        {
            var di = new System.IO.DirectoryInfo(Settings.instanceCacheDirectory);
            foreach (var file in di.GetFiles())
            {
                file.Delete();
            }
            foreach (var dir in di.GetDirectories())
            {
                dir.Delete(true);
            }
        }
    }
}
