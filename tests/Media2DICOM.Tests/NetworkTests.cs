using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace Media2DICOM.Tests
{
    /// <summary>
    /// Load From Database and Export to a server against dcmtk's dcmqrscp on a free loopback port.
    /// </summary>
    public class NetworkTests
    {
        const string Study1 = "1.2.826.0.1.3680043.2.1", Study2 = "1.2.826.0.1.3680043.2.2";

        [Fact]
        public void SearchByMrnListsItsStudiesAndImportFillsTheDicomTab()
        {
            using (Archive archive = new Archive())
            using (App app = new App())
            {
                // Study 2 also holds a JPEG series, which dcmqrscp cannot move.
                string study2 = Tools.Reference(archive.Folder, "MRN001", Study2, "ACC2");
                string jpeg = Tools.Picture(archive.Folder, "photo.jpg", ImageFormat.Jpeg, Color.Red);
                Tools.Run("img2dcm", "-stf \"" + study2 + "\" \"" + jpeg + "\" \"" + jpeg + ".dcm\"");
                archive.Store(Tools.Reference(archive.Folder, "MRN001", Study1, "ACC1"), study2, jpeg + ".dcm",
                    Tools.Reference(archive.Folder, "MRN002", "1.2.826.0.1.3680043.2.3", "ACC3"));
                M2D.Settings.servers.Add(new Server("127.0.0.1", FreePort(), "DOWN", "Not running"));
                M2D.Settings.servers.Add(archive.Server);
                ImportImage(app, archive.Folder, 64);

                LoadFromDatabase(app, qr =>
                {
                    DataGridView studies = Search(qr, "MRN001");
                    Assert.Equal(new[] { "ACC1", "ACC2" }, Column(studies, "Accession no.").OrderBy(a => a));
                    Assert.All(Column(studies, "Patient ID"), id => Assert.Equal("MRN001", id));
                    DataGridView series = ClickStudy(qr, Column(studies, "Accession no.").IndexOf("ACC2"));
                    Assert.Equal(2, series.Rows.Count);
                    // A failed move, then one that works: import is enabled again.
                    ClickRow(series, 1 - Column(series, "ID").IndexOf(Study2 + ".1"));
                    Ui.Until(() => !Ui.Control<Label>(qr, "statusLabel").Visible);
                    Assert.False(Ui.Control<Button>(qr, "importDicomButton").Enabled);
                    ClickRow(series, Column(series, "ID").IndexOf(Study2 + ".1"));
                    Ui.Until(() => Ui.Control<Button>(qr, "importDicomButton").Enabled);
                    Ui.Click(qr, "importDicomButton");
                });

                // The server that is not running was reported; the archive was searched after it.
                Assert.Contains("refused", Ui.Messages[0]);
                Assert.Contains("Please confirm your client AE title", Ui.Messages[1]);
                Assert.Equal(2, Ui.Messages.Count);
                Assert.Equal("Doe Jane", app.Text("importedPatientNameField"));
                Assert.Equal("MRN001", app.Text("importedMRNField"));
                Assert.Equal("ACC2", app.Text("importedAccessionNumberValue"));
                Assert.Equal(Study2, app.Text("importedStudyIDField"));
                // dcmqrscp's series query does not return the description: it comes from the moved file.
                Assert.Equal("Axial series", app.Text("importedSeriesDescriptionField"));
                Assert.Equal("Ref. DICOM Source: ARCHIVE", app.Text("SourceServerLabel"));
                Assert.True(app.Control<Button>("nextButtonDicomTab").Enabled);
                // Closing the window stopped the listener.
                Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", 104));
            }
        }

        [Fact]
        public void ExportToTheServerArrivesWithItsDescriptionAndNumber()
        {
            using (Archive archive = new Archive())
            using (App app = new App())
            {
                Server down = new Server("127.0.0.1", FreePort(), "DOWN", "Not running");
                M2D.Settings.servers.Add(down);
                M2D.Settings.servers.Add(archive.Server);
                ImportImage(app, archive.Folder, 64);
                Ui.Files.Enqueue(new[] { Tools.Reference(archive.Folder) });
                app.Click("loadLocalDicomButton");
                app.Control<TextBox>("exportSeriesNumberField").Text = "42";
                // A server that is not running is reported, and the export can go on to another.
                Export(app, down, "RM2D: Photo");
                Assert.Contains("refused", Assert.Single(Ui.Messages));
                Assert.Equal("Conversion cancelled.", app.Control<Label>("exportStatusLabel").Text);
                Export(app, archive.Server, "RM2D: Photo");

                Assert.Equal("Done!", app.Control<Label>("exportStatusLabel").Text);
                string found = archive.FindSeries(Study1);
                Assert.Single(found.Split('\n').Where(l => l.Contains("Find Response:")));
                Assert.Contains("(0020,0011) IS [42]", found);
                // dcmqrscp keeps no Series Description in its index, so findscu cannot return it;
                // the stored file has it.
                string stored = Tools.Run("dcmdump", "+P SeriesDescription +P SeriesNumber \"" + Assert.Single(archive.Files()) + "\"");
                Assert.Contains("[RM2D: Photo]", stored);
                Assert.Contains("[42]", stored);
            }
        }

        [Fact]
        public void RejectedAssociationIsReportedAndTheSearchGoesOn()
        {
            using (Archive archive = new Archive())
            using (Archive store = new Archive("storescp"))
            using (App app = new App())
            {
                archive.Store(Tools.Reference(archive.Folder, "MRN001", Study1, "ACC1"));
                Server wrong = archive.Server;
                wrong.aeTitle = "NOTARCHIVE";
                M2D.Settings.servers.Add(wrong);
                // storescp answers the echo but takes no query.
                M2D.Settings.servers.Add(store.Server);
                M2D.Settings.servers.Add(archive.Server);
                ImportImage(app, archive.Folder, 64);

                LoadFromDatabase(app, qr => Assert.Equal(new[] { "ACC1" }, Column(Search(qr, "MRN001"), "Accession no.")));

                Assert.Contains("rejected", Ui.Messages[0]);
                Assert.Contains("did not accept", Ui.Messages[1]);
                Assert.Equal(2, Ui.Messages.Count);
            }
        }

        [Fact]
        public void MoveToAnUnknownClientAETitleFailsAndImportStaysDisabled()
        {
            using (Archive archive = new Archive())
            using (App app = new App())
            {
                archive.Store(Tools.Reference(archive.Folder, "MRN001", Study1, "ACC1"));
                M2D.Settings.servers.Add(archive.Server);
                app.Control<TextBox>("clientAEField").Text = "STRANGER";
                ImportImage(app, archive.Folder, 64);

                LoadFromDatabase(app, qr =>
                {
                    ClickRow(ClickStudy(qr, 0, Search(qr, "MRN001")), 0);
                    Ui.Until(() => !Ui.Control<Label>(qr, "statusLabel").Visible);
                    Assert.False(Ui.Control<Button>(qr, "importDicomButton").Enabled);
                });

                Assert.Contains("Please confirm your client AE title", Assert.Single(Ui.Messages));
                Assert.Equal("", app.Text("importedMRNField"));
            }
        }

        /// <summary>
        /// A JPEG of noise several MB large, sent in PDUs of dcmqrscp's 16 KB maximum, past the
        /// size warning (0 MB) and the limit.
        /// </summary>
        [Theory]
        [InlineData(DialogResult.Yes, 4000, true)]
        [InlineData(DialogResult.No, 4000, false)]
        [InlineData(DialogResult.OK, 0, false)]
        public void LargeExportIsWarnedLimitedOrArrivesIntact(DialogResult answer, int limit, bool arrives)
        {
            using (Archive archive = new Archive())
            using (App app = App.With("uploadLimit", limit))
            {
                M2D.Settings.servers.Add(archive.Server);
                app.Control<NumericUpDown>("warningSizeField").Value = 0;
                ImportImage(app, archive.Folder, 2600);
                byte[] jpeg = File.ReadAllBytes(Project.asset.converted_paths[0]);
                Assert.True(jpeg.Length > 3000000, jpeg.Length + " bytes");
                Ui.Files.Enqueue(new[] { Tools.Reference(archive.Folder) });
                app.Click("loadLocalDicomButton");
                Ui.MessageAnswers.Enqueue(answer);
                Export(app, archive.Server, "RM2D: Large");

                Assert.Contains(limit == 0 ? "exceeds your limit" : "exceeds your warning level", Assert.Single(Ui.Messages));
                Assert.Equal(arrives ? "Done!" : "Conversion cancelled.", app.Control<Label>("exportStatusLabel").Text);
                Assert.Equal(arrives ? 1 : 0, archive.Files().Length);
                // No cache file is left, and the window can go on and export again.
                Assert.Empty(Directory.GetFiles(M2D.Settings.dicomCache));
                Assert.All(new[] { "importVideoButton", "addDicomButton", "settingsButton", "exportOutputButton" }, b => Assert.True(app.Control<Button>(b).Enabled, b));
                if (!arrives) return;
                // dcmdump writes each pixel data fragment to a file: the offset table, then the JPEG.
                string pixels = Directory.CreateDirectory(Path.Combine(archive.Folder, "pixels")).FullName;
                Tools.Run("dcmdump", "+W \"" + pixels + "\" \"" + archive.Files()[0] + "\"");
                byte[] fragment = File.ReadAllBytes(Directory.GetFiles(pixels, "*.1.raw").Single());
                Assert.Equal(jpeg, fragment.Take(jpeg.Length));
            }
        }

        static void ImportImage(App app, string folder, int side)
        {
            string file = Path.Combine(folder, "photo" + side + ".png");
            using (Bitmap bitmap = new Bitmap(side, side, PixelFormat.Format24bppRgb))
            {
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, side, side), ImageLockMode.WriteOnly, bitmap.PixelFormat);
                byte[] noise = new byte[data.Stride * side];
                new Random(side).NextBytes(noise);
                Marshal.Copy(noise, 0, data.Scan0, noise.Length);
                bitmap.UnlockBits(data);
                bitmap.Save(file, ImageFormat.Png);
            }
            Ui.Files.Enqueue(new[] { file });
            app.Click("selectVideoButton");
        }

        /// <summary>
        /// Opens FormDicomQR with the DICOM tab's button and drives it; the window is closed (which
        /// stops the listener) even when the steps fail, and their failure is raised here.
        /// </summary>
        static void LoadFromDatabase(App app, Action<Form> steps)
        {
            ExceptionDispatchInfo failure = null;
            Ui.Windows.Enqueue(qr =>
            {
                try { steps(qr); }
                catch (Exception e) { failure = ExceptionDispatchInfo.Capture(e); }
                if (qr.Visible) qr.Close();
            });
            app.Click("loadRemoteDicomButton");
            failure?.Throw();
        }

        static DataGridView Search(Form qr, string mrn)
        {
            Ui.Control<TextBox>(qr, "mrnSearch").Text = mrn;
            Ui.Click(qr, "searchButton");
            Ui.Until(() => Ui.Control<Button>(qr, "searchButton").Enabled);
            return Ui.Control<DataGridView>(qr, "studyResultsGrid");
        }

        static DataGridView ClickStudy(Form qr, int row, DataGridView studies = null)
        {
            ClickRow(studies ?? Ui.Control<DataGridView>(qr, "studyResultsGrid"), row);
            DataGridView series = Ui.Control<DataGridView>(qr, "seriesResultsGrid");
            Ui.Until(() => series.Rows.Count > 0);
            return series;
        }

        /// <summary>
        /// Presses and releases the mouse on a row's first cell, as a user's click does.
        /// </summary>
        static void ClickRow(DataGridView grid, int row)
        {
            Rectangle cell = grid.GetCellDisplayRectangle(0, row, false);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0);
            Ui.Call(grid, "OnMouseDown", click);
            Ui.Call(grid, "OnMouseUp", click);
            Ui.Call(grid, "OnMouseClick", click);
        }

        static List<string> Column(DataGridView grid, string header)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[header].Value.ToString()).ToList();
        }

        static void Export(App app, Server server, string description)
        {
            app.Click("nextButtonDicomTab");
            app.Control<TextBox>("exportSeriesDescriptionField").Text = description;
            ComboBox output = app.Control<ComboBox>("exportOutputDropdown");
            output.SelectedItem = server;
            Ui.Call(output, "OnSelectionChangeCommitted", EventArgs.Empty);
            app.Click("exportOutputButton");
            Label status = app.Control<Label>("exportStatusLabel");
            Ui.Until(() => status.Text == "Done!" || status.Text == "Conversion cancelled.", 60);
        }

        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// dcmqrscp with the repository's configuration (or another dcmtk server, such as storescp),
        /// storing in a scratch folder; killed on Dispose.
        /// </summary>
        sealed class Archive : IDisposable
        {
            public readonly string Folder = Path.Combine(Path.GetTempPath(), "m2d-net-" + Guid.NewGuid().ToString("N"));
            readonly string storage;
            readonly int port = FreePort();
            readonly Process process;

            public Server Server => new Server("127.0.0.1", port, "ARCHIVE", "Test archive");

            public Archive(string tool = "dcmqrscp")
            {
                storage = Directory.CreateDirectory(Path.Combine(Folder, "storage")).FullName;
                string config = null;
                for (DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); config == null; d = d.Parent)
                {
                    if (File.Exists(Path.Combine(d.FullName, "tests", "dcmqrscp.cfg"))) config = Path.Combine(d.FullName, "tests", "dcmqrscp.cfg");
                }
                process = Process.Start(new ProcessStartInfo(tool, tool == "dcmqrscp" ? "-c \"" + config + "\" +xy " + port : port.ToString()) { WorkingDirectory = storage, UseShellExecute = false });
                Ui.Until(() =>
                {
                    try { using (new TcpClient("127.0.0.1", port)) return true; }
                    catch (SocketException) { return false; }
                }, 10);
            }

            public void Store(params string[] files) => Tools.Run("storescu", "-xy -aec ARCHIVE 127.0.0.1 " + port + " \"" + string.Join("\" \"", files) + "\"");

            public string FindSeries(string study) => Tools.Run("findscu", "-v -S -aec ARCHIVE -k QueryRetrieveLevel=SERIES -k StudyInstanceUID=" + study
                + " -k SeriesInstanceUID -k SeriesNumber -k SeriesDescription 127.0.0.1 " + port);

            public string[] Files() => Directory.GetFiles(storage, "*.dcm");

            public void Dispose()
            {
                process.Kill();
                process.WaitForExit();
                Directory.Delete(Folder, true);
            }
        }
    }
}
