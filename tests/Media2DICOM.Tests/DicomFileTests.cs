using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dicom;
using Xunit;

namespace Media2DICOM.Tests
{
    public class DicomFileTests
    {
        [Fact]
        public void LocalReferenceFillsTheDicomTabAndOtherFilesAreRefused()
        {
            using (App app = new App())
            {
                string reference = Tools.Reference(app.Folder);
                Ui.Files.Enqueue(new[] { Path.ChangeExtension(reference, ".txt") });
                app.Click("loadLocalDicomButton");
                Assert.Equal("Not a valid DICOM file.", Assert.Single(Ui.Messages));
                Assert.Equal("", app.Text("importedMRNField"));
                Assert.False(Project.dicom_paired);

                Ui.Files.Enqueue(new[] { reference });
                // Read-only to others, as a file on a CD is (which root, running the tests, could
                // write anyway).
                using (File.Open(reference, FileMode.Open, FileAccess.Read, FileShare.Read)) app.Click("loadLocalDicomButton");
                Assert.Equal("Doe Jane", app.Text("importedPatientNameField"));
                Assert.Equal("MRN001", app.Text("importedMRNField"));
                Assert.Equal("General Hospital", app.Text("importedInstitutionNameField"));
                Assert.Equal("1.2.826.0.1.3680043.2.1", app.Text("importedStudyIDField"));
                Assert.Equal("Axial series", app.Text("importedSeriesDescriptionField"));
                Assert.True(app.Control<Button>("nextButtonDicomTab").Enabled);
            }
        }

        [Fact]
        public void TwoImagesExportAsTwoFiles()
        {
            using (App app = new App())
            {
                Images(app);
                string[] outputs = { Path.Combine(app.Folder, "red.dcm"), Path.Combine(app.Folder, "blue.dcm") };
                Export(app, outputs);
                for (int i = 0; i < 2; i++)
                {
                    string dump = Dump(outputs[i]);
                    Assert.Contains("(0002,0010) UI =JPEGBaseline", dump);
                    Assert.Contains("(0008,0016) UI =MultiframeTrueColorSecondaryCaptureImageStorage", dump);
                    Assert.Contains("(0010,0010) PN [Doe^Jane]", dump);
                    Assert.Contains("(0020,000d) UI [1.2.826.0.1.3680043.2.1]", dump);
                    // The last pixel as dcmj2pnm renders it, in the picture's own colour.
                    Tools.Run("dcmj2pnm", "\"" + outputs[i] + "\" \"" + outputs[i] + ".ppm\"");
                    byte[] pixel = File.ReadAllBytes(outputs[i] + ".ppm").Reverse().Take(3).Reverse().ToArray();
                    int[] colour = i == 0 ? new[] { 255, 0, 0 } : new[] { 0, 0, 255 };
                    Assert.All(Enumerable.Range(0, 3), c => Assert.InRange(pixel[c], colour[c] - 40, colour[c] + 40));
                }
            }
        }

        [Fact]
        public void CancellingALaterSaveDialogWritesNothing()
        {
            using (App app = new App())
            {
                Images(app);
                string first = Path.Combine(app.Folder, "red.dcm");
                Export(app, first, null);
                Assert.Equal("", app.Text("exportStatusLabel"));
                Assert.False(File.Exists(first));
            }
        }

        [Fact]
        public void VideoFramesExportAsOneMultiFrameFile()
        {
            using (App app = new App())
            {
                Ui.Files.Enqueue(new[] { Clip(app.Folder) });
                app.Click("selectVideoButton");
                app.Click("videoProcessButton");
                Ui.Until(() => app.Text("generateFramesLabel") == "Complete!");
                app.Click("nextButtonVideoTab");
                int frames = Project.asset.converted_paths.Count;
                string output = Path.Combine(app.Folder, "video.dcm");
                Export(app, output);
                string dump = Dump(output);
                Assert.Contains("(0028,0008) IS [" + frames + "]", dump);
                Assert.Contains("(7fe0,0010) OB (PixelSequence #=" + (frames + 1) + ")", dump);
                Tools.Run("dcmj2pnm", "+on --all-frames \"" + output + "\" frame", app.Folder);
                Assert.Equal(frames, Directory.GetFiles(app.Folder, "frame.*.png").Length);
            }
        }

        [Theory]
        [InlineData("video", @"\(0018,1063\) DS \[200\]", @"\(0028,0009\) AT \(0018,1063\)", @"\(0020,0011\) IS \[899\]",
            @"\(0008,0023\) DA \[\d{8}\]", @"\(0008,0033\) TM \[\d{6}\.\d{6}\]", @"\n {4}\(0008,1155\) UI \[1\.2\.826\.0\.1\.3680043\.2\.1\.1\.1\]")]
        [InlineData("model", @"\(0062,000d\) US \d+\\\d+\\\d+ +# +6, 3", @"\(0066,000c\) FL 0\.5 ", @"\(0068,7001\) CS \[NO\]", @"\(0068,7002\) CS \[YES\]",
            @"\n {4}\(0008,0100\) SH \[cm\]", @"\n {4}\(0008,1150\) UI =SecondaryCaptureImageStorage")]
        public void FillDatasetWritesEachValueInItsVR(string kind, params string[] lines)
        {
            using (App app = new App())
            {
                Asset asset;
                if (kind == "video")
                {
                    Video video = new Video(Clip(app.Folder));
                    video.sample_rate = 5;
                    video.converted_paths.Add(Tools.Picture(app.Folder, "red.jpg", ImageFormat.Jpeg, Color.Red));
                    video.converted_paths.Add(Tools.Picture(app.Folder, "blue.jpg", ImageFormat.Jpeg, Color.Blue));
                    asset = video;
                }
                else
                {
                    string stl = Path.Combine(app.Folder, "one.stl");
                    File.WriteAllBytes(stl, new byte[134]);
                    asset = new STL(stl) { opacity = 0.5f, mirrored = true, unit = FileUnit.cm };
                }
                string dump = Dump(Save(app, asset));
                foreach (string line in lines) Assert.Matches(line, dump);
            }
        }

        [Fact]
        public void EachFrameIsOneEvenFragmentAfterAnEmptyOffsetTable()
        {
            using (App app = new App())
            {
                Video video = new Video(Clip(app.Folder));
                video.sample_rate = 5;
                string odd = Tools.Picture(app.Folder, "red.jpg", ImageFormat.Jpeg, Color.Red);
                File.AppendAllText(odd, new FileInfo(odd).Length % 2 == 0 ? "x" : "");
                string[] frames = { odd, Tools.Picture(app.Folder, "blue.jpg", ImageFormat.Jpeg, Color.Blue), odd };
                foreach (string frame in frames) video.converted_paths.Add(frame);
                var pixels = (DicomFragmentSequence)DicomFile.Open(Save(app, video)).Dataset.First(i => i.Tag == DicomTag.PixelData);
                Assert.Equal(0, pixels.Fragments[0].Size);
                Assert.Equal(frames.Select(f => Even(File.ReadAllBytes(f))), pixels.Fragments.Skip(1).Select(f => f.Data));
            }
        }

        [Fact]
        public void AnOddDocumentIsPaddedAndItsLengthIsTheUnpaddedSize()
        {
            using (App app = new App())
            {
                string obj = Path.Combine(app.Folder, "tri.obj");
                File.WriteAllText(obj, "v 0 0 0\nv 1 0 0\nv 0 1 0\nf 1 2 3");
                File.WriteAllText(Path.ChangeExtension(obj, ".mtl"), "");
                byte[] raw = File.ReadAllBytes(obj);
                Assert.True(raw.Length % 2 == 1);
                string file = Save(app, new OBJ(obj));
                Assert.Contains("(0042,0015) UL " + raw.Length + " ", Dump(file));
                Assert.Equal(Even(raw), Document(file));
            }
        }

        [Theory]
        [InlineData("ABCDEFGHIJKLMNOP", "ABCDEFGHIJKLMNOP")]
        [InlineData("ABCDEFGHIJKLMNOPQRST", "ABCDEFGHIJKLMNOP")]
        public void StudyIdIsCutToSixteenCharacters(string id, string expected)
        {
            using (App app = new App())
            {
                DicomDataset reference = new DicomDataset();
                reference.Add(DicomTag.StudyID, id);
                reference.Add(DicomTag.Modality, "OT");
                reference.Add(DicomTag.SeriesInstanceUID, "1.2.3.4");
                Study study = new Study(reference);
                Project.assets.Add(new Image(Tools.Picture(app.Folder, "red.png", ImageFormat.Png, Color.Red)));
                DicomDataset dataset = new DicomDataset();
                Converter.FillDataset(Project.asset, dataset, study, new Series(study, reference), "", "");
                Assert.Equal(expected, dataset.GetSingleValue<string>(DicomTag.StudyID));
            }
        }

        [Theory]
        [InlineData("")]
        [InlineData("1.2.3.4")]
        [InlineData("1.2.826.0.1.3680043.2.1234567890.1234567890.1")]
        [InlineData("1.2.826.0.1.3680043.2.1234567890.1234567890.1234567890.1234567.1")]
        public void GeneratedUidsHoldSixtyFourCharactersAndDiffer(string series)
        {
            M2D.InstanceID = 123456;
            var uids = Enumerable.Range(0, 2).Select(i => Converter.GenerateUID(DicomUidType.SOPInstance, "", series, "STUDY1", "899").UID).ToList();
            foreach (string uid in uids)
            {
                Assert.InRange(uid.Length, 1, 64);
                Assert.Matches(@"^(0|[1-9]\d*)(\.(0|[1-9]\d*))*$", uid);
                Assert.Contains(".560129.123456.899.", uid);
            }
            Assert.NotEqual(uids[0], uids[1]);
        }

        static byte[] Document(string file) =>
            DicomFile.Open(file).Dataset.OfType<DicomElement>().Single(e => e.Tag == DicomTag.EncapsulatedDocument).Buffer.Data;

        static byte[] Even(byte[] data) => data.Length % 2 == 0 ? data : data.Concat(new byte[1]).ToArray();

        static string Clip(string folder)
        {
            Tools.Run("ffmpeg", "-y -f lavfi -i testsrc=duration=2:size=160x120:rate=10 -pix_fmt yuv420p clip.mp4", folder);
            return Path.Combine(folder, "clip.mp4");
        }

        /// <summary>
        /// Converts the asset as SaveLocal does, against a reference made by Tools.Reference, in
        /// the first syntax the Export tab offers for it.
        /// </summary>
        static string Save(App app, Asset asset)
        {
            Project.assets.Add(asset);
            Converter.currentSyntax = asset is Model ? DicomTransferSyntax.ImplicitVRLittleEndian : DicomTransferSyntax.JPEGProcess1;
            Study study = new Study(DicomFile.Open(Tools.Reference(app.Folder)).Dataset);
            string file = Path.Combine(app.Folder, Guid.NewGuid().ToString("N") + ".dcm");
            Converter.CreateDicom(asset, file, study, new Series(study, study.dataset), "RM2D: Axial series", "ACC1");
            return file;
        }

        /// <summary>
        /// Select Media File with a red PNG and a blue JPEG.
        /// </summary>
        static void Images(App app)
        {
            Ui.Files.Enqueue(new[] { Tools.Picture(app.Folder, "red.png", ImageFormat.Png, Color.Red), Tools.Picture(app.Folder, "blue.jpg", ImageFormat.Jpeg, Color.Blue) });
            app.Click("selectVideoButton");
        }

        static string Dump(string file) => Tools.Run("dcmdump", "+L \"" + file + "\"");

        /// <summary>
        /// From the DICOM tab: loads the reference, goes on to the Export tab and saves locally,
        /// the save dialogs answered with the outputs (null: Cancel); waits for "Done!" unless
        /// one is cancelled.
        /// </summary>
        static void Export(App app, params string[] outputs)
        {
            Ui.Files.Enqueue(new[] { Tools.Reference(app.Folder) });
            app.Click("loadLocalDicomButton");
            app.Click("nextButtonDicomTab");
            Assert.Equal("Local - Save locally on this computer.", app.Control<ComboBox>("exportOutputDropdown").Text);
            foreach (string output in outputs) Ui.Files.Enqueue(output == null ? null : new[] { output });
            app.Click("exportOutputButton");
            Assert.Contains(Ui.Messages, m => m.Contains("save the file locally"));
            if (!outputs.Contains(null)) Ui.Until(() => app.Text("exportStatusLabel") == "Done!");
        }
    }
}
