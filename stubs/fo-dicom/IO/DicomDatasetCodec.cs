// Stand-in for fo-dicom's dataset reader and writer, written for this program: the data set
// encoding of PS3.5 (sections 7 and A.4) in implicit VR little endian, explicit VR little endian
// and explicit VR big endian, with encapsulated pixel data, without any Part 10 header.
using System;
using System.IO;
using System.Text;
using Dicom.IO.Buffer;

namespace Dicom.IO
{
    /// <summary>
    /// Encodes and decodes bare datasets. DicomFile uses it for the body of a Part 10 file, and the
    /// network layer uses it for P-DATA values (command sets in implicit VR little endian, datasets
    /// in the presentation context's syntax).
    /// </summary>
    internal static class DicomDatasetCodec
    {
        private const uint UndefinedLength = 0xFFFFFFFF;

        /// <summary>
        /// Writes the dataset in the syntax. Sequences and items get undefined lengths with
        /// delimiters; fragment sequences are written as encapsulated pixel data. Group lengths
        /// (gggg,0000) other than the command group's are left out, since edits make them stale.
        /// Odd-length values are padded with their VR's padding byte.
        /// </summary>
        internal static void Write(Stream stream, DicomDataset dataset, DicomTransferSyntax syntax)
        {
            new Writer(stream, syntax).Dataset(dataset);
        }

        /// <summary>
        /// Reads all of data as one dataset in the syntax; the dataset remembers the syntax.
        /// </summary>
        internal static DicomDataset Read(byte[] data, DicomTransferSyntax syntax)
        {
            int position = 0;
            return Read(data, ref position, syntax, false);
        }

        /// <summary>
        /// Reads from position to the end of data, or only while the elements belong to group
        /// 0002 when metaOnly is set (the file meta group), and moves position past what was read.
        /// </summary>
        internal static DicomDataset Read(byte[] data, ref int position, DicomTransferSyntax syntax, bool metaOnly)
        {
            var reader = new Reader(data, position, syntax.IsBigEndian);
            DicomDataset dataset = reader.Dataset(data.Length, syntax.IsExplicitVR, metaOnly);
            dataset.InternalTransferSyntax = syntax;
            position = reader.Position;
            return dataset;
        }

        /// <summary>
        /// Reverses the bytes of each unit of a value, turning little endian into big endian and back.
        /// </summary>
        private static byte[] Swap(byte[] value, int unit)
        {
            var swapped = new byte[value.Length];
            for (int i = 0; i + unit <= value.Length; i += unit)
            {
                for (int j = 0; j < unit; j++)
                {
                    swapped[i + j] = value[i + unit - 1 - j];
                }
            }
            return swapped;
        }

        private sealed class Reader
        {
            private readonly byte[] data;
            private readonly bool bigEndian;

            public Reader(byte[] data, int position, bool bigEndian)
            {
                this.data = data;
                Position = position;
                this.bigEndian = bigEndian;
            }

            public int Position { get; private set; }

            private ushort UInt16()
            {
                int p = Position;
                Position += 2;
                return (ushort)(bigEndian ? data[p] << 8 | data[p + 1] : data[p] | data[p + 1] << 8);
            }

            private uint UInt32()
            {
                uint a = UInt16(), b = UInt16();
                return bigEndian ? a << 16 | b : b << 16 | a;
            }

            private DicomTag Tag() => new DicomTag(UInt16(), UInt16());

            private byte[] Bytes(uint length)
            {
                var bytes = new byte[length];
                Array.Copy(data, Position, bytes, 0, length);
                Position += (int)length;
                return bytes;
            }

            /// <summary>
            /// Reads elements up to end, or up to an Item Delimitation Item (the end of an item of
            /// undefined length).
            /// </summary>
            public DicomDataset Dataset(long end, bool explicitVR, bool metaOnly)
            {
                var dataset = new DicomDataset();
                while (Position + 8 <= end && !(metaOnly && (data[Position] | data[Position + 1] << 8) != 0x0002))
                {
                    DicomTag tag = Tag();
                    if (tag == DicomTag.ItemDelimitationItem)
                    {
                        UInt32();
                        break;
                    }
                    DicomVR vr = tag.DictionaryVR;
                    uint length;
                    if (explicitVR)
                    {
                        vr = DicomVR.Parse(Encoding.ASCII.GetString(data, Position, 2));
                        Position += 2;
                        if (vr.Is32BitLength)
                        {
                            Position += 2;
                            length = UInt32();
                        }
                        else
                        {
                            length = UInt16();
                        }
                    }
                    else
                    {
                        length = UInt32();
                    }

                    if (length == UndefinedLength && tag == DicomTag.PixelData)
                    {
                        dataset.Add(Fragments(tag));
                    }
                    else if (length == UndefinedLength || vr == DicomVR.SQ)
                    {
                        // An undefined-length UN holds a sequence in implicit VR little endian (PS3.5 6.2.2).
                        dataset.Add(Sequence(tag, length, explicitVR && vr != DicomVR.UN));
                    }
                    else
                    {
                        byte[] value = Bytes(length);
                        dataset.Add(new DicomElement(tag, vr, new MemoryByteBuffer(bigEndian && vr.UnitSize > 1 ? Swap(value, vr.UnitSize) : value)));
                    }
                }
                return dataset;
            }

            private DicomSequence Sequence(DicomTag tag, uint length, bool explicitVR)
            {
                var sequence = new DicomSequence(tag);
                long end = length == UndefinedLength ? data.Length : Position + length;
                while (Position + 8 <= end)
                {
                    DicomTag itemTag = Tag();
                    uint itemLength = UInt32();
                    if (itemTag == DicomTag.SequenceDelimitationItem)
                    {
                        break;
                    }
                    sequence.Items.Add(Dataset(itemLength == UndefinedLength ? data.Length : Position + itemLength, explicitVR, false));
                }
                return sequence;
            }

            private DicomFragmentSequence Fragments(DicomTag tag)
            {
                var fragments = new DicomOtherByteFragment(tag);
                while (true)
                {
                    DicomTag itemTag = Tag();
                    uint itemLength = UInt32();
                    if (itemTag == DicomTag.SequenceDelimitationItem)
                    {
                        return fragments;
                    }
                    fragments.Fragments.Add(new MemoryByteBuffer(Bytes(itemLength)));
                }
            }
        }

        private sealed class Writer
        {
            private readonly Stream stream;
            private readonly bool explicitVR;
            private readonly bool bigEndian;

            public Writer(Stream stream, DicomTransferSyntax syntax)
            {
                this.stream = stream;
                explicitVR = syntax.IsExplicitVR;
                bigEndian = syntax.IsBigEndian;
            }

            private void UInt16(ushort value)
            {
                stream.WriteByte((byte)(bigEndian ? value >> 8 : value));
                stream.WriteByte((byte)(bigEndian ? value : value >> 8));
            }

            private void UInt32(uint value)
            {
                UInt16((ushort)(bigEndian ? value >> 16 : value));
                UInt16((ushort)(bigEndian ? value : value >> 16));
            }

            private void Tag(DicomTag tag, uint length)
            {
                UInt16(tag.Group);
                UInt16(tag.Element);
                UInt32(length);
            }

            private void Header(DicomTag tag, DicomVR vr, uint length)
            {
                UInt16(tag.Group);
                UInt16(tag.Element);
                if (!explicitVR)
                {
                    UInt32(length);
                    return;
                }
                stream.WriteByte((byte)vr.Code[0]);
                stream.WriteByte((byte)vr.Code[1]);
                if (vr.Is32BitLength)
                {
                    UInt16(0);
                    UInt32(length);
                }
                else
                {
                    UInt16((ushort)length);
                }
            }

            private void Value(byte[] value, byte padding)
            {
                stream.Write(value, 0, value.Length);
                if (value.Length % 2 != 0)
                {
                    stream.WriteByte(padding);
                }
            }

            public void Dataset(DicomDataset dataset)
            {
                foreach (DicomItem item in dataset)
                {
                    if (item.Tag.Element == 0 && item.Tag.Group != 0)
                    {
                        continue;
                    }
                    var sequence = item as DicomSequence;
                    var fragments = item as DicomFragmentSequence;
                    if (sequence != null)
                    {
                        Header(item.Tag, DicomVR.SQ, UndefinedLength);
                        foreach (DicomDataset itemDataset in sequence.Items)
                        {
                            Tag(DicomTag.Item, UndefinedLength);
                            Dataset(itemDataset);
                            Tag(DicomTag.ItemDelimitationItem, 0);
                        }
                        Tag(DicomTag.SequenceDelimitationItem, 0);
                    }
                    else if (fragments != null)
                    {
                        Header(item.Tag, item.ValueRepresentation, UndefinedLength);
                        foreach (IByteBuffer fragment in fragments.Fragments)
                        {
                            byte[] value = fragment.Data;
                            Tag(DicomTag.Item, (uint)(value.Length + value.Length % 2));
                            Value(value, 0);
                        }
                        Tag(DicomTag.SequenceDelimitationItem, 0);
                    }
                    else
                    {
                        DicomVR vr = item.ValueRepresentation;
                        byte[] value = ((DicomElement)item).Buffer.Data;
                        Header(item.Tag, vr, (uint)(value.Length + value.Length % 2));
                        Value(bigEndian && vr.UnitSize > 1 ? Swap(value, vr.UnitSize) : value, vr.PaddingByte);
                    }
                }
            }
        }
    }
}
