/*
 * Holds an editable copy of a GeneralSettings model's project name, password and version for a
 * settings view. RefreshFromModel loads the fields from Model, the view edits them, and the apply
 * command writes them back through UpdateModel. The cancel command reloads from Model, which
 * discards any edits. Validation checks the name and the version text, and Apply is enabled only
 * while the base class reports no error. Model must be set before any of these are called.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Cognex.Designer.IDE.Views.Internal.ViewModels
{
    public class GeneralSettingsViewModel : ViewModelBase<GeneralSettings>, IApplyCancelCommands
    {
        /// <summary>
        /// Each command is created on first access to its property and then reused, so bindings see
        /// one instance per view model.
        /// </summary>
        private RelayCommand _applyCommand;
        private RelayCommand _cancelCommand;
        private string _projectName;
        private string _projectPassword;
        private string _versionString;

        /// <summary>
        /// ProjectPassword is listed here, but ValidateProperty sends it to the default branch, so
        /// it never produces an error.
        /// </summary>
        protected override IEnumerable<string> GetPropertiesToValidate()
        {
            return new[] { nameof(ProjectName), nameof(ProjectPassword), nameof(VersionString) };
        }

        /// <summary>
        /// A null or an empty message both count as valid, so the checkers can return null on
        /// success.
        /// </summary>
        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            switch (propertyName)
            {
                case nameof(ProjectName):
                    errorMessage = ValidateProjectName();
                    break;
                case nameof(VersionString):
                    errorMessage = ValidateVersionString();
                    break;
                default:
                    errorMessage = string.Empty;
                    break;
            }
            return string.IsNullOrEmpty(errorMessage);
        }

        public GeneralSettingsViewModel()
        {
        }

        public string ProjectName
        {
            get { return _projectName; }
            set
            {
                _projectName = value;
                OnPropertyChanged(nameof(ProjectName));
                // Raising ApplyEnabled lets the view re-read whether applying is allowed after a
                // name edit; the VersionString setter does the same.
                OnPropertyChanged(nameof(ApplyEnabled));
            }
        }

        public string ProjectPassword
        {
            get { return _projectPassword; }
            set
            {
                _projectPassword = value;
                OnPropertyChanged(nameof(ProjectPassword));
            }
        }

        public string VersionString
        {
            get { return _versionString; }
            set
            {
                _versionString = value;
                OnPropertyChanged(nameof(VersionString));
                OnPropertyChanged(nameof(ApplyEnabled));
            }
        }

        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(o => Cancel()));

        public ICommand ApplyCommand => _applyCommand ?? (_applyCommand = new RelayCommand(Apply, CanApply));

        /// <summary>
        /// Copies the edited fields into Model and returns it. Version.Parse throws on text such as
        /// "1.x", so this relies on VersionString passing validation first, and Apply is gated by
        /// CanApply. With no Model, the default updateOrCreate=true throws NotSupportedException,
        /// and false throws NullReferenceException.
        /// </summary>
        public override GeneralSettings UpdateModel(bool updateOrCreate = true)
        {
            if (Model != null)
            {
                Model.ProjectName = ProjectName;
                Model.ProjectPassword = ProjectPassword;
                Model.Version = Version.Parse(VersionString);
            }
            else if (updateOrCreate)
            {
                throw new NotSupportedException();
            }
            else
            {
                throw new NullReferenceException("Model must be set to a valid value before calling Apply or Revert.");
            }

            return Model;
        }

        /// <summary>
        /// Model must be non-null. Version.ToString writes only the components the version defines,
        /// so version 1.2.3 comes back as "1.2.3" and parses to the same value again.
        /// </summary>
        public override void RefreshFromModel()
        {
            ProjectName = Model.ProjectName;
            ProjectPassword = Model.ProjectPassword;
            VersionString = Model.Version.ToString();
        }

        private string ValidateVersionString()
        {
            string message = null;
            // Returns the validator's message on failure and null on success, which
            // ValidateProperty treats as no error.
            return ValidationHelper.ValidateFileVersion(VersionString, ref message, true) ? null : message;
        }

        private string ValidateProjectName()
        {
            // Validate length and trimmed whitespace
            if (string.IsNullOrWhiteSpace(ProjectName))
                return Resources.YouMustEnterANameForTheProject;

            // Validate filename characters
            string errorMessage;
            return ValidationHelper.ValidateFilename(ProjectName, out errorMessage) ? null : errorMessage;
        }

        /// <summary>
        /// Going through the setters re-raises change notifications, so the view shows the reverted
        /// values.
        /// </summary>
        private void Cancel()
        {
            RefreshFromModel();
        }

        private void Apply(object x)
        {
            UpdateModel();
        }

        private bool CanApply(object x)
        {
            return !HasError;
        }
    }
}
