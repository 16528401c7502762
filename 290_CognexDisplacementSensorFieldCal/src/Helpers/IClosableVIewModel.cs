/*
 * Contract for view models that ask their hosting window to close by raising an event.
 */
using System;

namespace Cognex.DisplacementSensorFieldCalibrator.Helpers
{
    internal interface IClosableViewModel
    {
        // Close a window
        event EventHandler CloseWindowEvent;
    }
}
