using System.Globalization;
using System.Resources;

namespace Cognex.Designer.Resources
{
    /// <summary>
    /// The designer's shared string table of the remote (controller) features, read by the remote part's services
    /// (ProjectSettingsService names itself with ProjectSettingsName).
    /// </summary>
    public static class Resources_Remote
    {
        private static ResourceManager resourceMan;

        public static CultureInfo Culture { get; set; }

        public static ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new ResourceManager("Cognex.Designer.Resources.Resources_Remote", typeof(Resources_Remote).Assembly));

        public static string ProjectSettingsName => ResourceManager.GetString("ProjectSettingsName", Culture);
    }
}
