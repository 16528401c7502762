using System;

namespace Cognex.Telvaren.Services
{
    /// <summary>
    /// A system with several cameras (sheets): which one the views show, and which there are.
    /// </summary>
    public interface ITelvarenMultiCameraSensorService
    {
        /// <summary>
        /// The index of the camera shown, or -1 for all of them.
        /// </summary>
        int ActiveCamera { get; set; }

        int AvailableCameras { get; }

        /// <summary>
        /// The name of the camera shown, or null when no single camera is.
        /// </summary>
        string ActiveCameraName { get; }

        string[] AvailableCameraNames { get; }

        event EventHandler ActiveCameraChanged;
    }
}
