using System.Diagnostics;

namespace Cognex.Telvaren.Diagnostics
{
    /// <summary>
    /// The trace channels of the framework core itself (its sockets and views), beside the
    /// application's channels in TelvarenTrace.
    /// </summary>
    public static class TelvarenTraceCore
    {
        public static class Comm
        {
            public static readonly TelvarenTraceChannel TelvarenSocket = new TelvarenTraceChannel(
                "comm/telvarenSocket",
                "Framework socket send and receive",
                TraceLevel.Verbose,
                TelvarenTraceVisibility.Internal);
        }

        public static class GUI
        {
            public static readonly TelvarenTraceChannel View = new TelvarenTraceChannel(
                "gui/view",
                "Framework view rendering",
                TraceLevel.Verbose,
                TelvarenTraceVisibility.Internal);
        }
    }
}
