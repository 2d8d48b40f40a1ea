/*
 * Reads the material library beside an OBJ file and collects the diffuse texture paths it names.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;


namespace Media2DICOM
{
    class OBJ : Model
    {
        List<string> texture_paths = new List<string>();

        /// <summary>
        /// Uses the OBJ's folder and base name with an .mtl extension, so C:\m\head.obj gives
        /// C:\m/head.mtl, which Windows path APIs accept.
        /// </summary>
        private string mtl_path
        {
            get
            {
                return string.Format("{0}/{1}.{2}", directory, file_name, "mtl");
            }
        }
        /// <summary>
        /// File.OpenText throws if the .mtl file is missing, so an OBJ needs its material file
        /// beside it.
        /// </summary>
        public OBJ(string file_path) : base(file_path)
        {
            this.type_ = FileFormat.obj;

            //Then we need to read in the resource relative paths
            using (StreamReader reader = File.OpenText(mtl_path))
            {

                string line = "";
                while ((line = reader.ReadLine()) != null)
                {
                    string find = "map_Kd";
                    if (line.Contains("map_Kd "))
                    {
                        // The text after the keyword, trimmed, so "map_Kd my tex.png" yields "my
                        // tex.png".
                        string formatted_line = line.Trim();
                        string texture_path = formatted_line.Substring( (formatted_line.IndexOf(find) + find.Length) ).Trim();
                        texture_paths.Add(texture_path);
                    }
                }
            }
        }
          
    }
}
