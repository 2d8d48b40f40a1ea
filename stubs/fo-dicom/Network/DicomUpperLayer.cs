// Stand-in for the DICOM library's upper layer protocol (Dicom.Core), written for this program:
// the PDUs of PS3.8 section 9 over a TCP stream (A-ASSOCIATE-RQ/AC/RJ, P-DATA-TF, A-RELEASE-RQ/RP,
// A-ABORT), and DIMSE messages carried in P-DATA fragments (PS3.8 annex E).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Dicom.IO;

namespace Dicom.Network
{
    /// <summary>
    /// A received PDU. For P-DATA-TF it is a whole DIMSE message: its presentation context, its
    /// command set and its encoded dataset (null when there is none).
    /// </summary>
    internal sealed class DicomPdu
    {
        internal byte Type;
        internal byte[] Body;
        internal byte ContextID;
        internal DicomDataset Command;
        internal byte[] Data;
    }

    /// <summary>
    /// One end of an association. Writes may come from several threads; reads from one.
    /// </summary>
    internal sealed class DicomUpperLayer
    {
        internal const byte AssociateRQ = 1, AssociateAC = 2, AssociateRJ = 3, DataTF = 4, ReleaseRQ = 5, ReleaseRP = 6, Abort = 7;

        /// <summary>
        /// The largest P-DATA-TF this end takes, announced in the user information.
        /// </summary>
        private const uint MaxPduReceived = 65536;

        private const string ApplicationContext = "1.2.840.10008.3.1.1.1";

        private readonly Stream stream;
        private readonly object writeLock = new object();
        private readonly MemoryStream commandBytes = new MemoryStream();
        private readonly MemoryStream dataBytes = new MemoryStream();
        private DicomDataset command;

        internal DicomUpperLayer(Stream stream)
        {
            this.stream = stream;
        }

        /// <summary>
        /// The largest P-DATA-TF the peer takes (0: no limit).
        /// </summary>
        internal uint PeerMaxPdu { get; set; }

        internal void Write(byte type, byte[] body)
        {
            var pdu = new byte[6 + body.Length];
            pdu[0] = type;
            BigEndian(pdu, 2, (uint)body.Length);
            body.CopyTo(pdu, 6);
            lock (writeLock)
            {
                stream.Write(pdu, 0, pdu.Length);
            }
        }

        /// <summary>
        /// Sends a command set (implicit VR little endian, with its group length) and the encoded
        /// dataset, each in PDVs small enough that a PDU with its 6-byte header stays within the
        /// peer's maximum.
        /// </summary>
        internal void Send(byte contextId, DicomDataset command, byte[] dataset)
        {
            var body = new MemoryStream();
            DicomDatasetCodec.Write(body, command, DicomTransferSyntax.ImplicitVRLittleEndian);
            var encoded = new MemoryStream();
            var writer = new BinaryWriter(encoded);
            // (0000,0000) UL Command Group Length: tag, value length 4, the length of the rest.
            writer.Write(0u);
            writer.Write(4u);
            writer.Write((uint)body.Length);
            body.WriteTo(encoded);
            SendFragments(contextId, encoded.ToArray(), true);
            if (dataset != null)
            {
                SendFragments(contextId, dataset, false);
            }
        }

        private void SendFragments(byte contextId, byte[] value, bool isCommand)
        {
            uint max = PeerMaxPdu == 0 || PeerMaxPdu > 1 << 20 ? 1 << 20 : PeerMaxPdu;
            int size = (int)(max - 12) & ~1;
            int offset = 0;
            do
            {
                int length = Math.Min(size, value.Length - offset);
                var pdv = new byte[6 + length];
                BigEndian(pdv, 0, (uint)length + 2);
                pdv[4] = contextId;
                pdv[5] = (byte)((isCommand ? 1 : 0) | (offset + length == value.Length ? 2 : 0));
                Array.Copy(value, offset, pdv, 6, length);
                Write(DataTF, pdv);
                offset += length;
            }
            while (offset < value.Length);
        }

        /// <summary>
        /// The next PDU, reading on through P-DATA-TF PDUs until a message is complete; null when
        /// the peer closed the connection between PDUs.
        /// </summary>
        internal DicomPdu Read()
        {
            while (true)
            {
                byte[] header = ReadBytes(6, true);
                if (header == null)
                {
                    return null;
                }
                byte[] body = ReadBytes((int)BigEndian(header, 2), false);
                if (header[0] != DataTF)
                {
                    return new DicomPdu { Type = header[0], Body = body };
                }
                DicomPdu message = null;
                for (int p = 0; p + 6 <= body.Length; p += 4 + (int)BigEndian(body, p))
                {
                    byte flags = body[p + 5];
                    bool isCommand = (flags & 1) != 0;
                    (isCommand ? commandBytes : dataBytes).Write(body, p + 6, (int)BigEndian(body, p) - 2);
                    if ((flags & 2) == 0)
                    {
                        continue;
                    }
                    if (isCommand)
                    {
                        command = DicomDatasetCodec.Read(commandBytes.ToArray(), DicomTransferSyntax.ImplicitVRLittleEndian);
                        commandBytes.SetLength(0);
                        if (command.GetSingleValue<ushort>(DicomTag.CommandDataSetType) != 0x0101)
                        {
                            continue;
                        }
                    }
                    message = new DicomPdu { Type = DataTF, ContextID = body[p + 4], Command = command, Data = isCommand ? null : dataBytes.ToArray() };
                    dataBytes.SetLength(0);
                }
                if (message != null)
                {
                    return message;
                }
            }
        }

        private byte[] ReadBytes(int count, bool endAllowed)
        {
            var bytes = new byte[count];
            for (int read = 0, n; read < count; read += n)
            {
                n = stream.Read(bytes, read, count - read);
                if (n == 0)
                {
                    if (read == 0 && endAllowed)
                    {
                        return null;
                    }
                    throw new EndOfStreamException("The peer closed the connection within a PDU.");
                }
            }
            return bytes;
        }

        /// <summary>
        /// The body of an A-ASSOCIATE-RQ (with each context's proposed syntaxes) or -AC (with each
        /// context's result and accepted syntax), with the user information: maximum length and
        /// implementation class UID.
        /// </summary>
        internal static byte[] Encode(DicomAssociation association, bool request)
        {
            var pdu = new Builder().UInt16(1).UInt16(0).Text(Ae(association.CalledAE))
                .Text(Ae(association.CallingAE)).Bytes(new byte[32])
                .Item(0x10, new Builder().Text(ApplicationContext));
            foreach (DicomPresentationContext pc in association.PresentationContexts)
            {
                var item = new Builder().Bytes(pc.ID, 0, request ? (byte)0 : pc.Result, 0);
                if (request)
                {
                    item.Item(0x30, new Builder().Text(pc.AbstractSyntax.UID));
                    pc.ProposedTransferSyntaxes.ForEach(ts => item.Item(0x40, new Builder().Text(ts)));
                }
                else
                {
                    item.Item(0x40, new Builder().Text(pc.AcceptedTransferSyntax?.UID.UID ?? pc.ProposedTransferSyntaxes[0]));
                }
                pdu.Item(request ? (byte)0x20 : (byte)0x21, item);
            }
            var user = new Builder().Item(0x51, new Builder().UInt32(MaxPduReceived)).Item(0x52, new Builder().Text(DicomFile.ImplementationClassUID));
            return pdu.Item(0x50, user).ToArray();
        }

        /// <summary>
        /// Reads an A-ASSOCIATE-RQ body.
        /// </summary>
        internal static DicomAssociation DecodeRequest(byte[] body)
        {
            var association = new DicomAssociation(Text(body, 20, 16), Text(body, 4, 16));
            foreach (var item in Items(body, 68, body.Length))
            {
                if (item.Type == 0x20)
                {
                    var sub = Items(body, item.Start + 4, item.Start + item.Length).ToList();
                    var pc = new DicomPresentationContext(body[item.Start], DicomUID.Parse(sub.Where(s => s.Type == 0x30).Select(s => Text(body, s.Start, s.Length)).First()));
                    pc.ProposedTransferSyntaxes.AddRange(sub.Where(s => s.Type == 0x40).Select(s => Text(body, s.Start, s.Length)));
                    association.PresentationContexts.Add(pc);
                }
                ReadUserInformation(body, item, association);
            }
            return association;
        }

        /// <summary>
        /// Reads an A-ASSOCIATE-AC body into the association that was requested.
        /// </summary>
        internal static void DecodeAccept(byte[] body, DicomAssociation association)
        {
            foreach (var item in Items(body, 68, body.Length))
            {
                if (item.Type == 0x21)
                {
                    DicomPresentationContext pc = association.PresentationContexts.First(c => c.ID == body[item.Start]);
                    pc.Result = body[item.Start + 2];
                    var ts = Items(body, item.Start + 4, item.Start + item.Length).First(s => s.Type == 0x40);
                    string uid = Text(body, ts.Start, ts.Length);
                    pc.AcceptedTransferSyntax = pc.Result != 0 ? null : DicomTransferSyntax.Lookup(uid);
                }
                ReadUserInformation(body, item, association);
            }
        }

        private static void ReadUserInformation(byte[] body, (byte Type, int Start, int Length) item, DicomAssociation association)
        {
            if (item.Type == 0x50)
            {
                foreach (var sub in Items(body, item.Start, item.Start + item.Length).Where(s => s.Type == 0x51))
                {
                    association.MaxPduLength = BigEndian(body, sub.Start);
                }
            }
        }

        /// <summary>
        /// The items (type, reserved byte, 2-byte length, value) between from and to.
        /// </summary>
        private static IEnumerable<(byte Type, int Start, int Length)> Items(byte[] body, int from, int to)
        {
            for (int p = from; p + 4 <= to; p += 4 + (body[p + 2] << 8 | body[p + 3]))
            {
                yield return (body[p], p + 4, body[p + 2] << 8 | body[p + 3]);
            }
        }

        /// <summary>
        /// An AE title in its 16-byte field, padded with spaces.
        /// </summary>
        private static string Ae(string title) => title.PadRight(16).Substring(0, 16);

        private static string Text(byte[] body, int start, int length) => Encoding.ASCII.GetString(body, start, length).Trim(' ', '\0');

        private static uint BigEndian(byte[] data, int p) => (uint)(data[p] << 24 | data[p + 1] << 16 | data[p + 2] << 8 | data[p + 3]);

        private static void BigEndian(byte[] data, int p, uint value)
        {
            data[p] = (byte)(value >> 24);
            data[p + 1] = (byte)(value >> 16);
            data[p + 2] = (byte)(value >> 8);
            data[p + 3] = (byte)value;
        }

        /// <summary>
        /// Builds PDU fields in big endian (PS3.8 9.3.1).
        /// </summary>
        private sealed class Builder
        {
            private readonly MemoryStream data = new MemoryStream();

            internal Builder Bytes(params byte[] bytes)
            {
                data.Write(bytes, 0, bytes.Length);
                return this;
            }

            internal Builder UInt16(int value) => Bytes((byte)(value >> 8), (byte)value);

            internal Builder UInt32(uint value) => Bytes((byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value);

            internal Builder Text(string text) => Bytes(Encoding.ASCII.GetBytes(text));

            internal Builder Item(byte type, Builder value) => Bytes(type, 0).UInt16((int)value.data.Length).Bytes(value.ToArray());

            internal byte[] ToArray() => data.ToArray();
        }
    }
}
