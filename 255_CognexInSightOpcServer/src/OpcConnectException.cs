/*
 * Signals connection-level failures such as a failed DNS lookup or a failed send, which
 * OpcBaseClient counts as failed connects before applying its retry policy. Each constructor also
 * traces the message under the OpcConnectException category when the lifespan switch is at warning
 * level or above.
 */
using System;
using System.Diagnostics;

namespace Cognex.InSight.Opc.Server
{
    public class OpcConnectException : ApplicationException
    {
        private static readonly string _TraceCategory = "OpcConnectException";

        public OpcConnectException()
        {
            if (OpcTracing.LifespanSwitch.TraceWarning)
            {
                Trace.WriteLine(string.Format("[{0}] No message", DateTime.Now.ToLongTimeString()), _TraceCategory);
            }
        }

        public OpcConnectException(string message)
            : base(message)
        {
            if (OpcTracing.LifespanSwitch.TraceWarning)
            {
                Trace.WriteLine(message, _TraceCategory);
            }
        }

        public OpcConnectException(string message, Exception inner)
            : base(message, inner)
        {
            if (OpcTracing.LifespanSwitch.TraceWarning)
            {
                // Reads inner.Message, so inner must be non-null while warning tracing is on.
                Trace.WriteLine(string.Format("{0}\n{1}", message, inner.Message), _TraceCategory);
            }
        }
    }
}
