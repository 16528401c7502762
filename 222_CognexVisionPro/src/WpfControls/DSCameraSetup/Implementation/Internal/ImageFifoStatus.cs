using System.Windows;

namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{
    /// <summary>
    /// Acquisition image status flags.
    /// </summary>
    [System.Flags]
    public enum ImageFifoStatus
    {
        /// <summary>
        /// None(value of zero).
        /// </summary>
        Ok = 0,
        /// <summary>
        /// A network error has occurred.
        /// </summary>
        NetworkError = 1,
        /// <summary>
        /// The software queue is full.
        /// </summary>
        SoftwareQueueFull = 2,
        /// <summary>
        /// The hardware queue is full.
        /// </summary>
        HardwareQueueFull = 4,
        /// <summary>
        /// An acquisition error has occurred.
        /// </summary>
        AcqError = 8
    }
}
