// Stand-in for fo-dicom's dataset items, written for this program: elements holding their value
// bytes (little endian, as PS3.5 section 6 encodes them), sequences of datasets, and encapsulated
// fragment sequences.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Dicom.IO.Buffer;

namespace Dicom
{
    /// <summary>
    /// One entry of a dataset.
    /// </summary>
    public abstract class DicomItem
    {
        protected DicomItem(DicomTag tag)
        {
            Tag = tag;
        }

        public DicomTag Tag { get; }

        public abstract DicomVR ValueRepresentation { get; }
    }

    /// <summary>
    /// A data element. Its buffer holds the encoded value in little endian; an odd length is
    /// padded when written.
    /// </summary>
    public sealed class DicomElement : DicomItem
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        internal DicomElement(DicomTag tag, DicomVR vr, IByteBuffer buffer) : base(tag)
        {
            ValueRepresentation = vr;
            Buffer = buffer;
        }

        public override DicomVR ValueRepresentation { get; }

        public IByteBuffer Buffer { get; }

        /// <summary>
        /// Encodes the values by the VR: text VRs join them with backslashes (dates as DA or TM,
        /// UIDs by their value) and pad to even length; binary VRs write each value in its
        /// binary form; bytes are taken as they are.
        /// </summary>
        internal static DicomElement Create<T>(DicomTag tag, DicomVR vr, T[] values, Encoding encoding)
        {
            if (typeof(T) == typeof(byte))
            {
                return new DicomElement(tag, vr, new MemoryByteBuffer((byte[])(object)values));
            }
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            if (vr.IsString)
            {
                writer.Write(encoding.GetBytes(string.Join("\\", values.Select(v => ToText(v, vr)))));
                if (stream.Length % 2 != 0)
                {
                    writer.Write(vr.PaddingByte);
                }
                return new DicomElement(tag, vr, new MemoryByteBuffer(stream.ToArray()));
            }
            foreach (object v in values)
            {
                switch (vr.Code)
                {
                    case "US": writer.Write(Convert.ToUInt16(v, Invariant)); break;
                    case "UL": writer.Write(Convert.ToUInt32(v, Invariant)); break;
                    case "FL": writer.Write(Convert.ToSingle(v, Invariant)); break;
                    case "AT": writer.Write(((DicomTag)v).Group); writer.Write(((DicomTag)v).Element); break;
                    default: writer.Write(Convert.ToByte(v, Invariant)); break;
                }
            }
            return new DicomElement(tag, vr, new MemoryByteBuffer(stream.ToArray()));
        }

        private static string ToText(object value, DicomVR vr)
        {
            if (value is DateTime)
            {
                string format = vr.Code == "DA" ? "yyyyMMdd" : "HHmmss.ffffff";
                return ((DateTime)value).ToString(format, Invariant);
            }
            var formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, Invariant) : value?.ToString() ?? "";
        }

        /// <summary>
        /// The values as text: text splits on backslashes (except LT, ST, UT, UR) and loses its
        /// padding; binary numbers and tags are formatted one per value. An empty value has no
        /// values.
        /// </summary>
        internal string[] GetStrings(Encoding encoding)
        {
            byte[] data = Buffer.Data;
            string code = ValueRepresentation.Code;
            int size = code == "AT" ? 4 : ValueRepresentation.UnitSize;
            if (ValueRepresentation.IsString || size == 1)
            {
                string text = encoding.GetString(data);
                if (ValueRepresentation.IsSingleText)
                {
                    return text.Length == 0 ? new string[0] : new[] { text.TrimEnd(' ', '\0') };
                }
                return text.Length == 0 ? new string[0] : text.Split('\\').Select(v => v.Trim(' ', '\0')).ToArray();
            }
            var values = new string[data.Length / size];
            for (int i = 0; i < values.Length; i++)
            {
                int p = i * size;
                switch (code)
                {
                    case "SS": values[i] = BitConverter.ToInt16(data, p).ToString(Invariant); break;
                    case "US": case "OW": values[i] = BitConverter.ToUInt16(data, p).ToString(Invariant); break;
                    case "SL": values[i] = BitConverter.ToInt32(data, p).ToString(Invariant); break;
                    case "FL": case "OF": values[i] = BitConverter.ToSingle(data, p).ToString(Invariant); break;
                    case "FD": case "OD": values[i] = BitConverter.ToDouble(data, p).ToString(Invariant); break;
                    case "AT": values[i] = new DicomTag(BitConverter.ToUInt16(data, p), BitConverter.ToUInt16(data, p + 2)).ToString(); break;
                    case "SV": values[i] = BitConverter.ToInt64(data, p).ToString(Invariant); break;
                    case "UV": case "OV": values[i] = BitConverter.ToUInt64(data, p).ToString(Invariant); break;
                    default: values[i] = BitConverter.ToUInt32(data, p).ToString(Invariant); break;
                }
            }
            return values;
        }
    }

    /// <summary>
    /// A sequence (SQ) of item datasets.
    /// </summary>
    public sealed class DicomSequence : DicomItem
    {
        public DicomSequence(DicomTag tag, params DicomDataset[] items) : base(tag)
        {
            Items = new List<DicomDataset>(items);
        }

        public IList<DicomDataset> Items { get; }

        public override DicomVR ValueRepresentation => DicomVR.SQ;
    }

    /// <summary>
    /// Encapsulated pixel data (PS3.5 A.4). Fragments holds every item in order: the first is the
    /// Basic Offset Table (which may be empty), the others are the fragments.
    /// </summary>
    public abstract class DicomFragmentSequence : DicomItem, IEnumerable<IByteBuffer>
    {
        protected DicomFragmentSequence(DicomTag tag) : base(tag)
        {
        }

        public IList<IByteBuffer> Fragments { get; } = new List<IByteBuffer>();

        public IEnumerator<IByteBuffer> GetEnumerator() => Fragments.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// An encapsulated fragment sequence written with VR OB.
    /// </summary>
    public sealed class DicomOtherByteFragment : DicomFragmentSequence
    {
        public DicomOtherByteFragment(DicomTag tag) : base(tag)
        {
        }

        public override DicomVR ValueRepresentation => DicomVR.OB;
    }
}
