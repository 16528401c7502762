/*
 * Sets the Xceed toolkit license key from this assembly's version-restriction attributes, then
 * builds the HMI settings window's XAML.
 */
namespace Cognex.Utilities.Controls.Wpf.Windows
{
    using System.Linq;

    using Cognex.Launcher.Controls.Wpf.Infrastructure;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;
    using Cognex.Utilities.Controls.ViewModels;

    using Xceed.Wpf.Toolkit;

    /// <summary>
    /// Interaction logic for HmiSettingsWindow.xaml
    /// </summary>
    public partial class HmiSettingsWindow : BaseViewModelWindow, IViewFor<HmiSettingsViewModel>
    {
        public HmiSettingsWindow()
        {
            var versionRestrictions =
                typeof(HmiSettingsWindow).Assembly.GetCustomAttributes(true).OfType<VersionRestrictionAttribute>();

            foreach (var res in versionRestrictions)
            {
                if (res.AssemblyIsRestricted(typeof(IntegerUpDown).Assembly))
                {
                    Licenser.LicenseKey = res.LicenseKey;
                    // Only the first attribute that reports the toolkit assembly as restricted
                    // supplies the key; any later matches are ignored.
                    break;
                }
            }

            // Comes after the license step so the key is already set when the XAML creates its
            // toolkit controls.
            this.InitializeComponent();
        }
    }
}
