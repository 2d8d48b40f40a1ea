/*
 * Describes one imported media file. The constructor checks the path against the accepted MIME
 * types, then takes file type, format and MIME type from Files, and subclasses fill
 * converted_paths with their outputs. Name and Path are worked out from source_path on each read,
 * so "C:\scans\head.obj" shows head and C:\scans.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;


namespace Media2DICOM
{
    public class Asset
    {

        [DisplayName("Name")]
        public string file_name { get { return Path.GetFileNameWithoutExtension(source_path); } }
        [DisplayName("Path")]
        public string directory { get { return Path.GetDirectoryName(source_path); } }

        public string source_path { get; protected set; }
        public List<string> converted_paths { get; protected set; }
        public string output_path { get; set; }

        public FileType file_type { get; protected set; }
        public FileFormat file_format { get; protected set; }
        public string mime_type { get; protected set; }
        
        [DisplayName("Burned In Annotation")]
        public bool burned_annotation { get; set; }



        public Asset(string source_path)
        {
            // A rejected path only raises a warning box. source_path and converted_paths stay null
            // and the enum properties stay none.
            if (!Files.Validate(source_path))
            {
                MessageBox.Show("Incorrect MIME Type", "Warning: File format is not supported", MessageBoxButtons.OK);
                return;
            }

            this.source_path = source_path;

            file_type = Files.GetFileType(source_path);
            file_format = Files.GetFileFormat(source_path);

            converted_paths = new List<string>();
            mime_type = Files.GetMimeType(source_path);
        }
    }
}
