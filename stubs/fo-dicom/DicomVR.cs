// Stand-in for fo-dicom's DicomVR, written for this program: the value representations of PS3.5
// 6.2 with what the reader and writer need (length form, padding, byte order unit).
using System.Collections.Generic;

namespace Dicom
{
    /// <summary>
    /// A value representation, known by its two-letter code.
    /// </summary>
    public sealed class DicomVR
    {
        private const string Codes = "AE AS AT CS DA DS DT FD FL IS LO LT OB OD OF OL OV OW PN SH SL SQ SS ST SV TM UC UI UL UN UR US UT UV";
        private const string Texts = "AE AS CS DA DS DT IS LO LT PN SH ST TM UC UI UR UT";

        /// <summary>
        /// VRs whose explicit VR header has 2 reserved bytes and a 4-byte length (PS3.5 7.1.2).
        /// </summary>
        private const string LongForm = "OB OD OF OL OV OW SQ SV UC UN UR UT UV";

        private static readonly Dictionary<string, DicomVR> Known = Load();

        public static readonly DicomVR OB = Parse("OB");
        public static readonly DicomVR OW = Parse("OW");
        public static readonly DicomVR SQ = Parse("SQ");
        public static readonly DicomVR UL = Parse("UL");
        public static readonly DicomVR UN = Parse("UN");

        private DicomVR(string code)
        {
            Code = code;
            IsString = Texts.Contains(code);
            Is32BitLength = LongForm.Contains(code);
            IsSingleText = code == "LT" || code == "ST" || code == "UT" || code == "UR";
            // UI pads with a zero byte and other text with a space; binary values with a zero.
            PaddingByte = (byte)(IsString && code != "UI" ? ' ' : 0);
            UnitSize = "AT SS US OW".Contains(code) ? 2 : "FL OF OL SL UL".Contains(code) ? 4 : "FD OD OV SV UV".Contains(code) ? 8 : 1;
        }

        public string Code { get; }

        internal bool IsString { get; }

        internal bool Is32BitLength { get; }

        /// <summary>
        /// Text that holds one value, so a backslash in it is no value separator.
        /// </summary>
        internal bool IsSingleText { get; }

        internal byte PaddingByte { get; }

        /// <summary>
        /// Size of the unit that is byte-swapped in big endian (1: none).
        /// </summary>
        internal int UnitSize { get; }

        private static Dictionary<string, DicomVR> Load()
        {
            var known = new Dictionary<string, DicomVR>();
            foreach (string code in Codes.Split(' '))
            {
                known[code] = new DicomVR(code);
            }
            return known;
        }

        /// <summary>
        /// The VR of a code; a code not in PS3.5 gets its own instance with the short length form.
        /// </summary>
        internal static DicomVR Parse(string code)
        {
            DicomVR vr;
            return Known.TryGetValue(code, out vr) ? vr : new DicomVR(code);
        }
    }
}
