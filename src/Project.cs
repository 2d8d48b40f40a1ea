/*
 * Keeps the current project as static state: the loaded assets, a model-group UID taken from the
 * Unix time in seconds, and a counter. Clear resets all of it, but does nothing while no asset is
 * loaded.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using System;


namespace Media2DICOM
{
    class Project
    {


        public static List<Asset> assets = new List<Asset>();
        public static Asset asset { get { return assets.FirstOrDefault(); } }
        public static Video video { get { return assets.OfType<Video>().FirstOrDefault(); } }

        public static bool dicom_paired = false;
        public static List<string> image_previews {
            get {
                // Throws when no asset is loaded. For images it gathers the first converted path
                // of every asset; otherwise it returns the first asset's own list, not a copy.
                if (asset.file_type == FileType.image)
                {
                    List<string> images = new List<string>();
                    foreach (Asset image in assets)
                    {
                        images.Add(image.converted_paths[0]);
                    }
                    return images;
                }
                return asset.converted_paths; 
            }
        }

        public static string modelgroup_uid = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
        public static int count = 1;

        public static void Clear()
        {
            if (asset == null)
            {
                return;
            }

            if(image_previews != null)
            {
                image_previews.Clear();
            }
            dicom_paired = false;
            modelgroup_uid = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
            count = 1;
            assets.Clear();
        }
    }
}
