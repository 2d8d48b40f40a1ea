/*
 * Classifies input files for the converter. Format comes from the lower-cased extension, while
 * type, MIME type and the acceptance check come from the MimeMapping lookup on the path, with two
 * older MIME strings treated as model formats. Only ValidateDICOM opens the file and reads its
 * bytes.
 */
using MimeMapping;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;


namespace Media2DICOM
{
    class Files
    {

        public static FileFormat GetFileFormat(string path)
        {
            // Any case, as the MIME mapping takes it: "SCAN.JPG" and ".jpeg" give FileFormat.jpg.
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".mp4":
                    return FileFormat.mp4;
                case ".obj":
                    return FileFormat.obj;
                case ".mtl":
                    return FileFormat.mtl;
                case ".stl":
                    return FileFormat.stl;
                case ".jpg":
                case ".jpeg":
                    return FileFormat.jpg;
                case ".png":
                    return FileFormat.png;
                case ".bmp":
                    return FileFormat.bmp;
                default:
                    return FileFormat.none;
            }
        }
        public static FileType GetFileType(string path)
        {
            // Both model/obj and model/mtl give model. application/dicom gives dicom, although
            // Validate does not accept that type.
            switch (MimeUtility.GetMimeMapping(path))
            {
                case "video/mp4":
                    return FileType.video;
                case "model/obj":
                    return FileType.model;
                case "model/mtl":
                    return FileType.model;
                case "model/stl":
                    return FileType.model;
                case "image/jpeg":
                    return FileType.image;
                case "image/png":
                    return FileType.image;
                case "image/bmp":
                    return FileType.image;
                case "application/dicom":
                    return FileType.dicom;
                //backup cases in case extension doesn't match mime since library hasn't been updated yet
                case "application/x-tgif":
                    return FileType.model;
                case "application/vnd.ms-pki.stl":
                    return FileType.model; 
                default:
                    return FileType.none;
            }
        }
        /// <summary>
        /// Renames the two fallback MIME strings to model/obj and model/stl so callers see the
        /// model types. Any other result, including an unmapped one, passes through unchanged.
        /// </summary>
        public static string GetMimeType(string path)
        {
            string mime = MimeUtility.GetMimeMapping(path);
            switch (mime)
            {
                case "application/x-tgif":
                    return "model/obj";
                case "application/vnd.ms-pki.stl":
                    return "model/stl"; 
                default:
                    return mime;
            }
        }
        public static bool Validate(string path)
        {

            // The list is rebuilt on every call, and application/dicom is absent, so a DICOM path
            // is rejected here.
            var validation = new List<string>
            {
                "video/mp4",
                "model/obj",
                "model/mtl",
                "model/stl",
                "image/jpeg",
                "image/png", 
                "image/bmp",
                //backup valid types in case extension doesn't match mime since library hasn't been updated yet
                "application/x-tgif",
                "application/vnd.ms-pki.stl"
            }.ToList();

            string mime_type = MimeUtility.GetMimeMapping(path);
            // The match is exact and case-sensitive, and the loop stops at the first match.
            foreach (var v in validation)
            {
                if (v == mime_type)
                {
                    return true;
                }
            }
            return false;
        } 
        public static bool ValidateDICOM(string path)
        {
            var magic_number = new byte[] { 0x44, 0x49, 0x43, 0x4D };
            // Throws if the file cannot be opened. A DICOM Part 10 file starts with a 128-byte
            // preamble, so the magic number is read from offset 128.
            FileStream f = new FileStream(path, FileMode.Open, FileAccess.Read);
            byte[] data = new byte[4];
            f.Seek(128, SeekOrigin.Begin);
            // If the file is shorter than 132 bytes, the unread slots of data stay zero, so the
            // comparison returns false.
            f.Read(data, 0, 4);
            f.Close();
            return data.SequenceEqual(magic_number);
        }
    }
}
