using Cognex.Designer.Themes;

namespace Cognex.Designer.WebHMI.IDE.Internal
{
    /// <summary>
    /// Image addresses of the web-page browser's menu entries; they are the theme images that the
    /// other versions of the browser and the web pages' category node show for the same entries.
    /// </summary>
    internal static class IDEWebHMIImages
    {
        /// <summary>The "new web page" entry.</summary>
        public const string AddPageIcon = Images.NewDocument;

        /// <summary>The "set as startup page" entry.</summary>
        public const string SetStartupPageIcon = Images.StartupPage;
    }
}
