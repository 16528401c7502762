namespace Cognex.InSight.EasyBuilder.ViewModels.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The job builder view models' strings, looked up by key in their resources (the resources themselves are in no
    /// part).
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager =>
            resourceManager ??= new ResourceManager("Cognex.InSight.EasyBuilder.ViewModels.Properties.Resources", typeof(Resources).Assembly);

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// The title of the blocking operation shown while a snippet is updated.
        /// </summary>
        internal static string UpdatingSnippet => ResourceManager.GetString("UpdatingSnippet", Culture);
    }
}
