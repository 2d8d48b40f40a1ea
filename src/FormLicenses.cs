/*
 * Fixed-size dialog listing the outside libraries and programs and their licences in a scrollable
 * read-only text box, with an OK button that closes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Media2DICOM
{
    /// <summary>
    /// The outside libraries and programs the converter uses, with their licences.
    /// </summary>
    public class FormLicenses : Form
    {
        /// <summary>
        /// Each string becomes one line of the text box through its Lines property, so adding an
        /// entry here is all it takes to list another library.
        /// </summary>
        private static readonly string[] licenses =
        {
            "Newtonsoft.Json - MIT License",
            "System.Resources.Extensions - MIT License",
            "MimeTypes - Apache License 2.0",
            "FFmpeg (ffmpeg and ffprobe, run as separate programs) - GNU LGPL 2.1 or later; GNU GPL 2 or later as built by Debian",
            "fo-dicom, MimeMapping, QuantumConcepts.Formats.StereoLithography, Accord.Video.FFMPEG and Windows Media Player are replaced by stand-ins that ship with this program's source."
        };

        public FormLicenses()
        {
            Text = "Licenses";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(480, 260);
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(392, 226) };
            // ReadOnly blocks edits but still lets the text be selected and copied, and the
            // vertical scrollbar keeps longer lists readable within the 206-pixel height.
            Controls.Add(new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Vertical,
                Lines = licenses,
                Bounds = new Rectangle(10, 10, 460, 206)
            });
            Controls.Add(okButton);
            // Enter presses OK, whose DialogResult closes the form when it is shown modally.
            AcceptButton = okButton;
        }
    }
}
