/*
 * Holds the playback state for a Video. Only the current frame index is exposed, and it is read
 * and written without checks.
 */
using Accord.Video;
using Accord.Video.FFMPEG;
using System.Windows.Forms;



namespace Media2DICOM
{
    class VideoPlayer
    {
        private Video _video;
        private int _currentFrame;
        private bool _isPlaying;
        private bool _isScrubbing;

        public int currentFrame { get { return _currentFrame; } set { _currentFrame = value; } }


        public VideoPlayer()
        {

        }

    }
}
