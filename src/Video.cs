/*
 * Reads a video's duration through Windows Media Player and its frame rate through the Accord
 * FFMPEG reader, truncating both to whole numbers. The derived values follow from these, so 30 fps
 * over 10 s gives 300 frames.
 */
namespace Media2DICOM
{
    class Video : Asset
    {
        public int frame_rate { get; protected set; }
        public int duration { get; protected set; }
        public int last_frame { get; protected set; }
        /// <summary>
        /// Milliseconds per sample, so a sample_rate of 10 gives 100. A zero rate gives infinity,
        /// not an exception.
        /// </summary>
        public float frame_timing { get { return 1000f / sample_rate; } }
        public int frame_count { get { return frame_rate * duration; } }
        public int sample_rate { get; set; }
        public int first_frame_selected { get; set; }
        public int last_frame_selected { get; set; }

        public Video(string file_path) : base(file_path)
        {
            duration = calculateDuration(file_path);
            var video = loadVideo(file_path);
            frame_rate = (int)video.FrameRate.Value;
            video.Close();
        }
        public int calculateDuration(string file)
        {
            WMPLib.WindowsMediaPlayer wmp = new WMPLib.WindowsMediaPlayer();
            WMPLib.IWMPMedia mediainfo = wmp.newMedia(file);
            return (int)mediainfo.duration;
        }
        /// <summary>
        /// The reader is returned open, so the caller must Close it, as the constructor does.
        /// </summary>
        public Accord.Video.FFMPEG.VideoFileReader loadVideo(string path)
        {
            Accord.Video.FFMPEG.VideoFileReader videoFile = new Accord.Video.FFMPEG.VideoFileReader();
            videoFile.Open(path);
            return videoFile;
        }
    }
}
