/*
 * Builds a fixed-size About dialog in code, with no designer file: a centred label shows M2D.Name
 * and M2D.Version on two lines above a single OK button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Media2DICOM
{
    /// <summary>
    /// The program's name and version.
    /// </summary>
    public class FormAbout : Form
    {
        public FormAbout()
        {
            Text = "About";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 120);
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(112, 80) };
            Controls.Add(new Label
            {
                Text = string.Format("{0} Converter\nVersion {1}", M2D.Name, M2D.Version),
                TextAlign = ContentAlignment.MiddleCenter,
                Bounds = new Rectangle(0, 10, 300, 60)
            });
            Controls.Add(okButton);
            // Enter presses OK, and because okButton carries DialogResult.OK, a modal showing of
            // this form closes with that result without a click handler.
            AcceptButton = okButton;
        }
    }
}
