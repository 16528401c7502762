namespace Cognex.Designer.WebHMI.IDE
{
    /// <summary>Register paths of the components the web HMI IDE reaches through the register.</summary>
    internal static class RegisterPath
    {
        /// <summary>The web UI service, the container of the web pages.</summary>
        public const string WebUiService = Properties.Constants.WebUITypeName;
    }
}
