namespace Cognex.Designer.Profiler.WPF.Properties
{
    /// <summary>
    /// The profiler views' strings (texts read from their names).
    /// </summary>
    internal static class Resources
    {
        /// <summary>Appended to the action text in the waiting dialog.</summary>
        internal static string PleaseWait => " Please wait...";
    }
}
