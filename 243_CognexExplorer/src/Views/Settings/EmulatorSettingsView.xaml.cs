namespace Cognex.Explorer.Views.Settings
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;

    using Cognex.Explorer.ViewModels;

    /// <summary>
    /// Interaction logic for EmulatorSettingsView.xaml
    /// </summary>
    public partial class EmulatorSettingsView : UserControl
    {
    }
}
