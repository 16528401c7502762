using System;
using System.Diagnostics;

namespace Cognex.Dependency
{
    /// <summary>
    ///     Dependency-injected class for replicating the Process class
    /// </summary>
    public interface IProcess
    {
        /// <summary>
        /// equivalent of Process.Exited
        /// </summary>
        event EventHandler<EventArgs> Exited;

        /// <summary>
        /// equivalent of Process.OutputDataReceived
        /// </summary>
        event EventHandler<DataReceivedEventArgs> OutputDataReceived;

        /// <summary>
        /// equivalent of Process.HasExited
        /// </summary>
        bool HasExited { get; }

        /// <summary>
        /// equivalent of Process.ExitCode
        /// </summary>
        int ExitCode { get; }

        /// <summary>
        /// equivalent of Process.EnableRaisingEvents
        /// </summary>
        bool EnableRaisingEvents { get; set; }

        /// <summary>
        /// equivalent of Process.Kill
        /// </summary>
        void Kill();

        /// <summary>
        /// equivalent of Process.WaitForExit
        /// </summary>
        bool WaitForExit(int milliseconds = int.MaxValue);
    }
}
