/*
 * Declares a bit-flag status enum; each error is its own power of two, so NetworkError | AcqError
 * gives 9 and Ok, being zero, means no error.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Threading;
using Cognex.VisionPro.DSCameraSetup.Implementation.Internal;


namespace Cognex.VisionPro.DSCameraSetup.Implementation.Internal
{
    [Flags]
    public enum ImageFifoStatus
    {
        Ok = 0,
        NetworkError = 1,
        SoftwareQueueFull = 2,
        HardwareQueueFull = 4,
        AcqError = 8
    }
}
