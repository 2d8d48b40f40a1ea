using System.Collections.Generic;
using System.IO;
using System.Linq;


namespace Media2DICOM
{
    class STL : Model
    {
        public STL(string file_path) : base(file_path)
        {
            type_ = FileFormat.stl;

            //we need to make sure they're binary STL files
            if (IsASCIISTL(file_path))
            {
                converted_paths[0] = ASCIItoBinary(file_path);
            }
        }

        string ASCIItoBinary(string file_path)
        {

            // Named "<name>-<n>.stl" in the asset cache, n counting the files already there, so two
            // ASCII files with the same base name keep a conversion each.
            string path = Path.Combine(M2D.Settings.assetCache, string.Format("{0}-{1}.stl", file_name, Directory.GetFiles(M2D.Settings.assetCache).Length + 1));
            QuantumConcepts.Formats.StereoLithography.STLDocument doc = 
            QuantumConcepts.Formats.StereoLithography.STLDocument.Open(file_path);
            doc.SaveAsBinary(path);
            return path;

        }

        bool IsASCIISTL(string file_path)
        {
            // Each First or ElementAt call re-enumerates and reopens the file. An empty file
            // throws on First; a one-line file (a binary one need hold no line break) is binary.
            IEnumerable<string> stl_file = File.ReadLines(file_path);
            if (stl_file.First().Contains("solid ") == false) return false;
            if ((stl_file.ElementAtOrDefault(1) ?? "").Contains("facet ") == false) return false;
            return true;
        }
    }
}
