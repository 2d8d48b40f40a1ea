// Stand-in for the Windows Media Player interop assemblies (WMPLib and AxWMPLib), written for
// this program. It shows no video and plays no sound: media durations come from ffprobe, and the
// playback position is a clock that runs while "playing".
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;

namespace WMPLib
{
    public interface IWMPMedia
    {
        /// <summary>
        /// Length in seconds; 0 when the file cannot be read.
        /// </summary>
        double duration { get; }
    }

    /// <summary>
    /// The player object, used here only to inspect media files.
    /// </summary>
    public class WindowsMediaPlayer
    {
        public IWMPMedia newMedia(string bstrURL)
        {
            return new WMPMedia(bstrURL);
        }
    }

    internal class WMPMedia : IWMPMedia
    {
        public double duration { get; private set; }

        public WMPMedia(string file)
        {
            ProcessStartInfo info = new ProcessStartInfo("ffprobe",
                "-v error -show_entries format=duration -of default=noprint_wrappers=1:nokey=1 \"" + file.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                double seconds;
                duration = double.TryParse(output.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) ? seconds : 0;
            }
        }
    }

    public class WMPSettings
    {
        public bool autoStart { get; set; } = true;
        /// <summary>
        /// Stored only; nothing is played.
        /// </summary>
        public int volume { get; set; } = 50;
    }

    /// <summary>
    /// Transport controls. The position advances with a stopwatch while playing; at the end of
    /// the media playback stops and the position returns to 0.
    /// </summary>
    public class WMPControls
    {
        internal IWMPMedia media;
        private readonly Stopwatch clock = new Stopwatch();
        private double startPosition;

        public double currentPosition
        {
            get
            {
                double position = startPosition + clock.Elapsed.TotalSeconds;
                if (clock.IsRunning && position >= media.duration)
                {
                    clock.Reset();
                    startPosition = 0;
                    return 0;
                }
                return position;
            }
            set
            {
                startPosition = value;
                if (clock.IsRunning) clock.Restart();
                else clock.Reset();
            }
        }

        public void play()
        {
            if (media != null && !clock.IsRunning) clock.Start();
        }

        public void pause()
        {
            startPosition = currentPosition;
            clock.Reset();
        }
    }
}

namespace AxWMPLib
{
    /// <summary>
    /// The player control: an empty control with the player's properties.
    /// </summary>
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        public AxHost.State OcxState { get; set; }
        public string uiMode { get; set; } = "full";
        public WMPLib.WMPSettings settings { get; } = new WMPLib.WMPSettings();
        public WMPLib.WMPControls Ctlcontrols { get; } = new WMPLib.WMPControls();
        /// <summary>
        /// Null until a URL is set.
        /// </summary>
        public WMPLib.IWMPMedia currentMedia { get; private set; }

        /// <summary>
        /// Loads the media at position 0, and starts it when settings.autoStart is set.
        /// </summary>
        public string URL
        {
            set
            {
                currentMedia = new WMPLib.WMPMedia(value);
                Ctlcontrols.pause();
                Ctlcontrols.media = currentMedia;
                Ctlcontrols.currentPosition = 0;
                if (settings.autoStart) Ctlcontrols.play();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
