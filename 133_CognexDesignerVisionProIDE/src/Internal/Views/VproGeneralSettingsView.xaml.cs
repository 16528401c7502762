/*
 * Keeps the project and test-mode password boxes in step with VproGeneralSettingsViewModel through
 * event handlers rather than bindings, since a WPF PasswordBox's Password is not a dependency
 * property. When a new view model arrives as the DataContext, its stored passwords fill the boxes.
 * After that, each keystroke copies the box's text into the matching view-model property.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Internal.ViewModels;

namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
    /// <summary>
    /// Interaction logic for VproGeneralSettingsView.xaml
    /// </summary>
    public partial class VproGeneralSettingsView : View
    {
        public VproGeneralSettingsView()
        {
            this.InitializeComponent();

            // Each box is paired with one view-model property: project password, its confirmation,
            // test-mode password and its confirmation.
            this.passwordBox.PasswordChanged += OnPasswordChanged;
            this.PasswordConfirmationBox.PasswordChanged += OnPasswordConfirmationChanged;

            this.TestModePasswordBox.PasswordChanged += OnTestModePasswordChanged;
            this.TestModePasswordConfirmationBox.PasswordChanged += OnTestModePasswordConfirmationChanged;

            this.DataContextChanged += OnDataContextChanged;
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            // Until a view model is attached, edits stay in the box and are not stored anywhere.
            if (this.ViewModel != null)
            {
                ((VproGeneralSettingsViewModel)this.ViewModel).ProjectPassword = this.passwordBox.Password;
            }
        }

        private void OnPasswordConfirmationChanged(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel != null)
            {
                ((VproGeneralSettingsViewModel)this.ViewModel).ProjectPasswordConfirmation = this.PasswordConfirmationBox.Password;
            }
        }

        private void OnTestModePasswordChanged(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel != null)
            {
                ((VproGeneralSettingsViewModel)this.ViewModel).TestModePassword = this.TestModePasswordBox.Password;
            }
        }

        private void OnTestModePasswordConfirmationChanged(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel != null)
            {
                ((VproGeneralSettingsViewModel)this.ViewModel).TestModePasswordConfirmation = this.TestModePasswordConfirmationBox.Password;
            }
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null or other-typed DataContext leaves the boxes as they are.
            if (!(e.NewValue is VproGeneralSettingsViewModel vm)) return;
            
            this.passwordBox.Password = vm.ProjectPassword;
            // The confirmation box is filled from the main password, not from a stored
            // confirmation, so an existing password starts out confirmed.
            this.PasswordConfirmationBox.Password = vm.ProjectPassword;

            this.TestModePasswordBox.Password = vm.TestModePassword;
            this.TestModePasswordConfirmationBox.Password = vm.TestModePassword;
        }
    }
}
