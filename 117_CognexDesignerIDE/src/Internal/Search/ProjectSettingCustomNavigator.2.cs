using System.Composition;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.Internal.Search
{
    /// <summary>
    ///     Custom navigator implementation to navigate to the project settings.
    /// </summary>
    [Export(typeof(ICustomNavigator))]
    public class ProjectSettingCustomNavigator : ICustomNavigator
    {
        #region Public Members

        /// <summary>
        ///     Path to this navigator.
        /// </summary>
        public const string Key = "explorer.system.settings.";

        #endregion

        #region ICustomNavigator Members

        /// <summary>
        ///     Determines if the navigator is able to navigate to the provided path.
        /// </summary>
        /// <param name="fullPath">Path to which checked.</param>
        /// <returns>True if navigator can navigate to withe provided path.</returns>
        public bool CanNavigateTo(string fullPath)
        {
            // The trailing dot in Key means "explorer.system.settings" alone does not qualify; a
            // sub-path must follow.
            return !string.IsNullOrWhiteSpace(fullPath) && fullPath.StartsWith(Key);
        }

        /// <summary>
        ///     Triggers the navigation action to the provided path.
        /// </summary>
        /// <param name="fullPath">Path to which will be navigated.</param>
        /// <param name="parameters">Optional navigation parameters.</param>
        public void NavigateTo(string fullPath, NavigationParameterDictionary parameters = null)
        {
            // NavigateTo relies on CanNavigateTo having been checked. A path not starting with
            // Key, or a null one, throws here. For "explorer.system.settings.General" the window
            // receives "General".
            var path = fullPath.Substring(Key.Length);
            var projectSettingsWindow = new ProjectSettingsWindow { Path = path };
            // The dialog call is left to WindowManager, so this method may not return until the
            // settings window is closed.
            WindowManager.ShowCenteredDialog(projectSettingsWindow);
        }

        #endregion
    }
}
