using System;

namespace Cognex.Designer.Core.Internal.Process
{
    public interface ITimer
    {
        /// <summary>Raised each time the interval has elapsed while the timer runs.</summary>
        event EventHandler<EventArgs> Tick;

        /// <summary>The interval between ticks in milliseconds.</summary>
        int Interval { get; set; }

        bool IsRunning { get; }

        void Start();

        void Stop();
    }
}
