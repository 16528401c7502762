/*
 * Settings page whose code-behind keeps a password box and the view model's ProjectPassword in
 * step. The constructor hooks PasswordChanged to push typed text into the view model, and the
 * data-context handler copies the stored password back into the box.
 */
using Cognex.Designer.Core;
using Cognex.Designer.UI.Utils;
using System.Windows;

namespace Cognex.Designer.IDE.Views.Internal
{
    /// <summary>
    /// Interaction logic for GeneralSettingsView.xaml
    /// </summary>
    [DisplayName(typeof(IDE.Properties.Resources), "GeneralSettingsHeading")]
    public partial class GeneralSettingsView : View
    {
        public GeneralSettingsView()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the handler needs the passwordBox field the
            // XAML creates.
            AttachPasswordEvents();
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (base.ViewModel != null)
            {
                // Setting Password in code also raises PasswordChanged, so OnPasswordChanged
                // writes the same value straight back.
                passwordBox.Password = (((ViewModels.GeneralSettingsViewModel)ViewModel).ProjectPassword);
            }
        }

        bool passwordEventsAttached;

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            if (base.ViewModel == null)
            {
                return;
            }
            ((ViewModels.GeneralSettingsViewModel)ViewModel).ProjectPassword = passwordBox.Password;
        }

        private void AttachPasswordEvents()
        {
            // Guard so a repeated call cannot subscribe the handler twice.
            if (passwordEventsAttached)
            {
                return;
            }
            passwordEventsAttached = true;

            this.passwordBox.PasswordChanged += OnPasswordChanged;
        }
    }
}
