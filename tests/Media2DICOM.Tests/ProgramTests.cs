using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Media2DICOM.Tests
{
    /// <summary>
    /// Program.Main as the user starts it: the splash screen, the main window, and the fatal error path.
    /// </summary>
    public class ProgramTests
    {
        [Fact]
        public void StartShowsTheSplashThenTheMainWindowAndClosingItEnds()
        {
            bool splashFirst = false;
            Start(main =>
            {
                splashFirst = Application.OpenForms.OfType<SplashScreen>().Any(f => !f.Visible);
                main.Close();
            });
            Assert.True(splashFirst);
            Assert.True(File.Exists(M2D.ConfigPath));
            Assert.True(Directory.Exists(M2D.Settings.dicomCache));
        }

        [Fact]
        public void AFatalErrorClearsTheCacheAndWritesAnErrorLog()
        {
            string cache = null;
            Start(main =>
            {
                cache = M2D.Settings.instanceCacheDirectory;
                File.WriteAllText(M2D.Settings.assetCache + "0.jpg", "");
                throw new InvalidOperationException("Something broke");
            });
            // Closing the main window afterwards makes the instance folder again, empty.
            Assert.Empty(Directory.GetFileSystemEntries(cache));
            Assert.Contains("Something broke", File.ReadAllText(M2D.ErrorPath));
            Assert.Contains(Ui.Messages, m => m.Contains("Something broke") && m.Contains(M2D.ErrorPath));
        }

        /// <summary>
        /// Runs Program.Main over a settings folder of its own; once the main window shows, a timer
        /// tick runs the action with it.
        /// </summary>
        static void Start(Action<FormInitial> action)
        {
            string folder = Path.Combine(Path.GetTempPath(), "m2d-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            M2D.AppDataPath = folder + Path.DirectorySeparatorChar;
            M2D.ConfigPath = M2D.AppDataPath + "config.evtatro";
            M2D.ErrorPath = M2D.AppDataPath + "error.log";
            M2D.Settings = null;
            Project.Clear();
            Ui.Reset();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                FormInitial main = Application.OpenForms.OfType<FormInitial>().FirstOrDefault(f => f.Visible);
                if (main == null) return;
                timer.Stop();
                action(main);
            };
            timer.Start();
            typeof(M2D).Assembly.GetType("Media2DICOM.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            timer.Dispose();
            // Takes the quit message that ending the application posts.
            Application.DoEvents();
        }
    }
}
