// Stand-in for fo-dicom's DicomUID and DicomTransferSyntax, written for this program: the UIDs it
// names (PS3.6 annex A) and the transfer syntaxes with their encoding rules (PS3.5 section 10).
using System;

namespace Dicom
{
    public enum DicomUidType
    {
        Unknown,
        TransferSyntax,
        SOPClass,
        SOPInstance,
        ContextGroupName
    }

    /// <summary>
    /// What a storage SOP class stores; None for a UID that is no storage SOP class.
    /// </summary>
    public enum DicomStorageCategory
    {
        None,
        Image,
        Document,
        Other
    }

    /// <summary>
    /// A UID with its name. UIDs are equal when their UID strings are.
    /// </summary>
    public sealed class DicomUID : IEquatable<DicomUID>
    {
        public static readonly DicomUID Verification = new DicomUID("1.2.840.10008.1.1", "Verification SOP Class", DicomUidType.SOPClass, false);
        public static readonly DicomUID MultiFrameTrueColorSecondaryCaptureImageStorage = new DicomUID("1.2.840.10008.5.1.4.1.1.7.4", "Multi-frame True Color Secondary Capture Image Storage", DicomUidType.SOPClass, false);
        public static readonly DicomUID EncapsulatedSTLStorage = new DicomUID("1.2.840.10008.5.1.4.1.1.104.3", "Encapsulated STL Storage", DicomUidType.SOPClass, false);
        public static readonly DicomUID ModelScaleUnits7063 = new DicomUID("1.2.840.10008.6.1.1204", "Model Scale Units (7063)", DicomUidType.ContextGroupName, false);

        private const string StorageRoot = "1.2.840.10008.5.1.4.1.1.";

        /// <summary>
        /// The type and retired flag are accepted for the call signature and not kept.
        /// </summary>
        public DicomUID(string uid, string name, DicomUidType type, bool retired)
        {
            UID = uid;
            Name = name;
        }

        public string UID { get; }

        public string Name { get; }

        /// <summary>
        /// Storage SOP classes sit under 1.2.840.10008.5.1.4.1.1: encapsulated documents (.104)
        /// are Document; waveforms (.9), presentation states (.11), raw data and spatial objects
        /// (.66), structured reports (.88) and RT objects (.481) are Other; the rest are Image.
        /// </summary>
        public DicomStorageCategory StorageCategory
        {
            get
            {
                if (!UID.StartsWith(StorageRoot, StringComparison.Ordinal))
                {
                    return DicomStorageCategory.None;
                }
                switch (UID.Substring(StorageRoot.Length).Split('.')[0])
                {
                    case "104":
                        return DicomStorageCategory.Document;
                    case "9":
                    case "11":
                    case "66":
                    case "88":
                    case "481":
                        return DicomStorageCategory.Other;
                    default:
                        return DicomStorageCategory.Image;
                }
            }
        }

        /// <summary>
        /// The named UID or transfer syntax with this value, or a new UID of unknown type.
        /// Trailing padding is removed.
        /// </summary>
        internal static DicomUID Parse(string uid)
        {
            uid = uid.TrimEnd(' ', '\0');
            foreach (DicomUID known in new[] { Verification, MultiFrameTrueColorSecondaryCaptureImageStorage, EncapsulatedSTLStorage, ModelScaleUnits7063 })
            {
                if (known.UID == uid)
                {
                    return known;
                }
            }
            return DicomTransferSyntax.Lookup(uid)?.UID ?? new DicomUID(uid, "Unknown", DicomUidType.Unknown, false);
        }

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
        public static readonly DicomTransferSyntax ImplicitVRLittleEndian = new DicomTransferSyntax("1.2.840.10008.1.2", "Implicit VR Little Endian", false, false, false);
        public static readonly DicomTransferSyntax ExplicitVRLittleEndian = new DicomTransferSyntax("1.2.840.10008.1.2.1", "Explicit VR Little Endian", true, false, false);
        public static readonly DicomTransferSyntax ExplicitVRBigEndian = new DicomTransferSyntax("1.2.840.10008.1.2.2", "Explicit VR Big Endian", true, false, true);
        public static readonly DicomTransferSyntax RLELossless = new DicomTransferSyntax("1.2.840.10008.1.2.5", "RLE Lossless", true, true, false);
        public static readonly DicomTransferSyntax JPEGProcess1 = new DicomTransferSyntax("1.2.840.10008.1.2.4.50", "JPEG Baseline (Process 1)", true, true, false);
        public static readonly DicomTransferSyntax JPEGProcess2_4 = new DicomTransferSyntax("1.2.840.10008.1.2.4.51", "JPEG Extended (Process 2 & 4)", true, true, false);
        public static readonly DicomTransferSyntax JPEGProcess14 = new DicomTransferSyntax("1.2.840.10008.1.2.4.57", "JPEG Lossless, Non-Hierarchical (Process 14)", true, true, false);
        public static readonly DicomTransferSyntax JPEGProcess14SV1 = new DicomTransferSyntax("1.2.840.10008.1.2.4.70", "JPEG Lossless, Non-Hierarchical, First-Order Prediction (Process 14 [Selection Value 1])", true, true, false);
        public static readonly DicomTransferSyntax JPEGLSLossless = new DicomTransferSyntax("1.2.840.10008.1.2.4.80", "JPEG-LS Lossless Image Compression", true, true, false);
        public static readonly DicomTransferSyntax JPEGLSNearLossless = new DicomTransferSyntax("1.2.840.10008.1.2.4.81", "JPEG-LS Lossy (Near-Lossless) Image Compression", true, true, false);
        public static readonly DicomTransferSyntax JPEG2000Lossless = new DicomTransferSyntax("1.2.840.10008.1.2.4.90", "JPEG 2000 Image Compression (Lossless Only)", true, true, false);
        public static readonly DicomTransferSyntax JPEG2000Lossy = new DicomTransferSyntax("1.2.840.10008.1.2.4.91", "JPEG 2000 Image Compression", true, true, false);

        private static readonly DicomTransferSyntax[] All =
        {
            ImplicitVRLittleEndian, ExplicitVRLittleEndian, ExplicitVRBigEndian, RLELossless, JPEGProcess1, JPEGProcess2_4,
            JPEGProcess14, JPEGProcess14SV1, JPEGLSLossless, JPEGLSNearLossless, JPEG2000Lossless, JPEG2000Lossy
        };

        internal DicomTransferSyntax(string uid, string name, bool isExplicitVR, bool isEncapsulated, bool isBigEndian)
        {
            UID = new DicomUID(uid, name, DicomUidType.TransferSyntax, false);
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
        /// The syntax with this UID (trailing padding removed), or null when it is not one of the
        /// syntaxes above.
        /// </summary>
        internal static DicomTransferSyntax Lookup(string uid)
        {
            uid = uid.TrimEnd(' ', '\0');
            return Array.Find(All, ts => ts.UID.UID == uid);
        }
    }
}
