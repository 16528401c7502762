namespace Cognex.Designer.IDE.Internal.Search;

using System.Composition;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.UI.Utils;

/// <summary>
///     Custom navigator that opens the project settings window.
/// </summary>
[Export(typeof(ICustomNavigator))]
public class ProjectSettingCustomNavigator : ICustomNavigator
{
    /// <summary>
    /// The prefix includes the trailing dot. Whatever follows it is the settings section.
    /// </summary>
    public const string Key = "explorer.system.settings.";

    /// <summary>
    ///     Determines if a given path can be used in the custom navigator.
    /// </summary>
    /// <param name="fullPath">Path to determine navigation support.</param>
    /// <returns>True if the path can be used for navigation; false otherwise.</returns>
    public bool CanNavigateTo(string fullPath)
    {
        // Null or whitespace paths are rejected. StartsWith is case-sensitive here.
        return string.IsNullOrWhiteSpace(fullPath) ? false : fullPath.StartsWith("explorer.system.settings.");
    }

    /// <summary>
    ///     Opens the project settings window at the given path.
    /// </summary>
    /// <param name="fullPath">The path to navigate to.</param>
    /// <param name="parameters">Parameters to help locate the correct navigation destination.</param>
    public void NavigateTo(string fullPath, NavigationParameterDictionary parameters = null)
    {
        // For example, "explorer.system.settings.General" gives the section "General". A path
        // shorter than the prefix makes Substring throw, so CanNavigateTo must pass first.
        string section = fullPath.Substring("explorer.system.settings.".Length);

        WindowManager.ShowCenteredDialog(new ProjectSettingsWindow()
        {
            Path = section,
        });
    }
}
