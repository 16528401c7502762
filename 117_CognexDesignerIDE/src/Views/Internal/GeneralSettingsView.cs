/*
 * Settings page that keeps a PasswordBox and the view model's ProjectPassword in step: a
 * data-context change copies the stored password into the box, and each edit in the box is written
 * back. The view model is cast to GeneralSettingsViewModel in both directions.
 */
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;
using System.Windows.Controls;
using Cognex.Designer.IDE.Views.Internal.ViewModels;

namespace Cognex.Designer.IDE.Views.Internal
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
    [DisplayName(typeof(Resources), "GeneralSettingsHeading")]
    public partial class GeneralSettingsView : View
    {
        public GeneralSettingsView()
        {
            InitializeComponent();
            // Runs after InitializeComponent because passwordBox only exists once the markup is
            // loaded.
            SetUpProjectSecurityElementBindings();
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.ViewModel != null)
            {
                passwordBox.Password = ((GeneralSettingsViewModel)this.ViewModel).ProjectPassword;
            }
        }

        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel != null)
            {
                ((GeneralSettingsViewModel)this.ViewModel).ProjectPassword = passwordBox.Password;
            }
        }

        private bool _setUpProjectSecurityElementBindings;

        private void SetUpProjectSecurityElementBindings()
        {
            // The flag keeps the handler attached once; a second subscription would write every
            // edit to the view model twice.
            if (_setUpProjectSecurityElementBindings)
            {
                return;
            }
            _setUpProjectSecurityElementBindings = true;
            passwordBox.PasswordChanged += PasswordBox_PasswordChanged;
        }
    }
}
