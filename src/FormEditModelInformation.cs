/*
 * Edits one Model's display settings in a dialog. The constructor copies the model's values into
 * the controls, Apply writes them all back and refreshes the grid, and Cancel closes with the
 * model untouched. Opacity input is guarded twice: KeyPress lets only digits, the point and
 * backspace through, and TextChanged repairs or clamps whatever text results.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Media2DICOM
{
    public partial class FormEditModel : Form
    {
        private Model model;
        private DataGridView grid;
        public FormEditModel()
        {
            InitializeComponent();
        }
        /// <summary>
        /// InitializeComponent must run before the controls are filled, since it creates them.
        /// </summary>
        public FormEditModel(DataGridView grid, Model model)
        {
            this.grid = grid;
            this.model = model;
            InitializeComponent();
            MeasurementComboBox.DataSource = Enum.GetValues(typeof(FileUnit));
            // The index equals the enum value because Enum.GetValues lists FileUnit in value
            // order, so cm (2) selects the third entry.
            MeasurementComboBox.SelectedIndex = (int)model.unit;
            opacityTextBox.Text = model.opacity.ToString(CultureInfo.InvariantCulture);
            modelMirrorCheckbox.Checked = model.mirrored;
            modelModifiedCheckbox.Checked = model.modified;
            modelAnnotationsCheckbox.Checked = model.burned_annotation;
            modelRGBCheckbox.Checked = model.include_rgb;
            // The button's background holds the chosen color until Apply copies it to the model.
            colorSelectorButton.BackColor = model.color;
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            model.mirrored = modelMirrorCheckbox.Checked;
            model.modified = modelModifiedCheckbox.Checked;
            model.burned_annotation = modelAnnotationsCheckbox.Checked; 
            model.color = colorSelectorButton.BackColor;
            model.include_rgb = modelRGBCheckbox.Checked;
            model.unit = (FileUnit)MeasurementComboBox.SelectedValue;
            // Parsed with the point that the key filter allows, whatever the culture.
            model.opacity = float.Parse(opacityTextBox.Text, CultureInfo.InvariantCulture);
            // The model is changed in place, so a refresh is enough for the grid to show the new
            // values.
            grid.Refresh();
            this.Close();
        }

        /// <summary>
        /// Setting Text here raises TextChanged again, so each repair runs back through this
        /// handler. For example, "0.7" then "5" gives "0.75", which is kept, while "2." then "5"
        /// gives "2.5", which is clamped to "1".
        /// </summary>
        private void opacityTextBox_TextChanged(object sender, EventArgs e)
        {

            //handle more than 1 .
            if (opacityTextBox.Text.Where(x => x == '.').Count() > 1)
            {
                opacityTextBox.Text = "0.";
                opacityTextBox.SelectionStart = opacityTextBox.Text.Length;
            }
            //provide default value
            if (opacityTextBox.Text.Length < 1)
            {
                string opacity = "0";
                opacityTextBox.Text = opacity;
            }
            //handle just inserting .
            if (opacityTextBox.Text.Length == 1 && opacityTextBox.Text[0] == '.')
            {
                opacityTextBox.Text = "0.";
                opacityTextBox.SelectionStart = opacityTextBox.Text.Length;
            }
            //prevent double conversion
            if (opacityTextBox.Text.Length == 2 && opacityTextBox.Text[1] == '.')
            {
                // Two characters ending in a point, like "0." or "7.", are left as typed so the
                // next digit can follow.
                return;
            }
            //convert back to float and range check
            // Read with the point that the key filter allows, whatever the culture; pasted text
            // that is no number (NaN too) becomes 0.
            float text_float;
            bool in_range = float.TryParse(opacityTextBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out text_float) && text_float >= 0 && text_float <= 1;
            // When TryParse fails, text_float is 0, so unparsable text resets to "0".
            if (text_float > 1)
            {
                text_float = 1;
            }
            else if (text_float < 0 || float.IsNaN(text_float))
            {
                text_float = 0;
            }


            // A value in range stays as typed, so the zero of "0.0" on the way to "0.05" is kept.
            if (!in_range) opacityTextBox.Text = text_float.ToString(CultureInfo.InvariantCulture);
            opacityTextBox.SelectionStart = opacityTextBox.Text.Length;
            opacityTextBox.SelectionLength = 0;
        }

        private void opacityTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Codes 48 to 57 are the digits 0 to 9. Setting Handled drops any other key, so a
            // minus sign cannot be typed.
            if (e.KeyChar >= 48 && e.KeyChar <= 57)
            {
                //okay, number
            }
            else if (e.KeyChar == 8 || e.KeyChar == 46)
            {
                //okay, backspace or .
            }
            else
            {
                e.Handled = true;
                return;
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void colorSelectorButton_Click(object sender, EventArgs e)
        {
            if (modelColorPicker.ShowDialog() == DialogResult.OK)
            {
                colorSelectorButton.BackColor = modelColorPicker.Color;
            }
        }
    }
}
