namespace Cognex.Designer.Remote.IDE
{
    /// <summary>
    /// The view of the controller's runtime settings page (its view model: ControllerRuntimeSettingsViewModel), as
    /// part 051's view registration names it. Its XAML is not in the sources: the view holds no controls of its own.
    /// </summary>
    public class ControllerRuntimeSettingsView : Cognex.Designer.UI.Utils.View
    {
    }
}
