/*
 * Holds a snapshot of a controller's state as it is read back from the pipe as JSON: enabled and
 * running flags, start and stop times that stay DateTime.MinValue until set, per-process statuses
 * and a read-failure flag. Clone makes a deep copy.
 */
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Cognex.Platform
{
    public class InSightControllerState
    {
        public bool Enabled { get; set; }

        public bool IsRunning { get; set; }

        public DateTime StartTime { get; set; } = DateTime.MinValue;

        public DateTime StopTime { get; set; } = DateTime.MinValue;

        public ProcessStatus[] ProcessStatuses { get; set; }

        public bool ReadFailure { get; set; }

        public InSightControllerState Clone()
        {
            InSightControllerState state = new InSightControllerState();
            state.Enabled = Enabled;
            state.IsRunning = IsRunning;
            // Each ProcessStatus is cloned, so the copy shares no entries with the source; a null
            // array stays null through the ?. operators.
            state.ProcessStatuses = ProcessStatuses?.Select(p => p.Clone())?.ToArray();
            state.ReadFailure = ReadFailure;
            state.StartTime = StartTime;
            state.StopTime = StopTime;
            return state;
        }
    }
}
