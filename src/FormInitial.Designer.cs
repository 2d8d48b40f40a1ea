namespace Media2DICOM
{
    partial class FormInitial
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInitial));
            this.exportStatusLabel = new System.Windows.Forms.Label();
            this.openVideoFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.loadLocalDicomButton = new System.Windows.Forms.Button();
            this.dicomImportLabel = new System.Windows.Forms.Label();
            this.openDicomDialog = new System.Windows.Forms.OpenFileDialog();
            this.exportFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.runtimeField = new System.Windows.Forms.TextBox();
            this.FrameRateLabel = new System.Windows.Forms.Label();
            this.runtimeLabel = new System.Windows.Forms.Label();
            this.SourceVideoBox = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.sampleFPS = new System.Windows.Forms.Label();
            this.videoProcessButton = new System.Windows.Forms.Button();
            this.estimatedFramesField = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.StartTimeField = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.endTimeLabel = new System.Windows.Forms.TextBox();
            this.startTimeLabel = new System.Windows.Forms.Label();
            this.frameRateField = new System.Windows.Forms.TextBox();
            this.sampleRateField = new System.Windows.Forms.NumericUpDown();
            this.SampleRateLabel = new System.Windows.Forms.Label();
            this.progress = new System.Windows.Forms.Label();
            this.currentTimeLabel = new System.Windows.Forms.Label();
            this.dicomImportBox = new System.Windows.Forms.GroupBox();
            this.loadRemoteDicomButton = new System.Windows.Forms.Button();
            this.importedInstitutionNameField = new System.Windows.Forms.Label();
            this.importedMRNField = new System.Windows.Forms.Label();
            this.importedPatientNameField = new System.Windows.Forms.Label();
            this.importedMRNLabel = new System.Windows.Forms.Label();
            this.exportSeriesDescriptionField = new System.Windows.Forms.TextBox();
            this.exportSeriesDescriptionLabel = new System.Windows.Forms.Label();
            this.exportValuesBox = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.exportAccessionNumberField = new System.Windows.Forms.TextBox();
            this.series_description_max = new System.Windows.Forms.Label();
            this.series_description_count = new System.Windows.Forms.Label();
            this.exportSeriesNumberLabel = new System.Windows.Forms.Label();
            this.exportSeriesNumberField = new System.Windows.Forms.TextBox();
            this.exportSyntaxLabel = new System.Windows.Forms.Label();
            this.exportSyntaxDropdown = new System.Windows.Forms.ComboBox();
            this.exportRGBCheckbox = new System.Windows.Forms.CheckBox();
            this.exportOutputButton = new System.Windows.Forms.Button();
            this.exportOutputDropdown = new System.Windows.Forms.ComboBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.videoImportTab = new System.Windows.Forms.TabPage();
            this.selectVideoButton = new System.Windows.Forms.Button();
            this.videoEditTab = new System.Windows.Forms.TabPage();
            this.nextButtonVideoTab = new System.Windows.Forms.Button();
            this.endTimeSlider = new System.Windows.Forms.PictureBox();
            this.startTimeSlider = new System.Windows.Forms.PictureBox();
            this.generateFramesLabel = new System.Windows.Forms.Label();
            this.generateFramesProgressPanel = new System.Windows.Forms.Panel();
            this.totalFramesLabel = new System.Windows.Forms.Label();
            this.generatedFramesLabel = new System.Windows.Forms.Label();
            this.generateFramesProgress = new System.Windows.Forms.ProgressBar();
            this.label14 = new System.Windows.Forms.Label();
            this.videoPlayButton = new System.Windows.Forms.Button();
            this.volumeLabel = new System.Windows.Forms.Label();
            this.volumeSlider = new System.Windows.Forms.TrackBar();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.videoPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            this.totalTimeLabel = new System.Windows.Forms.Label();
            this.selectionRangeSlider1 = new Media2DICOM.SelectionRangeSlider();
            this.modelEditTab = new System.Windows.Forms.TabPage();
            this.button4 = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.removeModelButton = new System.Windows.Forms.Button();
            this.editModelButton = new System.Windows.Forms.Button();
            this.addModelButton = new System.Windows.Forms.Button();
            this.modelAssetGrid = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.modelAnnotationCheckbox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.opacityTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.MeasurementComboBox = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.modelMirrorCheckbox = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.dicomTab = new System.Windows.Forms.TabPage();
            this.nextButtonDicomTab = new System.Windows.Forms.Button();
            this.importedDicomSummaryBox = new System.Windows.Forms.GroupBox();
            this.importedAccessionNumberValue = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.importedStudyTimeField = new System.Windows.Forms.Label();
            this.importedStudyDateField = new System.Windows.Forms.Label();
            this.importedModalityField = new System.Windows.Forms.Label();
            this.importedStudyIDField = new System.Windows.Forms.Label();
            this.importedSeriesDescriptionField = new System.Windows.Forms.TextBox();
            this.importedSeriesDescriptionLabel = new System.Windows.Forms.Label();
            this.importedStudyTimeLabel = new System.Windows.Forms.Label();
            this.importedStudyDateLabel = new System.Windows.Forms.Label();
            this.importedModalityLabel = new System.Windows.Forms.Label();
            this.importedStudyIDLabel = new System.Windows.Forms.Label();
            this.importedPhysicianReferringField = new System.Windows.Forms.Label();
            this.importedPhysicianOfRecordField = new System.Windows.Forms.Label();
            this.importedPhysicianReferringLabel = new System.Windows.Forms.Label();
            this.importedPhysicianOfRecordLabel = new System.Windows.Forms.Label();
            this.importedWeightField = new System.Windows.Forms.Label();
            this.importedDOBField = new System.Windows.Forms.Label();
            this.importedSexField = new System.Windows.Forms.Label();
            this.importedInstitutionLabel = new System.Windows.Forms.Label();
            this.importedAgeField = new System.Windows.Forms.Label();
            this.importedWeightLabel = new System.Windows.Forms.Label();
            this.importedDOBLabel = new System.Windows.Forms.Label();
            this.importedAgeLabel = new System.Windows.Forms.Label();
            this.importedSexLabel = new System.Windows.Forms.Label();
            this.exportTab = new System.Windows.Forms.TabPage();
            this.exportOutputBox = new System.Windows.Forms.GroupBox();
            this.SourceServerLabel = new System.Windows.Forms.Label();
            this.previewFramesBox = new System.Windows.Forms.GroupBox();
            this.nextFrameButton = new System.Windows.Forms.Button();
            this.previewFrameBox = new System.Windows.Forms.PictureBox();
            this.maxFrameLabel = new System.Windows.Forms.Label();
            this.previousFrameButton = new System.Windows.Forms.Button();
            this.frameDivideLabel = new System.Windows.Forms.Label();
            this.currentFrameLabel = new System.Windows.Forms.Label();
            this.settingsTab = new System.Windows.Forms.TabPage();
            this.licensesButton = new System.Windows.Forms.Button();
            this.aboutButton = new System.Windows.Forms.Button();
            this.reportButton = new System.Windows.Forms.Button();
            this.uploadSettingsBox = new System.Windows.Forms.GroupBox();
            this.limitMBLabel = new System.Windows.Forms.Label();
            this.limitSizeField = new System.Windows.Forms.NumericUpDown();
            this.warningMBLabel = new System.Windows.Forms.Label();
            this.limitSizeLabel = new System.Windows.Forms.Label();
            this.warningSizeLabel = new System.Windows.Forms.Label();
            this.warningSizeField = new System.Windows.Forms.NumericUpDown();
            this.cacheSettingsBox = new System.Windows.Forms.GroupBox();
            this.changeDirectoryButton = new System.Windows.Forms.Button();
            this.outputField = new System.Windows.Forms.TextBox();
            this.cacheLabel = new System.Windows.Forms.Label();
            this.serverSettingsBox = new System.Windows.Forms.GroupBox();
            this.editServerButton = new System.Windows.Forms.Button();
            this.removeServerButton = new System.Windows.Forms.Button();
            this.addNewServerButton = new System.Windows.Forms.Button();
            this.dicomServerGrid = new System.Windows.Forms.DataGridView();
            this.clientSettingsBox = new System.Windows.Forms.GroupBox();
            this.clientPortField = new System.Windows.Forms.TextBox();
            this.clientAEField = new System.Windows.Forms.TextBox();
            this.clientPortLabel = new System.Windows.Forms.Label();
            this.clientAELabel = new System.Windows.Forms.Label();
            this.navPanel = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.exportStatus = new System.Windows.Forms.Panel();
            this.addDicomStatus = new System.Windows.Forms.Panel();
            this.editVideoStatus = new System.Windows.Forms.Panel();
            this.importVideoStatus = new System.Windows.Forms.Panel();
            this.settingsButton = new System.Windows.Forms.Button();
            this.editVideoButton = new System.Windows.Forms.Button();
            this.exportButton = new System.Windows.Forms.Button();
            this.addDicomButton = new System.Windows.Forms.Button();
            this.importVideoButton = new System.Windows.Forms.Button();
            this.cacheFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.playbackTimer = new System.Windows.Forms.Timer(this.components);
            this.frameGeneratorBGWorker = new System.ComponentModel.BackgroundWorker();
            this.modelColor = new System.Windows.Forms.ColorDialog();
            this.SourceVideoBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sampleRateField)).BeginInit();
            this.dicomImportBox.SuspendLayout();
            this.exportValuesBox.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.videoImportTab.SuspendLayout();
            this.videoEditTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.endTimeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startTimeSlider)).BeginInit();
            this.generateFramesProgressPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.volumeSlider)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.videoPlayer)).BeginInit();
            this.modelEditTab.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modelAssetGrid)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.dicomTab.SuspendLayout();
            this.importedDicomSummaryBox.SuspendLayout();
            this.exportTab.SuspendLayout();
            this.exportOutputBox.SuspendLayout();
            this.previewFramesBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewFrameBox)).BeginInit();
            this.settingsTab.SuspendLayout();
            this.uploadSettingsBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.limitSizeField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningSizeField)).BeginInit();
            this.cacheSettingsBox.SuspendLayout();
            this.serverSettingsBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dicomServerGrid)).BeginInit();
            this.clientSettingsBox.SuspendLayout();
            this.navPanel.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // exportStatusLabel
            // 
            this.exportStatusLabel.AutoSize = true;
            this.exportStatusLabel.Location = new System.Drawing.Point(351, 52);
            this.exportStatusLabel.Name = "exportStatusLabel";
            this.exportStatusLabel.Size = new System.Drawing.Size(37, 13);
            this.exportStatusLabel.TabIndex = 2;
            this.exportStatusLabel.Text = "Status";
            this.exportStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // openVideoFileDialog
            // 
            this.openVideoFileDialog.Filter = "Video file |*.mp4|3D Models|*.stl;*.obj|Images|*.jpeg;*.jpg;*.png;*.bmp";
            this.openVideoFileDialog.Multiselect = true;
            this.openVideoFileDialog.Title = "Select a media file";
            // 
            // loadLocalDicomButton
            // 
            this.loadLocalDicomButton.Location = new System.Drawing.Point(18, 24);
            this.loadLocalDicomButton.Name = "loadLocalDicomButton";
            this.loadLocalDicomButton.Size = new System.Drawing.Size(200, 45);
            this.loadLocalDicomButton.TabIndex = 4;
            this.loadLocalDicomButton.Text = "Load Local File";
            this.loadLocalDicomButton.UseVisualStyleBackColor = true;
            this.loadLocalDicomButton.Click += new System.EventHandler(this.openReferenceDicom);
            // 
            // dicomImportLabel
            // 
            this.dicomImportLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.dicomImportLabel.AutoSize = true;
            this.dicomImportLabel.Location = new System.Drawing.Point(15, 75);
            this.dicomImportLabel.Name = "dicomImportLabel";
            this.dicomImportLabel.Size = new System.Drawing.Size(37, 13);
            this.dicomImportLabel.TabIndex = 7;
            this.dicomImportLabel.Text = "output";
            // 
            // openDicomDialog
            // 
            this.openDicomDialog.Filter = "All files |*.*|DICOM file |*.dcm";
            this.openDicomDialog.Title = "Select a DICOM file to use as a reference";
            // 
            // exportFileDialog
            // 
            this.exportFileDialog.Filter = "DICOM file |*.dcm";
            // 
            // runtimeField
            // 
            this.runtimeField.Enabled = false;
            this.runtimeField.Location = new System.Drawing.Point(70, 78);
            this.runtimeField.Name = "runtimeField";
            this.runtimeField.Size = new System.Drawing.Size(80, 20);
            this.runtimeField.TabIndex = 8;
            this.runtimeField.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FrameRateLabel
            // 
            this.FrameRateLabel.AutoSize = true;
            this.FrameRateLabel.Location = new System.Drawing.Point(163, 55);
            this.FrameRateLabel.Name = "FrameRateLabel";
            this.FrameRateLabel.Size = new System.Drawing.Size(62, 13);
            this.FrameRateLabel.TabIndex = 10;
            this.FrameRateLabel.Text = "Frame Rate";
            // 
            // runtimeLabel
            // 
            this.runtimeLabel.AutoSize = true;
            this.runtimeLabel.Location = new System.Drawing.Point(9, 81);
            this.runtimeLabel.Name = "runtimeLabel";
            this.runtimeLabel.Size = new System.Drawing.Size(46, 13);
            this.runtimeLabel.TabIndex = 11;
            this.runtimeLabel.Text = "Runtime";
            // 
            // SourceVideoBox
            // 
            this.SourceVideoBox.Controls.Add(this.label16);
            this.SourceVideoBox.Controls.Add(this.label15);
            this.SourceVideoBox.Controls.Add(this.sampleFPS);
            this.SourceVideoBox.Controls.Add(this.videoProcessButton);
            this.SourceVideoBox.Controls.Add(this.estimatedFramesField);
            this.SourceVideoBox.Controls.Add(this.label7);
            this.SourceVideoBox.Controls.Add(this.StartTimeField);
            this.SourceVideoBox.Controls.Add(this.label5);
            this.SourceVideoBox.Controls.Add(this.endTimeLabel);
            this.SourceVideoBox.Controls.Add(this.startTimeLabel);
            this.SourceVideoBox.Controls.Add(this.frameRateField);
            this.SourceVideoBox.Controls.Add(this.sampleRateField);
            this.SourceVideoBox.Controls.Add(this.SampleRateLabel);
            this.SourceVideoBox.Controls.Add(this.runtimeLabel);
            this.SourceVideoBox.Controls.Add(this.runtimeField);
            this.SourceVideoBox.Controls.Add(this.FrameRateLabel);
            this.SourceVideoBox.Location = new System.Drawing.Point(6, 395);
            this.SourceVideoBox.Name = "SourceVideoBox";
            this.SourceVideoBox.Size = new System.Drawing.Size(468, 114);
            this.SourceVideoBox.TabIndex = 14;
            this.SourceVideoBox.TabStop = false;
            this.SourceVideoBox.Text = "Source Video";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(300, 83);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(31, 13);
            this.label16.TabIndex = 31;
            this.label16.Text = "Total";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(300, 55);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(27, 13);
            this.label15.TabIndex = 30;
            this.label15.Text = "FPS";
            // 
            // sampleFPS
            // 
            this.sampleFPS.AutoSize = true;
            this.sampleFPS.Location = new System.Drawing.Point(300, 28);
            this.sampleFPS.Name = "sampleFPS";
            this.sampleFPS.Size = new System.Drawing.Size(27, 13);
            this.sampleFPS.TabIndex = 29;
            this.sampleFPS.Text = "FPS";
            // 
            // videoProcessButton
            // 
            this.videoProcessButton.Location = new System.Drawing.Point(345, 42);
            this.videoProcessButton.Name = "videoProcessButton";
            this.videoProcessButton.Size = new System.Drawing.Size(112, 37);
            this.videoProcessButton.TabIndex = 28;
            this.videoProcessButton.Text = "Create Frames";
            this.videoProcessButton.UseVisualStyleBackColor = true;
            this.videoProcessButton.Click += new System.EventHandler(this.videoProcessButton_Click);
            // 
            // estimatedFramesField
            // 
            this.estimatedFramesField.Enabled = false;
            this.estimatedFramesField.Location = new System.Drawing.Point(238, 80);
            this.estimatedFramesField.Name = "estimatedFramesField";
            this.estimatedFramesField.Size = new System.Drawing.Size(53, 20);
            this.estimatedFramesField.TabIndex = 21;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(163, 83);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(62, 13);
            this.label7.TabIndex = 20;
            this.label7.Text = "Est. Frames";
            // 
            // StartTimeField
            // 
            this.StartTimeField.Enabled = false;
            this.StartTimeField.Location = new System.Drawing.Point(70, 25);
            this.StartTimeField.Name = "StartTimeField";
            this.StartTimeField.ShortcutsEnabled = false;
            this.StartTimeField.Size = new System.Drawing.Size(80, 20);
            this.StartTimeField.TabIndex = 19;
            this.StartTimeField.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 54);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 13);
            this.label5.TabIndex = 18;
            this.label5.Text = "End Time";
            // 
            // endTimeLabel
            // 
            this.endTimeLabel.Enabled = false;
            this.endTimeLabel.Location = new System.Drawing.Point(70, 51);
            this.endTimeLabel.Name = "endTimeLabel";
            this.endTimeLabel.Size = new System.Drawing.Size(80, 20);
            this.endTimeLabel.TabIndex = 16;
            this.endTimeLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // startTimeLabel
            // 
            this.startTimeLabel.AutoSize = true;
            this.startTimeLabel.Location = new System.Drawing.Point(9, 28);
            this.startTimeLabel.Name = "startTimeLabel";
            this.startTimeLabel.Size = new System.Drawing.Size(55, 13);
            this.startTimeLabel.TabIndex = 17;
            this.startTimeLabel.Text = "Start Time";
            // 
            // frameRateField
            // 
            this.frameRateField.Enabled = false;
            this.frameRateField.Location = new System.Drawing.Point(238, 52);
            this.frameRateField.Name = "frameRateField";
            this.frameRateField.Size = new System.Drawing.Size(53, 20);
            this.frameRateField.TabIndex = 15;
            // 
            // sampleRateField
            // 
            this.sampleRateField.Location = new System.Drawing.Point(238, 26);
            this.sampleRateField.Name = "sampleRateField";
            this.sampleRateField.Size = new System.Drawing.Size(53, 20);
            this.sampleRateField.TabIndex = 14;
            this.sampleRateField.ValueChanged += new System.EventHandler(this.SampleRateField_ValueChanged);
            // 
            // SampleRateLabel
            // 
            this.SampleRateLabel.AutoSize = true;
            this.SampleRateLabel.Location = new System.Drawing.Point(163, 28);
            this.SampleRateLabel.Name = "SampleRateLabel";
            this.SampleRateLabel.Size = new System.Drawing.Size(68, 13);
            this.SampleRateLabel.TabIndex = 13;
            this.SampleRateLabel.Text = "Sample Rate";
            // 
            // progress
            // 
            this.progress.AutoSize = true;
            this.progress.BackColor = System.Drawing.Color.Transparent;
            this.progress.Location = new System.Drawing.Point(45, 0);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(12, 13);
            this.progress.TabIndex = 32;
            this.progress.Text = "/";
            this.progress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // currentTimeLabel
            // 
            this.currentTimeLabel.AutoSize = true;
            this.currentTimeLabel.Location = new System.Drawing.Point(131, 376);
            this.currentTimeLabel.Name = "currentTimeLabel";
            this.currentTimeLabel.Size = new System.Drawing.Size(70, 13);
            this.currentTimeLabel.TabIndex = 28;
            this.currentTimeLabel.Text = "00:00:00:000";
            // 
            // dicomImportBox
            // 
            this.dicomImportBox.Controls.Add(this.loadRemoteDicomButton);
            this.dicomImportBox.Controls.Add(this.loadLocalDicomButton);
            this.dicomImportBox.Controls.Add(this.dicomImportLabel);
            this.dicomImportBox.Location = new System.Drawing.Point(6, 7);
            this.dicomImportBox.Name = "dicomImportBox";
            this.dicomImportBox.Size = new System.Drawing.Size(469, 102);
            this.dicomImportBox.TabIndex = 15;
            this.dicomImportBox.TabStop = false;
            this.dicomImportBox.Text = "Reference DICOM";
            // 
            // loadRemoteDicomButton
            // 
            this.loadRemoteDicomButton.Location = new System.Drawing.Point(252, 24);
            this.loadRemoteDicomButton.Name = "loadRemoteDicomButton";
            this.loadRemoteDicomButton.Size = new System.Drawing.Size(200, 45);
            this.loadRemoteDicomButton.TabIndex = 8;
            this.loadRemoteDicomButton.Text = "Load From Database";
            this.loadRemoteDicomButton.UseVisualStyleBackColor = true;
            this.loadRemoteDicomButton.Click += new System.EventHandler(this.button4_Click);
            // 
            // importedInstitutionNameField
            // 
            this.importedInstitutionNameField.AutoSize = true;
            this.importedInstitutionNameField.Location = new System.Drawing.Point(164, 176);
            this.importedInstitutionNameField.Name = "importedInstitutionNameField";
            this.importedInstitutionNameField.Size = new System.Drawing.Size(28, 13);
            this.importedInstitutionNameField.TabIndex = 13;
            this.importedInstitutionNameField.Text = "Text";
            // 
            // importedMRNField
            // 
            this.importedMRNField.AutoSize = true;
            this.importedMRNField.Location = new System.Drawing.Point(75, 68);
            this.importedMRNField.Name = "importedMRNField";
            this.importedMRNField.Size = new System.Drawing.Size(28, 13);
            this.importedMRNField.TabIndex = 12;
            this.importedMRNField.Text = "Text";
            // 
            // importedPatientNameField
            // 
            this.importedPatientNameField.AutoSize = true;
            this.importedPatientNameField.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.importedPatientNameField.Location = new System.Drawing.Point(35, 26);
            this.importedPatientNameField.Name = "importedPatientNameField";
            this.importedPatientNameField.Size = new System.Drawing.Size(129, 25);
            this.importedPatientNameField.TabIndex = 11;
            this.importedPatientNameField.Text = "Patient Name";
            this.importedPatientNameField.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // importedMRNLabel
            // 
            this.importedMRNLabel.AutoSize = true;
            this.importedMRNLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.importedMRNLabel.Location = new System.Drawing.Point(37, 68);
            this.importedMRNLabel.Name = "importedMRNLabel";
            this.importedMRNLabel.Size = new System.Drawing.Size(35, 13);
            this.importedMRNLabel.TabIndex = 9;
            this.importedMRNLabel.Text = "MRN";
            // 
            // exportSeriesDescriptionField
            // 
            this.exportSeriesDescriptionField.Location = new System.Drawing.Point(18, 38);
            this.exportSeriesDescriptionField.MaxLength = 256;
            this.exportSeriesDescriptionField.Name = "exportSeriesDescriptionField";
            this.exportSeriesDescriptionField.Size = new System.Drawing.Size(313, 20);
            this.exportSeriesDescriptionField.TabIndex = 8;
            this.exportSeriesDescriptionField.Text = "RM2D: ";
            this.exportSeriesDescriptionField.TextChanged += new System.EventHandler(this.SeriesDescriptionField_TextChanged);
            // 
            // exportSeriesDescriptionLabel
            // 
            this.exportSeriesDescriptionLabel.AutoSize = true;
            this.exportSeriesDescriptionLabel.Location = new System.Drawing.Point(15, 20);
            this.exportSeriesDescriptionLabel.Name = "exportSeriesDescriptionLabel";
            this.exportSeriesDescriptionLabel.Size = new System.Drawing.Size(92, 13);
            this.exportSeriesDescriptionLabel.TabIndex = 9;
            this.exportSeriesDescriptionLabel.Text = "Series Description";
            // 
            // exportValuesBox
            // 
            this.exportValuesBox.Controls.Add(this.label6);
            this.exportValuesBox.Controls.Add(this.exportAccessionNumberField);
            this.exportValuesBox.Controls.Add(this.series_description_max);
            this.exportValuesBox.Controls.Add(this.series_description_count);
            this.exportValuesBox.Controls.Add(this.exportSeriesNumberLabel);
            this.exportValuesBox.Controls.Add(this.exportSeriesNumberField);
            this.exportValuesBox.Controls.Add(this.exportSyntaxLabel);
            this.exportValuesBox.Controls.Add(this.exportSyntaxDropdown);
            this.exportValuesBox.Controls.Add(this.exportSeriesDescriptionLabel);
            this.exportValuesBox.Controls.Add(this.exportSeriesDescriptionField);
            this.exportValuesBox.Location = new System.Drawing.Point(6, 324);
            this.exportValuesBox.Name = "exportValuesBox";
            this.exportValuesBox.Size = new System.Drawing.Size(468, 121);
            this.exportValuesBox.TabIndex = 16;
            this.exportValuesBox.TabStop = false;
            this.exportValuesBox.Text = "Export to DICOM";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 66);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(96, 13);
            this.label6.TabIndex = 17;
            this.label6.Text = "Accession Number";
            // 
            // exportAccessionNumberField
            // 
            this.exportAccessionNumberField.Location = new System.Drawing.Point(18, 82);
            this.exportAccessionNumberField.MaxLength = 16;
            this.exportAccessionNumberField.Name = "exportAccessionNumberField";
            this.exportAccessionNumberField.Size = new System.Drawing.Size(106, 20);
            this.exportAccessionNumberField.TabIndex = 16;
            this.exportAccessionNumberField.Text = "9999999999999999";
            // 
            // series_description_max
            // 
            this.series_description_max.AutoSize = true;
            this.series_description_max.Location = new System.Drawing.Point(354, 41);
            this.series_description_max.Name = "series_description_max";
            this.series_description_max.Size = new System.Drawing.Size(27, 13);
            this.series_description_max.TabIndex = 15;
            this.series_description_max.Text = "/ 64";
            // 
            // series_description_count
            // 
            this.series_description_count.AutoSize = true;
            this.series_description_count.Location = new System.Drawing.Point(333, 41);
            this.series_description_count.Name = "series_description_count";
            this.series_description_count.Size = new System.Drawing.Size(25, 13);
            this.series_description_count.TabIndex = 14;
            this.series_description_count.Text = "999";
            // 
            // exportSeriesNumberLabel
            // 
            this.exportSeriesNumberLabel.AutoSize = true;
            this.exportSeriesNumberLabel.Location = new System.Drawing.Point(390, 20);
            this.exportSeriesNumberLabel.Name = "exportSeriesNumberLabel";
            this.exportSeriesNumberLabel.Size = new System.Drawing.Size(76, 13);
            this.exportSeriesNumberLabel.TabIndex = 13;
            this.exportSeriesNumberLabel.Text = "Series Number";
            // 
            // exportSeriesNumberField
            // 
            this.exportSeriesNumberField.Location = new System.Drawing.Point(393, 38);
            this.exportSeriesNumberField.Name = "exportSeriesNumberField";
            this.exportSeriesNumberField.Size = new System.Drawing.Size(49, 20);
            this.exportSeriesNumberField.TabIndex = 12;
            this.exportSeriesNumberField.Text = "899";
            this.exportSeriesNumberField.TextChanged += new System.EventHandler(this.seriesNumberField_TextChanged);
            // 
            // exportSyntaxLabel
            // 
            this.exportSyntaxLabel.AutoSize = true;
            this.exportSyntaxLabel.Location = new System.Drawing.Point(130, 66);
            this.exportSyntaxLabel.Name = "exportSyntaxLabel";
            this.exportSyntaxLabel.Size = new System.Drawing.Size(81, 13);
            this.exportSyntaxLabel.TabIndex = 11;
            this.exportSyntaxLabel.Text = "Transfer Syntax";
            // 
            // exportSyntaxDropdown
            // 
            this.exportSyntaxDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.exportSyntaxDropdown.FormattingEnabled = true;
            this.exportSyntaxDropdown.Items.AddRange(new object[] {
            "JPEG Baseline",
            "JPEG Lossless, Non-Hierarchical, First-Order Prediction",
            "JPEG Lossless, Non-Hierarchical",
            "JPEG Extended (2+4)"});
            this.exportSyntaxDropdown.Location = new System.Drawing.Point(133, 82);
            this.exportSyntaxDropdown.Name = "exportSyntaxDropdown";
            this.exportSyntaxDropdown.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.exportSyntaxDropdown.Size = new System.Drawing.Size(309, 21);
            this.exportSyntaxDropdown.TabIndex = 10;
            this.exportSyntaxDropdown.SelectedIndexChanged += new System.EventHandler(this.CompressionDropdown_SelectedIndexChanged);
            // 
            // exportRGBCheckbox
            // 
            this.exportRGBCheckbox.AutoSize = true;
            this.exportRGBCheckbox.Location = new System.Drawing.Point(242, 89);
            this.exportRGBCheckbox.Name = "exportRGBCheckbox";
            this.exportRGBCheckbox.Size = new System.Drawing.Size(225, 17);
            this.exportRGBCheckbox.TabIndex = 18;
            this.exportRGBCheckbox.Text = "Include RGB values in content description";
            this.exportRGBCheckbox.UseVisualStyleBackColor = true;
            this.exportRGBCheckbox.CheckedChanged += new System.EventHandler(this.exportRGBCheckbox_CheckedChanged);
            // 
            // exportOutputButton
            // 
            this.exportOutputButton.Location = new System.Drawing.Point(354, 25);
            this.exportOutputButton.Name = "exportOutputButton";
            this.exportOutputButton.Size = new System.Drawing.Size(75, 23);
            this.exportOutputButton.TabIndex = 13;
            this.exportOutputButton.Text = "Export";
            this.exportOutputButton.UseVisualStyleBackColor = true;
            this.exportOutputButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // exportOutputDropdown
            // 
            this.exportOutputDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.exportOutputDropdown.FormattingEnabled = true;
            this.exportOutputDropdown.Items.AddRange(new object[] {
            "JPEG Lossless, Non-Hierarchical, First-Order Prediction",
            "JPEG Baseline",
            "JPEG 2000 Lossless",
            "JPEG-LS Lossless"});
            this.exportOutputDropdown.Location = new System.Drawing.Point(19, 25);
            this.exportOutputDropdown.Name = "exportOutputDropdown";
            this.exportOutputDropdown.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.exportOutputDropdown.Size = new System.Drawing.Size(312, 21);
            this.exportOutputDropdown.TabIndex = 12;
            this.exportOutputDropdown.SelectionChangeCommitted += new System.EventHandler(this.SelectedServer);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.videoImportTab);
            this.tabControl.Controls.Add(this.videoEditTab);
            this.tabControl.Controls.Add(this.modelEditTab);
            this.tabControl.Controls.Add(this.dicomTab);
            this.tabControl.Controls.Add(this.exportTab);
            this.tabControl.Controls.Add(this.settingsTab);
            this.tabControl.Location = new System.Drawing.Point(215, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(495, 570);
            this.tabControl.TabIndex = 17;
            this.tabControl.TabStop = false;
            // 
            // videoImportTab
            // 
            this.videoImportTab.Controls.Add(this.selectVideoButton);
            this.videoImportTab.Location = new System.Drawing.Point(4, 22);
            this.videoImportTab.Name = "videoImportTab";
            this.videoImportTab.Size = new System.Drawing.Size(487, 544);
            this.videoImportTab.TabIndex = 4;
            this.videoImportTab.Text = "Import";
            this.videoImportTab.UseVisualStyleBackColor = true;
            // 
            // selectVideoButton
            // 
            this.selectVideoButton.FlatAppearance.BorderSize = 0;
            this.selectVideoButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.selectVideoButton.Location = new System.Drawing.Point(3, 3);
            this.selectVideoButton.Name = "selectVideoButton";
            this.selectVideoButton.Size = new System.Drawing.Size(480, 538);
            this.selectVideoButton.TabIndex = 4;
            this.selectVideoButton.Text = "Select Media File";
            this.selectVideoButton.UseVisualStyleBackColor = true;
            this.selectVideoButton.Click += new System.EventHandler(this.importVideo);
            // 
            // videoEditTab
            // 
            this.videoEditTab.Controls.Add(this.nextButtonVideoTab);
            this.videoEditTab.Controls.Add(this.endTimeSlider);
            this.videoEditTab.Controls.Add(this.startTimeSlider);
            this.videoEditTab.Controls.Add(this.generateFramesLabel);
            this.videoEditTab.Controls.Add(this.generateFramesProgressPanel);
            this.videoEditTab.Controls.Add(this.generateFramesProgress);
            this.videoEditTab.Controls.Add(this.label14);
            this.videoEditTab.Controls.Add(this.videoPlayButton);
            this.videoEditTab.Controls.Add(this.volumeLabel);
            this.videoEditTab.Controls.Add(this.volumeSlider);
            this.videoEditTab.Controls.Add(this.panel2);
            this.videoEditTab.Controls.Add(this.panel1);
            this.videoEditTab.Controls.Add(this.videoPlayer);
            this.videoEditTab.Controls.Add(this.SourceVideoBox);
            this.videoEditTab.Controls.Add(this.totalTimeLabel);
            this.videoEditTab.Controls.Add(this.currentTimeLabel);
            this.videoEditTab.Controls.Add(this.selectionRangeSlider1);
            this.videoEditTab.Location = new System.Drawing.Point(4, 22);
            this.videoEditTab.Name = "videoEditTab";
            this.videoEditTab.Padding = new System.Windows.Forms.Padding(3);
            this.videoEditTab.Size = new System.Drawing.Size(487, 544);
            this.videoEditTab.TabIndex = 0;
            this.videoEditTab.Text = "Video";
            this.videoEditTab.UseVisualStyleBackColor = true;
            // 
            // nextButtonVideoTab
            // 
            this.nextButtonVideoTab.Location = new System.Drawing.Point(400, 520);
            this.nextButtonVideoTab.Name = "nextButtonVideoTab";
            this.nextButtonVideoTab.Size = new System.Drawing.Size(75, 23);
            this.nextButtonVideoTab.TabIndex = 43;
            this.nextButtonVideoTab.Text = "Next";
            this.nextButtonVideoTab.UseVisualStyleBackColor = true;
            this.nextButtonVideoTab.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // endTimeSlider
            // 
            this.endTimeSlider.BackColor = System.Drawing.Color.Transparent;
            this.endTimeSlider.Image = global::Media2DICOM.Properties.Resources.rightCap_grey;
            this.endTimeSlider.Location = new System.Drawing.Point(351, 331);
            this.endTimeSlider.Name = "endTimeSlider";
            this.endTimeSlider.Size = new System.Drawing.Size(10, 43);
            this.endTimeSlider.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.endTimeSlider.TabIndex = 42;
            this.endTimeSlider.TabStop = false;
            this.endTimeSlider.MouseDown += new System.Windows.Forms.MouseEventHandler(this.marker_MouseDown);
            this.endTimeSlider.MouseMove += new System.Windows.Forms.MouseEventHandler(this.playMarker_MouseMove);
            this.endTimeSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.marker_MouseUp);
            // 
            // startTimeSlider
            // 
            this.startTimeSlider.BackColor = System.Drawing.Color.Transparent;
            this.startTimeSlider.Image = global::Media2DICOM.Properties.Resources.leftCap_grey;
            this.startTimeSlider.Location = new System.Drawing.Point(63, 331);
            this.startTimeSlider.Name = "startTimeSlider";
            this.startTimeSlider.Size = new System.Drawing.Size(10, 43);
            this.startTimeSlider.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.startTimeSlider.TabIndex = 41;
            this.startTimeSlider.TabStop = false;
            this.startTimeSlider.MouseDown += new System.Windows.Forms.MouseEventHandler(this.marker_MouseDown);
            this.startTimeSlider.MouseMove += new System.Windows.Forms.MouseEventHandler(this.playMarker_MouseMove);
            this.startTimeSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.marker_MouseUp);
            // 
            // generateFramesLabel
            // 
            this.generateFramesLabel.AutoSize = true;
            this.generateFramesLabel.Location = new System.Drawing.Point(169, 527);
            this.generateFramesLabel.Name = "generateFramesLabel";
            this.generateFramesLabel.Size = new System.Drawing.Size(102, 13);
            this.generateFramesLabel.TabIndex = 40;
            this.generateFramesLabel.Text = "Generating frames...";
            this.generateFramesLabel.Visible = false;
            this.generateFramesLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.marker_MouseDown);
            this.generateFramesLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.playMarker_MouseMove);
            this.generateFramesLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.marker_MouseUp);
            // 
            // generateFramesProgressPanel
            // 
            this.generateFramesProgressPanel.Controls.Add(this.totalFramesLabel);
            this.generateFramesProgressPanel.Controls.Add(this.generatedFramesLabel);
            this.generateFramesProgressPanel.Controls.Add(this.progress);
            this.generateFramesProgressPanel.Location = new System.Drawing.Point(30, 527);
            this.generateFramesProgressPanel.Name = "generateFramesProgressPanel";
            this.generateFramesProgressPanel.Size = new System.Drawing.Size(108, 13);
            this.generateFramesProgressPanel.TabIndex = 32;
            this.generateFramesProgressPanel.Visible = false;
            // 
            // totalFramesLabel
            // 
            this.totalFramesLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.totalFramesLabel.AutoSize = true;
            this.totalFramesLabel.BackColor = System.Drawing.Color.Transparent;
            this.totalFramesLabel.Location = new System.Drawing.Point(63, 0);
            this.totalFramesLabel.Name = "totalFramesLabel";
            this.totalFramesLabel.Size = new System.Drawing.Size(31, 13);
            this.totalFramesLabel.TabIndex = 41;
            this.totalFramesLabel.Text = "9999";
            this.totalFramesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // generatedFramesLabel
            // 
            this.generatedFramesLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.generatedFramesLabel.AutoSize = true;
            this.generatedFramesLabel.BackColor = System.Drawing.Color.Transparent;
            this.generatedFramesLabel.Location = new System.Drawing.Point(12, 0);
            this.generatedFramesLabel.Name = "generatedFramesLabel";
            this.generatedFramesLabel.Size = new System.Drawing.Size(31, 13);
            this.generatedFramesLabel.TabIndex = 40;
            this.generatedFramesLabel.Text = "9999";
            this.generatedFramesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // generateFramesProgress
            // 
            this.generateFramesProgress.Location = new System.Drawing.Point(8, 519);
            this.generateFramesProgress.Name = "generateFramesProgress";
            this.generateFramesProgress.Size = new System.Drawing.Size(149, 27);
            this.generateFramesProgress.TabIndex = 33;
            this.generateFramesProgress.MouseDown += new System.Windows.Forms.MouseEventHandler(this.marker_MouseDown);
            this.generateFramesProgress.MouseMove += new System.Windows.Forms.MouseEventHandler(this.playMarker_MouseMove);
            this.generateFramesProgress.MouseUp += new System.Windows.Forms.MouseEventHandler(this.marker_MouseUp);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(206, 376);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(12, 13);
            this.label14.TabIndex = 39;
            this.label14.Text = "/";
            // 
            // videoPlayButton
            // 
            this.videoPlayButton.Location = new System.Drawing.Point(8, 330);
            this.videoPlayButton.Name = "videoPlayButton";
            this.videoPlayButton.Size = new System.Drawing.Size(53, 30);
            this.videoPlayButton.TabIndex = 16;
            this.videoPlayButton.Text = "Play";
            this.videoPlayButton.UseVisualStyleBackColor = true;
            this.videoPlayButton.Click += new System.EventHandler(this.VideoPlay);
            // 
            // volumeLabel
            // 
            this.volumeLabel.AutoSize = true;
            this.volumeLabel.Location = new System.Drawing.Point(368, 342);
            this.volumeLabel.Name = "volumeLabel";
            this.volumeLabel.Size = new System.Drawing.Size(42, 13);
            this.volumeLabel.TabIndex = 38;
            this.volumeLabel.Text = "Volume";
            // 
            // volumeSlider
            // 
            this.volumeSlider.Location = new System.Drawing.Point(410, 329);
            this.volumeSlider.Maximum = 5;
            this.volumeSlider.Name = "volumeSlider";
            this.volumeSlider.Size = new System.Drawing.Size(64, 45);
            this.volumeSlider.TabIndex = 37;
            this.volumeSlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.volumeSlider.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Black;
            this.panel2.Location = new System.Drawing.Point(351, 330);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(10, 30);
            this.panel2.TabIndex = 35;
            this.panel2.Visible = false;
            this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.marker_MouseDown);
            this.panel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.playMarker_MouseMove);
            this.panel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.marker_MouseUp);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Location = new System.Drawing.Point(63, 330);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(10, 30);
            this.panel1.TabIndex = 34;
            this.panel1.Visible = false;
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.marker_MouseDown);
            this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.playMarker_MouseMove);
            this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.marker_MouseUp);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Black;
            this.panel3.Location = new System.Drawing.Point(8, 24);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(2, 24);
            this.panel3.TabIndex = 37;
            // 
            // videoPlayer
            // 
            this.videoPlayer.Enabled = true;
            this.videoPlayer.Location = new System.Drawing.Point(6, 13);
            this.videoPlayer.Name = "videoPlayer";
            this.videoPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("videoPlayer.OcxState")));
            this.videoPlayer.Size = new System.Drawing.Size(468, 310);
            this.videoPlayer.TabIndex = 15;
            // 
            // totalTimeLabel
            // 
            this.totalTimeLabel.AutoSize = true;
            this.totalTimeLabel.Location = new System.Drawing.Point(224, 376);
            this.totalTimeLabel.Name = "totalTimeLabel";
            this.totalTimeLabel.Size = new System.Drawing.Size(70, 13);
            this.totalTimeLabel.TabIndex = 36;
            this.totalTimeLabel.Text = "00:00:00:000";
            // 
            // selectionRangeSlider1
            // 
            this.selectionRangeSlider1.Location = new System.Drawing.Point(73, 330);
            this.selectionRangeSlider1.Max = 1000000;
            this.selectionRangeSlider1.Min = 0;
            this.selectionRangeSlider1.Name = "selectionRangeSlider1";
            this.selectionRangeSlider1.SelectedMax = 1000000;
            this.selectionRangeSlider1.SelectedMin = 0;
            this.selectionRangeSlider1.Size = new System.Drawing.Size(278, 30);
            this.selectionRangeSlider1.TabIndex = 33;
            this.selectionRangeSlider1.Value = 50;
            this.selectionRangeSlider1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectionRangeSlider1_MouseDown);
            this.selectionRangeSlider1.MouseLeave += new System.EventHandler(this.stopPlayScrub);
            this.selectionRangeSlider1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.selectionRangeSlider1_MouseMove);
            this.selectionRangeSlider1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.selectionRangeSlider1_MouseUp);
            // 
            // modelEditTab
            // 
            this.modelEditTab.Controls.Add(this.button4);
            this.modelEditTab.Controls.Add(this.groupBox3);
            this.modelEditTab.Controls.Add(this.groupBox1);
            this.modelEditTab.Location = new System.Drawing.Point(4, 22);
            this.modelEditTab.Name = "modelEditTab";
            this.modelEditTab.Padding = new System.Windows.Forms.Padding(3);
            this.modelEditTab.Size = new System.Drawing.Size(487, 544);
            this.modelEditTab.TabIndex = 5;
            this.modelEditTab.Text = "Model";
            this.modelEditTab.UseVisualStyleBackColor = true;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(400, 520);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(75, 23);
            this.button4.TabIndex = 44;
            this.button4.Text = "Next";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.removeModelButton);
            this.groupBox3.Controls.Add(this.editModelButton);
            this.groupBox3.Controls.Add(this.addModelButton);
            this.groupBox3.Controls.Add(this.modelAssetGrid);
            this.groupBox3.Location = new System.Drawing.Point(7, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(468, 381);
            this.groupBox3.TabIndex = 13;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Asset List";
            // 
            // removeModelButton
            // 
            this.removeModelButton.Enabled = false;
            this.removeModelButton.Location = new System.Drawing.Point(167, 352);
            this.removeModelButton.Name = "removeModelButton";
            this.removeModelButton.Size = new System.Drawing.Size(75, 23);
            this.removeModelButton.TabIndex = 13;
            this.removeModelButton.Text = "Remove";
            this.removeModelButton.UseVisualStyleBackColor = true;
            this.removeModelButton.Click += new System.EventHandler(this.removeModelButton_Click);
            // 
            // editModelButton
            // 
            this.editModelButton.Location = new System.Drawing.Point(87, 352);
            this.editModelButton.Name = "editModelButton";
            this.editModelButton.Size = new System.Drawing.Size(75, 23);
            this.editModelButton.TabIndex = 12;
            this.editModelButton.Text = "Edit";
            this.editModelButton.UseVisualStyleBackColor = true;
            this.editModelButton.Click += new System.EventHandler(this.editModelButton_Click);
            // 
            // addModelButton
            // 
            this.addModelButton.Location = new System.Drawing.Point(6, 352);
            this.addModelButton.Name = "addModelButton";
            this.addModelButton.Size = new System.Drawing.Size(75, 23);
            this.addModelButton.TabIndex = 11;
            this.addModelButton.Text = "Add";
            this.addModelButton.UseVisualStyleBackColor = true;
            this.addModelButton.Click += new System.EventHandler(this.addModelButton_Click);
            // 
            // modelAssetGrid
            // 
            this.modelAssetGrid.AllowUserToAddRows = false;
            this.modelAssetGrid.AllowUserToDeleteRows = false;
            this.modelAssetGrid.AllowUserToResizeRows = false;
            this.modelAssetGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.modelAssetGrid.Location = new System.Drawing.Point(6, 19);
            this.modelAssetGrid.MultiSelect = false;
            this.modelAssetGrid.Name = "modelAssetGrid";
            this.modelAssetGrid.ReadOnly = true;
            this.modelAssetGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.modelAssetGrid.Size = new System.Drawing.Size(456, 327);
            this.modelAssetGrid.TabIndex = 10;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.exportRGBCheckbox);
            this.groupBox1.Controls.Add(this.modelAnnotationCheckbox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.opacityTextBox);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.MeasurementComboBox);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.modelMirrorCheckbox);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Location = new System.Drawing.Point(7, 393);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(468, 115);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Global Settings";
            // 
            // modelAnnotationCheckbox
            // 
            this.modelAnnotationCheckbox.AutoSize = true;
            this.modelAnnotationCheckbox.Location = new System.Drawing.Point(242, 65);
            this.modelAnnotationCheckbox.Name = "modelAnnotationCheckbox";
            this.modelAnnotationCheckbox.Size = new System.Drawing.Size(187, 17);
            this.modelAnnotationCheckbox.TabIndex = 10;
            this.modelAnnotationCheckbox.Text = "Models have burned in annotation";
            this.modelAnnotationCheckbox.UseVisualStyleBackColor = true;
            this.modelAnnotationCheckbox.CheckedChanged += new System.EventHandler(this.modelAnnotationCheckbox_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Opacity";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Measurement Units";
            // 
            // opacityTextBox
            // 
            this.opacityTextBox.Location = new System.Drawing.Point(175, 51);
            this.opacityTextBox.MaxLength = 4;
            this.opacityTextBox.Name = "opacityTextBox";
            this.opacityTextBox.Size = new System.Drawing.Size(47, 20);
            this.opacityTextBox.TabIndex = 7;
            this.opacityTextBox.Text = "1";
            this.opacityTextBox.TextChanged += new System.EventHandler(this.opacityTextBox_TextChanged);
            this.opacityTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.opacityTextBox_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 82);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(143, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Recommended Display Color";
            // 
            // MeasurementComboBox
            // 
            this.MeasurementComboBox.FormattingEnabled = true;
            this.MeasurementComboBox.Items.AddRange(new object[] {
            "mm",
            "in",
            "cm"});
            this.MeasurementComboBox.Location = new System.Drawing.Point(175, 24);
            this.MeasurementComboBox.Name = "MeasurementComboBox";
            this.MeasurementComboBox.Size = new System.Drawing.Size(47, 21);
            this.MeasurementComboBox.TabIndex = 5;
            this.MeasurementComboBox.SelectedIndexChanged += new System.EventHandler(this.MeasurementComboBox_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.button1.Location = new System.Drawing.Point(175, 77);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(47, 23);
            this.button1.TabIndex = 9;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // modelMirrorCheckbox
            // 
            this.modelMirrorCheckbox.AutoSize = true;
            this.modelMirrorCheckbox.Location = new System.Drawing.Point(242, 14);
            this.modelMirrorCheckbox.Name = "modelMirrorCheckbox";
            this.modelMirrorCheckbox.Size = new System.Drawing.Size(118, 17);
            this.modelMirrorCheckbox.TabIndex = 4;
            this.modelMirrorCheckbox.Text = "Models are mirrored";
            this.modelMirrorCheckbox.UseVisualStyleBackColor = true;
            this.modelMirrorCheckbox.CheckedChanged += new System.EventHandler(this.modelMirrorCheckbox_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(242, 40);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(156, 17);
            this.checkBox1.TabIndex = 8;
            this.checkBox1.Text = "Models have been modified";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // dicomTab
            // 
            this.dicomTab.Controls.Add(this.nextButtonDicomTab);
            this.dicomTab.Controls.Add(this.importedDicomSummaryBox);
            this.dicomTab.Controls.Add(this.dicomImportBox);
            this.dicomTab.Location = new System.Drawing.Point(4, 22);
            this.dicomTab.Name = "dicomTab";
            this.dicomTab.Padding = new System.Windows.Forms.Padding(3);
            this.dicomTab.Size = new System.Drawing.Size(487, 544);
            this.dicomTab.TabIndex = 1;
            this.dicomTab.Text = "DICOM";
            this.dicomTab.UseVisualStyleBackColor = true;
            // 
            // nextButtonDicomTab
            // 
            this.nextButtonDicomTab.Location = new System.Drawing.Point(400, 520);
            this.nextButtonDicomTab.Name = "nextButtonDicomTab";
            this.nextButtonDicomTab.Size = new System.Drawing.Size(75, 23);
            this.nextButtonDicomTab.TabIndex = 19;
            this.nextButtonDicomTab.Text = "Next";
            this.nextButtonDicomTab.UseVisualStyleBackColor = true;
            this.nextButtonDicomTab.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // importedDicomSummaryBox
            // 
            this.importedDicomSummaryBox.Controls.Add(this.importedAccessionNumberValue);
            this.importedDicomSummaryBox.Controls.Add(this.label8);
            this.importedDicomSummaryBox.Controls.Add(this.importedStudyTimeField);
            this.importedDicomSummaryBox.Controls.Add(this.importedStudyDateField);
            this.importedDicomSummaryBox.Controls.Add(this.importedModalityField);
            this.importedDicomSummaryBox.Controls.Add(this.importedStudyIDField);
            this.importedDicomSummaryBox.Controls.Add(this.importedSeriesDescriptionField);
            this.importedDicomSummaryBox.Controls.Add(this.importedSeriesDescriptionLabel);
            this.importedDicomSummaryBox.Controls.Add(this.importedStudyTimeLabel);
            this.importedDicomSummaryBox.Controls.Add(this.importedStudyDateLabel);
            this.importedDicomSummaryBox.Controls.Add(this.importedModalityLabel);
            this.importedDicomSummaryBox.Controls.Add(this.importedStudyIDLabel);
            this.importedDicomSummaryBox.Controls.Add(this.importedPhysicianReferringField);
            this.importedDicomSummaryBox.Controls.Add(this.importedPhysicianOfRecordField);
            this.importedDicomSummaryBox.Controls.Add(this.importedPhysicianReferringLabel);
            this.importedDicomSummaryBox.Controls.Add(this.importedPhysicianOfRecordLabel);
            this.importedDicomSummaryBox.Controls.Add(this.importedWeightField);
            this.importedDicomSummaryBox.Controls.Add(this.importedDOBField);
            this.importedDicomSummaryBox.Controls.Add(this.importedSexField);
            this.importedDicomSummaryBox.Controls.Add(this.importedPatientNameField);
            this.importedDicomSummaryBox.Controls.Add(this.importedInstitutionLabel);
            this.importedDicomSummaryBox.Controls.Add(this.importedInstitutionNameField);
            this.importedDicomSummaryBox.Controls.Add(this.importedAgeField);
            this.importedDicomSummaryBox.Controls.Add(this.importedMRNLabel);
            this.importedDicomSummaryBox.Controls.Add(this.importedWeightLabel);
            this.importedDicomSummaryBox.Controls.Add(this.importedMRNField);
            this.importedDicomSummaryBox.Controls.Add(this.importedDOBLabel);
            this.importedDicomSummaryBox.Controls.Add(this.importedAgeLabel);
            this.importedDicomSummaryBox.Controls.Add(this.importedSexLabel);
            this.importedDicomSummaryBox.Location = new System.Drawing.Point(6, 115);
            this.importedDicomSummaryBox.Name = "importedDicomSummaryBox";
            this.importedDicomSummaryBox.Size = new System.Drawing.Size(469, 392);
            this.importedDicomSummaryBox.TabIndex = 22;
            this.importedDicomSummaryBox.TabStop = false;
            this.importedDicomSummaryBox.Text = "DICOM Summary";
            this.importedDicomSummaryBox.Visible = false;
            // 
            // importedAccessionNumberValue
            // 
            this.importedAccessionNumberValue.AutoSize = true;
            this.importedAccessionNumberValue.Location = new System.Drawing.Point(164, 252);
            this.importedAccessionNumberValue.Name = "importedAccessionNumberValue";
            this.importedAccessionNumberValue.Size = new System.Drawing.Size(28, 13);
            this.importedAccessionNumberValue.TabIndex = 40;
            this.importedAccessionNumberValue.Text = "Text";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(37, 252);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 13);
            this.label8.TabIndex = 39;
            this.label8.Text = "Accession No.";
            // 
            // importedStudyTimeField
            // 
            this.importedStudyTimeField.AutoSize = true;
            this.importedStudyTimeField.Location = new System.Drawing.Point(249, 145);
            this.importedStudyTimeField.Name = "importedStudyTimeField";
            this.importedStudyTimeField.Size = new System.Drawing.Size(28, 13);
            this.importedStudyTimeField.TabIndex = 38;
            this.importedStudyTimeField.Text = "Text";
            // 
            // importedStudyDateField
            // 
            this.importedStudyDateField.AutoSize = true;
            this.importedStudyDateField.Location = new System.Drawing.Point(249, 122);
            this.importedStudyDateField.Name = "importedStudyDateField";
            this.importedStudyDateField.Size = new System.Drawing.Size(28, 13);
            this.importedStudyDateField.TabIndex = 37;
            this.importedStudyDateField.Text = "Text";
            // 
            // importedModalityField
            // 
            this.importedModalityField.AutoSize = true;
            this.importedModalityField.Location = new System.Drawing.Point(99, 145);
            this.importedModalityField.Name = "importedModalityField";
            this.importedModalityField.Size = new System.Drawing.Size(28, 13);
            this.importedModalityField.TabIndex = 36;
            this.importedModalityField.Text = "Text";
            // 
            // importedStudyIDField
            // 
            this.importedStudyIDField.AutoSize = true;
            this.importedStudyIDField.Location = new System.Drawing.Point(99, 122);
            this.importedStudyIDField.Name = "importedStudyIDField";
            this.importedStudyIDField.Size = new System.Drawing.Size(28, 13);
            this.importedStudyIDField.TabIndex = 35;
            this.importedStudyIDField.Text = "Text";
            // 
            // importedSeriesDescriptionField
            // 
            this.importedSeriesDescriptionField.Location = new System.Drawing.Point(40, 303);
            this.importedSeriesDescriptionField.Multiline = true;
            this.importedSeriesDescriptionField.Name = "importedSeriesDescriptionField";
            this.importedSeriesDescriptionField.ReadOnly = true;
            this.importedSeriesDescriptionField.Size = new System.Drawing.Size(387, 65);
            this.importedSeriesDescriptionField.TabIndex = 34;
            // 
            // importedSeriesDescriptionLabel
            // 
            this.importedSeriesDescriptionLabel.AutoSize = true;
            this.importedSeriesDescriptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.importedSeriesDescriptionLabel.Location = new System.Drawing.Point(37, 282);
            this.importedSeriesDescriptionLabel.Name = "importedSeriesDescriptionLabel";
            this.importedSeriesDescriptionLabel.Size = new System.Drawing.Size(110, 13);
            this.importedSeriesDescriptionLabel.TabIndex = 33;
            this.importedSeriesDescriptionLabel.Text = "Series Description";
            // 
            // importedStudyTimeLabel
            // 
            this.importedStudyTimeLabel.AutoSize = true;
            this.importedStudyTimeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.importedStudyTimeLabel.Location = new System.Drawing.Point(173, 145);
            this.importedStudyTimeLabel.Name = "importedStudyTimeLabel";
            this.importedStudyTimeLabel.Size = new System.Drawing.Size(70, 13);
            this.importedStudyTimeLabel.TabIndex = 32;
            this.importedStudyTimeLabel.Text = "Study Time";
            // 
            // importedStudyDateLabel
            // 
            this.importedStudyDateLabel.AutoSize = true;
            this.importedStudyDateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.importedStudyDateLabel.Location = new System.Drawing.Point(173, 122);
            this.importedStudyDateLabel.Name = "importedStudyDateLabel";
            this.importedStudyDateLabel.Size = new System.Drawing.Size(70, 13);
            this.importedStudyDateLabel.TabIndex = 31;
            this.importedStudyDateLabel.Text = "Study Date";
            // 
            // importedModalityLabel
            // 
            this.importedModalityLabel.AutoSize = true;
            this.importedModalityLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.importedModalityLabel.Location = new System.Drawing.Point(37, 145);
            this.importedModalityLabel.Name = "importedModalityLabel";
            this.importedModalityLabel.Size = new System.Drawing.Size(54, 13);
            this.importedModalityLabel.TabIndex = 30;
            this.importedModalityLabel.Text = "Modality";
            // 
            // importedStudyIDLabel
            // 
            this.importedStudyIDLabel.AutoSize = true;
            this.importedStudyIDLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.importedStudyIDLabel.Location = new System.Drawing.Point(37, 122);
            this.importedStudyIDLabel.Name = "importedStudyIDLabel";
            this.importedStudyIDLabel.Size = new System.Drawing.Size(56, 13);
            this.importedStudyIDLabel.TabIndex = 29;
            this.importedStudyIDLabel.Text = "Study ID";
            // 
            // importedPhysicianReferringField
            // 
            this.importedPhysicianReferringField.AutoSize = true;
            this.importedPhysicianReferringField.Location = new System.Drawing.Point(164, 221);
            this.importedPhysicianReferringField.Name = "importedPhysicianReferringField";
            this.importedPhysicianReferringField.Size = new System.Drawing.Size(28, 13);
            this.importedPhysicianReferringField.TabIndex = 28;
            this.importedPhysicianReferringField.Text = "Text";
            // 
            // importedPhysicianOfRecordField
            // 
            this.importedPhysicianOfRecordField.AutoSize = true;
            this.importedPhysicianOfRecordField.Location = new System.Drawing.Point(164, 198);
            this.importedPhysicianOfRecordField.Name = "importedPhysicianOfRecordField";
            this.importedPhysicianOfRecordField.Size = new System.Drawing.Size(28, 13);
            this.importedPhysicianOfRecordField.TabIndex = 27;
            this.importedPhysicianOfRecordField.Text = "Text";
            // 
            // importedPhysicianReferringLabel
            // 
            this.importedPhysicianReferringLabel.AutoSize = true;
            this.importedPhysicianReferringLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.importedPhysicianReferringLabel.Location = new System.Drawing.Point(37, 221);
            this.importedPhysicianReferringLabel.Name = "importedPhysicianReferringLabel";
            this.importedPhysicianReferringLabel.Size = new System.Drawing.Size(117, 13);
            this.importedPhysicianReferringLabel.TabIndex = 26;
            this.importedPhysicianReferringLabel.Text = "Referring Physician";
            // 
            // importedPhysicianOfRecordLabel
            // 
            this.importedPhysicianOfRecordLabel.AutoSize = true;
            this.importedPhysicianOfRecordLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.importedPhysicianOfRecordLabel.Location = new System.Drawing.Point(37, 198);
            this.importedPhysicianOfRecordLabel.Name = "importedPhysicianOfRecordLabel";
            this.importedPhysicianOfRecordLabel.Size = new System.Drawing.Size(121, 13);
            this.importedPhysicianOfRecordLabel.TabIndex = 25;
            this.importedPhysicianOfRecordLabel.Text = "Physician of Record";
            // 
            // importedWeightField
            // 
            this.importedWeightField.AutoSize = true;
            this.importedWeightField.Location = new System.Drawing.Point(249, 89);
            this.importedWeightField.Name = "importedWeightField";
            this.importedWeightField.Size = new System.Drawing.Size(28, 13);
            this.importedWeightField.TabIndex = 24;
            this.importedWeightField.Text = "Text";
            // 
            // importedDOBField
            // 
            this.importedDOBField.AutoSize = true;
            this.importedDOBField.Location = new System.Drawing.Point(379, 68);
            this.importedDOBField.Name = "importedDOBField";
            this.importedDOBField.Size = new System.Drawing.Size(28, 13);
            this.importedDOBField.TabIndex = 23;
            this.importedDOBField.Text = "Text";
            // 
            // importedSexField
            // 
            this.importedSexField.AutoSize = true;
            this.importedSexField.Location = new System.Drawing.Point(75, 89);
            this.importedSexField.Name = "importedSexField";
            this.importedSexField.Size = new System.Drawing.Size(28, 13);
            this.importedSexField.TabIndex = 22;
            this.importedSexField.Text = "Text";
            // 
            // importedInstitutionLabel
            // 
            this.importedInstitutionLabel.AutoSize = true;
            this.importedInstitutionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.importedInstitutionLabel.Location = new System.Drawing.Point(37, 176);
            this.importedInstitutionLabel.Name = "importedInstitutionLabel";
            this.importedInstitutionLabel.Size = new System.Drawing.Size(99, 13);
            this.importedInstitutionLabel.TabIndex = 16;
            this.importedInstitutionLabel.Text = "Institution Name";
            // 
            // importedAgeField
            // 
            this.importedAgeField.AutoSize = true;
            this.importedAgeField.Location = new System.Drawing.Point(249, 68);
            this.importedAgeField.Name = "importedAgeField";
            this.importedAgeField.Size = new System.Drawing.Size(28, 13);
            this.importedAgeField.TabIndex = 21;
            this.importedAgeField.Text = "Text";
            // 
            // importedWeightLabel
            // 
            this.importedWeightLabel.AutoSize = true;
            this.importedWeightLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.importedWeightLabel.Location = new System.Drawing.Point(173, 89);
            this.importedWeightLabel.Name = "importedWeightLabel";
            this.importedWeightLabel.Size = new System.Drawing.Size(47, 13);
            this.importedWeightLabel.TabIndex = 20;
            this.importedWeightLabel.Text = "Weight";
            // 
            // importedDOBLabel
            // 
            this.importedDOBLabel.AutoSize = true;
            this.importedDOBLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.importedDOBLabel.Location = new System.Drawing.Point(325, 68);
            this.importedDOBLabel.Name = "importedDOBLabel";
            this.importedDOBLabel.Size = new System.Drawing.Size(33, 13);
            this.importedDOBLabel.TabIndex = 19;
            this.importedDOBLabel.Text = "DOB";
            // 
            // importedAgeLabel
            // 
            this.importedAgeLabel.AutoSize = true;
            this.importedAgeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.importedAgeLabel.Location = new System.Drawing.Point(173, 68);
            this.importedAgeLabel.Name = "importedAgeLabel";
            this.importedAgeLabel.Size = new System.Drawing.Size(29, 13);
            this.importedAgeLabel.TabIndex = 17;
            this.importedAgeLabel.Text = "Age";
            // 
            // importedSexLabel
            // 
            this.importedSexLabel.AutoSize = true;
            this.importedSexLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.importedSexLabel.Location = new System.Drawing.Point(37, 89);
            this.importedSexLabel.Name = "importedSexLabel";
            this.importedSexLabel.Size = new System.Drawing.Size(28, 13);
            this.importedSexLabel.TabIndex = 18;
            this.importedSexLabel.Text = "Sex";
            // 
            // exportTab
            // 
            this.exportTab.Controls.Add(this.exportOutputBox);
            this.exportTab.Controls.Add(this.previewFramesBox);
            this.exportTab.Controls.Add(this.exportValuesBox);
            this.exportTab.Location = new System.Drawing.Point(4, 22);
            this.exportTab.Name = "exportTab";
            this.exportTab.Padding = new System.Windows.Forms.Padding(3);
            this.exportTab.Size = new System.Drawing.Size(487, 544);
            this.exportTab.TabIndex = 2;
            this.exportTab.Text = "Export";
            this.exportTab.UseVisualStyleBackColor = true;
            // 
            // exportOutputBox
            // 
            this.exportOutputBox.Controls.Add(this.SourceServerLabel);
            this.exportOutputBox.Controls.Add(this.exportOutputDropdown);
            this.exportOutputBox.Controls.Add(this.exportOutputButton);
            this.exportOutputBox.Controls.Add(this.exportStatusLabel);
            this.exportOutputBox.Location = new System.Drawing.Point(6, 451);
            this.exportOutputBox.Name = "exportOutputBox";
            this.exportOutputBox.Size = new System.Drawing.Size(468, 74);
            this.exportOutputBox.TabIndex = 23;
            this.exportOutputBox.TabStop = false;
            this.exportOutputBox.Text = "Select Output";
            // 
            // SourceServerLabel
            // 
            this.SourceServerLabel.AutoSize = true;
            this.SourceServerLabel.Location = new System.Drawing.Point(19, 52);
            this.SourceServerLabel.Name = "SourceServerLabel";
            this.SourceServerLabel.Size = new System.Drawing.Size(0, 13);
            this.SourceServerLabel.TabIndex = 14;
            // 
            // previewFramesBox
            // 
            this.previewFramesBox.Controls.Add(this.nextFrameButton);
            this.previewFramesBox.Controls.Add(this.previewFrameBox);
            this.previewFramesBox.Controls.Add(this.maxFrameLabel);
            this.previewFramesBox.Controls.Add(this.previousFrameButton);
            this.previewFramesBox.Controls.Add(this.frameDivideLabel);
            this.previewFramesBox.Controls.Add(this.currentFrameLabel);
            this.previewFramesBox.Location = new System.Drawing.Point(6, 6);
            this.previewFramesBox.Name = "previewFramesBox";
            this.previewFramesBox.Size = new System.Drawing.Size(468, 300);
            this.previewFramesBox.TabIndex = 22;
            this.previewFramesBox.TabStop = false;
            this.previewFramesBox.Text = "Preview";
            // 
            // nextFrameButton
            // 
            this.nextFrameButton.Location = new System.Drawing.Point(311, 266);
            this.nextFrameButton.Name = "nextFrameButton";
            this.nextFrameButton.Size = new System.Drawing.Size(75, 23);
            this.nextFrameButton.TabIndex = 18;
            this.nextFrameButton.Text = "Next";
            this.nextFrameButton.UseVisualStyleBackColor = true;
            this.nextFrameButton.Visible = false;
            this.nextFrameButton.Click += new System.EventHandler(this.NextFrameButton_Click);
            // 
            // previewFrameBox
            // 
            this.previewFrameBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.previewFrameBox.Image = global::Media2DICOM.Properties.Resources.preview_placeholder;
            this.previewFrameBox.ImageLocation = "";
            this.previewFrameBox.Location = new System.Drawing.Point(6, 17);
            this.previewFrameBox.Name = "previewFrameBox";
            this.previewFrameBox.Size = new System.Drawing.Size(456, 238);
            this.previewFrameBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.previewFrameBox.TabIndex = 17;
            this.previewFrameBox.TabStop = false;
            // 
            // maxFrameLabel
            // 
            this.maxFrameLabel.AutoSize = true;
            this.maxFrameLabel.Location = new System.Drawing.Point(248, 271);
            this.maxFrameLabel.Name = "maxFrameLabel";
            this.maxFrameLabel.Size = new System.Drawing.Size(13, 13);
            this.maxFrameLabel.TabIndex = 21;
            this.maxFrameLabel.Text = "1";
            // 
            // previousFrameButton
            // 
            this.previousFrameButton.Location = new System.Drawing.Point(85, 266);
            this.previousFrameButton.Name = "previousFrameButton";
            this.previousFrameButton.Size = new System.Drawing.Size(75, 23);
            this.previousFrameButton.TabIndex = 10;
            this.previousFrameButton.Text = "Previous";
            this.previousFrameButton.UseVisualStyleBackColor = true;
            this.previousFrameButton.Visible = false;
            this.previousFrameButton.Click += new System.EventHandler(this.PreviousFrameButton_Click);
            // 
            // frameDivideLabel
            // 
            this.frameDivideLabel.AutoSize = true;
            this.frameDivideLabel.Location = new System.Drawing.Point(225, 271);
            this.frameDivideLabel.Name = "frameDivideLabel";
            this.frameDivideLabel.Size = new System.Drawing.Size(12, 13);
            this.frameDivideLabel.TabIndex = 20;
            this.frameDivideLabel.Text = "/";
            // 
            // currentFrameLabel
            // 
            this.currentFrameLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.currentFrameLabel.AutoSize = true;
            this.currentFrameLabel.Location = new System.Drawing.Point(195, 271);
            this.currentFrameLabel.Name = "currentFrameLabel";
            this.currentFrameLabel.Size = new System.Drawing.Size(13, 13);
            this.currentFrameLabel.TabIndex = 19;
            this.currentFrameLabel.Text = "1";
            this.currentFrameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // settingsTab
            // 
            this.settingsTab.Controls.Add(this.licensesButton);
            this.settingsTab.Controls.Add(this.aboutButton);
            this.settingsTab.Controls.Add(this.reportButton);
            this.settingsTab.Controls.Add(this.uploadSettingsBox);
            this.settingsTab.Controls.Add(this.cacheSettingsBox);
            this.settingsTab.Controls.Add(this.serverSettingsBox);
            this.settingsTab.Controls.Add(this.clientSettingsBox);
            this.settingsTab.Location = new System.Drawing.Point(4, 22);
            this.settingsTab.Name = "settingsTab";
            this.settingsTab.Padding = new System.Windows.Forms.Padding(3);
            this.settingsTab.Size = new System.Drawing.Size(487, 544);
            this.settingsTab.TabIndex = 3;
            this.settingsTab.Text = "Settings";
            this.settingsTab.UseVisualStyleBackColor = true;
            // 
            // licensesButton
            // 
            this.licensesButton.Location = new System.Drawing.Point(376, 514);
            this.licensesButton.Name = "licensesButton";
            this.licensesButton.Size = new System.Drawing.Size(94, 23);
            this.licensesButton.TabIndex = 7;
            this.licensesButton.Text = "Licenses";
            this.licensesButton.UseVisualStyleBackColor = true;
            this.licensesButton.Click += new System.EventHandler(this.licensesButton_Click);
            // 
            // aboutButton
            // 
            this.aboutButton.Location = new System.Drawing.Point(376, 485);
            this.aboutButton.Name = "aboutButton";
            this.aboutButton.Size = new System.Drawing.Size(94, 23);
            this.aboutButton.TabIndex = 6;
            this.aboutButton.Text = "About";
            this.aboutButton.UseVisualStyleBackColor = true;
            this.aboutButton.Click += new System.EventHandler(this.aboutButton_Click);
            // 
            // reportButton
            // 
            this.reportButton.Location = new System.Drawing.Point(376, 457);
            this.reportButton.Name = "reportButton";
            this.reportButton.Size = new System.Drawing.Size(94, 23);
            this.reportButton.TabIndex = 5;
            this.reportButton.Text = "Report Issue";
            this.reportButton.UseVisualStyleBackColor = true;
            this.reportButton.Click += new System.EventHandler(this.reportButton_Click);
            // 
            // uploadSettingsBox
            // 
            this.uploadSettingsBox.Controls.Add(this.limitMBLabel);
            this.uploadSettingsBox.Controls.Add(this.limitSizeField);
            this.uploadSettingsBox.Controls.Add(this.warningMBLabel);
            this.uploadSettingsBox.Controls.Add(this.limitSizeLabel);
            this.uploadSettingsBox.Controls.Add(this.warningSizeLabel);
            this.uploadSettingsBox.Controls.Add(this.warningSizeField);
            this.uploadSettingsBox.Location = new System.Drawing.Point(7, 452);
            this.uploadSettingsBox.Name = "uploadSettingsBox";
            this.uploadSettingsBox.Size = new System.Drawing.Size(351, 86);
            this.uploadSettingsBox.TabIndex = 3;
            this.uploadSettingsBox.TabStop = false;
            this.uploadSettingsBox.Text = "Upload Limits";
            // 
            // limitMBLabel
            // 
            this.limitMBLabel.AutoSize = true;
            this.limitMBLabel.Location = new System.Drawing.Point(246, 56);
            this.limitMBLabel.Name = "limitMBLabel";
            this.limitMBLabel.Size = new System.Drawing.Size(23, 13);
            this.limitMBLabel.TabIndex = 5;
            this.limitMBLabel.Text = "MB";
            // 
            // limitSizeField
            // 
            this.limitSizeField.Enabled = false;
            this.limitSizeField.Location = new System.Drawing.Point(179, 53);
            this.limitSizeField.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.limitSizeField.Name = "limitSizeField";
            this.limitSizeField.Size = new System.Drawing.Size(61, 20);
            this.limitSizeField.TabIndex = 4;
            this.limitSizeField.Value = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            // 
            // warningMBLabel
            // 
            this.warningMBLabel.AutoSize = true;
            this.warningMBLabel.Location = new System.Drawing.Point(246, 28);
            this.warningMBLabel.Name = "warningMBLabel";
            this.warningMBLabel.Size = new System.Drawing.Size(23, 13);
            this.warningMBLabel.TabIndex = 3;
            this.warningMBLabel.Text = "MB";
            // 
            // limitSizeLabel
            // 
            this.limitSizeLabel.AutoSize = true;
            this.limitSizeLabel.Location = new System.Drawing.Point(19, 55);
            this.limitSizeLabel.Name = "limitSizeLabel";
            this.limitSizeLabel.Size = new System.Drawing.Size(133, 13);
            this.limitSizeLabel.TabIndex = 2;
            this.limitSizeLabel.Text = "Do not upload if it exceeds";
            // 
            // warningSizeLabel
            // 
            this.warningSizeLabel.AutoSize = true;
            this.warningSizeLabel.Location = new System.Drawing.Point(19, 28);
            this.warningSizeLabel.Name = "warningSizeLabel";
            this.warningSizeLabel.Size = new System.Drawing.Size(154, 13);
            this.warningSizeLabel.TabIndex = 1;
            this.warningSizeLabel.Text = "Warn me if the upload exceeds";
            // 
            // warningSizeField
            // 
            this.warningSizeField.Location = new System.Drawing.Point(179, 25);
            this.warningSizeField.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.warningSizeField.Name = "warningSizeField";
            this.warningSizeField.Size = new System.Drawing.Size(61, 20);
            this.warningSizeField.TabIndex = 3;
            this.warningSizeField.Value = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.warningSizeField.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // cacheSettingsBox
            // 
            this.cacheSettingsBox.Controls.Add(this.changeDirectoryButton);
            this.cacheSettingsBox.Controls.Add(this.outputField);
            this.cacheSettingsBox.Controls.Add(this.cacheLabel);
            this.cacheSettingsBox.Location = new System.Drawing.Point(7, 393);
            this.cacheSettingsBox.Name = "cacheSettingsBox";
            this.cacheSettingsBox.Size = new System.Drawing.Size(474, 53);
            this.cacheSettingsBox.TabIndex = 2;
            this.cacheSettingsBox.TabStop = false;
            this.cacheSettingsBox.Text = "Cache Directory";
            // 
            // changeDirectoryButton
            // 
            this.changeDirectoryButton.Location = new System.Drawing.Point(422, 21);
            this.changeDirectoryButton.Name = "changeDirectoryButton";
            this.changeDirectoryButton.Size = new System.Drawing.Size(27, 20);
            this.changeDirectoryButton.TabIndex = 2;
            this.changeDirectoryButton.Text = "...";
            this.changeDirectoryButton.UseVisualStyleBackColor = true;
            this.changeDirectoryButton.Click += new System.EventHandler(this.changeDirectoryButton_Click);
            // 
            // outputField
            // 
            this.outputField.Location = new System.Drawing.Point(62, 21);
            this.outputField.Name = "outputField";
            this.outputField.Size = new System.Drawing.Size(354, 20);
            this.outputField.TabIndex = 2;
            this.outputField.Enter += new System.EventHandler(this.outputField_Click);
            this.outputField.Leave += new System.EventHandler(this.outputField_TextChanged);
            // 
            // cacheLabel
            // 
            this.cacheLabel.AutoSize = true;
            this.cacheLabel.Location = new System.Drawing.Point(19, 24);
            this.cacheLabel.Name = "cacheLabel";
            this.cacheLabel.Size = new System.Drawing.Size(39, 13);
            this.cacheLabel.TabIndex = 0;
            this.cacheLabel.Text = "Folder:";
            // 
            // serverSettingsBox
            // 
            this.serverSettingsBox.Controls.Add(this.editServerButton);
            this.serverSettingsBox.Controls.Add(this.removeServerButton);
            this.serverSettingsBox.Controls.Add(this.addNewServerButton);
            this.serverSettingsBox.Controls.Add(this.dicomServerGrid);
            this.serverSettingsBox.Location = new System.Drawing.Point(7, 68);
            this.serverSettingsBox.Name = "serverSettingsBox";
            this.serverSettingsBox.Size = new System.Drawing.Size(474, 319);
            this.serverSettingsBox.TabIndex = 1;
            this.serverSettingsBox.TabStop = false;
            this.serverSettingsBox.Text = "DICOM Servers";
            // 
            // editServerButton
            // 
            this.editServerButton.Location = new System.Drawing.Point(88, 290);
            this.editServerButton.Name = "editServerButton";
            this.editServerButton.Size = new System.Drawing.Size(75, 23);
            this.editServerButton.TabIndex = 3;
            this.editServerButton.Text = "Edit";
            this.editServerButton.UseVisualStyleBackColor = true;
            this.editServerButton.Click += new System.EventHandler(this.SelectServer);
            // 
            // removeServerButton
            // 
            this.removeServerButton.Location = new System.Drawing.Point(169, 290);
            this.removeServerButton.Name = "removeServerButton";
            this.removeServerButton.Size = new System.Drawing.Size(75, 23);
            this.removeServerButton.TabIndex = 2;
            this.removeServerButton.Text = "Remove";
            this.removeServerButton.UseVisualStyleBackColor = true;
            this.removeServerButton.Click += new System.EventHandler(this.removeServerButton_Click);
            // 
            // addNewServerButton
            // 
            this.addNewServerButton.Location = new System.Drawing.Point(7, 290);
            this.addNewServerButton.Name = "addNewServerButton";
            this.addNewServerButton.Size = new System.Drawing.Size(75, 23);
            this.addNewServerButton.TabIndex = 1;
            this.addNewServerButton.Text = "Add";
            this.addNewServerButton.UseVisualStyleBackColor = true;
            this.addNewServerButton.Click += new System.EventHandler(this.addNewServerButton_Click);
            // 
            // dicomServerGrid
            // 
            this.dicomServerGrid.AllowUserToAddRows = false;
            this.dicomServerGrid.AllowUserToDeleteRows = false;
            this.dicomServerGrid.AllowUserToResizeRows = false;
            this.dicomServerGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dicomServerGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dicomServerGrid.Location = new System.Drawing.Point(7, 20);
            this.dicomServerGrid.MultiSelect = false;
            this.dicomServerGrid.Name = "dicomServerGrid";
            this.dicomServerGrid.ReadOnly = true;
            this.dicomServerGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dicomServerGrid.Size = new System.Drawing.Size(461, 264);
            this.dicomServerGrid.TabIndex = 0;
            this.dicomServerGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.SelectServer);
            // 
            // clientSettingsBox
            // 
            this.clientSettingsBox.Controls.Add(this.clientPortField);
            this.clientSettingsBox.Controls.Add(this.clientAEField);
            this.clientSettingsBox.Controls.Add(this.clientPortLabel);
            this.clientSettingsBox.Controls.Add(this.clientAELabel);
            this.clientSettingsBox.Location = new System.Drawing.Point(7, 7);
            this.clientSettingsBox.Name = "clientSettingsBox";
            this.clientSettingsBox.Size = new System.Drawing.Size(474, 55);
            this.clientSettingsBox.TabIndex = 0;
            this.clientSettingsBox.TabStop = false;
            this.clientSettingsBox.Text = "Client";
            // 
            // clientPortField
            // 
            this.clientPortField.Location = new System.Drawing.Point(307, 22);
            this.clientPortField.Name = "clientPortField";
            this.clientPortField.Size = new System.Drawing.Size(44, 20);
            this.clientPortField.TabIndex = 1;
            this.clientPortField.TextChanged += new System.EventHandler(this.clientTextChanged);
            // 
            // clientAEField
            // 
            this.clientAEField.Location = new System.Drawing.Point(73, 22);
            this.clientAEField.Name = "clientAEField";
            this.clientAEField.Size = new System.Drawing.Size(180, 20);
            this.clientAEField.TabIndex = 0;
            this.clientAEField.TextChanged += new System.EventHandler(this.clientTextChanged);
            // 
            // clientPortLabel
            // 
            this.clientPortLabel.AutoSize = true;
            this.clientPortLabel.Location = new System.Drawing.Point(274, 25);
            this.clientPortLabel.Name = "clientPortLabel";
            this.clientPortLabel.Size = new System.Drawing.Size(29, 13);
            this.clientPortLabel.TabIndex = 1;
            this.clientPortLabel.Text = "Port:";
            // 
            // clientAELabel
            // 
            this.clientAELabel.AutoSize = true;
            this.clientAELabel.Location = new System.Drawing.Point(19, 25);
            this.clientAELabel.Name = "clientAELabel";
            this.clientAELabel.Size = new System.Drawing.Size(47, 13);
            this.clientAELabel.TabIndex = 0;
            this.clientAELabel.Text = "AE Title:";
            // 
            // navPanel
            // 
            this.navPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(7)))), ((int)(((byte)(17)))));
            this.navPanel.Controls.Add(this.panel4);
            this.navPanel.Controls.Add(this.exportStatus);
            this.navPanel.Controls.Add(this.addDicomStatus);
            this.navPanel.Controls.Add(this.editVideoStatus);
            this.navPanel.Controls.Add(this.importVideoStatus);
            this.navPanel.Controls.Add(this.settingsButton);
            this.navPanel.Controls.Add(this.editVideoButton);
            this.navPanel.Controls.Add(this.exportButton);
            this.navPanel.Controls.Add(this.addDicomButton);
            this.navPanel.Controls.Add(this.importVideoButton);
            this.navPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.navPanel.Location = new System.Drawing.Point(0, 0);
            this.navPanel.Name = "navPanel";
            this.navPanel.Size = new System.Drawing.Size(200, 561);
            this.navPanel.TabIndex = 18;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(36)))));
            this.panel4.Controls.Add(this.label1);
            this.panel4.Location = new System.Drawing.Point(-9, 531);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(209, 31);
            this.panel4.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Nirmala UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.label1.Location = new System.Drawing.Point(16, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Research only - Not for clinical use";
            // 
            // exportStatus
            // 
            this.exportStatus.BackColor = System.Drawing.Color.DimGray;
            this.exportStatus.Location = new System.Drawing.Point(17, 182);
            this.exportStatus.Name = "exportStatus";
            this.exportStatus.Size = new System.Drawing.Size(10, 10);
            this.exportStatus.TabIndex = 8;
            // 
            // addDicomStatus
            // 
            this.addDicomStatus.BackColor = System.Drawing.Color.DimGray;
            this.addDicomStatus.Location = new System.Drawing.Point(17, 134);
            this.addDicomStatus.Name = "addDicomStatus";
            this.addDicomStatus.Size = new System.Drawing.Size(10, 10);
            this.addDicomStatus.TabIndex = 7;
            // 
            // editVideoStatus
            // 
            this.editVideoStatus.BackColor = System.Drawing.Color.DimGray;
            this.editVideoStatus.Location = new System.Drawing.Point(17, 86);
            this.editVideoStatus.Name = "editVideoStatus";
            this.editVideoStatus.Size = new System.Drawing.Size(10, 10);
            this.editVideoStatus.TabIndex = 6;
            // 
            // importVideoStatus
            // 
            this.importVideoStatus.BackColor = System.Drawing.Color.White;
            this.importVideoStatus.Location = new System.Drawing.Point(17, 38);
            this.importVideoStatus.Name = "importVideoStatus";
            this.importVideoStatus.Size = new System.Drawing.Size(10, 10);
            this.importVideoStatus.TabIndex = 5;
            // 
            // settingsButton
            // 
            this.settingsButton.BackColor = System.Drawing.Color.Transparent;
            this.settingsButton.FlatAppearance.BorderSize = 0;
            this.settingsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.settingsButton.Font = new System.Drawing.Font("Nirmala UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.settingsButton.ForeColor = System.Drawing.SystemColors.ScrollBar;
            this.settingsButton.Location = new System.Drawing.Point(30, 461);
            this.settingsButton.Name = "settingsButton";
            this.settingsButton.Size = new System.Drawing.Size(179, 42);
            this.settingsButton.TabIndex = 4;
            this.settingsButton.Text = "Settings";
            this.settingsButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.settingsButton.UseVisualStyleBackColor = false;
            this.settingsButton.Click += new System.EventHandler(this.navButtonClick);
            this.settingsButton.MouseEnter += new System.EventHandler(this.navButtonMouseEnter);
            this.settingsButton.MouseLeave += new System.EventHandler(this.navButtonMouseLeave);
            // 
            // editVideoButton
            // 
            this.editVideoButton.BackColor = System.Drawing.Color.Transparent;
            this.editVideoButton.Enabled = false;
            this.editVideoButton.FlatAppearance.BorderSize = 0;
            this.editVideoButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.editVideoButton.Font = new System.Drawing.Font("Nirmala UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.editVideoButton.ForeColor = System.Drawing.SystemColors.ScrollBar;
            this.editVideoButton.Location = new System.Drawing.Point(33, 70);
            this.editVideoButton.Name = "editVideoButton";
            this.editVideoButton.Size = new System.Drawing.Size(167, 42);
            this.editVideoButton.TabIndex = 1;
            this.editVideoButton.Text = "Edit Media";
            this.editVideoButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.editVideoButton.UseVisualStyleBackColor = false;
            this.editVideoButton.Click += new System.EventHandler(this.navButtonClick);
            this.editVideoButton.MouseEnter += new System.EventHandler(this.navButtonMouseEnter);
            this.editVideoButton.MouseLeave += new System.EventHandler(this.navButtonMouseLeave);
            // 
            // exportButton
            // 
            this.exportButton.BackColor = System.Drawing.Color.Transparent;
            this.exportButton.Enabled = false;
            this.exportButton.FlatAppearance.BorderSize = 0;
            this.exportButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.exportButton.Font = new System.Drawing.Font("Nirmala UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exportButton.ForeColor = System.Drawing.SystemColors.ScrollBar;
            this.exportButton.Location = new System.Drawing.Point(33, 166);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(167, 42);
            this.exportButton.TabIndex = 3;
            this.exportButton.Text = "Export";
            this.exportButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.exportButton.UseVisualStyleBackColor = false;
            this.exportButton.Click += new System.EventHandler(this.navButtonClick);
            this.exportButton.MouseEnter += new System.EventHandler(this.navButtonMouseEnter);
            this.exportButton.MouseLeave += new System.EventHandler(this.navButtonMouseLeave);
            // 
            // addDicomButton
            // 
            this.addDicomButton.BackColor = System.Drawing.Color.Transparent;
            this.addDicomButton.Enabled = false;
            this.addDicomButton.FlatAppearance.BorderSize = 0;
            this.addDicomButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.addDicomButton.Font = new System.Drawing.Font("Nirmala UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.addDicomButton.ForeColor = System.Drawing.SystemColors.ScrollBar;
            this.addDicomButton.Location = new System.Drawing.Point(33, 118);
            this.addDicomButton.Name = "addDicomButton";
            this.addDicomButton.Size = new System.Drawing.Size(167, 42);
            this.addDicomButton.TabIndex = 2;
            this.addDicomButton.Text = "Add DICOM";
            this.addDicomButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.addDicomButton.UseVisualStyleBackColor = false;
            this.addDicomButton.Click += new System.EventHandler(this.navButtonClick);
            this.addDicomButton.MouseEnter += new System.EventHandler(this.navButtonMouseEnter);
            this.addDicomButton.MouseLeave += new System.EventHandler(this.navButtonMouseLeave);
            // 
            // importVideoButton
            // 
            this.importVideoButton.BackColor = System.Drawing.Color.Transparent;
            this.importVideoButton.FlatAppearance.BorderSize = 0;
            this.importVideoButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.importVideoButton.Font = new System.Drawing.Font("Nirmala UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.importVideoButton.ForeColor = System.Drawing.SystemColors.ScrollBar;
            this.importVideoButton.Location = new System.Drawing.Point(33, 22);
            this.importVideoButton.Name = "importVideoButton";
            this.importVideoButton.Size = new System.Drawing.Size(167, 42);
            this.importVideoButton.TabIndex = 0;
            this.importVideoButton.Text = "Import Media";
            this.importVideoButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.importVideoButton.UseVisualStyleBackColor = false;
            this.importVideoButton.Click += new System.EventHandler(this.navButtonClick);
            this.importVideoButton.MouseEnter += new System.EventHandler(this.navButtonMouseEnter);
            this.importVideoButton.MouseLeave += new System.EventHandler(this.navButtonMouseLeave);
            // 
            // playbackTimer
            // 
            this.playbackTimer.Interval = 1;
            this.playbackTimer.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frameGeneratorBGWorker
            // 
            this.frameGeneratorBGWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // modelColor
            // 
            this.modelColor.AnyColor = true;
            this.modelColor.FullOpen = true;
            // 
            // FormInitial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(714, 561);
            this.Controls.Add(this.navPanel);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(730, 800);
            this.MinimumSize = new System.Drawing.Size(730, 550);
            this.Name = "FormInitial";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Media2DICOM Converter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormInitial_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.SourceVideoBox.ResumeLayout(false);
            this.SourceVideoBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sampleRateField)).EndInit();
            this.dicomImportBox.ResumeLayout(false);
            this.dicomImportBox.PerformLayout();
            this.exportValuesBox.ResumeLayout(false);
            this.exportValuesBox.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.videoImportTab.ResumeLayout(false);
            this.videoEditTab.ResumeLayout(false);
            this.videoEditTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.endTimeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startTimeSlider)).EndInit();
            this.generateFramesProgressPanel.ResumeLayout(false);
            this.generateFramesProgressPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.volumeSlider)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.videoPlayer)).EndInit();
            this.modelEditTab.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.modelAssetGrid)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.dicomTab.ResumeLayout(false);
            this.importedDicomSummaryBox.ResumeLayout(false);
            this.importedDicomSummaryBox.PerformLayout();
            this.exportTab.ResumeLayout(false);
            this.exportOutputBox.ResumeLayout(false);
            this.exportOutputBox.PerformLayout();
            this.previewFramesBox.ResumeLayout(false);
            this.previewFramesBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewFrameBox)).EndInit();
            this.settingsTab.ResumeLayout(false);
            this.uploadSettingsBox.ResumeLayout(false);
            this.uploadSettingsBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.limitSizeField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningSizeField)).EndInit();
            this.cacheSettingsBox.ResumeLayout(false);
            this.cacheSettingsBox.PerformLayout();
            this.serverSettingsBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dicomServerGrid)).EndInit();
            this.clientSettingsBox.ResumeLayout(false);
            this.clientSettingsBox.PerformLayout();
            this.navPanel.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label exportStatusLabel;
        private System.Windows.Forms.OpenFileDialog openVideoFileDialog;
        private System.Windows.Forms.Button loadLocalDicomButton;
        private System.Windows.Forms.Label dicomImportLabel;
        private System.Windows.Forms.OpenFileDialog openDicomDialog;
        private System.Windows.Forms.SaveFileDialog exportFileDialog;
        private System.Windows.Forms.TextBox runtimeField;
        private System.Windows.Forms.Label FrameRateLabel;
        private System.Windows.Forms.Label runtimeLabel;
        private System.Windows.Forms.GroupBox SourceVideoBox;
        private System.Windows.Forms.GroupBox dicomImportBox;
        private System.Windows.Forms.Label importedMRNLabel;
        private System.Windows.Forms.TextBox exportSeriesDescriptionField;
        private System.Windows.Forms.Label exportSeriesDescriptionLabel;
        private System.Windows.Forms.GroupBox exportValuesBox;
        private System.Windows.Forms.Label importedInstitutionNameField;
        private System.Windows.Forms.Label importedMRNField;
        private System.Windows.Forms.Label importedPatientNameField;
        private System.Windows.Forms.NumericUpDown sampleRateField;
        private System.Windows.Forms.Label SampleRateLabel;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage videoEditTab;
        private System.Windows.Forms.TabPage dicomTab;
        private System.Windows.Forms.TabPage exportTab;
        private AxWMPLib.AxWindowsMediaPlayer videoPlayer;
        private System.Windows.Forms.TextBox frameRateField;
        private System.Windows.Forms.TextBox StartTimeField;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox endTimeLabel;
        private System.Windows.Forms.Label startTimeLabel;
        private System.Windows.Forms.Label currentFrameLabel;
        private System.Windows.Forms.Button nextFrameButton;
        private System.Windows.Forms.Button previousFrameButton;
        private System.Windows.Forms.Label maxFrameLabel;
        private System.Windows.Forms.Label frameDivideLabel;
        private System.Windows.Forms.ComboBox exportSyntaxDropdown;
        private System.Windows.Forms.TextBox estimatedFramesField;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label importedInstitutionLabel;
        private System.Windows.Forms.GroupBox importedDicomSummaryBox;
        private System.Windows.Forms.Label importedAgeField;
        private System.Windows.Forms.Label importedWeightLabel;
        private System.Windows.Forms.Label importedDOBLabel;
        private System.Windows.Forms.Label importedAgeLabel;
        private System.Windows.Forms.Label importedSexLabel;
        private System.Windows.Forms.Label importedSexField;
        private System.Windows.Forms.Label importedDOBField;
        private System.Windows.Forms.Label importedWeightField;
        private System.Windows.Forms.Label importedPhysicianReferringLabel;
        private System.Windows.Forms.Label importedPhysicianOfRecordLabel;
        private System.Windows.Forms.Label importedPhysicianOfRecordField;
        private System.Windows.Forms.Label importedPhysicianReferringField;
        private System.Windows.Forms.TextBox importedSeriesDescriptionField;
        private System.Windows.Forms.Label importedSeriesDescriptionLabel;
        private System.Windows.Forms.Label importedStudyTimeLabel;
        private System.Windows.Forms.Label importedStudyDateLabel;
        private System.Windows.Forms.Label importedModalityLabel;
        private System.Windows.Forms.Label importedStudyIDLabel;
        private System.Windows.Forms.Label importedStudyTimeField;
        private System.Windows.Forms.Label importedStudyDateField;
        private System.Windows.Forms.Label importedModalityField;
        private System.Windows.Forms.Label importedStudyIDField;
        private System.Windows.Forms.GroupBox previewFramesBox;
        private System.Windows.Forms.Button loadRemoteDicomButton;
        private System.Windows.Forms.Panel navPanel;
        private System.Windows.Forms.Button importVideoButton;
        private System.Windows.Forms.TabPage settingsTab;
        private System.Windows.Forms.Button editVideoButton;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.Button addDicomButton;
        private System.Windows.Forms.TabPage videoImportTab;
        private System.Windows.Forms.Button selectVideoButton;
        private System.Windows.Forms.Button settingsButton;
        private System.Windows.Forms.GroupBox cacheSettingsBox;
        private System.Windows.Forms.GroupBox serverSettingsBox;
        private System.Windows.Forms.GroupBox clientSettingsBox;
        private System.Windows.Forms.TextBox clientAEField;
        private System.Windows.Forms.Label clientPortLabel;
        private System.Windows.Forms.Label clientAELabel;
        private System.Windows.Forms.TextBox clientPortField;
        private System.Windows.Forms.FolderBrowserDialog cacheFolderBrowserDialog;
        private System.Windows.Forms.Button changeDirectoryButton;
        private System.Windows.Forms.TextBox outputField;
        private System.Windows.Forms.Label cacheLabel;
        private System.Windows.Forms.DataGridView dicomServerGrid;
        private System.Windows.Forms.Panel importVideoStatus;
        private System.Windows.Forms.Panel exportStatus;
        private System.Windows.Forms.Panel addDicomStatus;
        private System.Windows.Forms.Panel editVideoStatus;
        private System.Windows.Forms.Button addNewServerButton;
        private System.Windows.Forms.GroupBox uploadSettingsBox;
        private System.Windows.Forms.Label limitMBLabel;
        private System.Windows.Forms.NumericUpDown limitSizeField;
        private System.Windows.Forms.Label warningMBLabel;
        private System.Windows.Forms.Label limitSizeLabel;
        private System.Windows.Forms.Label warningSizeLabel;
        private System.Windows.Forms.NumericUpDown warningSizeField;
        private System.Windows.Forms.Button removeServerButton;
        private System.Windows.Forms.Button editServerButton;
        private System.Windows.Forms.ComboBox exportOutputDropdown;
        private System.Windows.Forms.Button exportOutputButton;
        private System.Windows.Forms.GroupBox exportOutputBox;
        private System.Windows.Forms.Label SourceServerLabel;
        private System.Windows.Forms.TextBox exportSeriesNumberField;
        private System.Windows.Forms.Label exportSyntaxLabel;
        private System.Windows.Forms.Label exportSeriesNumberLabel;
        private System.Windows.Forms.Button aboutButton;
        private System.Windows.Forms.Button reportButton;
        private System.Windows.Forms.Button videoPlayButton;
        private System.Windows.Forms.Label currentTimeLabel;
        private System.Windows.Forms.Button videoProcessButton;
        private Media2DICOM.SelectionRangeSlider selectionRangeSlider1;
        private System.Windows.Forms.Timer playbackTimer;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label totalTimeLabel;
        private System.Windows.Forms.TrackBar volumeSlider;
        private System.Windows.Forms.Label volumeLabel;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label sampleFPS;
        private System.Windows.Forms.Label progress;
        private System.Windows.Forms.ProgressBar generateFramesProgress;
        private System.Windows.Forms.Label totalFramesLabel;
        private System.Windows.Forms.Label generatedFramesLabel;
        private System.Windows.Forms.Panel generateFramesProgressPanel;
        private System.ComponentModel.BackgroundWorker frameGeneratorBGWorker;
        private System.Windows.Forms.Label generateFramesLabel;
        private System.Windows.Forms.PictureBox startTimeSlider;
        private System.Windows.Forms.PictureBox endTimeSlider;
        private System.Windows.Forms.PictureBox previewFrameBox;
        private System.Windows.Forms.Label series_description_max;
        private System.Windows.Forms.Label series_description_count;
        private System.Windows.Forms.TabPage modelEditTab;
        private System.Windows.Forms.CheckBox modelMirrorCheckbox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox MeasurementComboBox;
        private System.Windows.Forms.ColorDialog modelColor;
        private System.Windows.Forms.TextBox opacityTextBox;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView modelAssetGrid;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button removeModelButton;
        private System.Windows.Forms.Button editModelButton;
        private System.Windows.Forms.Button addModelButton;
        private System.Windows.Forms.Button licensesButton;
        private System.Windows.Forms.CheckBox modelAnnotationCheckbox;
        private System.Windows.Forms.Button nextButtonDicomTab;
        private System.Windows.Forms.Button nextButtonVideoTab;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label importedAccessionNumberValue;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox exportRGBCheckbox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox exportAccessionNumberField;
    }
}
