namespace Media2DICOM
{
    partial class FormEditModel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.opacityLabel = new System.Windows.Forms.Label();
            this.measurementLabel = new System.Windows.Forms.Label();
            this.opacityTextBox = new System.Windows.Forms.TextBox();
            this.colorSelectorLabel = new System.Windows.Forms.Label();
            this.MeasurementComboBox = new System.Windows.Forms.ComboBox();
            this.colorSelectorButton = new System.Windows.Forms.Button();
            this.modelMirrorCheckbox = new System.Windows.Forms.CheckBox();
            this.modelModifiedCheckbox = new System.Windows.Forms.CheckBox();
            this.applyButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.modelAnnotationsCheckbox = new System.Windows.Forms.CheckBox();
            this.modelColorPicker = new System.Windows.Forms.ColorDialog();
            this.modelRGBCheckbox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // opacityLabel
            // 
            this.opacityLabel.AutoSize = true;
            this.opacityLabel.Location = new System.Drawing.Point(23, 48);
            this.opacityLabel.Name = "opacityLabel";
            this.opacityLabel.Size = new System.Drawing.Size(43, 13);
            this.opacityLabel.TabIndex = 1;
            this.opacityLabel.Text = "Opacity";
            // 
            // measurementLabel
            // 
            this.measurementLabel.AutoSize = true;
            this.measurementLabel.Location = new System.Drawing.Point(23, 22);
            this.measurementLabel.Name = "measurementLabel";
            this.measurementLabel.Size = new System.Drawing.Size(98, 13);
            this.measurementLabel.TabIndex = 2;
            this.measurementLabel.Text = "Measurement Units";
            // 
            // opacityTextBox
            // 
            this.opacityTextBox.Location = new System.Drawing.Point(203, 45);
            this.opacityTextBox.MaxLength = 4;
            this.opacityTextBox.Name = "opacityTextBox";
            this.opacityTextBox.Size = new System.Drawing.Size(47, 20);
            this.opacityTextBox.TabIndex = 7;
            this.opacityTextBox.Text = "1";
            this.opacityTextBox.TextChanged += new System.EventHandler(this.opacityTextBox_TextChanged);
            this.opacityTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.opacityTextBox_KeyPress);
            // 
            // colorSelectorLabel
            // 
            this.colorSelectorLabel.AutoSize = true;
            this.colorSelectorLabel.Location = new System.Drawing.Point(23, 76);
            this.colorSelectorLabel.Name = "colorSelectorLabel";
            this.colorSelectorLabel.Size = new System.Drawing.Size(143, 13);
            this.colorSelectorLabel.TabIndex = 3;
            this.colorSelectorLabel.Text = "Recommended Display Color";
            // 
            // MeasurementComboBox
            // 
            this.MeasurementComboBox.FormattingEnabled = true;
            this.MeasurementComboBox.Items.AddRange(new object[] {
            "mm",
            "in",
            "cm"});
            this.MeasurementComboBox.Location = new System.Drawing.Point(203, 18);
            this.MeasurementComboBox.Name = "MeasurementComboBox";
            this.MeasurementComboBox.Size = new System.Drawing.Size(47, 21);
            this.MeasurementComboBox.TabIndex = 5;
            // 
            // colorSelectorButton
            // 
            this.colorSelectorButton.BackColor = System.Drawing.Color.Transparent;
            this.colorSelectorButton.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.colorSelectorButton.Location = new System.Drawing.Point(203, 71);
            this.colorSelectorButton.Name = "colorSelectorButton";
            this.colorSelectorButton.Size = new System.Drawing.Size(47, 23);
            this.colorSelectorButton.TabIndex = 9;
            this.colorSelectorButton.UseVisualStyleBackColor = false;
            this.colorSelectorButton.Click += new System.EventHandler(this.colorSelectorButton_Click);
            // 
            // modelMirrorCheckbox
            // 
            this.modelMirrorCheckbox.AutoSize = true;
            this.modelMirrorCheckbox.Location = new System.Drawing.Point(26, 114);
            this.modelMirrorCheckbox.Name = "modelMirrorCheckbox";
            this.modelMirrorCheckbox.Size = new System.Drawing.Size(105, 17);
            this.modelMirrorCheckbox.TabIndex = 4;
            this.modelMirrorCheckbox.Text = "Model is mirrored";
            this.modelMirrorCheckbox.UseVisualStyleBackColor = true;
            // 
            // modelModifiedCheckbox
            // 
            this.modelModifiedCheckbox.AutoSize = true;
            this.modelModifiedCheckbox.Location = new System.Drawing.Point(26, 136);
            this.modelModifiedCheckbox.Name = "modelModifiedCheckbox";
            this.modelModifiedCheckbox.Size = new System.Drawing.Size(144, 17);
            this.modelModifiedCheckbox.TabIndex = 8;
            this.modelModifiedCheckbox.Text = "Model has been modified";
            this.modelModifiedCheckbox.UseVisualStyleBackColor = true;
            // 
            // applyButton
            // 
            this.applyButton.Location = new System.Drawing.Point(51, 202);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.TabIndex = 10;
            this.applyButton.Text = "Apply";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(147, 202);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 11;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // modelAnnotationsCheckbox
            // 
            this.modelAnnotationsCheckbox.AutoSize = true;
            this.modelAnnotationsCheckbox.Location = new System.Drawing.Point(26, 159);
            this.modelAnnotationsCheckbox.Name = "modelAnnotationsCheckbox";
            this.modelAnnotationsCheckbox.Size = new System.Drawing.Size(180, 17);
            this.modelAnnotationsCheckbox.TabIndex = 12;
            this.modelAnnotationsCheckbox.Text = "Model has burned in annotations";
            this.modelAnnotationsCheckbox.UseVisualStyleBackColor = true;
            // 
            // modelRGBCheckbox
            // 
            this.modelRGBCheckbox.AutoSize = true;
            this.modelRGBCheckbox.Location = new System.Drawing.Point(26, 172);
            this.modelRGBCheckbox.Name = "modelRGBCheckbox";
            this.modelRGBCheckbox.Size = new System.Drawing.Size(191, 17);
            this.modelRGBCheckbox.TabIndex = 13;
            this.modelRGBCheckbox.Text = "Include RGB in content description";
            this.modelRGBCheckbox.UseVisualStyleBackColor = true;
            this.modelRGBCheckbox.Visible = false;
            // 
            // FormEditModel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(270, 238);
            this.ControlBox = false;
            this.Controls.Add(this.modelRGBCheckbox);
            this.Controls.Add(this.modelAnnotationsCheckbox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.opacityLabel);
            this.Controls.Add(this.measurementLabel);
            this.Controls.Add(this.modelMirrorCheckbox);
            this.Controls.Add(this.opacityTextBox);
            this.Controls.Add(this.modelModifiedCheckbox);
            this.Controls.Add(this.colorSelectorLabel);
            this.Controls.Add(this.colorSelectorButton);
            this.Controls.Add(this.MeasurementComboBox);
            this.Name = "FormEditModel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Model Information";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label opacityLabel;
        private System.Windows.Forms.Label measurementLabel;
        private System.Windows.Forms.TextBox opacityTextBox;
        private System.Windows.Forms.Label colorSelectorLabel;
        private System.Windows.Forms.ComboBox MeasurementComboBox;
        private System.Windows.Forms.Button colorSelectorButton;
        private System.Windows.Forms.CheckBox modelMirrorCheckbox;
        private System.Windows.Forms.CheckBox modelModifiedCheckbox;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.CheckBox modelAnnotationsCheckbox;
        private System.Windows.Forms.ColorDialog modelColorPicker;
        private System.Windows.Forms.CheckBox modelRGBCheckbox;
    }
}
