using System;
using System.Drawing;
using System.Windows.Forms;

namespace Media2DICOM
{
    /// <summary>
    /// Shows the program's name and version, then opens the main window and stays hidden while it
    /// is open. FormInitial_FormClosed ends the application.
    /// </summary>
    public class SplashScreen : Form
    {
        private Timer splashTimer = new Timer { Interval = 1500 };

        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 140);
            BackColor = Color.White;
            Controls.Add(new Label
            {
                Text = string.Format("{0}{1}Version {2}", M2D.Name, Environment.NewLine, M2D.Version),
                Font = new Font(Font.FontFamily, 14),
                TextAlign = ContentAlignment.MiddleCenter,
                Dock = DockStyle.Fill
            });
            splashTimer.Tick += splashTimer_Tick;
            Shown += (s, e) => splashTimer.Start();
        }

        private void splashTimer_Tick(object sender, EventArgs e)
        {
            splashTimer.Stop();
            Hide();
            new FormInitial().Show();
        }
    }
}
