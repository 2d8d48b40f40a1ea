// Stand-in for the Accord.NET FFMPEG video reader, written for this program. It reads the
// stream's size and frame rate with ffprobe and decodes frames by piping raw BGR24 pixels out of
// an ffmpeg process.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace Accord.Math
{
    /// <summary>
    /// A frame rate; Value is frames per second.
    /// </summary>
    public struct Rational
    {
        public double Value { get; private set; }

        public Rational(double value) : this()
        {
            Value = value;
        }
    }
}

namespace Accord.Video.FFMPEG
{
    /// <summary>
    /// Reads the frames of the first video stream of a file, in decoding order.
    /// </summary>
    public class VideoFileReader : IDisposable
    {
        private string path;
        private int width;
        private int height;
        private Process ffmpeg;
        /// <summary>
        /// Index of the frame the next ReadVideoFrame() returns.
        /// </summary>
        private int nextFrame;

        public Accord.Math.Rational FrameRate { get; private set; }

        /// <summary>
        /// Reads width, height and frame rate; decoding starts with the first frame read.
        /// </summary>
        public void Open(string fileName)
        {
            string info = Run("ffprobe", "-v error -select_streams v:0 -show_entries stream=width,height,avg_frame_rate,r_frame_rate -of default=noprint_wrappers=1 " + Quote(fileName));
            double avgRate = 0, baseRate = 0;
            width = height = 0;
            foreach (string line in info.Split('\n'))
            {
                string[] pair = line.Trim().Split('=');
                if (pair.Length != 2) continue;
                if (pair[0] == "width") width = int.Parse(pair[1], CultureInfo.InvariantCulture);
                else if (pair[0] == "height") height = int.Parse(pair[1], CultureInfo.InvariantCulture);
                else if (pair[0] == "avg_frame_rate") avgRate = ParseRate(pair[1]);
                else if (pair[0] == "r_frame_rate") baseRate = ParseRate(pair[1]);
            }
            if (width <= 0 || height <= 0)
            {
                throw new IOException("Cannot open video file: " + fileName);
            }
            // The average rate is 0/0 when unknown; the stream's base rate is used then.
            FrameRate = new Accord.Math.Rational(avgRate > 0 ? avgRate : baseRate);
            path = fileName;
            nextFrame = 0;
        }

        /// <summary>
        /// Returns the next frame, or null after the last one.
        /// </summary>
        public Bitmap ReadVideoFrame()
        {
            if (ffmpeg == null)
            {
                Start(nextFrame);
            }
            byte[] pixels = new byte[width * height * 3];
            Stream output = ffmpeg.StandardOutput.BaseStream;
            for (int read = 0, count; read < pixels.Length; read += count)
            {
                count = output.Read(pixels, read, pixels.Length - read);
                if (count <= 0) return null;
            }
            nextFrame++;

            Bitmap frame = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            BitmapData data = frame.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, frame.PixelFormat);
            // Bitmap rows are padded to a multiple of 4 bytes, so they are copied one by one.
            for (int y = 0; y < height; y++)
            {
                Marshal.Copy(pixels, y * width * 3, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), width * 3);
            }
            frame.UnlockBits(data);
            return frame;
        }

        /// <summary>
        /// Returns frame frameIndex (0-based); the next ReadVideoFrame() returns the one after it.
        /// </summary>
        public Bitmap ReadVideoFrame(int frameIndex)
        {
            if (frameIndex != nextFrame)
            {
                StopDecoder();
                nextFrame = frameIndex;
            }
            return ReadVideoFrame();
        }

        /// <summary>
        /// Ends decoding.
        /// </summary>
        public void Close()
        {
            StopDecoder();
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Starts ffmpeg so that its first output frame is frame firstFrame. The select filter
        /// drops the decoded frames before it, and passthrough keeps ffmpeg from duplicating or
        /// dropping frames to fit a constant rate.
        /// </summary>
        private void Start(int firstFrame)
        {
            ProcessStartInfo info = new ProcessStartInfo("ffmpeg",
                "-nostdin -v error -noautorotate -i " + Quote(path) + " -map 0:v:0 -vf \"select='gte(n," + firstFrame + ")'\" -fps_mode passthrough -f rawvideo -pix_fmt bgr24 -");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            ffmpeg = Process.Start(info);
        }

        private void StopDecoder()
        {
            if (ffmpeg == null) return;
            try
            {
                if (!ffmpeg.HasExited) ffmpeg.Kill();
                ffmpeg.WaitForExit();
            }
            catch (InvalidOperationException)
            {
                // The process ended between the check and the kill.
            }
            ffmpeg.Dispose();
            ffmpeg = null;
        }

        /// <summary>
        /// Parses a rate such as "30000/1001"; gives 0 for "0/0".
        /// </summary>
        private static double ParseRate(string text)
        {
            string[] parts = text.Split('/');
            double num = double.Parse(parts[0], CultureInfo.InvariantCulture);
            double den = parts.Length > 1 ? double.Parse(parts[1], CultureInfo.InvariantCulture) : 1;
            return den == 0 ? 0 : num / den;
        }

        private static string Run(string program, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        private static string Quote(string text)
        {
            return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
