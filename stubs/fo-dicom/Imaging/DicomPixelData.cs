// Stand-in for fo-dicom's pixel data helpers, written for this program: the Image Pixel module
// attributes (PS3.3 C.7.6.3) and frames added as they are, encapsulated (PS3.5 A.4) or native.
using System.Collections.Generic;
using Dicom.IO.Buffer;

namespace Dicom.Imaging
{
    public enum PixelRepresentation : ushort
    {
        Unsigned = 0
    }

    public enum PlanarConfiguration : ushort
    {
        Interleaved = 0
    }

    /// <summary>
    /// A Photometric Interpretation (0028,0004) value.
    /// </summary>
    public sealed class PhotometricInterpretation
    {
        public static readonly PhotometricInterpretation Rgb = new PhotometricInterpretation("RGB");
        public static readonly PhotometricInterpretation YbrFull422 = new PhotometricInterpretation("YBR_FULL_422");
        public static readonly PhotometricInterpretation YbrRct = new PhotometricInterpretation("YBR_RCT");

        private PhotometricInterpretation(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }

    /// <summary>
    /// The pixel data of a dataset. Properties read and write their tags in the dataset; frames
    /// are stored as given, with no compression or decompression.
    /// </summary>
    public sealed class DicomPixelData
    {
        private readonly List<IByteBuffer> nativeFrames = new List<IByteBuffer>();
        private DicomFragmentSequence fragments;

        private DicomPixelData(DicomDataset dataset)
        {
            Dataset = dataset;
        }

        /// <summary>
        /// The program asks only for new pixel data, in a dataset that holds none: Number of
        /// Frames is set to 0 and, for an encapsulated transfer syntax (the dataset's), Pixel Data
        /// is a fragment sequence holding an empty Basic Offset Table.
        /// </summary>
        public static DicomPixelData Create(DicomDataset dataset, bool newPixelData)
        {
            var pixelData = new DicomPixelData(dataset);
            dataset.Add(DicomTag.NumberOfFrames, 0);
            if (dataset.InternalTransferSyntax.IsEncapsulated)
            {
                pixelData.fragments = new DicomOtherByteFragment(DicomTag.PixelData);
                pixelData.fragments.Fragments.Add(EmptyBuffer.Value);
                dataset.Add(pixelData.fragments);
            }
            return pixelData;
        }

        public DicomDataset Dataset { get; }

        /// <summary>
        /// Read from the dataset, which must hold it.
        /// </summary>
        public ushort BitsAllocated => Dataset.GetSingleValue<ushort>(DicomTag.BitsAllocated);

        // The program only sets these.
        public ushort BitsStored { set { Dataset.Add(DicomTag.BitsStored, value); } }

        public ushort HighBit { set { Dataset.Add(DicomTag.HighBit, value); } }

        public ushort SamplesPerPixel { set { Dataset.Add(DicomTag.SamplesPerPixel, value); } }

        public PixelRepresentation PixelRepresentation { set { Dataset.Add(DicomTag.PixelRepresentation, (ushort)value); } }

        public PlanarConfiguration PlanarConfiguration { set { Dataset.Add(DicomTag.PlanarConfiguration, (ushort)value); } }

        private int NumberOfFrames => Dataset.GetValueOrDefault(DicomTag.NumberOfFrames, 0, 1);

        /// <summary>
        /// Encapsulated: the frame becomes one more fragment, padded to even length. Native: the
        /// frame's bytes are appended to Pixel Data, OB for 8 bits allocated, else OW. Number of
        /// Frames counts the frame.
        /// </summary>
        public void AddFrame(IByteBuffer data)
        {
            int frames = NumberOfFrames + 1;
            if (fragments != null)
            {
                fragments.Fragments.Add(EvenLengthBuffer.Create(data));
            }
            else
            {
                nativeFrames.Add(data);
                Dataset.Add(new DicomElement(DicomTag.PixelData, BitsAllocated > 8 ? DicomVR.OW : DicomVR.OB, new CompositeByteBuffer(nativeFrames)));
            }
            Dataset.Add(DicomTag.NumberOfFrames, frames);
        }
    }
}
