namespace Cognex.Explorer.Views.Settings
{
    /// <summary>
    /// Interaction logic for GeneralSettingsWindow.xaml
    /// </summary>
    public partial class GeneralSettingsWindow
    {
    }
}
