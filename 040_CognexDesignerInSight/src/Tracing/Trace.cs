namespace Cognex.Tracing
{
    using System;

    /// <summary>
    /// Writes a traced exception to the process's trace listeners (the camera block reports failures here).
    /// </summary>
    public static class Trace
    {
        public static void Exception(string message, Exception exception)
        {
            System.Diagnostics.Trace.TraceError("{0}: {1}", message, exception);
        }
    }
}
