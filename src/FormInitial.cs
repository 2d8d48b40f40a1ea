using Accord.Video.FFMPEG;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Drawing;
using Dicom;
using System.Drawing.Imaging;
using System.Threading.Tasks;
using Dicom.Network;
using Dicom.Network.Client;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Linq;

namespace Media2DICOM
{
    /// <summary>
    /// Form for accessing core converter and DICOM functions.
    /// </summary>
    public partial class FormInitial : System.Windows.Forms.Form
    {

        /// <summary>
        /// Keys are the labels shown in the syntax dropdown once it is bound, and also the lookup
        /// keys in CompressionDropdown_SelectedIndexChanged. Changing a key changes both.
        /// </summary>
        private Dictionary<string, DicomTransferSyntax> image_syntaxes = new Dictionary<string, DicomTransferSyntax>
        {
            {"JPEG Baseline (Process 1)",  DicomTransferSyntax.JPEGProcess1},

            {"JPEG Lossless, Non-Hierarchical, First-Order Prediction", DicomTransferSyntax.JPEGProcess14SV1 },

            { "JPEG Lossless, Non-Hierarchical (Process 14)", DicomTransferSyntax.JPEGProcess14 },

            { "JPEG Extended (Process 2 & 4)", DicomTransferSyntax.JPEGProcess2_4 }

        };

        /// <summary>
        /// Models are only offered implicit VR little endian.
        /// </summary>
        private Dictionary<string, DicomTransferSyntax> model_syntaxes = new Dictionary<string, DicomTransferSyntax>()
        {
            {"Implicit VR Little Endian",  DicomTransferSyntax.ImplicitVRLittleEndian}
        };

        #region Private Variables

        private string dicomPath;

        /// <summary>
        /// Mirrors the export series description field and is checked against 64 characters at
        /// save. The designer sets the field text before TextChanged is attached, so this stays
        /// null until the field changes or LoadDicom runs.
        /// </summary>
        private static string seriesDescription;
        private List<Bitmap> GeneratedFrames = new List<Bitmap>();

        private Accord.Video.FFMPEG.VideoFileReader videoReader;

        /// <summary>
        /// Zero-based preview index; the label shows it plus one.
        /// </summary>
        private int currentFrame;
        private bool isPlaying;
        private bool isScrubbing;

        /// <summary>
        /// Slider positions are fractions of this value, which matches the range slider's Max set
        /// in the designer. Changing one without the other shifts every time and frame calculation.
        /// </summary>
        private int maxRange = 1000000;
        /// <summary>
        /// Despite the names, these hold frame positions: the slider fraction times frame_count.
        /// </summary>
        private float maxFrameTime;
        private float minFrameTime;

        private Point startPoint;
        private Point endPoint;
        private int deltaPoint;

        /// <summary>
        /// Flipped by each click on the Create Frames button.
        /// </summary>
        private bool creatingFrames = false;
        private bool instanceRunning = false;
        private bool fileOkWired = false;

        /// <summary>
        /// Set once frames exist or the edit step is complete, so the nav returns to the edited
        /// state.
        /// </summary>
        private bool media_edited = false;
        #endregion

        #region Form Setup
        /// <summary>
        /// Initial form setup.
        /// </summary>
        public FormInitial()
        {
            // Set up the designer's components
            InitializeComponent();

            // Output the location of the .json file
            Console.WriteLine(M2D.ConfigPath);
        }

        // Set the state of the form on initial load
        private void Form1_Load(object sender, EventArgs e)
        {
            // The process id is stored as this instance's id before any settings or caches are
            // touched.
            M2D.InstanceID = Process.GetCurrentProcess().Id;

            // FlatButtons with a fixed 0x1 item size collapses the tab strip. Pages then change
            // only through ChangeTab, driven by the nav panel and SetState.
            tabControl.Appearance = TabAppearance.FlatButtons;
            tabControl.ItemSize = new Size(0, 1);
            tabControl.SizeMode = TabSizeMode.Fixed;
            // Hides the player's own controls. Playback, seeking and volume go through this form's
            // button, range slider and volume trackbar.
            videoPlayer.uiMode = "none";
            videoPlayer.settings.autoStart = false;
            // Starts muted. The volume trackbar runs from 0 to 5 and its value is passed straight
            // to the player.
            videoPlayer.settings.volume = 0;
            // Required for CancelAsync in videoProcessButton_Click; without it, CancelAsync throws
            // InvalidOperationException.
            frameGeneratorBGWorker.WorkerSupportsCancellation = true;

            // Clear text fields
            ClearAllFields();

            // Set default button displays for video preview and full export
            exportSyntaxDropdown.SelectedIndex = 0;
            // Matches index 0 of the syntax list set just above.
            Converter.currentSyntax = DicomTransferSyntax.JPEGProcess1;

            // The hidden panels mark the timeline ends. With the designer positions 63 and 351,
            // deltaPoint is 288 px.
            startPoint = panel1.Location;
            endPoint = panel2.Location;
            deltaPoint = Math.Abs(endPoint.X - startPoint.X);

            // Settings must load before the cache directories are created, since their paths come
            // from the settings.
            LoadSettings();
            Directory.CreateDirectory(M2D.Settings.dicomCache);
            Directory.CreateDirectory(M2D.Settings.assetCache);

            // Binding replaces the designer's unit items with the FileUnit values. Index 2 is the
            // third enum member, so reordering FileUnit changes the default.
            MeasurementComboBox.DataSource = Enum.GetValues(typeof(FileUnit));
            MeasurementComboBox.SelectedIndex = 2;
        }

        private void ClearAllFields()
        {
            // to DICOM
            dicomImportLabel.Text = "";

            // export
            exportStatusLabel.Text = "";

            // imported DICOM
            importedPatientNameField.Text = "";
            importedMRNField.Text = "";
            importedInstitutionNameField.Text = "";
        }

        /// <summary>
        /// Loads the saved settings, or creates default settings if none are saved.
        /// </summary>
        private void LoadSettings()
        {
            if (File.Exists(M2D.ConfigPath))
            {
                // FileShare.ReadWrite lets the file be read while another process has it open for
                // writing.
                // The using block closes the file also when the JSON cannot be read.
                using (StreamReader reader = new StreamReader(File.Open(M2D.ConfigPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    Settings settings = JsonConvert.DeserializeObject<Settings>(reader.ReadToEnd());
                    reader.Close();
                    M2D.Settings = settings;
                }
            }
            else
            {
                Directory.CreateDirectory(M2D.AppDataPath);
                // Defaults match the designer values: warn at 256 MB, refuse above 4000 MB, series
                // number 899.
                M2D.Settings = new Settings(new Client(), M2D.AppDataPath, 256, 4000, 899);
            }
            clientAEField.Text = M2D.Settings.client.aeTitle;
            clientPortField.Text = M2D.Settings.client.port.ToString();
            outputField.Text = M2D.Settings.exportPath;
            // NumericUpDown throws if a saved value is outside its range: 0-4000 for the warning,
            // 0-5000 for the limit.
            warningSizeField.Value = M2D.Settings.uploadWarning;
            limitSizeField.Value = M2D.Settings.uploadLimit;
            exportSeriesNumberField.Text = M2D.Settings.seriesNumber.ToString();
        }
        #endregion

        #region Tabbed Interface Events
        /// <summary>
        /// Imports a video to allow it to be converted.
        /// </summary>
        private void importVideo(object sender, EventArgs e)
        {
            // If the first file is a video and others are selected too, OK is cancelled and the
            // dialog stays open for a new choice. The check is wired on the first import only.
            if (!fileOkWired) openVideoFileDialog.FileOk += (s, m) =>
            {
                if (!(s is OpenFileDialog)) return;
                if (Files.GetFileType(openVideoFileDialog.FileName) == FileType.video && openVideoFileDialog.FileNames.Length > 1)
                {
                    System.Windows.Forms.MessageBox.Show("Please select only one video file.");
                    m.Cancel = true;
                }
            };
            fileOkWired = true;
            DialogResult picked = openVideoFileDialog.ShowDialog();
            
            // A cancelled dialog keeps the names picked before, so its result is what tells.
            if (picked != DialogResult.OK || openVideoFileDialog.FileNames.Length == 0) return; // Dialog was canceled, return early
            if (openVideoFileDialog.FileNames.Length > 999) return; // Cannot handle more than 999 files.


            for (int i = 0; i < openVideoFileDialog.FileNames.Length; i++)
            {
                string path = openVideoFileDialog.FileNames[i];
                FileType type = Files.GetFileType(path);
                FileFormat format = Files.GetFileFormat(path);
                switch (type)
                {
                    case FileType.video:
                        Project.assets.Add(new Video(path));
                        break;
                    case FileType.model:
                        if (format == FileFormat.obj)
                        {
                            Project.assets.Add(new OBJ(path));
                        }
                        else
                        {
                            Project.assets.Add(new STL(path));
                        }
                        break;
                    case FileType.image:
                        Project.assets.Add(new Image(path));
                        break;
                    default:
                        // The constructor shows the "Incorrect MIME Type" warning; the file is left out.
                        new Asset(path);
                        break;
                }
            } 
            if (Project.assets.Count == 0) return; // Every file was refused

            // The first asset decides the flow. Models go to the model grid, images skip editing,
            // and only a video continues below.
            if (Project.assets[0].file_type == FileType.model)
            {
                nextFrameButton.Visible = false;
                previousFrameButton.Visible = false;

                BindingSource source1 = new BindingSource(new List<Model>(), "");
                foreach (Asset m in Project.assets) {
                    source1.Add(m);
                }
                
                // Models need no frame extraction, so they count as edited at once. The grid is
                // built once its tab shows, since showing it rebuilds the columns under Mono.
                SetState(UI.States.EditedMedia);
                BuildGrid();
                return;
            }
            else if (Project.asset.file_type == FileType.image)
            {
                SetState(UI.States.SkipEditing);
                return;
            }


            // autoStart is off, so loading the URL does not start playback.
            videoPlayer.URL = Project.asset.source_path;
            // Changing the value raises SampleRateField_ValueChanged, which sets sample_rate.
            sampleRateField.Value = 3;
            
            frameRateField.Text = Project.video.frame_rate.ToString();
            FrameToTimeStamp(StartTimeField, 0);
            FrameToTimeStamp(endTimeLabel, Project.video.duration);
            FrameToTimeStamp(totalTimeLabel, Project.video.duration);
            FrameToTimeStamp(runtimeField, Project.video.duration);
            selectionRangeSlider1.Value = 0;
            selectionRangeSlider1.SelectedMin = 0;
            selectionRangeSlider1.SelectedMax = maxRange;
            startTimeSlider.Location = new Point(startPoint.X, startTimeSlider.Location.Y);
            endTimeSlider.Location = new Point(endPoint.X, endTimeSlider.Location.Y);
            // Slider value to frame is value * frame_count / maxRange. With the value just set to
            // 0, this is frame 0.
            int currentFrame = (int)((float)selectionRangeSlider1.Value * (float)Project.video.frame_count / maxRange);
            FrameToTimeStamp(currentTimeLabel, currentFrame);
            
            SetState(UI.States.EditMedia);
            UpdateEstimate();
        }
        

        /// <summary>
        /// Imports a DICOM file to use as a Study/Series reference.
        /// </summary>
        private void openReferenceDicom(object sender, EventArgs e)
        {
            // Open a dialog
            openDicomDialog.ShowDialog();

            // If dialog was canceled, return early
            if (openDicomDialog.FileName == "") return;

            // Validated before any state changes, so an invalid file leaves the current reference
            // in place.
            if (!Files.ValidateDICOM(openDicomDialog.FileName))
            {
                System.Windows.Forms.MessageBox.Show("Not a valid DICOM file.", "Invalid DICOM", MessageBoxButtons.OK);
                return;
            }

            // Controls stay locked while the file is parsed; LoadDicom moves to LoadedDICOM.
            SetState(UI.States.Loading);
            dicomPath = openDicomDialog.FileName;
            dicomImportLabel.Text = dicomPath;

            DicomDataset dicomLoaded = DicomFile.Open(dicomPath).Dataset;
            Study study = new Study(dicomLoaded);
            Series series = new Series(study, dicomLoaded);
            LoadDicom(study, series);
            SetState(UI.States.LoadedDICOM);
        }
        #endregion

        #region MAIN2
        /// <summary>
        /// Navigation interface between tabs.
        /// </summary>
        private void navButtonClick(object sender, EventArgs e)
        {
            Dictionary<System.Windows.Forms.Button, UI.States> currentTab = new Dictionary<System.Windows.Forms.Button, UI.States>{
                { importVideoButton, UI.States.AssetSelection },
                { editVideoButton, UI.States.EditMedia},
                { addDicomButton, UI.States.LoadDICOM},
                { exportButton, UI.States.ExportDICOM},
                {settingsButton, UI.States.Settings }
            };
            System.Windows.Forms.Button btn = sender as System.Windows.Forms.Button;

            // EditMedia and LoadDICOM would disable later steps again, so a finished edit or a
            // paired reference returns to its completed state instead.
            if (media_edited && btn == editVideoButton)
            {
                SetState(UI.States.EditedMedia);
                return;
            } else if (Project.dicom_paired && btn == addDicomButton)
            {
                SetState(UI.States.LoadedDICOM);
                return;
            }
            // Import Media maps to AssetSelection, which resets the whole project and instance
            // cache.
            SetState(currentTab[btn]);
        }

        private void navButtonMouseEnter(object sender, EventArgs e)
        {
            (sender as Button).ForeColor = SystemColors.InfoText;
        }

        private void navButtonMouseLeave(object sender, EventArgs e)
        {
            (sender as Button).ForeColor = SystemColors.ScrollBar;
        }
        #endregion
        #region Closing Event
        /// <summary>
        /// Clears the temporary directory upon program completion.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Save settings
            M2D.Settings.Save();

            // The directory must exist before the instance cache is cleared. Settings are saved
            // first.
            Directory.CreateDirectory(M2D.Settings.instanceCacheDirectory);
            DirectoryInfo directory = new DirectoryInfo(M2D.Settings.instanceCacheDirectory);
            M2D.ClearInstanceCache();// clear this instance only
        }
        #endregion

        #region MODEL EDIT

        private void button1_Click(object sender, EventArgs e)
        {
            if (modelColor.ShowDialog() == DialogResult.OK)
            {
                Color selectedColor = modelColor.Color;
                button1.BackColor = selectedColor;
                // Each asset is cast to Model, so these global settings assume every asset is a
                // model.
                foreach (Model m in Project.assets)
                {
                    m.color = selectedColor;
                }
                Converter.RGBtoLab(selectedColor.R, selectedColor.G, selectedColor.B);
                UpdateGrid();
            }
        }

        private void MeasurementComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            FileUnit val;
            // If parsing fails, val keeps the FileUnit default value.
            Enum.TryParse<FileUnit>(MeasurementComboBox.SelectedValue.ToString(), out val);
            foreach (Model m in Project.assets)
            {
                m.unit = val;
            }
            UpdateGrid();
        }

        private void modelMirrorCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Model m in Project.assets)
            {
                m.mirrored = modelMirrorCheckbox.Checked;
            }
            UpdateGrid();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Model m in Project.assets)
            {
                m.modified = checkBox1.Checked;
            }
            UpdateGrid();
        }

        private void exportRGBCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Model m in Project.assets)
            {
                m.include_rgb = exportRGBCheckbox.Checked;
            }
            UpdateGrid();
        }

        private void modelAnnotationCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Model m in Project.assets)
            {
                m.burned_annotation = modelAnnotationCheckbox.Checked;
            }
            UpdateGrid();
        }

        private void opacityTextBox_TextChanged(object sender, EventArgs e)
        {
            // Setting Text below raises TextChanged again, so every rewrite passes through this
            // handler once more. The rewritten values are stable, which ends the recursion.
            if (opacityTextBox.Text.Where(x => x == '.').Count() > 1)
            {
                // The re-entered pass sees a two-character text ending in a dot and returns, so
                // "0." stays in the box.
                opacityTextBox.Text = "0.";
                opacityTextBox.SelectionStart = opacityTextBox.Text.Length;
            }
            if (opacityTextBox.Text.Length < 1)
            {
                string text = "0";
                opacityTextBox.Text = text;
            }
            if (opacityTextBox.Text.Length == 1 && opacityTextBox.Text[0] == '.')
            {
                opacityTextBox.Text = "0.";
                opacityTextBox.SelectionStart = opacityTextBox.Text.Length;
            }
            // A digit and the point, such as "0.", is left as typed and not read until the next key.
            if (opacityTextBox.Text.Length == 2 && opacityTextBox.Text[1] == '.') return;
            // Read with the point that the key filter allows, whatever the culture; pasted text
            // that is no number (NaN too) becomes 0.
            float number;
            bool in_range = float.TryParse(opacityTextBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) && number >= 0 && number <= 1;

            // Opacity is clamped to 0-1, so "1.5" becomes "1".
            if (number > 1)
            {
                number = 1;
            }
            else if (number < 0 || float.IsNaN(number))
            {
                number = 0;
            }
            // A value in range stays as typed, so the zero of "0.0" on the way to "0.05" is kept.
            if (!in_range) opacityTextBox.Text = number.ToString(CultureInfo.InvariantCulture);
            // Rewriting Text moves the caret to the start, so it is put back at the end.
            opacityTextBox.SelectionStart = opacityTextBox.Text.Length;
            opacityTextBox.SelectionLength = 0;
           
            foreach (Model m in Project.assets)
            {
                m.opacity = number;
            }
            UpdateGrid();
        }

        public void UpdateGrid()
        {
            modelAssetGrid.Refresh();
            for (int i = 0; i < modelAssetGrid.Rows.Count; i++)
            {
                Model m = (Model)Project.assets[i];
                // Rows are matched to Project.assets by index, which relies on BuildGrid binding
                // them in list order. Matching fore and back colors make the cell a plain swatch.
                modelAssetGrid.Rows[i].Cells["color"].Style.ForeColor = m.color;
                modelAssetGrid.Rows[i].Cells["color"].Style.BackColor = m.color;
            }
        }
        public void BuildGrid()
        {
            BindingSource source1 = new BindingSource(new List<Model>(), "");
            foreach (Asset m in Project.assets)
            {
                source1.Add(m);
            }
            modelAssetGrid.DataSource = source1;
            // Column names are the bound asset's property names (Mono names them by display name,
            // so they are set here, keeping the header). The indexer returns null for a missing
            // name, so renaming a property breaks these lines.
            foreach (DataGridViewColumn c in modelAssetGrid.Columns)
            {
                string header = c.HeaderText;
                c.Name = c.DataPropertyName;
                c.HeaderText = header;
            }
            modelAssetGrid.Columns["file_name"].DisplayIndex=0;
            modelAssetGrid.Columns["burned_annotation"].DisplayIndex=4;
            modelAssetGrid.Columns["file_name"].Width=100;
            modelAssetGrid.Columns["mirrored"].Width=55; 
            modelAssetGrid.Columns["modified"].Width=55;
            modelAssetGrid.Columns["burned_annotation"].Width=60;
            modelAssetGrid.Columns["include_rgb"].Visible = false;
            modelAssetGrid.Columns["opacity"].Width = 50;
            modelAssetGrid.Columns["color"].Width=60;
            modelAssetGrid.Columns["directory"].Visible = false;
            modelAssetGrid.Columns["file_type"].Visible = false;
            modelAssetGrid.Columns["source_path"].Visible = false;
            modelAssetGrid.Columns["unit"].Width = 30;
            modelAssetGrid.Columns["file_format"].Visible = false;
            modelAssetGrid.Columns["output_path"].Visible = false;
            modelAssetGrid.Columns["color_cie_lab"].Visible = false;
            modelAssetGrid.Columns["mime_type"].Visible = false;
            UpdateGrid();

        }

        private void opacityTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, the decimal point and backspace reach the text; TextChanged does the
            // remaining checks.
            if (! ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == (char)Keys.Back || e.KeyChar == '.'))
            {
                e.Handled = true;
                return;
            }
        }

        private void licensesButton_Click(object sender, EventArgs e)
        {
            FormLicenses popup = new FormLicenses();
            popup.ShowDialog();
        }
        #endregion

        private void NextFrameButton_Click(object sender, EventArgs e)
        {
            currentFrame = currentFrame + 1;
            // Wraps to the first preview after the last one.
            if (currentFrame > Project.image_previews.Count - 1)
            {
                currentFrameLabel.Text = Project.image_previews.Count.ToString();
                currentFrame = 0;
            }
            previewFrameBox.ImageLocation = Project.image_previews[currentFrame];
            currentFrameLabel.Text = (currentFrame + 1).ToString();
        }

        private void SelectedServer(object sender, EventArgs e)
        {
            // With no ValueMember set, SelectedValue is the bound Server itself. The choice is
            // stored in settings for the next export.
            Server selected = exportOutputDropdown.SelectedValue as Server;
            M2D.Settings.selectedServer = selected;
        }

        private void CreateExportList()
        {
            BindingSource source = new BindingSource();
            // Placeholder entry for saving to disk; saveButton_Click detects it by these exact
            // values.
            Server local = new Server("0", 0, "Local", "Save locally on this computer.");
            source.Add(local);
            foreach (Server s in M2D.Settings.servers)
            {
                source.Add(s);
            }
            exportOutputDropdown.DataSource = source;
            // The remembered server is reselected if possible. Any failure falls back to Local at
            // index 0.
            if (M2D.Settings.selectedServer == null || !M2D.Settings.selectedServer.Equals(local))
            {
                // Try to select the server, if it's been selected before
                try
                {
                    if (M2D.Settings.selectedServer != null)
                    {
                        exportOutputDropdown.SelectedItem = M2D.Settings.selectedServer;
                    }
                    else
                    {
                        exportOutputDropdown.SelectedIndex = 0;
                    }
                }
                catch (Exception)
                {
                    exportOutputDropdown.SelectedIndex = 0;
                }
            }
            else
            {
                exportOutputDropdown.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Creates a dropdown with the globally designated compression techniques.
        /// </summary>
        private void CreateCompressionDropdownList()
        {
            // The dropdown is bound to the dictionary matching the asset type, and the selected
            // key is looked up in that same dictionary.
            if (Project.asset.file_type == FileType.model)
            {
                exportSyntaxDropdown.DataSource = model_syntaxes.Keys.ToList();
                return;
            }
            exportSyntaxDropdown.DataSource = image_syntaxes.Keys.ToList();
        }

        private void PreviousFrameButton_Click(object sender, EventArgs e)
        {
            currentFrame = currentFrame - 1;
            // Wraps to the last preview before the first one.
            if (currentFrame < 0)
            {
                currentFrame = Project.image_previews.Count - 1;
            }
            previewFrameBox.ImageLocation = Project.image_previews[currentFrame];
            currentFrameLabel.Text = (currentFrame + 1).ToString();
        }

        private void CompressionDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Do nothing if we don't have a selected asset
            if (Project.asset == null) return;
            if(Project.asset.file_type == FileType.model)
            {
                Converter.currentSyntax = model_syntaxes[exportSyntaxDropdown.SelectedValue.ToString()];
                return;
            }
            Converter.currentSyntax = image_syntaxes[exportSyntaxDropdown.SelectedValue.ToString()];
        }

        private void SeriesDescriptionField_TextChanged(object sender, EventArgs e)
        {
            string text = exportSeriesDescriptionField.Text;
            // Backslash separates multiple values in DICOM text, so it is stripped from the
            // description. Rewriting Text raises this handler once more, and that pass finds none.
            if (text.Contains("\\"))
            {
                text = text.Replace("\\", "");
                exportSeriesDescriptionField.Text = text;
            }

            series_description_count.Text = text.Length.ToString();
            seriesDescription = text;
        }

        private async void SaveRemote(Server server)
        {
            // Each asset is converted to an indexed cache file (for example dicomCache +
            // "0cache.dcm"), checked against the size settings, then sent. The cache files are
            // deleted once all uploads finish.
            for (int i = 0; i < Project.assets.Count; i++)
            {
                // Save the path
                string savePath = M2D.Settings.dicomCache + i.ToString() + "cache.dcm";

                // Write to it
                SetState(UI.States.Loading);
                exportStatusLabel.Text = "Exporting media...";
                // The lambda reads i, but the await completes before the loop advances, so each
                // conversion sees its own index.
                await Task.Run(() =>
                {
                    Converter.CreateDicom(Project.assets[i], savePath, Active.study, Active.series, exportSeriesDescriptionField.Text, exportAccessionNumberField.Text);
                });

                // Calculate the size of the DICOM, in MB
                int size = (int)(new FileInfo(savePath).Length / 1000000);

                // Check against the warning limit
                if (size > M2D.Settings.uploadWarning)
                {
                    // Sizes are whole MB by integer division, so 1,999,999 bytes counts as 1. The
                    // hard limit is checked only once the warning level is passed; the settings
                    // fields allow a warning up to 4000 and a limit up to 5000.
                    if (size > M2D.Settings.uploadLimit
                        && System.Windows.Forms.MessageBox.Show(string.Format($"This DICOM's file size is {size} MB. This exceeds your limit of {M2D.Settings.uploadLimit} MB. The upload will be cancelled.", size, M2D.Settings.uploadLimit), "Warning: File size exceeded", MessageBoxButtons.OK) == DialogResult.OK)
                    {
                        exportStatusLabel.Text = "Conversion cancelled.";
                        File.Delete(savePath);
                        SetState(UI.States.LoadedDICOM);
                        SetState(UI.States.ExportDICOM);
                        return;
                    }
                    else if (System.Windows.Forms.MessageBox.Show(string.Format($"This DICOM's file size is {size} MB. This exceeds your warning level of {M2D.Settings.uploadWarning} MB. Do you wish to continue?", size, M2D.Settings.uploadWarning), "Warning: File size exceeded", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        exportStatusLabel.Text = "Conversion cancelled.";
                        File.Delete(savePath);
                        SetState(UI.States.LoadedDICOM);
                        SetState(UI.States.ExportDICOM);
                        return;
                    }
                }

                // Perform the upload. A server that cannot be reached or refuses the association
                // ends the export as a declined warning does.
                try
                {
                    await CStore(server, savePath);
                }
                catch (Exception e)
                {
                    System.Windows.Forms.MessageBox.Show($"{e.Message}", $"Error connecting to {server.aeTitle} ({server.ip}:{server.port})", MessageBoxButtons.OK);
                    exportStatusLabel.Text = "Conversion cancelled.";
                    File.Delete(savePath);
                    SetState(UI.States.LoadedDICOM);
                    SetState(UI.States.ExportDICOM);
                    return;
                }
            }
            exportStatusLabel.Text = "Done!";
            exportStatus.BackColor = System.Drawing.Color.SeaGreen;
            SetState(UI.States.ExportedDICOM);

            // Clear the temp directory
            for (int i = 0; i < Project.assets.Count; i++)
            {
                // Removes each asset's cache file after all uploads.
                File.Delete(M2D.Settings.dicomCache + i.ToString() + "cache.dcm");
            }
        }

        /// <summary>
        /// fo-dicom client without TLS. The calling AE is this client's title and the called AE is
        /// the target server's.
        /// </summary>
        private async Task CStore(Server targetServer, string file)
        {
            // Create the client
            DicomClient client = new DicomClient(targetServer.ip, targetServer.port, false, M2D.Settings.client.aeTitle, targetServer.aeTitle);

            // Add the C-Store request
            await client.AddRequestAsync(new DicomCStoreRequest(file));

            // Send over
            await client.SendAsync();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // DICOM limits a Long String such as Series Description to 64 characters. The text box
            // allows 256, so the limit is enforced here.
            if (seriesDescription.Length > 64)
            {
                System.Windows.Forms.MessageBox.Show("Series description exceeds the 64 character limit. Please shorten the description before trying again.", "Warning: Series description is too long", MessageBoxButtons.OK);
                return;
            }
            // Decide what to do with the DICOM once it's created
            Server selectedServer = exportOutputDropdown.SelectedValue as Server;
            // Default option is to store in directory
            if (selectedServer.ip == "0" && selectedServer.port == 0 && selectedServer.aeTitle == "Local")
            {
                // The Local entry is recognized by the ip "0", port 0 and AE "Local" set in
                // CreateExportList. The two places must stay in step.
                SaveLocal();
                return;
            }
            // Selected server? CStore
            SaveRemote(selectedServer);
        }

        private async void SaveLocal()
        {
            int i = 1;
            bool cancelled = false;
            if (System.Windows.Forms.MessageBox.Show("You are about to save the file locally, making the patient information visible to anyone who has access to the exported DICOM on this computer.\n\nDo you wish to continue?", "Warning: Saving file locally", MessageBoxButtons.YesNo) == DialogResult.No) return;
            // Every output path is chosen before any conversion runs. Cancelling one dialog aborts
            // the whole export with nothing written.
            foreach(Asset m in Project.assets){
                exportFileDialog.Title = string.Format("Export {0} as a DICOM ({1}/{2})", m.file_name, i, Project.assets.Count);
                // The dialog keeps the name last picked; cleared, a cancel leaves the name empty.
                exportFileDialog.FileName = "";
                exportFileDialog.ShowDialog();
                m.output_path = exportFileDialog.FileName;
                if (string.IsNullOrEmpty(m.output_path))
                {
                    cancelled = true;
                    break;
                }
                i++;
            }
            if (cancelled) return;

            // Save the path
            exportStatusLabel.Text = "Converting media...";
            // Conversion runs off the UI thread. The await resumes here on the UI thread so the
            // labels can be updated.
            await Task.Run(() =>
            {
                foreach(Asset m in Project.assets)
                {
                    Converter.CreateDicom(m, m.output_path, Active.study, Active.series, exportSeriesDescriptionField.Text, exportAccessionNumberField.Text);
                }
            });

            foreach(Asset m in Project.assets)
            {
                // The size limit is checked only after writing. An oversized file is deleted and
                // the remaining checks are skipped.
                int size = (int)(new FileInfo(m.output_path).Length / 1000000);
                if (size > M2D.Settings.uploadLimit
            && System.Windows.Forms.MessageBox.Show(string.Format($"This DICOM's file size is {size} MB. This exceeds your limit of {M2D.Settings.uploadLimit} MB. The conversion will be cancelled.", size, M2D.Settings.uploadLimit), "Warning: File size exceeded", MessageBoxButtons.OK) == DialogResult.OK)
                {
                    exportStatusLabel.Text = "Conversion cancelled.";
                    File.Delete(m.output_path);
                    return;
                }
            }

            exportStatus.BackColor = System.Drawing.Color.SeaGreen;
            exportStatusLabel.Text = "Done!";
        }

        // bounds numerical only input for series number
        private void seriesNumberField_TextChanged(object sender, EventArgs e)
        {
            int number;
            if (!int.TryParse(exportSeriesNumberField.Text, out number))
            {
                exportSeriesNumberField.Text = "";
                return;
            }
            M2D.Settings.seriesNumber = number;
        }

        private void button4_Click(object sender, EventArgs e)
        {
            FormDicomQR popup = new FormDicomQR(this, M2D.Settings.servers);
            popup.ShowDialog();
        }

        public void ClearDicomFields()
        {
            importedPatientNameField.Text = "";
            importedMRNField.Text = "";
            importedInstitutionNameField.Text = "";
            importedSeriesDescriptionField.Text = "";
            importedAgeField.Text = "";
            importedSexField.Text = "";
            importedDOBField.Text = "";
            importedWeightField.Text = "";
            importedPhysicianOfRecordField.Text = "";
            importedPhysicianReferringField.Text = "";
            importedStudyIDField.Text = "";
            importedModalityField.Text = "";
            importedStudyDateField.Text = "";
            importedStudyTimeField.Text = "";
            importedAccessionNumberValue.Text = "";
        }

        /// <summary>
        /// server is null for a reference loaded from disk. It is recorded on the study and shown
        /// as the source.
        /// </summary>
        public void LoadDicom(Study study, Series series, Server server = null)
        {
            importedPatientNameField.Text = study.patientName;
            importedMRNField.Text = study.patientID;
            importedInstitutionNameField.Text = study.institution;
            // Setting the export field two lines down raises TextChanged. That replaces this value
            // with the prefixed "RM2D: ..." text, with backslashes removed, and saveButton_Click
            // checks that final value.
            seriesDescription = series.description;
            importedSeriesDescriptionField.Text = seriesDescription;
            exportSeriesDescriptionField.Text = "RM2D: " + seriesDescription;
            exportAccessionNumberField.Text = study.accession;
            importedAccessionNumberValue.Text = study.accession;
            importedAgeField.Text = study.patientAge;
            importedSexField.Text = study.patientSex;
            importedDOBField.Text = study.patientDOB;
            importedWeightField.Text = study.patientWeight;
            importedPhysicianOfRecordField.Text = study.physicianOfRecord;
            importedPhysicianReferringField.Text = study.physicianReferring;
            importedStudyIDField.Text = study.instanceUID;
            importedModalityField.Text = series.modality;
            importedStudyDateField.Text = study.date;
            importedStudyTimeField.Text = study.time;
            study.server = server;
            Active.study = study;
            Active.series = series;

            DisplayServerInfo(server);
            // Pairing enables the export step in SetState and in the nav panel.
            Project.dicom_paired = true;
            SetState(UI.States.LoadedDICOM);
        }

        // Bounds client values
        private void clientTextChanged(object sender, EventArgs e)
        {
            // Both client fields share this handler. An empty port is let through so the user can
            // clear it and retype.
            if (clientPortField.Text == "") return;
            if (!Validation.AETitle(clientAEField.Text, clientPortField.Text))
            {
                // Invalid input reverts both fields to the saved client. Each revert raises this
                // handler again with the saved values.
                clientAEField.Text = M2D.Settings.client.aeTitle;
                clientPortField.Text = M2D.Settings.client.port.ToString();
                System.Windows.Forms.MessageBox.Show(string.Format($"Please check that your AE title and port number follow the DICOM spec."), "Client AE Formatting Error", MessageBoxButtons.OK);
                return;
            }
            // int.Parse relies on Validation.AETitle having accepted the port text.
            Client c = new Client(clientAEField.Text, int.Parse(clientPortField.Text));
            M2D.Settings.client = c;
        }

        /// <summary>
        /// Displays the source of the referenced DICOM metadata (i.e. Local or via a DICOM Server).
        /// </summary>
        /// <param name="server"></param>
        private void DisplayServerInfo(Server server = null)
        {
            string source = "Local";
            if (server != null)
            {
                source = server.aeTitle;
            }
            SourceServerLabel.Text = $"Ref. DICOM Source: {source}";
        }
        private void PopulateServerList()
        {
            BindingSource source1 = new BindingSource();
            foreach(var v in M2D.Settings.servers)
            {
                source1.Add(v);
            }
            dicomServerGrid.DataSource = source1;
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            M2D.Settings.uploadWarning = (int)warningSizeField.Value;
        }

        private void addNewServerButton_Click(object sender, EventArgs e)
        {
            FormEditServer popup = new FormEditServer(dicomServerGrid, M2D.Settings.servers);
            popup.ShowDialog();
        }

        private void SelectServer(object sender, EventArgs e)
        {
            // SelectedRows[0] requires a selected row. This handler is shared by the Edit button
            // and double-clicking a row.
            Server server = dicomServerGrid.SelectedRows[0].DataBoundItem as Server;
            FormEditServer popup = new FormEditServer(dicomServerGrid, server);
            popup.ShowDialog();
        }

        private void removeServerButton_Click(object sender, EventArgs e)
        {
            Server server = dicomServerGrid.SelectedRows[0].DataBoundItem as Server;
            M2D.Settings.RemoveServer(server);
            PopulateServerList();
        }

        private void aboutButton_Click(object sender, EventArgs e)
        {
            FormAbout popup = new FormAbout();
            popup.ShowDialog();
        }

        /// <summary>
        /// Runs on Leave, so every exit from the field re-applies the path. The instance cache is
        /// cleared each time, and if assets are loaded the session is reset.
        /// </summary>
        private void outputField_TextChanged(object sender, EventArgs e)
        {
            string path = outputField.Text;
            // Regardless of leave/enter, if it's empty, the DICOMs will have no where to be exported
            if (string.IsNullOrEmpty(path))
            {
                InvalidPath();
                return;
            }
            // Ensure that it ends in a separator for future concatenation
            if (path.Last() != Path.DirectorySeparatorChar)
            {
                path = path + Path.DirectorySeparatorChar;
                outputField.Text = path;
            }
            // If it doesn't exist, attempt to create it
            if (!Directory.Exists(path))
            {
                try
                {
                    path = Directory.CreateDirectory(path).FullName;
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show($"Unable to find or create directory: {path}", "Error: Directory Missing", MessageBoxButtons.OK);
                    return;
                }
            }

            // Clear the cache of converted frames
            M2D.ClearInstanceCache();

            // Update the cache directory setting
            M2D.Settings.exportPath = path;

            if (Project.assets.Count > 0)
            {
                // If any assets are loaded, clear them and reset the app
                Project.Clear();
                ResetApplicationState();
                ChangeTab(UI.Tabs.Settings);
                System.Windows.Forms.MessageBox.Show($"New cache directory has been set.", "New Cache Directory", MessageBoxButtons.OK);
                return;
            }
        }

        /// <summary>
        /// Displays a warning for directory not found.
        /// </summary>
        private void InvalidPath()
        {
            System.Windows.Forms.MessageBox.Show("Cache folder cannot be found. Please update your cache settings.", "Warning: Missing Cache Folder", MessageBoxButtons.OK);
            ChangeTab(UI.Tabs.Settings);
        }

        /// <summary>
        /// Allows the user to change the cache directory.
        /// </summary>
        private void changeDirectoryButton_Click(object sender, EventArgs e)
        {
            cacheFolderBrowserDialog.ShowDialog();
            // The picked folder is applied as leaving outputField applies a typed one.
            if (cacheFolderBrowserDialog.SelectedPath == "") return;
            outputField.Text = cacheFolderBrowserDialog.SelectedPath;
            outputField_TextChanged(sender, e);
        }

        private void reportButton_Click(object sender, EventArgs e)
        {
            string email = "printlab@support.example";
            string subject = "Comment / Bug";
            string template = string.Format("This is [Insert Name] from [Organization]; I am running version {0} of the Media2DICOM Converter. I am experiencing the following issue(s) or have the following feature idea(s):", M2D.Version);

            // Opens the default mail client through a mailto link with the version in the body.
            // Mono cannot open a link by itself on Linux, so xdg-open hands it on there.
            string link = "mailto:" + email + "?subject=" + subject + "&body=" + template;
            if (Environment.OSVersion.Platform == PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open", "\"" + link + "\"");
            else System.Diagnostics.Process.Start(link);
        }

        private void SampleRateField_ValueChanged(object sender, EventArgs e)
        {
            if (Project.video == null) return;
            if (sampleRateField.Value > 0 && sampleRateField.Value <= Project.video.frame_rate)
            {
                // The field value becomes a step (frame_rate / value) and then a rate again. With
                // integer rates, 30 fps and 4 give 30 / 4 = 7, then 30 / 7 = 4.
                Project.video.sample_rate = Project.video.frame_rate / (int)sampleRateField.Value;
                Project.video.sample_rate = Project.video.frame_rate / Project.video.sample_rate;
                UpdateEstimate();
                return;
            }
            // Zero, or any value above the frame rate, snaps to the frame rate. That assignment
            // raises this handler again with a valid value.
            sampleRateField.Value = Project.video.frame_rate;
        }

        private void FrameToTimeStamp(System.Windows.Forms.Control text, float seconds)
        {
            // The argument is seconds; 75.5 shows as "00:01:15:500".
            TimeSpan time = TimeSpan.FromSeconds(seconds);
            text.Text = time.ToString(@"hh\:mm\:ss\:fff");
        }

        private void VideoPlay(object sender, EventArgs e)
        {
            if (!isPlaying)
            {
                videoPlay();
                return;
            }
            videoPause();
        }

        private void videoPlay()
        {
            videoPlayer.Ctlcontrols.play();
            videoPlayButton.Text = "Pause";
            playbackTimer.Start();
            isPlaying = true;
        }

        private void videoPause()
        {
            playbackTimer.Stop();
            videoPlayer.Ctlcontrols.pause();
            videoPlayButton.Text = "Play";
            isPlaying = false;
        }

        public void UpdateProgress(int value)
        {
            progress.Text = value.ToString();
        }

        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void playMarker_MouseMove(object sender, MouseEventArgs e)
        {
            if (isScrubbing)
            {
                Control t = sender as Control;
                // e.X is relative to the marker, so adding it to the marker's left edge gives the
                // cursor's position on the tab.
                Point newLocation = new Point(t.Location.X + e.X, t.Location.Y);

                // Moves beyond the timeline ends are ignored rather than clamped.
                if (newLocation.X >= startPoint.X && newLocation.X <= endPoint.X)
                {
                    if (t.Name == "startTimeSlider")
                    {
                        // Keeps the start marker at least one marker width left of the end marker.
                        if (newLocation.X < endTimeSlider.Location.X - t.Width)
                        {
                            // The start marker maps over deltaPoint minus its own width: 288 - 10
                            // = 278 px, the range slider's width. Example: X = 202 gives (202 -
                            // 63) / 278 = 0.5, so SelectedMin = 500000.
                            var newDeltaPoint = deltaPoint - t.Width;
                            var timelinePosition = (newLocation.X - startPoint.X) / (float)newDeltaPoint;
                            var sliderVal = timelinePosition * maxRange;
                            selectionRangeSlider1.SelectedMin = (int)(sliderVal);

                            t.Location = newLocation;
                            
                            // Converts slider units to seconds. SelectedMin * frame_count /
                            // maxRange gives a frame, which is then divided by frame_rate.
                            // Example: 500000 of 1800 frames is frame 900, which at 30 fps shows
                            // 00:00:30:000.
                            TimeSpan ts = TimeSpan.FromSeconds(((((float)selectionRangeSlider1.SelectedMin) * (float)Project.video.frame_count) / maxRange) / (double)Project.video.frame_rate);
                            string time = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D3}", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds);
                            StartTimeField.Text = time;
                            UpdateEstimate();
                        }
                    }
                    if (t.Name == "endTimeSlider")
                    {
                        // Keeps the end marker at least one marker width right of the start
                        // marker.
                        if (newLocation.X > startTimeSlider.Location.X + t.Width)
                        {
                            float maxsliderpoint = (deltaPoint);
                            // The end marker maps over the full deltaPoint. Example: X = 207 gives
                            // (207 - 63) / 288 = 0.5, so SelectedMax = 500000.
                            var timelinePosition = (newLocation.X - startPoint.X) / maxsliderpoint;
                            float timepoint = (float)timelinePosition * maxRange;
                            selectionRangeSlider1.SelectedMax = (int)(timepoint);

                            int timelineX = (int)((timelinePosition * deltaPoint) + startPoint.X);
                            Point newTimeLocation = new Point(timelineX, newLocation.Y);
                            t.Location = newTimeLocation;
                            TimeSpan ts = TimeSpan.FromSeconds(((((float)selectionRangeSlider1.SelectedMax) * (float)Project.video.frame_count) / maxRange) / (double)Project.video.frame_rate);
                            string time = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D3}", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds);
                            endTimeLabel.Text = time;
                            UpdateEstimate();
                        }
                    }
                }
            }
        }
        private void marker_MouseDown(object sender, MouseEventArgs e)
        {
            // Shared by both markers and the progress controls; moves only take effect while a
            // button is held.
            isScrubbing = true;
        }

        private void marker_MouseUp(object sender, MouseEventArgs e)
        {
            isScrubbing = false;
        }

        private void selectionRangeSlider1_MouseMove(object sender, MouseEventArgs e)
        {
            if (isScrubbingMarker)
            {
                // The slider value as a fraction of maxRange, times the media duration, gives the
                // seek position in seconds.
                float seekValue = ((float)selectionRangeSlider1.Value / (float)maxRange);
                seekValue = seekValue * (float)videoPlayer.currentMedia.duration;
                videoPlayer.Ctlcontrols.currentPosition = (double)seekValue;

                float currentFrame = ((float)selectionRangeSlider1.Value * (float)Project.video.frame_count) / maxRange;
                FrameToTimeStamp(currentTimeLabel, (int)currentFrame / (float)Project.video.frame_rate);
            }

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            double ratio = (videoPlayer.Ctlcontrols.currentPosition / videoPlayer.currentMedia.duration) * maxRange;

            // Loops playback inside the selection: once past SelectedMax, it jumps back to
            // SelectedMin.
            if (ratio > selectionRangeSlider1.SelectedMax)
            {
                float seekValue = ((float)selectionRangeSlider1.SelectedMin / (float)maxRange);
                seekValue = seekValue * (float)videoPlayer.currentMedia.duration;
                videoPlayer.Ctlcontrols.currentPosition = (double)seekValue;
            }
            selectionRangeSlider1.Value = (int)ratio;
            // Playback stops once the project has no video, such as after a reset.
            if (Project.video == null)
            {
                videoPause();
                return;
            }
            float currentFrame = ((float)selectionRangeSlider1.Value * (float)Project.video.frame_count) / maxRange;
            FrameToTimeStamp(currentTimeLabel, currentFrame / Project.video.frame_rate);

        }

        private void stopPlayScrub(object sender, EventArgs e)
        {
            // Leaving the slider ends scrubbing, so later moves do not seek.
            isScrubbingMarker = false;
        }

        private void selectionRangeSlider1_MouseUp(object sender, MouseEventArgs e)
        {
            float seekValue = ((float)selectionRangeSlider1.Value / (float)maxRange);
            seekValue = seekValue * (float)videoPlayer.currentMedia.duration;
            videoPlayer.Ctlcontrols.currentPosition = (double)seekValue;
            isScrubbingMarker = false;
            // Releasing the slider always resumes playback, even if it was paused before.
            videoPlay();
        }

        private void selectionRangeSlider1_MouseDown(object sender, MouseEventArgs e)
        {
            isScrubbingMarker = true;
            // Pausing stops the timer, so it does not move the slider while it is being dragged.
            videoPause();
        }

        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            videoPlayer.settings.volume = volumeSlider.Value;
        }

        private void UpdateEstimate()
        {
            maxFrameTime = ((float)selectionRangeSlider1.SelectedMax / (float)maxRange) * Project.video.frame_count;
            minFrameTime = ((float)selectionRangeSlider1.SelectedMin / (float)maxRange) * Project.video.frame_count;
            // Example: SelectedMin 0, SelectedMax 500000 and 1800 frames give 900 frames. Sampling
            // 3 of 30 fps keeps every tenth from the first, 900 / 10 = 90 rounded up, as
            // GetVideoFrames counts them.
            int step = Project.video.frame_rate / Project.video.sample_rate;
            int marginalFrames = ((int)maxFrameTime - (int)minFrameTime + step - 1) / step;
            estimatedFramesField.Text = marginalFrames.ToString();
        }

        private void videoProcessButton_Click(object sender, EventArgs e)
        {
            // A cancelled run that is still ending starts nothing; the button starts a run again
            // once it has ended.
            if (!creatingFrames && frameGeneratorBGWorker.IsBusy) return;
            // switch toggle
            creatingFrames = !creatingFrames;

            // block UI elements
            nextButtonVideoTab.Enabled = false;
            
            // The button doubles as Cancel: a second click requests cancellation and restores the
            // edit state.
            if (!creatingFrames)
            {
                // switch button style
                videoProcessButton.Text = "Create Frames";

                generateFramesProgressPanel.Visible = false;
                generateFramesProgress.Value = 0;
                // Cancellation is cooperative; GetVideoFrames checks CancellationPending between
                // frames.
                frameGeneratorBGWorker.CancelAsync();
                SetState(UI.States.EditMedia);
                return;
            }
            generateFramesLabel.Visible = true;
            generateFramesLabel.Text = "Converting frames...";
            // switch button style
            videoProcessButton.Text = "Cancel Conversion";

            // The converter reports progress back to this form
            Converter.uiForm = this;

            // Determine time at selectionrangeslider
            maxFrameTime = ((float)selectionRangeSlider1.SelectedMax / (float)maxRange) * Project.video.frame_count;
            minFrameTime = ((float)selectionRangeSlider1.SelectedMin / (float)maxRange) * Project.video.frame_count;

            // set up bgworker event trigger for ui updates
            SetState(UI.States.Loading);
            // Frames of an earlier run are removed, so OnChange lists only this run's frames.
            foreach (string f in Directory.GetFiles(M2D.Settings.assetCache)) File.Delete(f);
            Project.asset.converted_paths.Clear();
            // A new reader is opened for each run; GetVideoFrames disposes it.
            videoReader = Converter.LoadVideo(Project.asset.source_path);
            // The handler of an earlier run is taken off first, so it is wired once.
            frameGeneratorBGWorker.DoWork -= new DoWorkEventHandler(GetVideoFrames);
            frameGeneratorBGWorker.DoWork += new DoWorkEventHandler(GetVideoFrames);

            var bgParam = new List<object>();
            bgParam.Add(videoReader);
            bgParam.Add((int)minFrameTime);
            bgParam.Add((int)maxFrameTime);
            // Source frames per kept frame. At 30 fps sampled at 3 this is 10, so every tenth
            // frame is saved. SampleRateField_ValueChanged only stores rates that do not exceed
            // frame_rate, which keeps this at 1 or more; GetVideoFrames divides by it.
            bgParam.Add((int)(Project.video.frame_rate / Project.video.sample_rate));
            frameGeneratorBGWorker.RunWorkerAsync(bgParam);
        }

        public void GetVideoFrames(object sender, DoWorkEventArgs e)
        {
            // instanceRunning is cleared only in RunWorkerCompleted, so any further entry before
            // then returns at once.
            if (instanceRunning) return;
            instanceRunning = true;

            BackgroundWorker worker = (BackgroundWorker)sender;

            List<object> bgParams = e.Argument as List<object>;

            VideoFileReader reader = (VideoFileReader)bgParams[0];
            int startingFrame = (int)bgParams[1];
            int maxFrame = (int)bgParams[2];
            int extractionRate = (int)bgParams[3];

            Directory.CreateDirectory(M2D.Settings.assetCache);
            DirectoryInfo d = new DirectoryInfo(M2D.Settings.assetCache);
            /*
             * Process video frames and save them
             */
            List<Bitmap> frames = new List<Bitmap>();
            int frameCount = Math.Abs(maxFrame - startingFrame);
            // Number of saved frames. Example: 900 frames at step 10 give 90, saved at i = 0, 10,
            // ..., 890 and reported as 0 to 89.
            int acceptedFrameCount = (frameCount + extractionRate - 1) / extractionRate;
            // A cancel before the first frame ends the run as a cancel within it does.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                reader.Dispose();
                return;
            }
            // The indexed read returns the frame before the start, so the loop's first sequential
            // read is the start frame.
            if (startingFrame > 0) reader.ReadVideoFrame(startingFrame - 1);
            // The reader is disposed when extraction ends; videoProcessButton_Click loads a new
            // one for each run.
            using (reader)
            {
                for (int i = 0; i < frameCount; i++)
                {
                    using (Bitmap frame = reader.ReadVideoFrame())
                    {
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            reader.Close();
                            return;
                        }
                        if (i % extractionRate == 0)
                        {
                            // Files are named by loop index, not by source frame number. The name
                            // is appended directly to assetCache, which must end with a separator.
                            string frameExport = String.Format("{0}{1}.jpg", M2D.Settings.assetCache, i);
                            if (frame != null)
                            {
                                Console.WriteLine(frameExport);
                                frame.Save(frameExport, ImageFormat.Jpeg);
                                frame.Dispose();
                            }
                            int currentAcceptedFrame = i / extractionRate;
                            if (InvokeRequired)
                            {
                                // Invoke runs OnChange on the UI thread and waits for it, since
                                // controls can only be touched there.
                                Invoke(new Change(OnChange), (i / extractionRate), acceptedFrameCount);
                            }
                        }
                    }
                }
            }
        }

        public bool isScrubbingMarker { get; private set; }

        private delegate void Change(int complete, int total);

        private void OnChange(int complete, int total)
        {
            // complete runs from 0 to total - 1, so the last accepted frame arrives as total - 1.
            // It is bumped to total so the bar reaches 100%. Example: 900 frames at step 10 give
            // total 90, and the run finishes on index 89.
            if (complete == (total - 1))
            {
                complete++;
                // Frame files are named by loop index, so sorting by name would put 10.jpg before
                // 2.jpg. Sorting by creation time keeps the extraction order.
                foreach (System.IO.FileInfo f in Directory.GetFiles(M2D.Settings.assetCache).Select(f => new System.IO.FileInfo(f)).OrderBy(f => f.CreationTime))
                {
                    Project.asset.converted_paths.Add(f.FullName);
                }
                maxFrameLabel.Text = Project.image_previews.Count().ToString();
                addDicomStatus.BackColor = System.Drawing.Color.White;
                SetState(UI.States.EditedMedia);
                creatingFrames = false;
                videoProcessButton.Text = "Create Frames";
                generateFramesLabel.Text = "Complete!";
                nextButtonVideoTab.Enabled = true;
            }
            generateFramesProgressPanel.Visible = true;
            generateFramesProgress.Value = (int)(((float)complete / (float)total) * 100);
            generatedFramesLabel.Text = complete.ToString();
            totalFramesLabel.Text = total.ToString();
            media_edited = true;
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Partial frames from a cancelled run are cleared so a later run does not pick them
            // up.
            if (e.Cancelled)
            {
                Directory.CreateDirectory(M2D.Settings.assetCache);
                DirectoryInfo d = new DirectoryInfo(M2D.Settings.assetCache);
                M2D.ClearInstanceCache();
                videoProcessButton.Text = "Create Frames";
                generateFramesProgressPanel.Visible = false;
                generateFramesProgress.Value = 0;
                generateFramesLabel.Text = "Operation cancelled";
            }
            // Lets the next run's GetVideoFrames proceed.
            instanceRunning = false;
        }


        private void FormInitial_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends the application when this main form closes, including any other open windows.
            Application.Exit();
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            // From LoadDICOM, the button advances only once a reference is paired.
            switch (UI.current_state)
            {
                case UI.States.EditedMedia:
                    SetState(UI.States.LoadDICOM);
                    break;
                case UI.States.LoadDICOM:
                    if (Project.dicom_paired)
                    {
                        SetState(UI.States.ExportDICOM);
                    }
                    break;
                case UI.States.LoadedDICOM:
                    SetState(UI.States.ExportDICOM);
                    break;
                default:
                    break;
            }
        }

        private void addModelButton_Click(object sender, EventArgs e)
        {
            // A cancelled dialog keeps the names picked before, so its result is what tells.
            if (openVideoFileDialog.ShowDialog() != DialogResult.OK || openVideoFileDialog.FileNames.Length == 0) return; // Dialog was canceled, return early

            for (int i = 0; i < openVideoFileDialog.FileNames.Length; i++)
            {
                string path = openVideoFileDialog.FileNames[i];
                if (Files.GetFileFormat(path) == FileFormat.obj)
                {
                    Project.assets.Add(new OBJ(path));
                } else
                {
                    // Default to STL
                    Project.assets.Add(new STL(path));
                }
            }
            // Remove is enabled only with two or more assets, so at least one always stays.
            if (Project.assets.Count > 1)
            {
                removeModelButton.Enabled = true;
            }
            BuildGrid();
        }

        private void editModelButton_Click(object sender, EventArgs e)
        {
            // CurrentRow must be set, which needs a non-empty grid.
            Model asset = (Model)modelAssetGrid.CurrentRow.DataBoundItem;
            FormEditModel popup = new FormEditModel(modelAssetGrid, asset);
            popup.ShowDialog();
            // Repaints the colour swatches, which Refresh alone leaves at the old colour.
            UpdateGrid();
        }

        private void removeModelButton_Click(object sender, EventArgs e)
        {
            Asset asset = (Asset)modelAssetGrid.CurrentRow.DataBoundItem;
            Project.assets.Remove(asset);
            BuildGrid();
            if (Project.assets.Count < 2)
            {
                removeModelButton.Enabled = false;
            }
        }

        private void ResetApplicationState()
        {
            sampleRateField.Value = 1;
            importVideoButton.Enabled = true;
            editVideoButton.Enabled = false;
            addDicomButton.Enabled = false;
            exportButton.Enabled = false;
            importVideoStatus.BackColor = System.Drawing.Color.White;
            editVideoStatus.BackColor = System.Drawing.Color.DimGray;
            addDicomStatus.BackColor = System.Drawing.Color.DimGray;
            exportStatus.BackColor = System.Drawing.Color.DimGray;
            dicomImportLabel.Text = "";
            importedDicomSummaryBox.Visible = false;
            media_edited = false;
            generateFramesProgressPanel.Visible = false;
            generateFramesProgress.Value = 0;
            generateFramesLabel.Text = "";
            M2D.ClearInstanceCache();
            Project.Clear();
        }
        #region State/GUI Logic
        private void SetState(UI.States state)
        {
            // Common controls are re-enabled first so each state starts from the same base;
            // Loading disables them again.
            loadLocalDicomButton.Enabled = true;
            loadRemoteDicomButton.Enabled = true;
            settingsButton.Enabled = true;
            sampleRateField.Enabled = true;
            // previous_state is recorded before the switch; current_state is set at the end.
            UI.previous_state = UI.current_state;
            switch (state)
            {
                
                case UI.States.Settings:
                    ChangeTab(UI.Tabs.Settings);
                    break;
                case UI.States.AssetSelection:
                    ResetApplicationState();
                    ChangeTab(UI.Tabs.ImportMedia);
                    break;
                case UI.States.EditMedia:
                    importVideoStatus.BackColor = System.Drawing.Color.SeaGreen;
                    editVideoStatus.BackColor = System.Drawing.Color.White;
                    importVideoButton.Enabled = true;
                    editVideoButton.Enabled = true;
                    addDicomButton.Enabled = false;
                    exportButton.Enabled = false;
                    nextButtonVideoTab.Enabled = false;
                    ChangeTab(UI.Tabs.EditMedia);
                    break;
                case UI.States.EditedMedia:
                    importVideoStatus.BackColor = System.Drawing.Color.SeaGreen;
                    editVideoStatus.BackColor = System.Drawing.Color.SeaGreen;
                    importVideoButton.Enabled = true;
                    editVideoButton.Enabled = true;
                    addDicomButton.Enabled = true;
                    if (!Project.dicom_paired)
                    {
                        addDicomStatus.BackColor = System.Drawing.Color.White;
                        exportButton.Enabled = false;
                    } else
                    {
                        addDicomStatus.BackColor = System.Drawing.Color.SeaGreen;
                        exportButton.Enabled = true;
                    }
                    nextButtonVideoTab.Enabled = true;
                    media_edited = true;
                    ChangeTab(UI.Tabs.EditMedia);
                    break;
                case UI.States.LoadDICOM:
                    if (Project.dicom_paired)
                    {
                        // A paired reference goes straight to the loaded view.
                        SetState(UI.States.LoadedDICOM);
                        break;
                    }
                    importVideoButton.Enabled = true;
                    // Images have no edit step, so Edit Media stays disabled for them.
                    if (Project.asset.file_type != FileType.image)
                    {
                        editVideoButton.Enabled = true;
                    }
                    
                    // Remote loading needs at least one configured server.
                    if (M2D.Settings.servers.Count == 0)
                    {
                        loadRemoteDicomButton.Enabled = false;
                    } else
                    {
                        loadLocalDicomButton.Enabled = true;  
                    }
                    addDicomButton.Enabled = true;
                    exportButton.Enabled = false;
                    nextButtonDicomTab.Enabled = false;
                    ChangeTab(UI.Tabs.LoadDICOM);
                    break;
                case UI.States.LoadedDICOM:
                    addDicomStatus.BackColor = System.Drawing.Color.SeaGreen;
                    exportStatus.BackColor = System.Drawing.Color.White;
                    importVideoButton.Enabled = true;
                    editVideoButton.Enabled = true;
                    addDicomButton.Enabled = true;
                    exportButton.Enabled = true;
                    importedDicomSummaryBox.Visible = true;
                    nextButtonDicomTab.Enabled = true;
                    ChangeTab(UI.Tabs.LoadDICOM);
                    break;
                case UI.States.ExportDICOM:
                    // ongoing buttons
                    ChangeTab(UI.Tabs.ExportDICOM);
                    exportSyntaxDropdown.Enabled = true;
                    previousFrameButton.Enabled = true;
                    nextFrameButton.Enabled = true;
                    exportSeriesDescriptionField.Enabled = true;
                    exportAccessionNumberField.Enabled = true;
                    exportSeriesNumberField.Enabled = true;
                    exportOutputDropdown.Enabled = true;
                    exportOutputButton.Enabled = true;
                    break;
                case UI.States.ExportedDICOM:
                    exportStatus.BackColor = System.Drawing.Color.SeaGreen;
                    importVideoButton.Enabled = true;
                    editVideoButton.Enabled = true;
                    addDicomButton.Enabled = true;
                    exportButton.Enabled = true;
                    // ongoing buttons
                    exportSyntaxDropdown.Enabled = true;
                    previousFrameButton.Enabled = true;
                    nextFrameButton.Enabled = true;
                    exportSeriesDescriptionField.Enabled = true;
                    exportAccessionNumberField.Enabled = true;
                    exportSeriesNumberField.Enabled = true;
                    exportOutputDropdown.Enabled = true;
                    exportOutputButton.Enabled = true;
                    break;
                case UI.States.Loading:
                    // Loading locks navigation and export controls until a later state re-enables
                    // them.
                    importVideoButton.Enabled = false;
                    editVideoButton.Enabled = false;
                    addDicomButton.Enabled = false;
                    exportButton.Enabled = false;
                    loadLocalDicomButton.Enabled = false;
                    loadRemoteDicomButton.Enabled = false;
                    settingsButton.Enabled = false;
                    sampleRateField.Enabled = false;
                    // ongoing buttons
                    exportSyntaxDropdown.Enabled = false;
                    previousFrameButton.Enabled = false;
                    nextFrameButton.Enabled = false;
                    exportSeriesDescriptionField.Enabled = false;
                    exportAccessionNumberField.Enabled = false;
                    exportSeriesNumberField.Enabled = false;
                    exportOutputDropdown.Enabled = false;
                    exportOutputButton.Enabled = false;
                    break;
                case UI.States.SkipEditing:
                    addDicomStatus.BackColor = System.Drawing.Color.White;
                    importVideoStatus.BackColor = System.Drawing.Color.SeaGreen;
                    importVideoButton.Enabled = true;
                    editVideoButton.Enabled = false;
                    addDicomButton.Enabled = true;
                    exportButton.Enabled = false;
                    ChangeTab(UI.Tabs.LoadDICOM);
                    break;
            }

            UI.current_state = state;
        }

        private void ShowMultiImageInterface(bool state)
        {
            currentFrameLabel.Visible = state;
            maxFrameLabel.Visible = state;
            frameDivideLabel.Visible = state;
            nextFrameButton.Visible = state;
            previousFrameButton.Visible = state;
        }

        /// <summary>
        /// Changes the active tab on the tabControl.
        /// </summary>
        /// <param name="tab"></param>
        private void ChangeTab(UI.Tabs tab)
        {
            TabPage page = videoImportTab;
            switch (tab)
            {
                case UI.Tabs.ImportMedia:
                    page = videoImportTab;
                    break;
                case UI.Tabs.EditMedia:
                    if (Project.asset.file_type == FileType.video)
                    {
                        page = videoEditTab;
                    } else if(Project.asset.file_type == FileType.model)
                    {
                        page = modelEditTab;
                        if (Project.assets.Count > 1)
                        {
                            removeModelButton.Enabled = true;
                        }
                    }
                    break;
                case UI.Tabs.LoadDICOM:
                    page = dicomTab;
                    nextButtonDicomTab.Enabled = Project.dicom_paired;
                    break;
                case UI.Tabs.ExportDICOM:
                    if (Project.asset.file_type == FileType.image || Project.asset.file_type == FileType.video)
                    {
                        // Requires at least one preview. The multi-image controls show only when
                        // there is more than one. Paging starts again at the first preview.
                        previewFrameBox.ImageLocation = Project.image_previews[0];
                        currentFrame = 0;
                        currentFrameLabel.Text = "1";
                        maxFrameLabel.Text = Project.image_previews.Count.ToString();
                        if (Project.image_previews.Count > 1)
                        {
                            ShowMultiImageInterface(true);
                        } else
                        {
                            ShowMultiImageInterface(false);
                        }
                    } else
                    {
                        ShowMultiImageInterface(false);
                    }
                    // Rebuilt on every visit, since the servers and asset type can change in
                    // between.
                    CreateExportList();
                    CreateCompressionDropdownList();
                    page = exportTab;
                    break;
                case UI.Tabs.Settings:
                    // Fields are refreshed from settings on every visit.
                    outputField.Text = M2D.Settings.exportPath;
                    PopulateServerList();
                    page = settingsTab;
                    break;
                default:
                    page = videoImportTab;
                    break;
            }
            tabControl.SelectedTab = page;
        }

        private void outputField_Click(object sender, EventArgs e)
        {
            // Entering the field gives a warning first; leaving it applies the change.
            if (Project.assets.Count > 0)
            {
                System.Windows.Forms.MessageBox.Show("Changing the cache directory will require clearing the existing cache and restarting your current progress.", "Warning: Changing Cache Directory Resets Session", MessageBoxButtons.OK);
            }
        }
        #endregion
    }
}
