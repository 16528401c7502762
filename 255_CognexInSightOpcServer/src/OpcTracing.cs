/*
 * Holds the shared LifespanSwitch that gates lifecycle tracing across the server classes.
 */
using System.Diagnostics;
namespace Cognex.InSight.Opc.Server
{
    public class OpcTracing
    {
        public static TraceSwitch LifespanSwitch = new TraceSwitch("LifespanSwitch", "Trace Level");
    }
}
