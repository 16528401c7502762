namespace Cognex.Explorer.Views.Settings
{
    /// <summary>
    /// Interaction logic for LanguageSettingsView.xaml
    /// </summary>
    public partial class LanguageSettingsView
    {
    }
}
