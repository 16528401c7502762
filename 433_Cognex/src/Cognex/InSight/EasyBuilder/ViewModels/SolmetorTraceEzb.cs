namespace Cognex.InSight.EasyBuilder.ViewModels
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using Cognex.Telvaren.Diagnostics;

    /// <summary>
    /// The trace channels of the job builder's WPF view models and panels.
    /// </summary>
    public static class SolmetorTraceEzb
    {
        /// <summary>
        /// Job builder information: panel and step life cycle.
        /// </summary>
        public static readonly TelvarenTraceChannel Info =
            new TelvarenTraceChannel("app/EasyBuilder/Info", "EasyBuilder information.");

        /// <summary>
        /// Traces entry and exit of the calling member on the channel.
        /// </summary>
        public static IDisposable TraceFunction(this TelvarenTraceChannel channel, [CallerMemberName] string name = "")
        {
            return channel.TraceFunction(name);
        }
    }
}
