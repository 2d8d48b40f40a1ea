using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace Media2DICOM
{
    public class Image : Asset
    {
        public Image(string file_path) : base(file_path)
        {
            // Named "<name>-1.jpg" in the asset cache. Two images with the same base name write
            // the same preview file.
            string output = System.IO.Path.Combine(M2D.Settings.assetCache, string.Format("{0}-{1}.jpg", file_name, 1));
            var pic_preview = new System.Drawing.Bitmap(source_path);
            pic_preview.Save(output, ImageFormat.Jpeg);
            // Disposing releases the lock a file-backed Bitmap keeps on the source file.
            pic_preview.Dispose();
            List<string> preview = new List<string> { output };
            // Replaces the list, so an image always has exactly one converted path.
            converted_paths = preview;
        }
    }
}
