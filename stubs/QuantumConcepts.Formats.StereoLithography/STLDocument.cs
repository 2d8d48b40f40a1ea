// Stand-in for the QuantumConcepts.Formats.StereoLithography library, written for this program:
// reads an ASCII STL file and writes it back as binary STL.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace QuantumConcepts.Formats.StereoLithography
{
    public class STLDocument
    {
        // One entry per facet: normal x y z, then the three vertices' x y z (12 floats).
        readonly List<float[]> facets = new List<float[]>();

        STLDocument()
        {
        }

        /// <summary>
        /// Reads an ASCII STL file; the program opens only files it has found to be ASCII.
        /// "facet normal nx ny nz", then three "vertex x y z" lines, then "endfacet".
        /// </summary>
        public static STLDocument Open(string path)
        {
            var doc = new STLDocument();
            float[] current = null;
            int next = 0;
            foreach (string line in File.ReadLines(path))
            {
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                switch (words[0])
                {
                    case "facet":
                        current = new float[12];
                        next = 0;
                        ReadNumbers(words, 2, current, ref next);
                        break;
                    case "vertex":
                        ReadNumbers(words, 1, current, ref next);
                        break;
                    case "endfacet":
                        doc.facets.Add(current);
                        break;
                }
            }
            return doc;
        }

        static void ReadNumbers(string[] words, int first, float[] facet, ref int next)
        {
            for (int i = first; i < first + 3; i++)
            {
                facet[next++] = float.Parse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Writes the facets as binary STL: a zeroed 80-byte header, the facet count, then each
        /// facet's normal and vertices as little-endian floats and an attribute byte count of 0.
        /// </summary>
        public void SaveAsBinary(string path)
        {
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(new byte[80]);
                writer.Write((uint)facets.Count);
                foreach (float[] facet in facets)
                {
                    foreach (float value in facet)
                    {
                        writer.Write(value);
                    }
                    writer.Write((ushort)0);
                }
            }
        }
    }
}
