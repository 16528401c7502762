/*
 * Authenticates a user against Active Directory or the local machine's account store. On success
 * it fills a case-insensitive settings dictionary with account details and one ISMEMBER_ flag per
 * group. OnInitialize must run before Authenticate, because it reads the Domain and
 * FallbackEnabled settings and initializes the embedded StandardAuthentication. Authenticate picks
 * a machine or domain context, checks credentials through the overridable ValidateUser, then reads
 * the user principal and its groups, turning group names into identifiers with
 * ActiveDirectoryGroupToSafeName. If the check fails, or throws while fallback is on, the same
 * credentials go to StandardAuthentication.
 */
namespace Cognex.Designer.Authentication.Internal
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.DirectoryServices.AccountManagement;
    using System.Text;

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Diagnostics.Logging;

    /// <summary>
    /// The parameter names "Domain" and "FallbackEnabled" are the same keys OnInitialize reads from
    /// its settings, with defaults of an empty string and false.
    /// </summary>
    [Parameter(typeof(Properties.Resources), 0f, "Domain", "Domain", typeof(string), "")]
    [Parameter(typeof(Properties.Resources), 1f, "FallbackEnabled", "LocalFallback", typeof(bool), false)]
    internal class WindowsAuthentication : UserAuthenticator
    {
        #region Constructors and Destructors

        public WindowsAuthentication()
        {
            // Created once per instance and used only when fallback is enabled; OnInitialize gives
            // it the user table and fields.
            this.standardAuthentication = new StandardAuthentication();
        }

        #endregion

        #region Fields

        public const string AuthenticationType = "Active Directory";

        public const string FallbackEnabledProperty = "FallbackEnabled";

        private static readonly ILogger Logger = LogManager.GetLogger("WindowsAuthentication");

        private readonly StandardAuthentication standardAuthentication;

        private string domain;
        private bool fallbackEnabled;

        #endregion

        #region Public Properties

        public string Domain
        {
            get
            {
                return this.domain;
            }

            set
            {
                this.domain = value;
            }
        }

        public bool FallbackEnabled
        {
            get
            {
                return this.fallbackEnabled;
            }

            set
            {
                this.fallbackEnabled = value;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Turns a group name into an identifier: spaces, hyphens and underscores become '_', ASCII
        /// letters and digits are kept, and every other character is dropped. For example, "3D
        /// Vision-Team!" becomes "3D_Vision_Team" and then "_3D_Vision_Team". Throws on null,
        /// empty, or a result that ObjectRegister rejects.
        /// </summary>
        public static string ActiveDirectoryGroupToSafeName(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (name.Length == 0)
            {
                throw new ArgumentException(ErrorMessages.EmptyName, "name");
            }

            StringBuilder out_ = new StringBuilder(name.Length);

            char c;
            string s = name;
            for (int i = 0; i < s.Length; i++)
            {
                c = s[i];
                if (c == ' ' || c == '-' || c == '_')
                {
                    out_.Append('_');
                }
                else if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'))
                {
                    out_.Append(c);
                }
            }

            // A leading digit gets an underscore prefix, so "7Cell" becomes "_7Cell".
            if (out_.Length > 0 && out_[0] >= '0' && out_[0] <= '9')
            {
                out_.Insert(0, '_');
            }

            string stringValue = out_.ToString();

            string errorMessageOut = null;
            // A name whose every character was dropped reaches this check as an empty string;
            // whether it passes is up to ObjectRegister.
            if (!ObjectRegister.IsFullyQualifiedNameValid(stringValue, out errorMessageOut))
            {
                throw new ArgumentException(string.Format(Properties.Resources.GroupNameInvalid, name, errorMessageOut), "name");
            }

            return stringValue;
        }

        public override bool Authenticate(string username, string password, ref Dictionary<string, object> additionalUserSettings)
        {
            ContextType contextType;

            // The caller's dictionary is always replaced, so anything passed in is lost. Keys are
            // compared ignoring case.
            additionalUserSettings = new Dictionary<string, object>(StringComparer.CurrentCultureIgnoreCase);

            // An empty Domain is overwritten with the machine name. Later calls then take the
            // Machine branch through the name comparison below.
            if (string.IsNullOrEmpty(this.Domain))
            {
                contextType = ContextType.Machine;
                this.Domain = Environment.MachineName;
            }
            else
            {
                // The comparison ignores case, so a Domain equal to the machine name in any casing
                // selects the local account store.
                if (string.Compare(Environment.MachineName, this.Domain, true) == 0)
                {
                    contextType = ContextType.Machine;
                }
                else
                {
                    contextType = ContextType.Domain;
                }
            }

            try
            {
                using (PrincipalContext principalContext = new PrincipalContext(contextType, this.Domain))
                {
                    if (this.ValidateUser(username, password, principalContext))
                    {
                        // The user is looked up by SAM account name, so the username must be in
                        // that form for the lookup to match the validated account.
                        using (UserPrincipal userPrincipal = UserPrincipal.FindByIdentity(principalContext, IdentityType.SamAccountName, username))
                        {
                            // A missing expiry date falls back to the default of the
                            // AccountExpiresDate user field, or to DateTime.MinValue.
                            if (userPrincipal.AccountExpirationDate.HasValue)
                            {
                                additionalUserSettings.Add("AccountExpiresDate", userPrincipal.AccountExpirationDate.Value);
                            }
                            else
                            {
                                additionalUserSettings.Add("AccountExpiresDate", this.GetMinimumDate());
                            }

                            if (userPrincipal.LastPasswordSet.HasValue)
                            {
                                additionalUserSettings.Add("PasswordLastSetDate", userPrincipal.LastPasswordSet.Value);
                            }
                            else
                            {
                                additionalUserSettings.Add("PasswordLastSetDate", this.GetMinimumPasswordSetDate());
                            }

                            additionalUserSettings.Add("Description", userPrincipal.Description);
                            additionalUserSettings.Add("DisplayName", userPrincipal.DisplayName);
                            additionalUserSettings.Add("EmailAddress", userPrincipal.EmailAddress);
                            additionalUserSettings.Add("FirstName", userPrincipal.GivenName);
                            additionalUserSettings.Add("HomeDirectory", userPrincipal.HomeDirectory);
                            additionalUserSettings.Add("HomeDrive", userPrincipal.HomeDrive);
                            additionalUserSettings.Add("MiddleName", userPrincipal.MiddleName);
                            additionalUserSettings.Add("Login", userPrincipal.SamAccountName);
                            additionalUserSettings.Add("LastName", userPrincipal.Surname);
                            additionalUserSettings.Add("LoginWithDomain", userPrincipal.UserPrincipalName);
                            additionalUserSettings.Add("Phone", userPrincipal.VoiceTelephoneNumber);

                            // Each group adds "ISMEMBER_" plus its safe name. A name that cannot
                            // be converted, or a second group mapping to the same key (Add throws
                            // on a duplicate), is logged and skipped without stopping the loop.
                            // Each group is disposed either way.
                            using (PrincipalSearchResult<Principal> groups = userPrincipal.GetGroups(principalContext))
                            {
                            foreach (Principal group in groups)
                            {
                                try
                                {
                                    additionalUserSettings.Add("ISMEMBER_" + ActiveDirectoryGroupToSafeName(@group.Name), true);
                                }
                                catch (Exception exception)
                                {
                                    Logger.ErrorException(exception.Message, exception);
                                }
                                finally
                                {
                                    @group.Dispose();
                                }
                            }
                            }

                            // Hook for subclasses to read more from the principal before success
                            // is reported.
                            this.OnUserValidated(userPrincipal, additionalUserSettings);
                            return true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Both branches log the same message. Without fallback the method returns false at
                // once; with fallback it continues to the standard check.
                if (this.FallbackEnabled)
                {
                    Logger.ErrorException("Error while trying to authenticate user using Active Directory: " + exception.Message, exception);
                }
                else
                {
                    Logger.ErrorException("Error while trying to authenticate user using Active Directory: " + exception.Message, exception);
                    return false;
                }
            }

            // Reached when ValidateUser returned false, or when an exception occurred with
            // fallback on.
            if (!this.FallbackEnabled)
            {
                return false;
            }

            // The fallback receives the dictionary as it stands. After an exception midway
            // through, it can already hold entries added above.
            return this.standardAuthentication.Authenticate(username, password, ref additionalUserSettings);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Lets the Domain and FallbackEnabled parameters be edited.
        /// </summary>
        protected override bool GetIsConfigurable()
        {
            return true;
        }

        protected override void OnInitialize(UserTable userTable, IDictionary settings)
        {
            // Domain is always reassigned, while FallbackEnabled keeps its current value when the
            // key is absent.
            this.Domain = Convert.ToString(settings["Domain"]);
            if (settings.Contains("FallbackEnabled"))
            {
                this.FallbackEnabled = Convert.ToBoolean(settings["FallbackEnabled"]);
            }

            // The fallback authenticator shares this instance's user table and field list but gets
            // no settings of its own.
            this.standardAuthentication.Initialize(userTable, this.Fields, new Dictionary<string, object>());
        }

        protected virtual void OnUserValidated(UserPrincipal userPrincipal, Dictionary<string, object> additionalUserSettings)
        {
        }

        /// <summary>
        /// Overridable seam for credential checks. The default asks the context to validate the
        /// username and password.
        /// </summary>
        protected virtual bool ValidateUser(string username, string password, PrincipalContext context)
        {
            return context.ValidateCredentials(username, password);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the default value of the first field named AccountExpiresDate (ignoring case)
        /// whose type is DateTime. A same-named field of another type is skipped, and with no match
        /// the result is DateTime.MinValue.
        /// </summary>
        private DateTime GetMinimumDate()
        {
            foreach (UserField field in this.Fields)
            {
                if (string.Compare(field.Name, "AccountExpiresDate", true) == 0)
                {
                    if (field.Type == typeof(DateTime))
                    {
                        return Convert.ToDateTime(field.DefaultValue);
                    }
                }
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// Same search as GetMinimumDate, but for the PasswordLastSetDate field.
        /// </summary>
        private DateTime GetMinimumPasswordSetDate()
        {
            foreach (UserField field in this.Fields)
            {
                if (string.Compare(field.Name, "PasswordLastSetDate", true) == 0)
                {
                    if (field.Type == typeof(DateTime))
                    {
                        return Convert.ToDateTime(field.DefaultValue);
                    }
                }
            }

            return DateTime.MinValue;
        }

        #endregion
    }
}
