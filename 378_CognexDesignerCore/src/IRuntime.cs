using System;

namespace Cognex.Designer.Core
{
    /// <summary>
    /// The application's runtime: its mode (design or run) and the events of its start and stop.
    /// </summary>
    public interface IRuntime
    {
        event EventHandler<EventArgs> Starting;

        event EventHandler<EventArgs> Started;

        event EventHandler<EventArgs> Stopping;

        event EventHandler<EventArgs> Stopped;

        bool IsRunning { get; }

        RuntimeMode Mode { get; set; }
    }
}
