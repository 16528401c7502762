namespace Cognex.Designer.Remote.IDE
{
    /// <summary>
    /// The view of the project's security settings page (its view model: SecuritySettingsViewModel), as part 051's
    /// view registration names it. Its XAML is not in the sources: the view holds no controls of its own.
    /// </summary>
    public class SecuritySettingsView : Cognex.Designer.UI.Utils.View
    {
    }
}
