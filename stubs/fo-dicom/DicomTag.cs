// Stand-in for fo-dicom's DicomTag and DicomDictionary, written for this program: a tag is a
// (group, element) pair, and a compact dictionary (PS3.6) gives the VR of the tags the program uses.
using System;
using System.Collections.Generic;

namespace Dicom
{
    /// <summary>
    /// A data element tag. Equal tags compare equal whatever instance holds them, and tags order
    /// by group, then element.
    /// </summary>
    public sealed partial class DicomTag : IEquatable<DicomTag>, IComparable<DicomTag>
    {
        public static readonly DicomTag FileMetaInformationVersion = new DicomTag(0x0002, 0x0001);
        public static readonly DicomTag MediaStorageSOPClassUID = new DicomTag(0x0002, 0x0002);
        public static readonly DicomTag MediaStorageSOPInstanceUID = new DicomTag(0x0002, 0x0003);
        public static readonly DicomTag TransferSyntaxUID = new DicomTag(0x0002, 0x0010);
        public static readonly DicomTag ImplementationClassUID = new DicomTag(0x0002, 0x0012);
        public static readonly DicomTag ImplementationVersionName = new DicomTag(0x0002, 0x0013);
        public static readonly DicomTag SpecificCharacterSet = new DicomTag(0x0008, 0x0005);
        public static readonly DicomTag ImageType = new DicomTag(0x0008, 0x0008);
        public static readonly DicomTag SOPClassUID = new DicomTag(0x0008, 0x0016);
        public static readonly DicomTag SOPInstanceUID = new DicomTag(0x0008, 0x0018);
        public static readonly DicomTag StudyDate = new DicomTag(0x0008, 0x0020);
        public static readonly DicomTag SeriesDate = new DicomTag(0x0008, 0x0021);
        public static readonly DicomTag StudyTime = new DicomTag(0x0008, 0x0030);
        public static readonly DicomTag SeriesTime = new DicomTag(0x0008, 0x0031);
        public static readonly DicomTag AccessionNumber = new DicomTag(0x0008, 0x0050);
        public static readonly DicomTag Modality = new DicomTag(0x0008, 0x0060);
        public static readonly DicomTag InstitutionName = new DicomTag(0x0008, 0x0080);
        public static readonly DicomTag InstitutionAddress = new DicomTag(0x0008, 0x0081);
        public static readonly DicomTag ReferringPhysicianName = new DicomTag(0x0008, 0x0090);
        public static readonly DicomTag CodeValue = new DicomTag(0x0008, 0x0100);
        public static readonly DicomTag CodingSchemeDesignator = new DicomTag(0x0008, 0x0102);
        public static readonly DicomTag CodeMeaning = new DicomTag(0x0008, 0x0104);
        public static readonly DicomTag ContextUID = new DicomTag(0x0008, 0x0117);
        public static readonly DicomTag StudyDescription = new DicomTag(0x0008, 0x1030);
        public static readonly DicomTag SeriesDescription = new DicomTag(0x0008, 0x103E);
        public static readonly DicomTag PhysiciansOfRecord = new DicomTag(0x0008, 0x1048);
        public static readonly DicomTag ReferencedSOPClassUID = new DicomTag(0x0008, 0x1150);
        public static readonly DicomTag ReferencedSOPInstanceUID = new DicomTag(0x0008, 0x1155);
        public static readonly DicomTag PatientName = new DicomTag(0x0010, 0x0010);
        public static readonly DicomTag PatientID = new DicomTag(0x0010, 0x0020);
        public static readonly DicomTag IssuerOfPatientID = new DicomTag(0x0010, 0x0021);
        public static readonly DicomTag PatientBirthDate = new DicomTag(0x0010, 0x0030);
        public static readonly DicomTag PatientSex = new DicomTag(0x0010, 0x0040);
        public static readonly DicomTag PatientAge = new DicomTag(0x0010, 0x1010);
        public static readonly DicomTag PatientWeight = new DicomTag(0x0010, 0x1030);
        public static readonly DicomTag CineRate = new DicomTag(0x0018, 0x0040);
        public static readonly DicomTag FrameTime = new DicomTag(0x0018, 0x1063);
        public static readonly DicomTag PreferredPlaybackSequencing = new DicomTag(0x0018, 0x1244);
        public static readonly DicomTag StudyInstanceUID = new DicomTag(0x0020, 0x000D);
        public static readonly DicomTag SeriesInstanceUID = new DicomTag(0x0020, 0x000E);
        public static readonly DicomTag StudyID = new DicomTag(0x0020, 0x0010);
        public static readonly DicomTag SeriesNumber = new DicomTag(0x0020, 0x0011);
        public static readonly DicomTag InstanceNumber = new DicomTag(0x0020, 0x0013);
        public static readonly DicomTag FrameOfReferenceUID = new DicomTag(0x0020, 0x0052);
        public static readonly DicomTag SamplesPerPixel = new DicomTag(0x0028, 0x0002);
        public static readonly DicomTag PlanarConfiguration = new DicomTag(0x0028, 0x0006);
        public static readonly DicomTag NumberOfFrames = new DicomTag(0x0028, 0x0008);
        public static readonly DicomTag FrameIncrementPointer = new DicomTag(0x0028, 0x0009);
        public static readonly DicomTag BitsAllocated = new DicomTag(0x0028, 0x0100);
        public static readonly DicomTag BitsStored = new DicomTag(0x0028, 0x0101);
        public static readonly DicomTag HighBit = new DicomTag(0x0028, 0x0102);
        public static readonly DicomTag PixelRepresentation = new DicomTag(0x0028, 0x0103);
        public static readonly DicomTag MeasurementUnitsCodeSequence = new DicomTag(0x0040, 0x08EA);
        public static readonly DicomTag DocumentTitle = new DicomTag(0x0042, 0x0010);
        public static readonly DicomTag EncapsulatedDocument = new DicomTag(0x0042, 0x0011);
        public static readonly DicomTag SourceInstanceSequence = new DicomTag(0x0042, 0x0013);
        public static readonly DicomTag EncapsulatedDocumentLength = new DicomTag(0x0042, 0x0015);
        public static readonly DicomTag RecommendedDisplayCIELabValue = new DicomTag(0x0062, 0x000D);
        public static readonly DicomTag RecommendedPresentationOpacity = new DicomTag(0x0066, 0x000C);
        public static readonly DicomTag ModelModification = new DicomTag(0x0068, 0x7001);
        public static readonly DicomTag ModelMirroring = new DicomTag(0x0068, 0x7002);
        public static readonly DicomTag ModelGroupUID = new DicomTag(0x0068, 0x7004);
        public static readonly DicomTag ContentDescription = new DicomTag(0x0070, 0x0081);
        public static readonly DicomTag PixelData = new DicomTag(0x7FE0, 0x0010);
        public static readonly DicomTag Item = new DicomTag(0xFFFE, 0xE000);
        public static readonly DicomTag ItemDelimitationItem = new DicomTag(0xFFFE, 0xE00D);
        public static readonly DicomTag SequenceDelimitationItem = new DicomTag(0xFFFE, 0xE0DD);

        public DicomTag(ushort group, ushort element)
        {
            Group = group;
            Element = element;
        }

        public ushort Group { get; }

        public ushort Element { get; }

        /// <summary>
        /// The VR the dictionary gives this tag; UN when it does not know the tag.
        /// </summary>
        internal DicomVR DictionaryVR => DicomDictionary.Lookup(this);

        public bool Equals(DicomTag other) => !ReferenceEquals(other, null) && Group == other.Group && Element == other.Element;

        public override bool Equals(object obj) => Equals(obj as DicomTag);

        public override int GetHashCode() => Group << 16 | Element;

        public int CompareTo(DicomTag other) => ((uint)Group << 16 | Element).CompareTo((uint)other.Group << 16 | other.Element);

        public static bool operator ==(DicomTag a, DicomTag b) => ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);

        public static bool operator !=(DicomTag a, DicomTag b) => !(a == b);

        /// <summary>
        /// For example "(0008,0016)".
        /// </summary>
        public override string ToString() => string.Format("({0:X4},{1:X4})", Group, Element);
    }

    /// <summary>
    /// The data dictionary, kept to the tags the program reads and writes.
    /// </summary>
    public sealed class DicomDictionary
    {
        /// <summary>
        /// Tag and VR pairs from PS3.6. Tags with more than one VR carry the one used for implicit
        /// VR reading (Pixel Data: OW).
        /// </summary>
        private const string Table =
            "00000002UI 00000100US 00000110US 00000120US 00000600AE 00000700US 00000800US 00000900US 00001000UI " +
            "00020001OB 00020002UI 00020003UI 00020010UI 00020012UI 00020013SH " +
            "00080005CS 00080008CS 00080016UI 00080018UI 00080020DA 00080021DA 00080023DA 00080030TM " +
            "00080031TM 00080033TM 00080050SH 00080052CS 00080060CS 00080070LO 00080080LO 00080081ST 00080090PN " +
            "00080100SH 00080102SH 00080104LO 00080117UI 00081030LO 0008103ELO 00081048PN 00081090LO " +
            "00081150UI 00081155UI 00082144IS 00100010PN 00100020LO 00100021LO 00100030DA 00100040CS " +
            "00101010AS 00101030DS 00180040IS 00181000LO 00181020LO 00181063DS 00181244US 0020000DUI " +
            "0020000EUI 00200010SH 00200011IS 00200013IS 00200052UI 00201209IS 00280002US 00280004CS " +
            "00280006US 00280008IS 00280009AT 00280010US 00280011US 00280100US 00280101US 00280102US " +
            "00280103US 00280301CS 004008EASQ 00420010ST 00420011OB 00420012LO 00420013SQ 00420015UL " +
            "0062000DUS 0066000CFL 00687001CS 00687002CS 00687004UI 00700081LO 7FE00010OW";

        private static readonly Dictionary<uint, DicomVR> Entries = Load();

        private DicomDictionary()
        {
        }

        /// <summary>
        /// The dictionary is a static table, loaded with this class.
        /// </summary>
        public static DicomDictionary Default { get; } = new DicomDictionary();

        private static Dictionary<uint, DicomVR> Load()
        {
            var entries = new Dictionary<uint, DicomVR>();
            foreach (string entry in Table.Split(' '))
            {
                entries[Convert.ToUInt32(entry.Substring(0, 8), 16)] = DicomVR.Parse(entry.Substring(8));
            }
            return entries;
        }

        /// <summary>
        /// Group lengths (gggg,0000) are UL; tags missing from the table, private ones included,
        /// are UN.
        /// </summary>
        internal static DicomVR Lookup(DicomTag tag)
        {
            DicomVR vr;
            if (tag.Element == 0)
            {
                return DicomVR.UL;
            }
            // A standard tag that is missing from the table, such as (0018,0050), gives UN in this
            // stub, whereas fo-dicom's default dictionary holds the PS3.6 tags and gives that tag
            // its VR (DS).
            return Entries.TryGetValue((uint)tag.Group << 16 | tag.Element, out vr) ? vr : DicomVR.UN;
        }
    }
}
