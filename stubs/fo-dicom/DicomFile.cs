// Stand-in for fo-dicom's DicomFile, written for this program: DICOM Part 10 files (PS3.10 7.1),
// a 128-byte preamble, "DICM", the file meta group in explicit VR little endian, then the dataset
// in the transfer syntax the meta group names.
using System.IO;
using System.Text;
using Dicom.IO;

namespace Dicom
{
    /// <summary>
    /// A dataset as a Part 10 file.
    /// </summary>
    public class DicomFile
    {
        /// <summary>
        /// Implementation Class UID written in the file meta group, under the program's own UID root.
        /// </summary>
        internal const string ImplementationClassUID = "1.2.826.0.1.3680043.10.1052.1";

        public DicomFile(DicomDataset dataset)
        {
            Dataset = dataset;
        }

        public DicomDataset Dataset { get; }

        /// <summary>
        /// A file over a copy of the dataset, so adding to one does not change the other.
        /// </summary>
        public DicomFile Clone() => new DicomFile(Dataset.Clone());

        /// <summary>
        /// Writes the file in the dataset's transfer syntax. The meta group takes the dataset's own
        /// group 0002 elements (such as Implementation Version Name), then its version, the SOP
        /// Class and Instance UIDs of the dataset, the transfer syntax and the implementation
        /// class UID; its group length is computed. The other elements form the body.
        /// </summary>
        public void Save(string path)
        {
            DicomTransferSyntax syntax = Dataset.InternalTransferSyntax;
            var meta = new DicomDataset();
            var body = new DicomDataset(syntax);
            foreach (DicomItem item in Dataset)
            {
                (item.Tag.Group == 0x0002 ? meta : body).Add(item);
            }
            meta.Add(DicomTag.FileMetaInformationVersion, new byte[] { 0, 1 });
            meta.Add(DicomTag.MediaStorageSOPClassUID, Dataset.GetValueOrDefault(DicomTag.SOPClassUID, 0, ""));
            meta.Add(DicomTag.MediaStorageSOPInstanceUID, Dataset.GetValueOrDefault(DicomTag.SOPInstanceUID, 0, ""));
            meta.Add(DicomTag.TransferSyntaxUID, syntax.UID.UID);
            meta.Add(DicomTag.ImplementationClassUID, ImplementationClassUID);
            var metaBytes = new MemoryStream();
            DicomDatasetCodec.Write(metaBytes, meta, DicomTransferSyntax.ExplicitVRLittleEndian);

            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write(new byte[128]);
                writer.Write(Encoding.ASCII.GetBytes("DICM"));
                // (0002,0000) UL, 4 bytes: the length of the rest of the meta group.
                writer.Write(new byte[] { 0x02, 0x00, 0x00, 0x00, (byte)'U', (byte)'L', 0x04, 0x00 });
                writer.Write((uint)metaBytes.Length);
                metaBytes.WriteTo(stream);
                DicomDatasetCodec.Write(stream, body, syntax);
            }
        }

        /// <summary>
        /// Reads a Part 10 file. The dataset holds the body only and remembers the file's transfer
        /// syntax; one that is not known here is read as explicit VR little endian with
        /// encapsulated pixel data.
        /// </summary>
        public static DicomFile Open(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            if (data.Length < 132 || Encoding.ASCII.GetString(data, 128, 4) != "DICM")
            {
                throw new InvalidDataException(path + " is not a DICOM Part 10 file.");
            }
            int position = 132;
            DicomDataset meta = DicomDatasetCodec.Read(data, ref position, DicomTransferSyntax.ExplicitVRLittleEndian, true);
            string uid = meta.GetValueOrDefault(DicomTag.TransferSyntaxUID, 0, DicomTransferSyntax.ImplicitVRLittleEndian.UID.UID);
            DicomTransferSyntax syntax = DicomTransferSyntax.Lookup(uid);
            return new DicomFile(DicomDatasetCodec.Read(data, ref position, syntax, false));
        }
    }
}
