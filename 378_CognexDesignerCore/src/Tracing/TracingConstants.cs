namespace Cognex.Designer.Core.Tracing
{
    internal static class TracingConstants
    {
        /// <summary>
        /// Every channel a tracer creates is named under this prefix.
        /// </summary>
        internal const string TraceChannelNamesPrefix = "Designer";
    }
}
