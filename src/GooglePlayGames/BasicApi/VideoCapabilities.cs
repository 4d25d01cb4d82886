using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Represents the allowing capabilities of video capturing.
    /// </summary>
    public interface VideoCapabilities
    {
        /// <summary>
        /// Gets the value whether if the capture mode is supported.
        /// </summary>
        /// <param name="captureMode">The target capture mode.</param>
        bool SupportsCaptureMode(VideoCaptureMode captureMode);

        /// <summary>
        /// Gets the value whether if the quality level is supported.
        /// </summary>
        /// <param name="qualityLevel">The target quality level.</param>
        bool SupportsQualityLevel(VideoQualityLevel qualityLevel);

        /// <summary>
        /// Gets whether if the microphone is marked as in use by other app.
        /// </summary>
        bool IsMicMarkedAsInUse();

        /// <summary>
        /// Gets whether if the camera is marked as in use by other app.
        /// </summary>
        bool IsCameraMarkedAsInUse();

        /// <summary>
        /// Gets the value whether the overlay can be shown.
        /// </summary>
        bool CanShowOverlay();

        /// <summary>
        /// Gets the value whether the capture can be paused.
        /// </summary>
        bool CanPauseResumeCapture();
    }
}
