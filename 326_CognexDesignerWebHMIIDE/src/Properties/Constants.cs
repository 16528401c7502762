namespace Cognex.Designer.WebHMI.IDE.Properties
{
    /// <summary>Names the web HMI IDE looks its components up by.</summary>
    internal static class Constants
    {
        /// <summary>The name the web UI service (the web pages' container) is registered under.</summary>
        public const string WebUITypeName = "WebPages";
    }
}
