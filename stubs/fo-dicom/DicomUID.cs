// Stand-in for fo-dicom's DicomUID and DicomTransferSyntax, written for this program: the UIDs it
// names (PS3.6 annex A) and the transfer syntaxes with their encoding rules (PS3.5 section 10).
using System;

namespace Dicom
{
    public enum DicomUidType
    {
        Unknown,
        SOPInstance
    }

    /// <summary>
    /// What a storage SOP class stores; None for a UID that is no storage SOP class.
    /// </summary>
    public enum DicomStorageCategory
    {
        None,
        Image
    }

    /// <summary>
    /// A UID. UIDs are equal when their UID strings are.
    /// </summary>
    public sealed class DicomUID : IEquatable<DicomUID>
    {
        public static readonly DicomUID Verification = new DicomUID("1.2.840.10008.1.1", null, DicomUidType.Unknown, false);
        public static readonly DicomUID MultiFrameTrueColorSecondaryCaptureImageStorage = new DicomUID("1.2.840.10008.5.1.4.1.1.7.4", null, DicomUidType.Unknown, false);
        public static readonly DicomUID EncapsulatedSTLStorage = new DicomUID("1.2.840.10008.5.1.4.1.1.104.3", null, DicomUidType.Unknown, false);
        public static readonly DicomUID ModelScaleUnits7063 = new DicomUID("1.2.840.10008.6.1.1204", null, DicomUidType.Unknown, false);

        private const string StorageRoot = "1.2.840.10008.5.1.4.1.1.";

        /// <summary>
        /// The name, type and retired flag are accepted for the call signature and not kept.
        /// </summary>
        public DicomUID(string uid, string name, DicomUidType type, bool retired)
        {
            UID = uid;
        }

        public string UID { get; }

        /// <summary>
        /// Storage SOP classes sit under 1.2.840.10008.5.1.4.1.1; the program tells only storage
        /// from other classes.
        /// </summary>
        public DicomStorageCategory StorageCategory =>
            UID.StartsWith(StorageRoot, StringComparison.Ordinal) ? DicomStorageCategory.Image : DicomStorageCategory.None;

        /// <summary>
        /// A UID read from a dataset, trailing padding removed.
        /// </summary>
        internal static DicomUID Parse(string uid) => new DicomUID(uid.TrimEnd(' ', '\0'), null, DicomUidType.Unknown, false);

        public bool Equals(DicomUID other) => !ReferenceEquals(other, null) && UID == other.UID;

        public override bool Equals(object obj) => Equals(obj as DicomUID);

        public override int GetHashCode() => UID.GetHashCode();

        public static bool operator ==(DicomUID a, DicomUID b) => ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);

        public static bool operator !=(DicomUID a, DicomUID b) => !(a == b);

        public override string ToString() => UID;
    }

    /// <summary>
    /// A transfer syntax. There is one instance per syntax, so instances serve as dictionary keys.
    /// </summary>
    public sealed class DicomTransferSyntax
    {
        public static readonly DicomTransferSyntax ImplicitVRLittleEndian = new DicomTransferSyntax("1.2.840.10008.1.2", false, false, false);
        public static readonly DicomTransferSyntax ExplicitVRLittleEndian = new DicomTransferSyntax("1.2.840.10008.1.2.1", true, false, false);
        public static readonly DicomTransferSyntax ExplicitVRBigEndian = new DicomTransferSyntax("1.2.840.10008.1.2.2", true, false, true);
        public static readonly DicomTransferSyntax RLELossless = new DicomTransferSyntax("1.2.840.10008.1.2.5", true, true, false);
        public static readonly DicomTransferSyntax JPEGProcess1 = new DicomTransferSyntax("1.2.840.10008.1.2.4.50", true, true, false);
        public static readonly DicomTransferSyntax JPEGProcess2_4 = new DicomTransferSyntax("1.2.840.10008.1.2.4.51", true, true, false);
        public static readonly DicomTransferSyntax JPEGProcess14 = new DicomTransferSyntax("1.2.840.10008.1.2.4.57", true, true, false);
        public static readonly DicomTransferSyntax JPEGProcess14SV1 = new DicomTransferSyntax("1.2.840.10008.1.2.4.70", true, true, false);
        public static readonly DicomTransferSyntax JPEGLSLossless = new DicomTransferSyntax("1.2.840.10008.1.2.4.80", true, true, false);
        public static readonly DicomTransferSyntax JPEGLSNearLossless = new DicomTransferSyntax("1.2.840.10008.1.2.4.81", true, true, false);
        public static readonly DicomTransferSyntax JPEG2000Lossless = new DicomTransferSyntax("1.2.840.10008.1.2.4.90", true, true, false);
        public static readonly DicomTransferSyntax JPEG2000Lossy = new DicomTransferSyntax("1.2.840.10008.1.2.4.91", true, true, false);

        private static readonly DicomTransferSyntax[] All =
        {
            ImplicitVRLittleEndian, ExplicitVRLittleEndian, ExplicitVRBigEndian, RLELossless, JPEGProcess1, JPEGProcess2_4,
            JPEGProcess14, JPEGProcess14SV1, JPEGLSLossless, JPEGLSNearLossless, JPEG2000Lossless, JPEG2000Lossy
        };

        internal DicomTransferSyntax(string uid, bool isExplicitVR, bool isEncapsulated, bool isBigEndian)
        {
            UID = new DicomUID(uid, null, DicomUidType.Unknown, false);
            IsExplicitVR = isExplicitVR;
            IsEncapsulated = isEncapsulated;
            IsBigEndian = isBigEndian;
        }

        public DicomUID UID { get; }

        public bool IsExplicitVR { get; }

        /// <summary>
        /// Pixel data is a sequence of compressed fragments (PS3.5 A.4).
        /// </summary>
        public bool IsEncapsulated { get; }

        internal bool IsBigEndian { get; }

        /// <summary>
        /// The syntax with this UID (trailing padding removed); one not above is taken as explicit
        /// VR little endian, encapsulated.
        /// </summary>
        internal static DicomTransferSyntax Lookup(string uid)
        {
            uid = uid.TrimEnd(' ', '\0');
            return Array.Find(All, ts => ts.UID.UID == uid) ?? new DicomTransferSyntax(uid, true, true, false);
        }
    }
}
