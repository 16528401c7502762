/*
 * Backs the general project settings page. It copies the project name, project password, test-mode
 * password and version string from a VproGeneralSettings model into editable properties, validates
 * them, and writes them back when Apply runs. Cancel reloads the fields from the model, discarding
 * edits. The test-mode password is held in the model in protected form: RefreshFromModel decrypts
 * it and UpdateModel encrypts it through ProtectionHelper with the same entropy bytes and a
 * 16-byte array, so the two methods must stay in step. Every setter also raises HasError, which
 * gates the Apply command.
 */
using Cognex.Designer.Resources.IDE;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Input;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    [System.Composition.Export(typeof(VproGeneralSettingsViewModel))]
    internal class VproGeneralSettingsViewModel : ViewModelBase<VproGeneralSettings>, IApplyCancelCommands
    {
        private RelayCommand? _applyCommand;
        private RelayCommand? _cancelCommand;
        
        /// <summary>
        /// Editable copies of the model values; they reach the model only through UpdateModel.
        /// </summary>
        private string? _projectName;
        private string? _projectPassword;
        private string? _projectPasswordConfirmation;
        private string? _testModePassword;
        private string? _testModePasswordConfirmation;
        private string? _versionString;

        /// <summary>
        /// Built on first read and reused afterwards. Apply writes the view values into the model,
        /// discards the returned model, and can run only while HasError is false.
        /// </summary>
        public ICommand ApplyCommand => _applyCommand ?? (_applyCommand = new RelayCommand(a => UpdateModel(), a => !HasError));

        /// <summary>
        /// Cancel reloads every field from the model, overwriting unsaved edits, and has no
        /// can-execute check.
        /// </summary>
        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(a => RefreshFromModel()));
        
        public string? ProjectName
        {
            get
            {
                return _projectName;
            }
            set
            {
                _projectName = value;
                OnPropertyChanged(nameof(ProjectName));
                // Raising HasError after each change lets its readers, including Apply's
                // can-execute check, see the new validation state.
                OnPropertyChanged(nameof(HasError));
            }
        }

        public string? ProjectPassword
        {
            get
            {
                return _projectPassword;
            }
            set
            {
                _projectPassword = value;
                OnPropertyChanged(nameof(ProjectPassword));
                // Validation only lists ProjectPasswordConfirmation, so raising its change here
                // makes the match check run again when the password itself is edited.
                OnPropertyChanged(nameof(ProjectPasswordConfirmation));
                OnPropertyChanged(nameof(HasError));
            }
        }

        public string? ProjectPasswordConfirmation
        {
            get
            {
                return _projectPasswordConfirmation;
            }
            set
            {
                _projectPasswordConfirmation = value;
                OnPropertyChanged(nameof(ProjectPasswordConfirmation));
                // Raises the partner field too, so both sides of the pair refresh together.
                OnPropertyChanged(nameof(ProjectPassword));
                OnPropertyChanged(nameof(HasError));
            }
        }

        public string? TestModePassword
        {
            get
            {
                return _testModePassword;
            }
            set
            {
                _testModePassword = value;
                OnPropertyChanged(nameof(TestModePassword));
                // Same pairing as the project password, so editing the test-mode password also
                // re-checks its confirmation.
                OnPropertyChanged(nameof(TestModePasswordConfirmation));
                OnPropertyChanged(nameof(HasError));
            }
        }

        public string? TestModePasswordConfirmation
        {
            get
            {
                return _testModePasswordConfirmation;
            }
            set
            {
                _testModePasswordConfirmation = value;
                OnPropertyChanged(nameof(TestModePasswordConfirmation));
                OnPropertyChanged(nameof(TestModePassword));
                OnPropertyChanged(nameof(HasError));
            }
        }

        public string? VersionString
        {
            get
            {
                return _versionString;
            }
            set
            {
                _versionString = value;
                OnPropertyChanged(nameof(VersionString));
                OnPropertyChanged(nameof(HasError));
            }
        }

        public override void RefreshFromModel()
        {
            ProjectName = Model.ProjectName;
            // The project password is copied as it is; only the test-mode password goes through
            // ProtectionHelper.
            ProjectPassword = Model.ProjectPassword;

            // These arguments mirror the ones UpdateModel passes to EncryptString, so a stored
            // value is read back with the same inputs it was written with.
            var testModePasswordEntropy = Encoding.ASCII.GetBytes("VisionProSettingsNode");
            var scope = new byte[16];
            // Decryption is attempted only when a stored value is present.
            if (!string.IsNullOrEmpty(Model.TestModePassword))
                TestModePassword = ProtectionHelper.DecryptString(Model.TestModePassword, testModePasswordEntropy, scope);

            VersionString = Model.VersionStr;
        }

        public override VproGeneralSettings UpdateModel(bool updateOrCreate = true)
        {
            // With no model, both branches throw. The flag only picks the exception:
            // NotSupportedException for true, which is the default Apply uses, or
            // NullReferenceException for false.
            if (Model == null)
            {
                if (updateOrCreate)
                    throw new NotSupportedException();
                else
                    throw new NullReferenceException("The model is not set in the view model");
            }
            
            Model.ProjectName = ProjectName;
            Model.ProjectPassword = ProjectPassword;

            var testModePasswordEntropy = Encoding.ASCII.GetBytes("VisionProSettingsNode");

            // A null or empty password is stored as string.Empty instead of being encrypted, and
            // RefreshFromModel treats that value as no password.
            if (!string.IsNullOrEmpty(TestModePassword))
            {
                Model.TestModePassword = ProtectionHelper.EncryptString(TestModePassword, testModePasswordEntropy, new byte[16]);
            }
            else
                Model.TestModePassword = string.Empty;

            Model.VersionStr = VersionString;

            // Returns the same model instance that was just updated in place.
            return Model;
        }

        /// <summary>
        /// ProjectPassword and TestModePassword are not listed themselves. They are covered through
        /// their confirmation entries, which compare both fields of each pair.
        /// </summary>
        protected override IEnumerable<string?> GetPropertiesToValidate()
        {
            return new string?[] { nameof(ProjectName), nameof(ProjectPasswordConfirmation), nameof(TestModePasswordConfirmation), nameof(VersionString)};
        }

        /// <summary>
        /// A name outside the switch keeps the empty message and counts as valid. A null message
        /// returned by a helper also counts as valid.
        /// </summary>
        protected override bool ValidateProperty(string? propertyName, out string? errorMessage)
        {
            errorMessage = String.Empty;
            switch (propertyName)
            {
                case nameof(ProjectName):
                    errorMessage = ValidateProjectNameProperty();
                    break;
                case nameof(TestModePasswordConfirmation):
                    errorMessage = ValidateTestModePasswordsMatchProperty();
                    break;
                case nameof(ProjectPasswordConfirmation):
                    errorMessage = ValidateProjectPasswordsMatchProperty();
                    break;
                case nameof(VersionString):
                    errorMessage = ValidateVersionStringProperty();
                    break;
            }

            return string.IsNullOrEmpty(errorMessage);
        }

        /// <summary>
        /// If both fields are empty, in any mix of null and "", they match. Otherwise ordinal
        /// string equality is required; for example, a password of "" with a confirmation of "a"
        /// falls through to the comparison and fails.
        /// </summary>
        private string? ValidateProjectPasswordsMatchProperty()
        {
            if (string.IsNullOrEmpty(ProjectPassword))
            {
                if (string.IsNullOrEmpty(ProjectPasswordConfirmation))
                    return null;
            }

            if (!object.Equals(ProjectPassword, ProjectPasswordConfirmation))
                return Cognex.Designer.VisionPro.IDE.Properties.Resources.ProjectPasswordsMustMatch;

            return null;
        }
        
        /// <summary>
        /// Same rule as the project password check, applied to the test-mode pair.
        /// </summary>
        private string? ValidateTestModePasswordsMatchProperty()
        {
            if (string.IsNullOrEmpty(TestModePassword))
            {
                if (string.IsNullOrEmpty(TestModePasswordConfirmation))
                    return null;
            }

            if (!object.Equals(TestModePassword, TestModePasswordConfirmation))
                return Cognex.Designer.VisionPro.IDE.Properties.Resources.TestModePasswordsMustMatch;

            return null;
        }

        private string? ValidateProjectNameProperty()
        {
            // The project name has to always be present, therefore we do not
            // allow the project name to be null or empty.
            if (string.IsNullOrWhiteSpace(ProjectName))
                return Cognex.Designer.IDE.Properties.Resources.YouMustEnterANameForTheProject;

            // After the non-blank check the name must also pass the filename rules, and the
            // helper's message is returned when it fails.
            if (!ValidationHelper.ValidateFilename(ProjectName, out string errorMessage))
                return errorMessage;
            else
                return null;
        }

        private string? ValidateVersionStringProperty()
        {
            string? errorMessage = null;
            // errorMessage starts as null and the helper fills it through ref; it is returned only
            // when the helper reports false.
            if (ValidationHelper.ValidateFileVersion(VersionString, ref errorMessage, true) == false)
                return errorMessage;

            return null;
        }
    }
}
