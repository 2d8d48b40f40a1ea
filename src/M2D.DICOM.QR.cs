/*
 * Runs a dialog that finds a patient's studies on the configured DICOM servers, lists the series
 * of a chosen study, and retrieves one instance of a chosen series into a local cache. The user's
 * actions drive it in order: Search first echoes every server and then sends a study C-FIND to
 * those that answered. A click on a study row sends a series C-FIND, a click on a series row sends
 * a C-MOVE, and Import reads the file that arrived. A nested store service listens on port 104
 * while the form is open and receives what the move sends. It hands the saved file's path back
 * through a static field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dicom;
using Dicom.Log;
using Dicom.Network;
using Dicom.Network.Client;
using System.IO;

namespace Media2DICOM
{
    public class FormDicomQR : Form
    {
        /// <summary>
        /// Store and echo service that the remote server connects to when it carries out the
        /// C-MOVE. Only the first C-STORE that a service object handles is written to disk.
        /// </summary>
        private class CStoreSCP : DicomService, IDicomServiceProvider, IDicomCStoreProvider, IDicomCEchoProvider
        {
            /// <summary>
            /// Transfer syntaxes accepted for verification (echo) contexts: uncompressed encodings
            /// only.
            /// </summary>
            private static readonly DicomTransferSyntax[] AcceptedTransferSyntaxes = new DicomTransferSyntax[]
            {
                DicomTransferSyntax.ExplicitVRLittleEndian,
                DicomTransferSyntax.ExplicitVRBigEndian,
                DicomTransferSyntax.ImplicitVRLittleEndian
            };

            /// <summary>
            /// Transfer syntaxes accepted for storage contexts. AcceptTransferSyntaxes takes the
            /// first syntax in this array that the sender also proposed, so lossless compressed
            /// encodings win over lossy ones, and lossy ones win over uncompressed ones.
            /// </summary>
            private static readonly DicomTransferSyntax[] AcceptedImageTransferSyntaxes = new DicomTransferSyntax[]
            {
                // Lossless
                DicomTransferSyntax.JPEGLSLossless,
                DicomTransferSyntax.JPEG2000Lossless,
                DicomTransferSyntax.JPEGProcess14SV1,
                DicomTransferSyntax.JPEGProcess14,
                DicomTransferSyntax.RLELossless,
                // Lossy
                DicomTransferSyntax.JPEGLSNearLossless, 
                DicomTransferSyntax.JPEG2000Lossy,
                DicomTransferSyntax.JPEGProcess1,
                DicomTransferSyntax.JPEGProcess2_4,
                // Uncompressed
                DicomTransferSyntax.ExplicitVRLittleEndian,
                DicomTransferSyntax.ExplicitVRBigEndian,
                DicomTransferSyntax.ImplicitVRLittleEndian};

            public CStoreSCP(INetworkStream stream, Encoding fallbackEncoding, Logger log): base(stream, fallbackEncoding, log)
            {
            }

            /// <summary>
            /// Counts the C-STORE requests this service object has handled; the value 0 marks the
            /// one request that is saved.
            /// </summary>
            private int responseCount = 0;

            public Task OnReceiveAssociationRequestAsync(DicomAssociation association)
            {
                // Contexts for verification and for storage SOP classes get a transfer syntax; any
                // other context is not answered in this loop. The association is accepted after
                // the loop in every case.
                foreach (var pc in association.PresentationContexts)
                {
                    if (pc.AbstractSyntax == DicomUID.Verification)
                        pc.AcceptTransferSyntaxes(AcceptedTransferSyntaxes);
                    else if (pc.AbstractSyntax.StorageCategory != DicomStorageCategory.None)
                        pc.AcceptTransferSyntaxes(AcceptedImageTransferSyntaxes);
                }
                return SendAssociationAcceptAsync(association);
            }
            public Task OnReceiveAssociationReleaseRequestAsync()
            {
                return SendAssociationReleaseResponseAsync();
            }

            public void OnReceiveAbort(DicomAbortSource source, DicomAbortReason reason)
            {
                //do nothing.
            }

            public void OnConnectionClosed(Exception exception)
            {
                //do nothing.
            }

            public DicomCStoreResponse OnCStoreRequest(DicomCStoreRequest request)
            {
                string s = (request.Dataset.GetSingleValue<string>(DicomTag.StudyInstanceUID));
                string name = request.SOPInstanceUID.UID;
                string root = Path.GetFullPath(M2D.Settings.dicomCache);
                string temp = Path.GetFullPath(Path.Combine(root, s));
                if (!IsInsideFolder(root, temp))
                {
                    return new DicomCStoreResponse(request, DicomStatus.ProcessingFailure);
                }
                string file = Path.GetFullPath(Path.Combine(temp, name) + ".dcm");
                if (!IsInsideFolder(temp, file))
                {
                    return new DicomCStoreResponse(request, DicomStatus.ProcessingFailure);
                }
                // The study folder is created only after both containment checks have passed.
                if (!Directory.Exists(temp))
                {
                    Directory.CreateDirectory(temp);
                }

                temp = file;

                // The first instance is saved and its path is published for ImportDicom_Click. Any
                // later request asks to abort the association, which leaves one instance per move.
                // Those later requests are still answered with Success.
                if (responseCount == 0)
                {
                    request.File.Save(temp);
                    dicomFilePath = temp;
                }
                else
                {
                    DicomAbortSource source = DicomAbortSource.ServiceUser;
                    DicomAbortReason reason = DicomAbortReason.NotSpecified;
                    SendAbortAsync(source, reason);
                }
                responseCount++;
                return new DicomCStoreResponse(request, DicomStatus.Success);
            }

            /// <summary>
            /// Returns true when the path equals the folder or starts with the folder plus a
            /// separator, ignoring case. Adding the separator matters: with folder "C:\cache",
            /// "C:\cache\a" passes but "C:\cache2\a" fails.
            /// </summary>
            private static bool IsInsideFolder(string folder, string path)
            {
                string prefix = folder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? folder : folder + Path.DirectorySeparatorChar;
                return string.Equals(path, folder, StringComparison.OrdinalIgnoreCase)
                    || path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
            }

            public void OnCStoreRequestException(string tempFileName, Exception e)
            {
                //Do nothing
            }
            /// <summary>
            /// Answers every echo with Success so the remote side can verify this listener.
            /// </summary>
            public DicomCEchoResponse OnCEchoRequest(DicomCEchoRequest request)
            {
                return new DicomCEchoResponse(request, DicomStatus.Success);
            }
        }

        /// <summary>
        /// Set by the grid clicks, so that a later click and the import can use the study and
        /// series chosen earlier.
        /// </summary>
        static Study activeStudy;
        static Series activeSeries;
        Server activeServer;

        /// <summary>
        /// Static so that the nested service, which holds no reference to the form, can set it. It
        /// stays null until an instance is saved, and File.Exists(null) returns false, so Import
        /// then shows the retry message.
        /// </summary>
        static string dicomFilePath = null;

        FormInitial form1;
        List<Study> studyResults = new List<Study>();
        List<Series> seriesResults = new List<Series>();
        List<Server> source;
        List<Server> ValidServers = new List<Server>();
        /// <summary>
        /// Outcome of the last C-MOVE. It is read by dataGrid2_CellClick to decide whether Import
        /// is enabled.
        /// </summary>
        bool requestFailed = false;
        DicomTag target = DicomTag.ReferringPhysicianName;

        public FormDicomQR(FormInitial form1, List<Server> source)
        {
            InitializeComponent();
            this.form1 = form1;
            this.source = source;
        }

        /// <summary>
        /// Reading DicomDictionary.Default creates the default dictionary now, before the first
        /// dataset is parsed. The listener started here is disposed in DicomQR_FormClosed by
        /// looking it up under the same port, so the two numbers must match.
        /// </summary>
        private void DicomQR_Load(object sender, EventArgs e)
        {
            _ = DicomDictionary.Default;
            DicomServer.Create<CStoreSCP>(104);
        }
        /// <summary>
        /// The move destination is this application's own AE title. The server must therefore map
        /// that title to this machine's listener, and it sends the instances over a separate
        /// association to the CStoreSCP.
        /// </summary>
        private async Task CMove(Study study, Series series)
        {

            DicomCMoveRequest request = new DicomCMoveRequest(M2D.Settings.client.aeTitle, study.instanceUID, series.id);
            DicomClient client = new DicomClient(study.server.ip, study.server.port,false, M2D.Settings.client.aeTitle, study.server.aeTitle);

            // Each move starts with the flag clear. A failure status sets it and a response
            // carrying a dataset clears it; any other response leaves it unchanged.
            requestFailed = false;
            request.OnResponseReceived = (DicomCMoveRequest rq, DicomCMoveResponse rp) =>
            {
                if (rp.Status.State == DicomState.Failure) { requestFailed = true; }
                else if (rp.HasDataset) { requestFailed = false; }
            };
            await client.AddRequestAsync(request);
            await client.SendAsync();
        }
        private async Task GetAllValues(Study study, Series series)
        {
            DicomCFindRequest request = DicomCFindRequest.CreateStudyQuery(null, null, null, study.accession);
            
            request.OnResponseReceived = (DicomCFindRequest rq, DicomCFindResponse rp) =>
            {
                if (rp.HasDataset)
                {
                    foreach(var item in rp.Dataset)
                    {
                    }
                }
            };

            DicomClient client = new DicomClient(study.server.ip, study.server.port, false, M2D.Settings.client.aeTitle, study.server.aeTitle);
            await client.AddRequestAsync(request);
            await client.SendAsync();

        }
        /// <summary>
        /// Servers are echoed one after another, and each one that answers is added to
        /// ValidServers. Only those servers are queried, and the studies they return are pooled in
        /// one list. ValidServers is cleared at the end so the next search echoes again. A server
        /// listed twice in the source list is added, and queried, twice.
        /// </summary>
        private async Task RequestStudy(string id)
        {
            foreach(Server server in source)
            {
                await ValidateServer(server);
            }
            seriesResults.Clear();
            studyResults.Clear();
            foreach (Server server in ValidServers)
            {
                // The typed text becomes the patient ID matching key of the study query.
                DicomCFindRequest request = DicomCFindRequest.CreateStudyQuery(id);
                int order = 0;
                
                request.OnResponseReceived = (DicomCFindRequest rq, DicomCFindResponse rp) =>
                {
                    if (rp.HasDataset)
                    {
                        // Each study keeps the server that returned it, so that the series query
                        // and the move go back to that same server.
                        Study study = new Study(rp.Dataset, server);
                        studyResults.Add(study);
                        order++;
                    }
                };
                DicomClient client = new DicomClient(server.ip, server.port, false, M2D.Settings.client.aeTitle, server.aeTitle);
                // A server that answered the echo may still refuse the query; it is reported as a
                // failed echo is, and the other servers are still searched.
                try
                {
                    await client.AddRequestAsync(request);
                    await client.SendAsync();
                }
                catch (Exception e)
                {
                    MessageBox.Show($"{e.Message}", $"Error connecting to {server.aeTitle} ({server.ip}:{server.port})", MessageBoxButtons.OK);
                }
            }
            ValidServers.Clear();
        }
        /// <summary>
        /// A server counts as valid only if an echo response arrives. A connection error shows a
        /// message box and leaves the server out. The status label is hidden again in both cases.
        /// </summary>
        private async Task ValidateServer(Server server)
        {
            try
            {
                searchInformation.Visible = true;
                searchInformation.Text = $"Checking: {server}...";
                DicomCEchoRequest request = new DicomCEchoRequest();

                request.OnResponseReceived = (DicomCEchoRequest rq, DicomCEchoResponse rp) => {
                    ValidServers.Add(server);
                };

                DicomClient client = new DicomClient(server.ip, server.port, false, M2D.Settings.client.aeTitle, server.aeTitle);
                await client.AddRequestAsync(request);
                await client.SendAsync();
            }
            catch(Exception e)
            {
                string caption = $"{e.Message}";
                string message = $"Error connecting to {server.aeTitle} ({server.ip}:{server.port})";
                MessageBox.Show(caption, message, MessageBoxButtons.OK);

            }
            searchInformation.Text = "";
            searchInformation.Visible = false;
        }
        /// <summary>
        /// Queries series by StudyInstanceUID on the study's own server. The new results replace
        /// the previous series list.
        /// </summary>
        private async Task RequestSeries(Study study)
        {
            seriesResults.Clear();
            Client connection = M2D.Settings.client;
            DicomCFindRequest request = DicomCFindRequest.CreateSeriesQuery(study.instanceUID);

            request.OnResponseReceived = (DicomCFindRequest rq, DicomCFindResponse rp) => {
                if (rp.HasDataset)
                {
                    Series series = new Series(study, rp.Dataset);
                    seriesResults.Add(series);
                }
            };
            DicomClient client = new DicomClient(study.server.ip, study.server.port, false, connection.aeTitle, study.server.aeTitle);
            await client.AddRequestAsync(request);
            await client.SendAsync();

        }

        /// <summary>
        /// Both buttons stay disabled while the search runs, so no second search can start and
        /// clear the result lists halfway through.
        /// </summary>
        private async void SearchButton_Click(object sender, EventArgs e)
        {
            seriesResultsGrid.DataSource = null;
            cancelButton.Enabled = false;
            searchButton.Enabled = false;
            await RequestStudy(mrnSearch.Text);
            DataTable table = new DataTable();
            table.Columns.Add("Patient Name", typeof(string));
            table.Columns.Add("Patient ID", typeof(string));
            table.Columns.Add("Date of Birth", typeof(string));
            table.Columns.Add("Study Date", typeof(string));
            table.Columns.Add("Study Time", typeof(string));
            table.Columns.Add("Description", typeof(string));
            table.Columns.Add("Accession no.", typeof(string));
            table.Columns.Add("DICOM Server", typeof(string));
            foreach(Study result in studyResults)
            {
                // Accession is the seventh column (index 6); dataGrid1_CellClick reads that index
                // to find the study again.
                table.Rows.Add(result.patientName, result.patientID, result.patientDOB, result.date, result.time, result.description, result.accession, result.server.aeTitle);
            }
            studyResultsGrid.DataSource = table;
            cancelButton.Enabled = true;
            searchButton.Enabled = true;
        }
        /// <summary>
        /// The row is mapped back to a study through the accession in cell 6. Find returns the
        /// first study with that accession, so when two servers report the same accession, the one
        /// listed first is used.
        /// </summary>
        private async void dataGrid1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (studyResultsGrid.SelectedCells.Count > 0)
            {
                importDicomButton.Enabled = false;
                string id = studyResultsGrid.SelectedCells[6].Value.ToString();
                activeStudy = studyResults.Find(x => x.accession == id);
                // A server that refuses or drops the series query is reported as in the study
                // search; the series found before it are listed.
                try
                {
                    await RequestSeries(activeStudy);
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"{ex.Message}", $"Error connecting to {activeStudy.server.aeTitle} ({activeStudy.server.ip}:{activeStudy.server.port})", MessageBoxButtons.OK);
                }
                DataTable table = new DataTable();
                table.Columns.Add("Number", typeof(string));
                table.Columns.Add("Description", typeof(string));
                table.Columns.Add("Modality", typeof(string));
                table.Columns.Add("Series Date", typeof(string));
                table.Columns.Add("Series Time", typeof(string));
                // ID is column index 5, which dataGrid2_CellClick reads to find the series.
                table.Columns.Add("ID", typeof(string));
                foreach (Series result in seriesResults)
                {
                    table.Rows.Add(result.number, result.description, result.modality, result.date, result.time, result.id);
                }
                seriesResultsGrid.DataSource = table;

                seriesResultsGrid.Update();
                seriesResultsGrid.Refresh();
                // Leaves no series row selected, so a series is chosen only by a click.
                seriesResultsGrid.ClearSelection();
            }
        }
        private async void dataGrid2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (seriesResultsGrid.SelectedCells.Count > 0)
            {
                statusLabel.Visible = true;
                importDicomButton.Enabled = false;
                // Cell 5 holds the series ID; Find returns the first series with that ID.
                string id = seriesResultsGrid.SelectedCells[5].Value.ToString();
                activeSeries = seriesResults.Find(x => x.id == id);
                // Kept so that ImportDicom_Click can pass the source server to the owning form.
                activeServer = activeStudy.server;

                // A move whose association is refused or dropped counts as a failed move.
                try
                {
                    await CMove(activeStudy, activeSeries);
                }
                catch (Exception)
                {
                    requestFailed = true;
                }

                // Import is enabled only if the move finished without a failure status and without
                // an exception.
                if (requestFailed == true)
                {
                    string caption = $"{"Unable to load study"}";
                    string message = $"Please confirm your client AE title and port settings are correct.";
                    MessageBox.Show(message, caption, MessageBoxButtons.OK);
                }
                else
                {
                    importDicomButton.Enabled = true;
                }
                statusLabel.Visible = false;
            }
        }
        /// <summary>
        /// The study and series are rebuilt from the saved file's own dataset and handed to the
        /// owning form together with the server they came from. A missing file keeps the dialog
        /// open with a message.
        /// </summary>
        private void ImportDicom_Click(object sender, EventArgs e)
        {
            if (File.Exists(dicomFilePath))
            {

                DicomDataset dataset = Dicom.DicomFile.Open(dicomFilePath).Dataset;
                Study study = new Study(dataset);
                Series series = new Series(study, dataset);

                form1.LoadDicom(study, series, activeServer);
                Close();
            }
            else
            {
                string caption = $"{"Unable to Download"}";
                string message = $"Please try importing the study and series again.";
                MessageBox.Show(message, caption, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Stops the listener that DicomQR_Load started, which frees the port for the next time the
        /// dialog opens.
        /// </summary>
        private void DicomQR_FormClosed(object sender, FormClosedEventArgs e)
        {
            DicomServer.GetInstance(104).Dispose();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events. The series grid answers CellMouseClick rather
        /// than CellClick. With ControlBox off, Cancel and a successful import are the ways to
        /// close the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            mrnSearch = new TextBox();
            searchButton = new Button();
            studyResultsGrid = new DataGridView();
            seriesResultsGrid = new DataGridView();
            ResultsBox = new GroupBox();
            importDicomButton = new Button();
            cancelButton = new Button();
            searchInformation = new Label();
            statusLabel = new Label();
            mrnLabel = new Label();
            studyBindingSource = new BindingSource(components);
            ((ISupportInitialize)studyResultsGrid).BeginInit();
            ((ISupportInitialize)seriesResultsGrid).BeginInit();
            ResultsBox.SuspendLayout();
            ((ISupportInitialize)studyBindingSource).BeginInit();
            SuspendLayout();
            // 
            // mrnSearch
            // 
            mrnSearch.Location = new Point(92, 19);
            mrnSearch.Name = "mrnSearch";
            mrnSearch.Size = new Size(155, 20);
            mrnSearch.TabIndex = 1;
            // 
            // searchButton
            // 
            searchButton.Location = new Point(253, 19);
            searchButton.Name = "searchButton";
            searchButton.Size = new Size(75, 20);
            searchButton.TabIndex = 2;
            searchButton.Text = "Search";
            searchButton.UseVisualStyleBackColor = true;
            searchButton.Click += new EventHandler(SearchButton_Click);
            // 
            // studyResultsGrid
            // 
            studyResultsGrid.AllowUserToAddRows = false;
            studyResultsGrid.AllowUserToDeleteRows = false;
            studyResultsGrid.AllowUserToResizeRows = false;
            studyResultsGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            studyResultsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            studyResultsGrid.Location = new Point(6, 19);
            studyResultsGrid.MultiSelect = false;
            studyResultsGrid.Name = "studyResultsGrid";
            studyResultsGrid.ReadOnly = true;
            studyResultsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            studyResultsGrid.Size = new Size(834, 255);
            studyResultsGrid.TabIndex = 3;
            studyResultsGrid.CellClick += new DataGridViewCellEventHandler(dataGrid1_CellClick);
            // 
            // seriesResultsGrid
            // 
            seriesResultsGrid.AllowUserToAddRows = false;
            seriesResultsGrid.AllowUserToDeleteRows = false;
            seriesResultsGrid.AllowUserToResizeRows = false;
            seriesResultsGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            seriesResultsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            seriesResultsGrid.Location = new Point(6, 287);
            seriesResultsGrid.MultiSelect = false;
            seriesResultsGrid.Name = "seriesResultsGrid";
            seriesResultsGrid.ReadOnly = true;
            seriesResultsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            seriesResultsGrid.Size = new Size(834, 179);
            seriesResultsGrid.TabIndex = 4;
            // Mono raises CellClick before it selects the clicked row, CellMouseClick after it.
            seriesResultsGrid.CellMouseClick += (s, e) => dataGrid2_CellClick(s, new DataGridViewCellEventArgs(e.ColumnIndex, e.RowIndex));
            // 
            // ResultsBox
            // 
            ResultsBox.Controls.Add(studyResultsGrid);
            ResultsBox.Controls.Add(seriesResultsGrid);
            ResultsBox.Location = new Point(13, 55);
            ResultsBox.Name = "ResultsBox";
            ResultsBox.Size = new Size(846, 475);
            ResultsBox.TabIndex = 5;
            ResultsBox.TabStop = false;
            ResultsBox.Text = "Results";
            // 
            // importDicomButton
            // 
            importDicomButton.Enabled = false;
            importDicomButton.Location = new Point(535, 537);
            importDicomButton.Name = "importDicomButton";
            importDicomButton.Size = new Size(156, 33);
            importDicomButton.TabIndex = 6;
            importDicomButton.Text = "Import DICOM Information";
            importDicomButton.UseVisualStyleBackColor = true;
            importDicomButton.Click += new EventHandler(ImportDicom_Click);
            // 
            // cancelButton
            // 
            cancelButton.Location = new Point(703, 536);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(156, 33);
            cancelButton.TabIndex = 7;
            cancelButton.Text = "Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new EventHandler(cancelButton_Click);
            // 
            // searchInformation
            // 
            searchInformation.AutoSize = true;
            searchInformation.Location = new Point(343, 22);
            searchInformation.Name = "searchInformation";
            searchInformation.Size = new Size(64, 13);
            searchInformation.TabIndex = 8;
            searchInformation.Text = "Searching...";
            searchInformation.Visible = false;
            // 
            // statusLabel
            // 
            statusLabel.AutoSize = true;
            statusLabel.Location = new Point(348, 547);
            statusLabel.Name = "statusLabel";
            statusLabel.Size = new Size(174, 13);
            statusLabel.TabIndex = 9;
            statusLabel.Text = "Pulling information from the server...";
            statusLabel.Visible = false;
            // 
            // mrnLabel
            // 
            mrnLabel.AutoSize = true;
            mrnLabel.Location = new Point(15, 22);
            mrnLabel.Name = "mrnLabel";
            mrnLabel.Size = new Size(71, 13);
            mrnLabel.TabIndex = 10;
            mrnLabel.Text = "Patient MRN:";
            // 
            // studyBindingSource
            // 
            studyBindingSource.DataSource = typeof(Study);
            // 
            // FormDicomQR
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(871, 582);
            ControlBox = false;
            Controls.Add(mrnLabel);
            Controls.Add(statusLabel);
            Controls.Add(searchInformation);
            Controls.Add(cancelButton);
            Controls.Add(importDicomButton);
            Controls.Add(ResultsBox);
            Controls.Add(searchButton);
            Controls.Add(mrnSearch);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "FormDicomQR";
            StartPosition = FormStartPosition.CenterParent;
            Text = "DICOM Query / Retrieve";
            FormClosed += new FormClosedEventHandler(DicomQR_FormClosed);
            Load += new EventHandler(DicomQR_Load);
            ((ISupportInitialize)studyResultsGrid).EndInit();
            ((ISupportInitialize)seriesResultsGrid).EndInit();
            ResultsBox.ResumeLayout(false);
            ((ISupportInitialize)studyBindingSource).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private IContainer components;
        private TextBox mrnSearch;
        private Button searchButton;
        private BindingSource studyBindingSource;
        private DataGridView studyResultsGrid;
        private DataGridView seriesResultsGrid;
        private GroupBox ResultsBox;
        private Button importDicomButton;
        private Button cancelButton;
        private Label searchInformation;
        private Label statusLabel;
        private Label mrnLabel;
    }
}
