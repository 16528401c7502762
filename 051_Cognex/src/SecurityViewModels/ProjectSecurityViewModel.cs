/*
 * Edits a project password through a view model bound to a SecuritySettings model, with a password
 * entry and a confirmation entry. The apply command is gated on both entries being equal and
 * copies the password into the model. Cancel reloads both entries from the model, discarding
 * edits.
 */
namespace SecurityViewModels
{
    using Cognex.Designer.Remote.Modes.Internal;
    using Cognex.Designer.UI.Utils;
    using System.Composition;
    using System.Windows.Input;
    using Properties = Cognex.Designer.Remote.IDE.Properties;

    [Export(typeof(ProjectSecurityViewModel))]
    internal class ProjectSecurityViewModel : ViewModelBase<SecuritySettings>, IApplyCancelCommands
    {
        private string projectPassword;

        private string confirmedPassword;

        private readonly ICommand applyCommand;

        private readonly ICommand cancelCommand;

        public ICommand ApplyCommand
        {
            get
            {
                return this.applyCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return this.cancelCommand;
            }
        }

        public ProjectSecurityViewModel()
        {
            // Apply is gated by ArePasswordsMatching, so whether it can run follows the two fields
            // and is not stored separately.
            this.applyCommand = new RelayCommand(this.OnApplyCommand, this.OnApplyCanExecute);
            this.cancelCommand = new RelayCommand(this.OnCancelCommand);
        }

        public string ProjectPassword
        {
            get
            {
                return this.projectPassword;
            }

            set
            {
                this.projectPassword = value;
                this.OnPropertyChanged(nameof(ProjectPassword));
            }
        }


        public string ConfirmedPassword
        {
            get
            {
                return this.confirmedPassword;
            }

            set
            {
                this.confirmedPassword = value;
                this.OnPropertyChanged(nameof(ConfirmedPassword));
            }
        }

        private bool OnApplyCanExecute(object parameter)
        {
            return this.ArePasswordsMatching();
        }

        /// <summary>
        /// Uses ordinal string equality, so two null entries count as matching and a difference in
        /// letter case does not.
        /// </summary>
        public bool ArePasswordsMatching() { return this.ProjectPassword == this.ConfirmedPassword; }

        public override SecuritySettings UpdateModel(bool logError = true)
        {
            if (this.Model == null)
            {
                throw new System.NullReferenceException(Properties.Resources.ModelNull);
            }

            // Only the password is written back; the confirmation entry exists only in the view
            // model. A missing model throws here, whereas RefreshFromModel returns silently.
            this.Model.ProjectPassword = this.ProjectPassword;

            return this.Model;
        }

        public override void RefreshFromModel()
        {
            if (this.Model == null)
            {
                return;
            }

            this.ProjectPassword = this.Model.ProjectPassword;
            // Both entries take the same stored value, so they match after a refresh and apply
            // becomes available.
            this.ConfirmedPassword = this.Model.ProjectPassword;
        }

        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            // The mismatch check spans two properties, so it lives in ValidateAll.
            errorMessage = null;

            return true;
        }

        protected override bool ValidateAll(out string allErrors)
        {
            bool matching = this.ArePasswordsMatching();
            allErrors = matching ? null : Properties.Resources.PasswordDoNotMatch;

            return matching;
        }

        private void OnApplyCommand(object parameter)
        {
            // The returned model is ignored and logError keeps its default of true.
            this.UpdateModel();
        }

        private void OnCancelCommand(object parameter)
        {
            this.RefreshFromModel();
        }
    }
}
