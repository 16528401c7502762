using System;

namespace Cognex.Explorer.InSight
{
    /// <summary>
    /// A status report of a sensor's firmware update: how far it got (percent), the sensor's message, whether the
    /// update has finished and how it stands.
    /// </summary>
    internal class FirmwareUpdateEventArgs : EventArgs
    {
        public FirmwareUpdateEventArgs(int progress, string message, bool done, FirmwareUpdateEventStatus eventStatus)
        {
            Progress = progress;
            Message = message;
            Done = done;
            EventStatus = eventStatus;
        }

        public int Progress { get; }

        public string Message { get; }

        public bool Done { get; }

        public FirmwareUpdateEventStatus EventStatus { get; }
    }
}
