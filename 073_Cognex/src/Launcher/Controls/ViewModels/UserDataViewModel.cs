/*
 * Holds one user's editable account data (name, password with confirmation, comment and access
 * level), reports its validation messages through IDataErrorInfo and supports edit and cancel
 * through IEditableObject. Each setter that changes a value calls Revalidate, which raises
 * ErrorState and asks the owning configuration view model to validate. BeginEdit takes a snapshot
 * with the copy constructor, CancelEdit copies the snapshot back through the same setters, and
 * EndEdit keeps the current values. The password match check only applies once the password has
 * been changed.
 */
using Cognex.CogNamer.Client;
using Cognex.Launcher.Controls.ViewModels.Extensions;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Sdk.Internal;
using Cognex.Mvvm;
using System.ComponentModel;
using System.Security;

namespace Cognex.Launcher.Controls.ViewModels
{
    public class UserDataViewModel :
        BaseViewModel,
        IDataErrorInfo,
        IEditableObject
    {
        /// <summary>
        /// Starts false and becomes true when Password is set to a different value; while it is
        /// false, a ConfirmPassword mismatch is not reported.
        /// </summary>
        private bool enableConfirmPassword;
        private string username;
        private System.Security.SecureString password;
        private System.Security.SecureString confirmPassword;
        private string comment;
        /// <summary>
        /// The three selectable levels with localized labels; SelectFrom picks AccessLevel entries
        /// from this list.
        /// </summary>
        private readonly Common.Mvvm.LocalizedEnumValueCollection<AccessLevelsTypes> availableAccessLevelTypeValues;
        private Common.Mvvm.LocalizedEnumValue<AccessLevelsTypes> accessLevel;
        private readonly UserConfigurationViewModel parent;
        /// <summary>
        /// True from BeginEdit until EndEdit or CancelEdit, so a second BeginEdit does not
        /// overwrite the snapshot.
        /// </summary>
        private bool IsInEdit;
        /// <summary>
        /// Snapshot taken by BeginEdit and copied back by CancelEdit.
        /// </summary>
        private UserDataViewModel editClone;

        #region Constructors

        public UserDataViewModel(UserConfigurationViewModel parent, string user, string pw, string comment, AccessLevelsTypes level)
        {
            availableAccessLevelTypeValues = new Common.Mvvm.LocalizedEnumValueCollection<AccessLevelsTypes>
            {
                { AccessLevelsTypes.Full, Properties.Resources.AccessLevelFull },
                { AccessLevelsTypes.Protected, Properties.Resources.AccessLevelProtected },
                { AccessLevelsTypes.Locked, Properties.Resources.AccessLevelLocked }
            };
            this.parent = parent;
            Username = user;
            // Both get the same value so the confirmation matches, and the next step clears any
            // flag the Password setter raised, so a freshly loaded user needs no confirmation.
            Password = ConfirmPassword = pw.ToSecureString();
            enableConfirmPassword = false;
            Comment = comment;
            // A level missing from the list falls back to Locked.
            AccessLevel = SelectFrom(level);
        }

        #endregion // Constructors

        #region Public Properties

        public string Username
        {
            get { return username; }
            set { if (SetField(ref username, value)) Revalidate(); }
        }

        public System.Security.SecureString Password
        {
            get { return password; }
            set
            {
                // Compares plaintext, so assigning an equal password (for example, during
                // CancelEdit) neither enables confirmation nor raises notifications.
                if (password.ToInsecureString() != value.ToInsecureString())
                {
                    enableConfirmPassword = true;
                    SetField(ref password, value);
                    // EnableConfirmPassword has no setter, so its change is announced here;
                    // ConfirmPassword is raised too so its message is checked again against the
                    // new password.
                    FirePropertyChangedExplicit(nameof(EnableConfirmPassword));
                    FirePropertyChangedExplicit(nameof(ConfirmPassword));
                    Revalidate();
                }
            }
        }
        public bool EnableConfirmPassword
        {
            get { return enableConfirmPassword; }
        }

        public System.Security.SecureString ConfirmPassword
        {
            get { return confirmPassword; }
            set
            {
                if (confirmPassword.ToInsecureString() != value.ToInsecureString())
                {
                    SetField(ref confirmPassword, value);
                    Revalidate();
                }
            }
        }
        public string Comment
        {
            get { return comment; }
            set
            {
                if (comment != value)
                {
                    SetField(ref comment, value);
                    Revalidate();
                }
            }
        }
        public Common.Mvvm.LocalizedEnumValueCollection<AccessLevelsTypes> AvailableAccessLevelTypeValues
        {
            get { return availableAccessLevelTypeValues; }
        }

        /// <summary>
        /// Returns the list entry for the level, or the Locked entry when that level is not listed.
        /// </summary>
        private Common.Mvvm.LocalizedEnumValue<AccessLevelsTypes> SelectFrom(AccessLevelsTypes _)
        {
            return AvailableAccessLevelTypeValues.FindOrNull(_)
                ?? AvailableAccessLevelTypeValues.FindOrNull(AccessLevelsTypes.Locked);
        }
        public Common.Mvvm.LocalizedEnumValue<AccessLevelsTypes> AccessLevel
        {
            get { return accessLevel; }
            set
            {
                // Only a different entry raises notifications and revalidation.
                if (accessLevel != value)
                {
                    SetField(ref accessLevel, value, nameof(AccessLevel));
                    Revalidate();
                }
            }
        }

        /// <summary>
        /// Null when there are no errors; otherwise the combined message is wrapped as an
        /// error-level state.
        /// </summary>
        public Common.ViewModelErrorState ErrorState
        {
            get
            {
                string error = Error;
                return error == null
                    ? null
                    : new Common.ViewModelErrorState(error, Common.ErrorStateStatusLevel.Error);
            }
        }

        internal UserConfigurationViewModel OwnerViewModel()
        {
            return parent;
        }
        #endregion // Public Properties

        #region Constructors

        /// <summary>
        /// BeginEdit uses this to make its snapshot; the parent field stays null, so Revalidate on
        /// the copy does not reach any configuration.
        /// </summary>
        public UserDataViewModel(UserDataViewModel toCopy)
        {
            CopyTo(toCopy);
            availableAccessLevelTypeValues = new Common.Mvvm.LocalizedEnumValueCollection<AccessLevelsTypes>
            {
                { AccessLevelsTypes.Full, Properties.Resources.AccessLevelFull },
                { AccessLevelsTypes.Protected, Properties.Resources.AccessLevelProtected },
                { AccessLevelsTypes.Locked, Properties.Resources.AccessLevelLocked }
            };
        }

        private void CopyTo(UserDataViewModel source)
        {
            Username = source.Username;
            Password = source.Password;
            ConfirmPassword = source.ConfirmPassword;
            // Copied after the password setters because they can turn the flag on; this restores
            // the source's state, and since the field is written directly, the notifications and
            // revalidation follow by hand.
            enableConfirmPassword = source.enableConfirmPassword;
            FirePropertyChangedExplicit(nameof(EnableConfirmPassword));
            FirePropertyChangedExplicit(nameof(ConfirmPassword));
            Revalidate();
            Comment = source.Comment;
            AccessLevel = source.AccessLevel;
        }

        public string Error => this.GetAllOfMyErrors();

        /// <summary>
        /// An empty or whitespace name returns the whole-object error, and any other name returns
        /// only that property's message.
        /// </summary>
        public string this[string columnName] =>
            string.IsNullOrWhiteSpace(columnName)
            ? Error
            : ValidateSingle(columnName);

        /// <summary>
        /// Returns null when the property passes or is not one of the five names checked here.
        /// </summary>
        private string ValidateSingle(string columnName)
        {
            string r = null;
            switch (columnName)
            {
                case nameof(Username):
                    if (string.IsNullOrWhiteSpace(Username)) { r = Properties.Resources.UsernameShouldNotBeEmpty; break; }
                    // Only more than 64 characters fails, so exactly 64 is accepted.
                    if (Username.Length > 64 ) { r = Properties.Resources.UsernameMustBeLessThan64Characters; break; }
                    break;
                case nameof(Password):
                    if (Password.Length > 64) { r = Properties.Resources.PasswordMustBeLessThan64Characters; break; }
                    break;
                case nameof(ConfirmPassword):
                    // A loaded user whose password was never touched never gets the mismatch
                    // message, because the flag is still false.
                    if (enableConfirmPassword && Password.ToInsecureString() != ConfirmPassword.ToInsecureString()) { r = Properties.Resources.PasswordsMustMatch; break; }
                    break;
                case nameof(AccessLevel):
                    // Exact, case-sensitive match on the name; for example, "admin" with Protected
                    // gives this message, while "Admin" with Protected passes.
                    if (Username == "admin" && AccessLevel?.EnumValue != AccessLevelsTypes.Full) { r = Properties.Resources.TheadminMustHaveFullAccess; break; }
                    break;
                case nameof(Comment):
                    // A null comment passes, because the null-conditional comparison gives false.
                    if (Comment?.Length > 1024) { r = Properties.Resources.CommentMustBeLessThan1024Characters; break; }
                    break;
            }
            return r;
        }

        /// <summary>
        /// Raises ErrorState and also asks the owning configuration to validate.
        /// </summary>
        private void Revalidate()
        {
            FirePropertyChangedExplicit(nameof(ErrorState));
            parent?.Validate();
        }
        public void BeginEdit()
        {
            if (!IsInEdit)
            {
                IsInEdit = true;
                editClone = new UserDataViewModel(this);
            }
        }

        /// <summary>
        /// Restores the snapshot through the setters, so only values that differ raise their
        /// notifications and revalidation.
        /// </summary>
        public void CancelEdit()
        {
            if (IsInEdit)
            {
                CopyTo(editClone);
                IsInEdit = false;
            }
        }

        /// <summary>
        /// Keeps the edited values; the old snapshot stays until the next BeginEdit replaces it.
        /// </summary>
        public void EndEdit()
        {
            if (IsInEdit)
            {
                IsInEdit = false;
            }
        }


        #endregion // Constructors
    }

}
