/*
 * Plain data holders. One pairs an action with a display name and a description; the other carries
 * an installed application's name and version, fixed at construction.
 */
using Cognex.Mvvm;
using Cognex.SupportUtility.Actions;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.ViewModels
{
    internal class ExecutableActionInfoViewModel
    {
        public ActionToPerformBase Action { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }
    }

    public class InstalledApplicationViewModel : BaseViewModel
    {
        /// <summary>
        /// Takes the display name and display version from the retriever's info entry.
        /// </summary>
        public InstalledApplicationViewModel(InstalledSoftwareRetriever.Info appInfo)
            : this(appInfo.DisplayName, appInfo.DisplayVersion)
        {
        }

        public InstalledApplicationViewModel(string applicationName, string applicationVersion)
        {
            ApplicationName = applicationName;
            ApplicationVersion = applicationVersion;
        }

        /// <summary>
        /// Gets the ApplicationName property.
        /// </summary>
        public string ApplicationName { get; }

        /// <summary>
        /// Gets the ApplicationVersion property.
        /// </summary>
        public string ApplicationVersion { get; }
    }
}
