using System;

namespace Cognex.Dependency
{
    /// <summary>
    ///     Dependency-injected class for replicating a timer class
    /// </summary>
    public interface ITimer
    {
        /// <summary>
        /// equivalent of Timer.Start
        /// </summary>
        void Start();

        /// <summary>
        /// equivalent of Timer.Stop
        /// </summary>
        void Stop();

        /// <summary>
        /// equivalent of Timer.Interval
        /// </summary>
        TimeSpan Interval { get; set; }

        /// <summary>
        /// equivalent of Timer.Tick
        /// </summary>
        event EventHandler<EventArgs> Tick;
    }
}
