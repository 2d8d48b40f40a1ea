/*
 * Drives the video part of the app end to end: each test builds an App, makes a 4 s, 30 fps,
 * 160x120 clip with ffmpeg and loads it through the select button, then acts on named controls and
 * reads their text. Marker drags and scrubs are sent as raw mouse calls on the controls. Frame
 * runs are awaited through Ui.Until. Written frames are checked by matching each one to the
 * nearest decoded source frame by pixel distance. At sample rate 3 the step is 30/3 = 10 frames,
 * so 120 frames give 12.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Media2DICOM.Tests
{
    /// <summary>
    /// A 4-second, 30 fps testsrc mp4 (every frame different) taken through the Edit Media tab.
    /// </summary>
    public class VideoTests
    {
        [Fact]
        public void SelectingAnMp4ShowsItsTimesAndEstimate()
        {
            using (App app = Open())
            {
                Assert.Equal("00:00:04:000", app.Text("runtimeField"));
                Assert.Equal("30", app.Text("frameRateField"));
                Assert.Equal("00:00:00:000", app.Text("StartTimeField"));
                Assert.Equal("00:00:04:000", app.Text("endTimeLabel"));
                Assert.Equal("00:00:04:000", app.Text("totalTimeLabel"));
                Assert.Equal(3, app.Control<NumericUpDown>("sampleRateField").Value);
                Assert.Equal("12", app.Text("estimatedFramesField"));
            }
        }

        [Fact]
        public void PlayMovesTheCurrentTimeAndLoopsInsideTheSelection()
        {
            using (App app = Open())
            {
                app.Control<TrackBar>("volumeSlider").Value = 4;
                // The slider value must reach the player's own volume setting.
                Assert.Equal(4, ((AxWMPLib.AxWindowsMediaPlayer)Ui.Get(app.Form, "videoPlayer")).settings.volume);
                // The end marker moves to 2 s, so playback should wrap before reaching it.
                Drag(app, "endTimeSlider", 0.5);
                app.Click("videoPlayButton");
                Assert.Equal("Pause", app.Text("videoPlayButton"));
                // Time moves on, never past the end marker at 2 s, and goes back to the start.
                double last = 0, max = 0;
                bool looped = false;
                Ui.Until(() =>
                {
                    double now = Seconds(app.Text("currentTimeLabel"));
                    max = Math.Max(max, now);
                    // A loop counts only once time has passed 1.5 s and then gone backwards.
                    looped |= max > 1.5 && now < last;
                    last = now;
                    return looped;
                }, 10);
                // Allows 0.1 s past the end marker before the loop is seen.
                Assert.True(max <= 2.1, "played to " + max);
                app.Click("videoPlayButton");
                string paused = app.Text("currentTimeLabel");
                // After the pause, 300 ms of pumping must leave the time unchanged.
                Pump(300);
                Assert.Equal(paused, app.Text("currentTimeLabel"));
                Assert.Equal("Play", app.Text("videoPlayButton"));
            }
        }

        [Fact]
        public void ScrubbingTheSliderSeeksAndPlaysOnRelease()
        {
            using (App app = Open())
            {
                Control slider = app.Control<Control>("selectionRangeSlider1");
                // Half the slider width is 2 s of the 4 s clip.
                MouseEventArgs half = new MouseEventArgs(MouseButtons.Left, 1, slider.Width / 2, 5, 0);
                Ui.Call(slider, "OnMouseDown", half);
                Ui.Call(slider, "OnMouseMove", half);
                Assert.Equal("00:00:02:000", app.Text("currentTimeLabel"));
                var player = (AxWMPLib.AxWindowsMediaPlayer)Ui.Get(app.Form, "videoPlayer");
                // The player position is compared to two decimal places.
                Assert.Equal(2.0, player.Ctlcontrols.currentPosition, 2);
                Ui.Call(slider, "OnMouseUp", half);
                Assert.Equal("Pause", app.Text("videoPlayButton"));
                // Releasing the slider plays, so time must pass 2.2 s within 10 s.
                Ui.Until(() => Seconds(app.Text("currentTimeLabel")) > 2.2, 10);
            }
        }

        [Fact]
        public void DraggingTheMarkersMovesTheTimesAndTheEstimateUntilTheNextVideo()
        {
            using (App app = Open())
            {
                Drag(app, "endTimeSlider", 0.5);
                Assert.Equal("00:00:02:000", app.Text("endTimeLabel"));
                // From 0 s to 2 s there are 60 frames at a step of 10, which gives 6.
                Assert.Equal("6", app.Text("estimatedFramesField"));
                Drag(app, "startTimeSlider", 0.25);
                Assert.Equal("00:00:01:000", app.Text("StartTimeField"));
                // From 1 s to 2 s there are 30 frames at a step of 10, which gives 3.
                Assert.Equal("3", app.Text("estimatedFramesField"));
                // Past the end marker the start marker does not follow.
                Drag(app, "startTimeSlider", 0.75);
                Assert.Equal("00:00:01:000", app.Text("StartTimeField"));
                Assert.Equal("3", app.Text("estimatedFramesField"));

                // The next video starts with the markers at the timeline ends and the whole range.
                app.Click("importVideoButton");
                // Queues the same clip as the answer to the next file dialog.
                Ui.Files.Enqueue(new[] { Path.Combine(app.Folder, "x.mp4") });
                app.Click("selectVideoButton");
                Assert.Equal("12", app.Text("estimatedFramesField"));
                // Each marker must sit back on its end point, not on the dragged position.
                Assert.Equal(((Point)Ui.Get(app.Form, "startPoint")).X, app.Control<Control>("startTimeSlider").Left);
                Assert.Equal(((Point)Ui.Get(app.Form, "endPoint")).X, app.Control<Control>("endTimeSlider").Left);
            }
        }

        [Fact]
        public void CreateFramesWritesTheEstimateAndNextLeadsToTheExportPreview()
        {
            using (App app = Open())
            {
                string[] frames = CreateFrames(app);
                Assert.Equal(12, frames.Length);
                Assert.Equal(100, app.Control<ProgressBar>("generateFramesProgress").Value);
                Assert.Equal("Create Frames", app.Text("videoProcessButton"));
                // Each frame must match source frames 0, 10, ..., 110 in order.
                Assert.Equal(Enumerable.Range(0, 12).Select(i => 10 * i), Match(app, frames));

                app.Click("nextButtonVideoTab");
                Assert.Equal("dicomTab", app.Control<TabControl>("tabControl").SelectedTab.Name);
                // The file from Tools.Reference is queued for the local DICOM load dialog.
                Ui.Files.Enqueue(new[] { Tools.Reference(app.Folder) });
                app.Click("loadLocalDicomButton");
                // Paging through the previews is the images' test's.
                app.Click("nextButtonDicomTab");
                Assert.Equal(frames[0], app.Control<PictureBox>("previewFrameBox").ImageLocation);
                // The preview shows the 12 frames from the run.
                Assert.Equal("12", app.Text("maxFrameLabel"));
            }
        }

        [Fact]
        public void CancelDuringARunLeavesNoFrames()
        {
            using (App app = Open())
            {
                // The cache path is read before the run so the wait below can poll it.
                string cache = M2D.Settings.assetCache;
                app.Click("videoProcessButton");
                Assert.Equal("Cancel Conversion", app.Text("videoProcessButton"));
                // The worker waits on its first progress report until the window pumps, so the
                // cancel lands in the middle of the run.
                DateTime end = DateTime.Now.AddSeconds(10);
                while (Directory.GetFiles(cache).Length == 0 && DateTime.Now < end) Thread.Sleep(10);
                app.Click("videoProcessButton");
                // A click while the run still ends starts nothing.
                app.Click("videoProcessButton");
                Assert.Equal("Create Frames", app.Text("videoProcessButton"));
                Ui.Until(() => app.Text("generateFramesLabel") == "Operation cancelled");
                // Frames written before the cancel must be gone from the cache.
                Assert.Empty(Directory.GetFiles(M2D.Settings.assetCache));
                Assert.Empty(Project.video.converted_paths);
                Assert.False(app.Control<Button>("nextButtonVideoTab").Enabled);
                Assert.Equal("Create Frames", app.Text("videoProcessButton"));
            }
        }

        [Fact]
        public void ASecondRunMakesTheEstimatedFramesFromTheMarkersAtTheStep()
        {
            using (App app = Open())
            {
                CreateFrames(app);
                // 1 s to 3 s is frames 30 to 89; sample rate 4 is every seventh frame, 30 to 86.
                Drag(app, "endTimeSlider", 0.75);
                Drag(app, "startTimeSlider", 0.25);
                app.Control<NumericUpDown>("sampleRateField").Value = 4;
                // 1 s to 3 s at step 7 is 30, 37, ..., 86, which is 9 frames.
                Assert.Equal("9", app.Text("estimatedFramesField"));
                string[] frames = CreateFrames(app);
                Assert.Equal("9", app.Text("totalFramesLabel"));
                // Each frame must match 30 plus a multiple of 7.
                Assert.Equal(Enumerable.Range(0, 9).Select(i => 30 + 7 * i), Match(app, frames));
            }
        }

        [Theory]
        [InlineData(4, 4, "18")]
        [InlineData(0, 30, "120")]
        [InlineData(31, 30, "120")]
        public void SampleRateBecomesAWholeStepOfTheFrameRate(int typed, int shown, string estimate)
        {
            using (App app = Open())
            {
                NumericUpDown field = app.Control<NumericUpDown>("sampleRateField");
                // 4 becomes a step of 30/4 = 7.5, cut to 7, and 120 frames at step 7 give 0 to
                // 119, which is 18. Both 0 and 31 fall back to 30, which is step 1 and all 120
                // frames.
                field.Value = typed;
                Assert.Equal(shown, field.Value);
                Assert.Equal(estimate, app.Text("estimatedFramesField"));
            }
        }

        static App Open()
        {
            App app = new App();
            // Writes x.mp4 into the app folder: a 4 s testsrc at 30 fps and 160x120 in yuv420p.
            Tools.Run("ffmpeg", "-v error -f lavfi -i testsrc=duration=4:size=160x120:rate=30 -pix_fmt yuv420p x.mp4", app.Folder);
            Ui.Files.Enqueue(new[] { Path.Combine(app.Folder, "x.mp4") });
            app.Click("selectVideoButton");
            return app;
        }

        /// <summary>
        /// Reads the labels' hh:mm:ss:fff text; for example, "00:00:02:000" gives 2.0.
        /// </summary>
        static double Seconds(string time) => TimeSpan.ParseExact(time, @"hh\:mm\:ss\:fff", null).TotalSeconds;

        static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            // Keeps Ui.Until running until ms milliseconds have passed, so queued window work can
            // run in the meantime.
            Ui.Until(() => DateTime.Now > end);
        }

        /// <summary>
        /// Drags a marker to a fraction of the timeline, as the mouse does: down, move by e.X
        /// relative to the marker, up.
        /// </summary>
        static void Drag(App app, string marker, double fraction)
        {
            Control m = app.Control<Control>(marker);
            Point start = (Point)Ui.Get(app.Form, "startPoint");
            // For the start marker, the usable width is shortened by its own width. For the end
            // marker, the full width between the points is used.
            int width = (int)Ui.Get(app.Form, "deltaPoint") - (marker == "startTimeSlider" ? m.Width : 0);
            // The move's X is relative to the marker's current left edge. For example, fraction
            // 0.5 on the end marker gives start.X plus half the width, minus its Left.
            int x = start.X + (int)Math.Round(fraction * width) - m.Location.X;
            // Mouse down at X 0 sets the grab point at the marker's left edge before the move.
            Ui.Call(m, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 5, 0));
            Ui.Call(m, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x, 5, 0));
            Ui.Call(m, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0));
        }

        /// <summary>
        /// Clicks Create Frames and waits for the run to end; returns the frames it lists.
        /// </summary>
        static string[] CreateFrames(App app)
        {
            app.Click("videoProcessButton");
            // Both must hold. This way a following CreateFrames click starts a new run instead of
            // landing while the run is still ending.
            Ui.Until(() => app.Text("generateFramesLabel") == "Complete!" && !(bool)Ui.Get(app.Form, "instanceRunning"));
            Assert.True(app.Control<Button>("nextButtonVideoTab").Enabled);
            // Every listed path must exist on disk before the list is returned.
            Assert.All(Project.video.converted_paths, p => Assert.True(File.Exists(p), p));
            return Project.video.converted_paths.ToArray();
        }

        /// <summary>
        /// For each written frame, the index of the source frame (as ffmpeg decodes them) it looks
        /// most like.
        /// </summary>
        static int[] Match(App app, string[] frames)
        {
            string folder = Path.Combine(app.Folder, "src");
            Directory.CreateDirectory(folder);
            // Decodes ../x.mp4 into 001.png, 002.png and so on. With 120 frames, sorting the names
            // by text keeps frame order.
            Tools.Run("ffmpeg", "-v error -i ../x.mp4 %03d.png", folder);
            int[][] sources = Directory.GetFiles(folder).OrderBy(f => f).Select(Pixels).ToArray();
            // For each written frame this sums the absolute channel differences against every
            // source. It picks the index with the smallest sum, and the first index wins on ties.
            return frames.Select(Pixels).Select(f => Enumerable.Range(0, sources.Length)
                .OrderBy(i => f.Zip(sources[i], (a, b) => Math.Abs(a - b)).Sum()).First()).ToArray();
        }

        /// <summary>
        /// Every fourth pixel's channels.
        /// </summary>
        static int[] Pixels(string file)
        {
            using (Bitmap b = new Bitmap(file))
            {
                // A 160x120 frame gives 40 x 30 samples with 3 channels each, so 3600 values.
                // Sources and frames must share a size for Zip to compare matching pixels.
                int[] p = new int[(b.Width / 4) * (b.Height / 4) * 3];
                // Columns are the outer loop, so values run column by column, in the same order
                // for every file.
                for (int x = 0, n = 0; x < b.Width / 4; x++)
                    for (int y = 0; y < b.Height / 4; y++)
                    {
                        Color c = b.GetPixel(x * 4, y * 4);
                        p[n++] = c.R; p[n++] = c.G; p[n++] = c.B;
                    }
                return p;
            }
        }
    }
}
