/*
 * Holds a controller application's enabled and running flags with its start and stop times; Clone
 * returns a full copy, since all four members are value types.
 */
using System;

namespace Cognex.Platform
{
    public class ControllerApplicationState
    {
        public bool Enabled
        {
            get; set;
        }

        public bool IsRunning
        {
            get; set;
        }

        public DateTime StartTime { get; set; }

        public DateTime StopTime { get; set; }

        public ControllerApplicationState Clone()
        {
            ControllerApplicationState clone = new ControllerApplicationState();
            clone.Enabled = Enabled;
            clone.IsRunning = IsRunning;
            clone.StartTime = StartTime;
            clone.StopTime = StopTime;
            return clone;
        }
    }
}
