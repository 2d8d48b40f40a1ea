using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace Media2DICOM
{
    public class Image : Asset
    {
        public Image(string file_path) : base(file_path)
        {
            // Named "<name>-<n>.jpg" in the asset cache, n counting the files already there, so two
            // images with the same base name keep a preview each.
            string output = System.IO.Path.Combine(M2D.Settings.assetCache, string.Format("{0}-{1}.jpg", file_name, System.IO.Directory.GetFiles(M2D.Settings.assetCache).Length + 1));
            var pic_preview = new System.Drawing.Bitmap(source_path);
            try
            {
                pic_preview.Save(output, ImageFormat.Jpeg);
            }
            finally
            {
                // Disposing releases the lock a file-backed Bitmap keeps on the source file, also
                // when saving fails.
                pic_preview.Dispose();
            }
            List<string> preview = new List<string> { output };
            // Replaces the list, so an image always has exactly one converted path.
            converted_paths = preview;
        }
    }
}
