using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Video capture modes.
    /// </summary>
    public enum VideoCaptureMode
    {
        /// <summary>
        /// Unknown capture mode.
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// Capture to a file.
        /// </summary>
        File = 0,
        /// <summary>
        /// Capture to a stream.
        /// </summary>
        Stream = 1,
    }

    /// <summary>
    /// Video capture states.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        /// <summary>
        /// Unknown state.
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// Video capture overlay is shown.
        /// </summary>
        Shown = 1,
        /// <summary>
        /// Video capture has started.
        /// </summary>
        Started = 2,
        /// <summary>
        /// Video capture has stopped.
        /// </summary>
        Stopped = 3,
        /// <summary>
        /// Video capture overlay is dismissed.
        /// </summary>
        Dismissed = 4,
    }

    /// <summary>
    /// Video quality levels.
    /// </summary>
    public enum VideoQualityLevel
    {
        /// <summary>
        /// The unknown quality level.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// The standard-quality 480p level
        /// </summary>
        SD = 0,

        /// <summary>
        /// The high-quality 720p level.
        /// </summary>
        HD = 1,

        /// <summary>
        /// The extra high-quality 1080p level.
        /// </summary>
        XHD = 2,

        /// <summary>
        /// The full high-quality level.
        /// </summary>
        FullHD = 3,
    }
}
