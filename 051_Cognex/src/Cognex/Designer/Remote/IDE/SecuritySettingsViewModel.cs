using Cognex.Designer.Remote.IDE.Properties;
using Cognex.Designer.Remote.Modes.Internal;
using Cognex.Designer.UI.Utils;
using System;
using System.Composition;
using System.Windows.Input;



namespace Cognex.Designer.Remote.IDE
{
    using Resources = Cognex.Designer.Remote.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// View model for editor used to modify a SecuritySettings model.
    /// </summary>
    [Export(typeof(SecuritySettingsViewModel))]
    public class SecuritySettingsViewModel : ViewModelBase<SecuritySettings>, IApplyCancelCommands
    {
        /// <summary>
        /// Backing fields hold the edited text separately from the model, so typing never changes
        /// the stored password until Apply.
        /// </summary>
        private string _confirmedPassword;
        private string _projectPassword;

        /// <summary>
        /// Construct a SecuritySettingsViewModel.
        /// </summary>
        public SecuritySettingsViewModel()
        {
            ApplyCommand = new RelayCommand(OnApply, CanExecuteApply);
            CancelCommand = new RelayCommand(OnCancel);
        }

        /// <inheritdoc/>
        public ICommand ApplyCommand { get; }

        /// <inheritdoc/>
        public ICommand CancelCommand { get; }

        /// <summary>
        /// Public property that serves as the validation data source for the Project Password field.
        /// Compared to ProjectPassword to check for matching passwords.
        /// </summary>
        public string ConfirmedPassword
        {
            get => _confirmedPassword;
            set
            {
                _confirmedPassword = value;
                OnPropertyChanged(nameof(ConfirmedPassword));
                // Raising PasswordsMatch here keeps its validation and the Apply command's enabled
                // state current after each keystroke in either field.
                OnPropertyChanged(nameof(PasswordsMatch));
            }
        }

        /// <summary>
        /// Property used to determine if ConfirmedPassword and ProjectPassword match.
        /// </summary>
        public bool PasswordsMatch
        {
            get
            {
                // Plain ordinal string equality: null and null match, and null does not match an
                // empty string.
                return ProjectPassword == ConfirmedPassword;
            }
        }

        /// <summary>
        /// Public property that serves as the data source for the password textbox.
        /// Different from Model.ProjectPassword to avoid removing the password from simulation.
        /// </summary>
        public string ProjectPassword
        {
            get => _projectPassword;
            set
            {
                _projectPassword = value;
                OnPropertyChanged(nameof(ProjectPassword));
                // Same notification pair as ConfirmedPassword; dropping the second call would
                // leave the match state stale when only this field changes.
                OnPropertyChanged(nameof(PasswordsMatch));
            }
        }

        /// <inheritdoc/>
        public override void RefreshFromModel()
        {
            if (Model == null)
            {
                return;
            }

            // Both fields are loaded with the stored value so they start out matching and Apply is
            // available at once.
            ProjectPassword = Model.ProjectPassword;
            ConfirmedPassword = Model.ProjectPassword;
        }

        /// <inheritdoc/>
        public override SecuritySettings UpdateModel(bool updateOrCreate = true)
        {
            if (Model == null)
            {
                // Unlike RefreshFromModel, which silently skips a null model, writing back
                // requires one.
                throw new NullReferenceException(Resources.ModelNull);
            }

            // Only ProjectPassword is written; ConfirmedPassword exists purely for validation.
            Model.ProjectPassword = ProjectPassword;
            return Model;
        }

        /// <summary>
        /// Internal function used to handle validation for the password and confirmedpassword.
        /// </summary>
        /// <param name="propertyName"> The parameter being validated. </param>
        /// <param name="errorMessage"> Used to display an error message if the parameter does not pass validation. </param>
        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = null;

            // Make sure the Project Password matches the Confirmed Password.
            if (propertyName == nameof(PasswordsMatch))
            {
                // The error is keyed to PasswordsMatch, not to either password field.
                if (!PasswordsMatch)
                {
                    errorMessage = Resources.PasswordDoNotMatch;
                    return false;
                }
            }

            return true;
        }

        private void OnApply(object param)
        {
            UpdateModel();
        }

        private bool CanExecuteApply(object param)
        {
            // Apply is blocked while the two entries differ, so a mismatched password never
            // reaches the model.
            return PasswordsMatch;
        }

        private void OnCancel(object param)
        {
            // Cancel reloads both fields from the model, discarding unapplied edits.
            RefreshFromModel();
        }
    }
}
