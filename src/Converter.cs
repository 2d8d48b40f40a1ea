/*
 * Builds one DICOM file per asset from a reference study and series. CreateDicom makes a dataset
 * in the transfer syntax held in currentSyntax. FillDataset copies patient and study attributes
 * from the reference study and adds series, equipment and type-specific attributes, using
 * GenerateUID for new instance and series UIDs. For video and image assets each converted file's
 * bytes become one encapsulated frame; for model assets the first converted file becomes an
 * encapsulated document. GetValidImage, GetPixels and SwapRedBlue turn bitmaps into packed RGB
 * bytes, and RGBtoXYZ, Fxyz and XYZtoLab convert an sRGB colour to CIELab.
 */
using Dicom;
using Dicom.Imaging;
using Dicom.IO;
using Dicom.IO.Buffer;
using Accord.Video.FFMPEG;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Text;

namespace Media2DICOM
{
    static class Converter
    {
        public static FormInitial uiForm;

        /// <summary>
        /// Transfer syntax of every dataset CreateDicom builds; it has to be set before CreateDicom
        /// runs, and for image or video assets it has to be a key of CreateDicom's photometric
        /// table.
        /// </summary>
        public static DicomTransferSyntax currentSyntax;

        //Procedure that creates and configures the dataset
        public static void FillDataset(Asset asset, DicomDataset dataset, Study referenceStudy, Series referenceSeries, String seriesDescription, String accession_number)
        {
            // Each copied attribute takes value 0 of the reference study's dataset, or an empty
            // string when the tag is absent, so a missing source tag still yields an empty
            // element; (0008,0005) is Specific Character Set.
            dataset.Add(new DicomTag(0x08, 0x05), referenceStudy.dataset.GetValueOrDefault(DicomTag.SpecificCharacterSet, 0, ""));

            // Rooted in the reference series UID less its last component; see GenerateUID for the
            // layout.
            dataset.Add(DicomTag.SOPInstanceUID,
                GenerateUID(DicomUidType.SOPInstance,
                    "SOP Instance UID",
                    referenceSeries.id,
                    referenceStudy.dataset.GetValueOrDefault(DicomTag.StudyID, 0, ""),
                    M2D.Settings.seriesNumber.ToString()));

            //Setting the EVTATRO and WF ids
            dataset.Add(DicomTag.ImplementationVersionName, "EVTATRO_M2D");

            // Every output file is a single instance, so the number is fixed at 1.
            dataset.Add(DicomTag.InstanceNumber, "1");

            //Setting up the DICOM Tags
            dataset.Add(new DicomTag(0x0008, 0x80), referenceStudy.dataset.GetValueOrDefault(DicomTag.InstitutionName, 0, ""));
            dataset.Add(new DicomTag(0x0008, 0x81), referenceStudy.dataset.GetValueOrDefault(DicomTag.InstitutionAddress, 0, ""));

            dataset.Add(new DicomTag(0x008, 0x90), referenceStudy.dataset.GetValueOrDefault(DicomTag.ReferringPhysicianName, 0, ""));
            dataset.Add(new DicomTag(0x008, 0x1048), referenceStudy.dataset.GetValueOrDefault(DicomTag.PhysiciansOfRecord, 0, ""));

            //Workflow ID needs to be max 16 chars long
            String id = referenceStudy.dataset.GetValueOrDefault(DicomTag.StudyID, 0, "");
            // Example: a 20-character study ID keeps its first 16 characters; shorter IDs pass
            // unchanged.
            if (id.Length > 16)
            {
                id = id.Substring(0, 16);
            }

            // (0020,0010) is Study ID; only this copy is truncated, while the GenerateUID calls
            // receive the full value.
            dataset.Add(new DicomTag(0x0020, 0x10), id);
            dataset.Add(new DicomTag(0x0020, 0x0d), referenceStudy.dataset.GetValueOrDefault(DicomTag.StudyInstanceUID, 0, ""));
            dataset.Add(new DicomTag(0x0008, 0x20), referenceStudy.dataset.GetValueOrDefault(DicomTag.StudyDate, 0, ""));
            dataset.Add(new DicomTag(0x0008, 0x30), referenceStudy.dataset.GetValueOrDefault(DicomTag.StudyTime, 0, ""));
            dataset.Add(new DicomTag(0x08, 0x1030), referenceStudy.dataset.GetValueOrDefault(DicomTag.StudyDescription, 0, ""));

            // A second GenerateUID call; Project.count advances between the two calls, so this UID
            // differs from the SOP Instance UID even within one clock tick.
            dataset.Add(DicomTag.SeriesInstanceUID,
                GenerateUID(
                    DicomUidType.SOPInstance, 
                    "Series Instance UID",
                    referenceSeries.id,
                    referenceStudy.dataset.GetValueOrDefault(DicomTag.StudyID, 0, ""),
                    M2D.Settings.seriesNumber.ToString()));

            dataset.Add(new DicomTag(0x08, 0x103e), seriesDescription);
            dataset.Add(DicomTag.SeriesNumber, M2D.Settings.seriesNumber);

            // Series date and time come from the reference series, while (0008,0023) and
            // (0008,0033), Content Date and Content Time, take the current local time.
            dataset.Add(new DicomTag(0x08, 0x21), referenceSeries.date);
            dataset.Add(new DicomTag(0x08, 0x31), referenceSeries.time);

            dataset.Add(new DicomTag(0x08, 0x23), System.DateTime.Now);
            dataset.Add(new DicomTag(0x08, 0x33), System.DateTime.Now);

            String burnedFlag = "NO";
            if (asset.burned_annotation)
                burnedFlag = "YES";

            // (0028,0301) is Burned In Annotation, YES or NO from the asset's flag.
            dataset.Add(new DicomTag(0x28, 0x301), burnedFlag);

            dataset.Add(new DicomTag(0x10, 0x10), referenceStudy.dataset.GetValueOrDefault(DicomTag.PatientName, 0, ""));
            dataset.Add(new DicomTag(0x10, 0x20), referenceStudy.dataset.GetValueOrDefault(DicomTag.PatientID, 0, ""));
            dataset.Add(new DicomTag(0x10, 0x21), referenceStudy.dataset.GetValueOrDefault(DicomTag.IssuerOfPatientID, 0, ""));
            dataset.Add(new DicomTag(0x10, 0x30), referenceStudy.dataset.GetValueOrDefault(DicomTag.PatientBirthDate, 0, ""));
            dataset.Add(new DicomTag(0x10, 0x40), referenceStudy.dataset.GetValueOrDefault(DicomTag.PatientSex, 0, ""));
            dataset.Add(new DicomTag(0x10, 0x1010), referenceStudy.dataset.GetValueOrDefault(DicomTag.PatientAge, 0, ""));
            dataset.Add(new DicomTag(0x10, 0x1030), referenceStudy.dataset.GetValueOrDefault(DicomTag.PatientWeight, 0, ""));

            dataset.Add(new DicomTag(0x20, 0x52), referenceStudy.dataset.GetValueOrDefault(DicomTag.FrameOfReferenceUID, 0, ""));

            // Accession Number comes from the caller, not from the reference study.
            dataset.Add(new DicomTag(0x08, 0x50), accession_number);

            // Source Instance Sequence holds one item pointing at the SOP Class and SOP Instance
            // UIDs of the reference study's dataset, linking the new object back to its source.
            DicomDataset referencedInstanceSequence = new DicomDataset();
            referencedInstanceSequence.Add(DicomTag.ReferencedSOPClassUID, referenceStudy.dataset.GetValueOrDefault(DicomTag.SOPClassUID, 0, ""));
            referencedInstanceSequence.Add(DicomTag.ReferencedSOPInstanceUID, referenceStudy.dataset.GetValueOrDefault(DicomTag.SOPInstanceUID, 0, ""));
            DicomSequence sourceInstSeq = new DicomSequence(DicomTag.SourceInstanceSequence, referencedInstanceSequence);
            dataset.Add(sourceInstSeq);

            // Manufacturer, Manufacturer's Model Name, Device Serial Number and Software Versions
            // name this program as the producing equipment.
            dataset.Add(new DicomTag(0x08, 0x70), "EVTATRO_WF3DI");
            dataset.Add(new DicomTag(0x08, 0x1090), "EVTATRO_WF3DI_M2D");
            dataset.Add(new DicomTag(0x18, 0x1000), "M2D047");
            dataset.Add(new DicomTag(0x18, 0x1020), M2D.Settings.softwareVersion);

            // The type-specific branch is chosen by Project.asset's file type rather than by the
            // asset parameter's.
            if (Project.asset.file_type == FileType.video)
            {
                // Unlike the copies above, GetValue has no default, so a reference study without
                // Modality throws here.
                dataset.Add(DicomTag.Modality, referenceStudy.dataset.GetValue<string>(DicomTag.Modality, 0));
                dataset.Add(DicomTag.SOPClassUID, DicomUID.MultiFrameTrueColorSecondaryCaptureImageStorage);
                dataset.Add(DicomTag.ImageType, "DERIVED\\SECONDARY");
                dataset.Add(DicomTag.FrameTime, Project.video.frame_timing);
                dataset.Add(DicomTag.NumberOfFrames, Project.video.frame_count);
                // Frame Increment Pointer names Frame Time, so frames are spaced by the FrameTime
                // value; (0008,2144) is Recommended Display Frame Rate, set together with Cine
                // Rate from the sample rate.
                dataset.Add(DicomTag.FrameIncrementPointer, DicomTag.FrameTime);
                dataset.Add(new DicomTag(0x0008, 0x2144), Project.video.sample_rate);
                dataset.Add(DicomTag.CineRate, Project.video.sample_rate);
                // The value 0 requests looping playback.
                dataset.Add(DicomTag.PreferredPlaybackSequencing, "0");
                dataset.Add(new DicomTag(0x0020, 0x1209), "1");

                dataset.Add(DicomTag.BitsAllocated, (ushort)8);
            }
            else if (Project.asset.file_type == FileType.image)
            {
                // The video branch less its frame timing: each image is a one-frame object.
                dataset.Add(DicomTag.Modality, referenceStudy.dataset.GetValue<string>(DicomTag.Modality, 0));
                dataset.Add(DicomTag.SOPClassUID, DicomUID.MultiFrameTrueColorSecondaryCaptureImageStorage);
                dataset.Add(DicomTag.ImageType, "DERIVED\\SECONDARY");
                dataset.Add(DicomTag.BitsAllocated, (ushort)8);
            }
            else if (Project.asset.file_type == FileType.model)
            {
                // Mirroring, modification, opacity, colour, unit and file name below are all read
                // from the asset cast to Model.
                Model model = asset as Model;

                dataset.Add(DicomTag.Modality, "M3D");
                dataset.Add(DicomTag.SOPClassUID, DicomUID.EncapsulatedSTLStorage);

                // Both code strings take the enumerated values "YES" and "NO".
                dataset.Add(DicomTag.ModelMirroring, model.mirrored ? "YES" : "NO");
                dataset.Add(DicomTag.ModelModification, model.modified ? "YES" : "NO");

                dataset.Add(DicomTag.RecommendedPresentationOpacity, model.opacity);
                
                // (0042,0012) is MIME Type of Encapsulated Document, taken from the asset.
                dataset.Add(new DicomTag(0x0042, 0x0012), asset.mime_type);

                // Encoded as DICOM stores CIELab: L* 0 to 100 and a*, b* -128 to 127 scaled to 0 to 65535.
                dataset.Add(DicomTag.RecommendedDisplayCIELabValue, (ushort)(model.color_cie_lab.L * 65535 / 100), (ushort)((model.color_cie_lab.A + 128) * 65535 / 255), (ushort)((model.color_cie_lab.B + 128) * 65535 / 255));

                // With constant set and an empty id, the root is M2D.MineliaUID and the tail is
                // Project.modelgroup_uid instead of ticks and counter. Every model converted in
                // the same project therefore gets the same group UID.
                dataset.Add(DicomTag.ModelGroupUID, GenerateUID(DicomUidType.Unknown, "Model Group UID", "", referenceStudy.dataset.GetValueOrDefault(DicomTag.StudyID, 0, ""), M2D.Settings.seriesNumber.ToString(), true));

                // Measurement Units Code Sequence with one UCUM item; the unit's ToString() serves
                // as both code value and code meaning.
                DicomDataset dms = new DicomDataset();
                dms.Add(DicomTag.ContextUID, DicomUID.ModelScaleUnits7063);
                dms.Add(DicomTag.CodingSchemeDesignator, "UCUM");
                dms.Add(DicomTag.CodeValue, model.unit.ToString());
                dms.Add(DicomTag.CodeMeaning, model.unit.ToString());
                DicomSequence dms_seq = new DicomSequence(DicomTag.MeasurementUnitsCodeSequence, dms);

                dataset.Add(new DicomItem[] { dms_seq });

                // Document Title carries the model's file name.
                dataset.Add(DicomTag.DocumentTitle, model.file_name);

                // Optional colour text; for example red 255, 0, 0 gives "ColorRGB(255, 0, 0)".
                if (model.include_rgb) 
                {
                    String description = String.Format("ColorRGB({0}, {1}, {2})", model.color.R, model.color.G, model.color.B);
                    dataset.Add(DicomTag.ContentDescription, description);
                }
            }
        }


        //Procedure to generate UIDs based on series
        public static DicomUID GenerateUID(DicomUidType type, String name, String id, String study, String series, Boolean constant = false)
        {
            // An empty id falls back to the program's root M2D.MineliaUID, which is also what the
            // retry at the end receives.
            if (String.IsNullOrEmpty(id))
            {
                id = M2D.MineliaUID;
            }
            else
            {
                int lindex = id.LastIndexOf('.');
                id = id.Substring(0, lindex);
            }

            if (String.IsNullOrEmpty(study))
            {
                study = "1";
            }

            StringBuilder uid_builder = new StringBuilder();
            
            // Example: root 1.2.3, InstanceID 7, series 4 and ticks T give 1.2.3.560129.7.4.T; the
            // counter appended later makes it 1.2.3.560129.7.4.T.N.
            uid_builder.Append(id).Append(".560129.").Append(M2D.InstanceID.ToString() + ".").Append(series);
            if (constant)
            {
                uid_builder.Append("." + Project.modelgroup_uid);
            }
            else
            {
                // UTC ticks separate UIDs from different runs, and the counter appended later
                // separates calls within one tick.
                uid_builder.Append("." + DateTime.UtcNow.Ticks.ToString());
            }

            String uid = uid_builder.ToString();

            // DICOM UIDs are limited to 64 characters, the counter appended below included. On
            // overflow the last dot-separated component (ticks or model group part) is removed.
            if (uid.Length + (constant ? 0 : ("." + Project.count).Length) > 64)
            {
                uid_builder.Length = 60;
                // Example: a uid that would reach 66 characters with its counter loses its
                // trailing ticks component (or, when constant is set, the model group part), so
                // the counter then follows the series directly.
                int lindex = uid.LastIndexOf('.');
                uid = uid.Substring(0, lindex);
            }

            // Post-increment: the UID gets the current counter and Project.count advances, so each
            // non-constant call uses up one value even when the retry below discards its result.
            if (!constant)
                uid += "." + Project.count++;

            // A reference root too long to leave room for the parts above gives way to the
            // program's own root, so the instance and counter parts stay.
            if (uid.Length > 64 && id != M2D.MineliaUID) {
                // Recursion goes at most one level deep: the retry's empty id becomes
                // M2D.MineliaUID, which fails the condition above.
                return GenerateUID(type, name, "", study, series, constant);
            }

            return new DicomUID(uid.ToString(), name, type, false);
        }

        //Procedure to resolve pixel format problems when importing
        public static Bitmap GetValidImage(Bitmap bitmap)
        {
            // A bitmap that is not 24bpp RGB is redrawn onto a new 24bpp bitmap, and the using
            // block disposes the passed bitmap, so callers must keep only the returned one; a
            // 24bpp input comes back as is and is not disposed.
            if (bitmap.PixelFormat != PixelFormat.Format24bppRgb)
            {
                using (var source = bitmap)
                {
                    bitmap = new Bitmap(source.Width, source.Height, PixelFormat.Format24bppRgb);
                    using (Graphics gr = Graphics.FromImage(bitmap))
                    {
                        gr.DrawImage(source, 0, 0, source.Width, source.Height);
                        return bitmap;
                    }
                }
            }
            return bitmap;
        }

        //Procedure that removes alpha channel if available and reads pixels
        private static Byte[] GetPixels(Bitmap image, out int rows, out int columns)
        {
            rows = image.Height;
            columns = image.Width;

            // Example: a 5 by 7 image has both sizes odd, so 6 columns are read; a 5 by 6 or 4 by
            // 7 image keeps its full width.
            if (rows % 2 != 0 && columns % 2 != 0)
            {
                columns = columns - 1;
            }

            var bitmapData = image.LockBits(new Rectangle(0, 0, columns, rows), ImageLockMode.ReadOnly, image.PixelFormat);
            var scan0 = bitmapData.Scan0;

            try
            {
                // Rows are packed at 3 bytes per pixel with no padding, while the locked source
                // Stride may be padded. Example: 5 columns give 15 bytes per row, copied from a
                // 16-byte source stride.
                var stride = columns * 3;
                var pixels = new byte[rows * stride];

                for (var y = 0; y < rows; y++) System.Runtime.InteropServices.Marshal.Copy(new IntPtr(scan0.ToInt64() + y * bitmapData.Stride), pixels, y * stride, stride);

                // GDI+ stores 24bpp pixels as blue, green, red; the swap gives the red, green,
                // blue order that RGB photometric data uses.
                SwapRedBlue(pixels);

                return pixels;
            }
            finally
            {
                image.UnlockBits(bitmapData);
            }
        }

        //PixelFormat conversion specification
        private static void SwapRedBlue(Byte[] pixels)
        {
            // Steps over whole pixels; GetPixels allocates a length that is a multiple of 3.
            for (var i = 0; i < pixels.Length; i += 3)
            {
                var red = pixels[i];
                pixels[i] = pixels[i + 2];
                pixels[i + 2] = red;
            }
        }

        /// <summary>
        /// The reader is returned open, and the caller owns closing it.
        /// </summary>
        public static VideoFileReader LoadVideo(String path)
        {
            VideoFileReader source = new VideoFileReader();
            source.Open(path);
            return source;
        }

        //Procedure that calls the dataset generation, content filling and the conversion itself
        public static void CreateDicom(Asset asset, String outputPath, Study referenceStudy, Series referenceSeries, String seriesDescription, String accession_number)
        {
            // Sets the Photometric Interpretation written at the end: uncompressed, RLE and
            // lossless JPEG keep RGB, JPEG Process 1 and 2_4 use YBR_FULL_422, and JPEG 2000 uses
            // YBR_RCT. A syntax missing from the table throws KeyNotFoundException when frames are
            // written.
            Dictionary<DicomTransferSyntax, PhotometricInterpretation> transfer_photometric_relation = new Dictionary<DicomTransferSyntax, PhotometricInterpretation>()
            {
                { DicomTransferSyntax.RLELossless,          PhotometricInterpretation.Rgb },
                { DicomTransferSyntax.JPEGLSLossless,       PhotometricInterpretation.Rgb },
                { DicomTransferSyntax.JPEGProcess14SV1,     PhotometricInterpretation.Rgb },
                { DicomTransferSyntax.JPEGProcess14,        PhotometricInterpretation.Rgb },
                { DicomTransferSyntax.ImplicitVRLittleEndian,PhotometricInterpretation.Rgb },
                { DicomTransferSyntax.ExplicitVRLittleEndian,PhotometricInterpretation.Rgb },
                { DicomTransferSyntax.JPEGProcess1,         PhotometricInterpretation.YbrFull422 },
                { DicomTransferSyntax.JPEGProcess2_4,       PhotometricInterpretation.YbrFull422 },
                { DicomTransferSyntax.JPEG2000Lossy,        PhotometricInterpretation.YbrRct },
                { DicomTransferSyntax.JPEG2000Lossless,     PhotometricInterpretation.YbrRct }
            };
            
            // The dataset carries currentSyntax, so the pixel data created below is encapsulated
            // to match it.
            var ds = new DicomDataset(currentSyntax);
            FillDataset(asset, ds, referenceStudy, referenceSeries, seriesDescription, accession_number);

            if(asset.file_type == FileType.video || asset.file_type == FileType.image)
            {
                // Creates a new pixel data element; the attributes set next describe 8-bit,
                // three-sample, interleaved pixels.
                DicomPixelData pixelData = DicomPixelData.Create(ds, true);

                pixelData.BitsStored = 8;
                pixelData.SamplesPerPixel = 3;                
                pixelData.HighBit = 7;
                pixelData.PixelRepresentation = PixelRepresentation.Unsigned;
                pixelData.PlanarConfiguration = PlanarConfiguration.Interleaved;

                int height = 0;
                int width = 0;

                // Each converted file's bytes are stored unchanged as one frame, after the empty
                // buffer and padded to even length; the image is decoded only to read its size.
                foreach(string p in asset.converted_paths)
                {
                    byte[] raw = File.ReadAllBytes(p);
                    using (MemoryStream ms = new MemoryStream(raw))
                    using (var img = System.Drawing.Image.FromStream(ms))
                    {
                        DicomFragmentSequence frames = new DicomOtherByteFragment(DicomTag.PixelData);
                        frames.Fragments.Add(EmptyBuffer.Value);
                        frames.Fragments.Add(EvenLengthBuffer.Create(new MemoryByteBuffer(raw)));

                        // Overwritten for each frame, so Rows and Columns come from the last file
                        // and all frames are taken to share that size; with no converted paths
                        // both stay 0.
                        height = img.Height;
                        width = img.Width;

                        pixelData.AddFrame(new CompositeByteBuffer(frames));
                    }
                }

                // (0028,0011) Columns and (0028,0010) Rows are unsigned 16-bit, so sizes above
                // 65535 wrap; (0028,0004) is the Photometric Interpretation looked up in the
                // table.
                ds.Add(new DicomTag(0x28, 0x11), (ushort)width);
                ds.Add(new DicomTag(0x28, 0x10), (ushort)height);
                ds.Add(new DicomTag(0x28, 0x04), transfer_photometric_relation[currentSyntax].Value);
            } else if(Project.asset.file_type == FileType.model)
            {
                // Only the first converted path is embedded as the model document.
                byte[] raw = File.ReadAllBytes(asset.converted_paths[0]);

                // The length records the unpadded size. Example: a 1001-byte file gives a length
                // of 1001 and a 1002-byte value with one trailing zero, since DICOM values need
                // even length.
                ds.Add(DicomTag.EncapsulatedDocumentLength, (uint)raw.Length);

                if (raw.Length % 2 != 0)
                {
                    var evenBytes = new byte[raw.Length + 1];
                    raw.CopyTo(evenBytes, 0);
                    ds.Add(DicomTag.EncapsulatedDocument, evenBytes);
                } else
                {
                    ds.Add(DicomTag.EncapsulatedDocument, raw);
                }
            }

            //Save it on specified path
            var outputFile = new DicomFile(ds);
            outputFile.Clone().Save(outputPath);
        }

        //RGB -> XYZ convertion
        public static CIEXYZ RGBtoXYZ(int red, int green, int blue)
        {
            // Channels 0 to 255 are scaled to 0 to 1, gamma-expanded with the sRGB curve, then
            // multiplied by the linear RGB to XYZ matrix. Example: 255, 255, 255 gives X 0.9505, Y
            // 1.0, Z 1.089.
            double xRef = (double)red / 255;
            double yRef = (double)green / 255;
            double zRef = (double)blue / 255;

            var t1 = xRef > 0.04045 ? Math.Pow((xRef + 0.055) / 1.055, 2.4) : xRef / 12.92;
            var t2 = yRef > 0.04045 ? Math.Pow((yRef + 0.055) / 1.055, 2.4) : yRef / 12.92;
            var t3 = zRef > 0.04045 ? Math.Pow((zRef + 0.055) / 1.055, 2.4) : zRef / 12.92;

            return new CIEXYZ(t1 * 0.4124 + t2 * 0.3576 + t3 * 0.1805, t1 * 0.2126 + t2 * 0.7152 + t3 * 0.0722, t1 * 0.0193 + t2 * 0.1192 + t3 * 0.9505);
        }

        //Convertion function helper
        private static double Fxyz(double t)
        {
            // 0.008856 is where the cube root meets the linear segment 7.787t + 16/116, which
            // replaces the cube root's steep slope near zero. Example: t = 0 gives 16/116.
            return t > 0.008856 ? Math.Pow(t, 1.0 / 3.0) : (7.787 * t) + (16.0 / 116.0);
        }

        //XYZ -> LAB convertion
        public static CIELab XYZtoLab(double x, double y, double z)
        {
            CIELab res = CIELab.Empty;
            // Inputs are divided by the CIEXYZ.D65 white, so they have to be on the same scale as
            // RGBtoXYZ's output. Example: black gives Fxyz = 16/116 for all three, so L = 0 and A
            // = B = 0.
            res.L = 116 * Fxyz(y / CIEXYZ.D65.Y) - 16;
            res.A = 500 * (Fxyz(x / CIEXYZ.D65.X) - Fxyz(y / CIEXYZ.D65.Y));
            res.B = 200 * (Fxyz(y / CIEXYZ.D65.Y) - Fxyz(z / CIEXYZ.D65.Z));
            return res;
        }

        //Wrapper for direct convertion pixel to the LAB color model
        public static CIELab RGBtoLab(int red, int green, int blue)
        {
            CIEXYZ xyz = RGBtoXYZ(red, green, blue);
            return XYZtoLab(xyz.X, xyz.Y, xyz.Z);
        }
    }
}
