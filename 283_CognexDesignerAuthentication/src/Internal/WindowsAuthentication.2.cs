using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Text;

using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Authentication.Internal
{
    /// <summary>
    /// Authenticate users using the Windows account manager.
    /// </summary>
    [Parameter(typeof(Properties.Resources), 1.0f, "FallbackEnabled", "LocalFallback", typeof(bool), false)]
    [Parameter(typeof(Properties.Resources),    0f, "Domain", "Domain", typeof(string), "")]
    internal class WindowsAuthentication : UserAuthenticator
    {
        #region Constants.

        /// <summary>
        /// Defines how the authenticator is identified in the system.
        /// </summary>
        public const string AuthenticationType = "Active Directory";

        /// <summary>
        /// Defines the configuration key for the fallback enabled property.
        /// </summary>
        public const string FallbackEnabledProperty = "FallbackEnabled";

        #endregion

        #region Member Variables.

        /// <summary>
        /// The standard authenticator used as a fallback when <see cref="FallbackEnabled"/> is set to true.
        /// </summary>
        private readonly StandardAuthentication m_StandardAuthenticator;

        #endregion

        #region Static Fields.

        /// <summary>
        /// The logger that the authenticator uses.
        /// </summary>
        private static readonly ILogger m_Logger = LogManager.GetLogger("Authentication");

        #endregion

        #region Member Variables.

        /// <summary>
        /// Defines the windows domain used when authenticating. This is index zero in the list of parameters.
        /// </summary>
        private string m_Domain;

        /// <summary>
        /// Defines whether fallback is enabled. Means that whenever the external authenticator has difficulties accessing the
        /// authentication source the standard authenticator is used instead.
        /// </summary>
        private bool m_FallbackEnabled;

        #endregion

        #region Construction.

        /// <summary>
        /// Creates a new windows authentication instance.
        /// </summary>
        public WindowsAuthentication()
        {
            // Created eagerly so the fallback is ready whenever FallbackEnabled is turned on; it
            // is initialized in OnInitialize.
            m_StandardAuthenticator = new StandardAuthentication();
        }

        #endregion

        /// <summary>
        /// Gets or sets the value that defines the domain used when authenticating against the Windows account manager.
        /// </summary>
        public string Domain
        {
            get { return m_Domain; }
            set { m_Domain = value; }
        }

        /// <summary>
        /// Gets or sets the value for the fallback enabled parameter.
        /// </summary>
        public bool FallbackEnabled
        {
            get { return m_FallbackEnabled; }
            set { m_FallbackEnabled = value; }
        }

        /// <summary>
        /// When a sum group name begins to be read in from Active Directory, this method will convert it into a valid Designer group name.
        /// </summary>
        /// <param name="name">Name of the group.</param>
        /// <returns>The Designer-safe equivalent name based on the given ActiveDirectory group name.</returns>
        public static string ActiveDirectoryGroupToSafeName(string name)
        {
            // Null and empty names are rejected before conversion.
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (name.Length == 0)
            {
                throw new ArgumentException(Properties.Resources.GroupNameMustBeAtLeastOneCharacter, "name");
            }

            // Capacity equals the input length, since the output is never longer except for the
            // single added underscore.
            StringBuilder newName = new StringBuilder(name.Length);

            string originalName = name; // just to keep from cutting off the string originally passed in

            // first move through the group name, store in a new string 
            for (int i = 0; i < originalName.Length; i++)
            {
                char symbol = originalName[i];

                // Space, hyphen and underscore all become underscore; every other
                // non-ASCII-alphanumeric character is dropped. For example, "QA-Team 2!" becomes
                // "QA_Team_2".
                if (symbol == ' ' || symbol == '-' || symbol == '_')
                {
                    newName.Append('_');
                }
                else if ((symbol >= 'a' && symbol <= 'z') || (symbol >= 'A' && symbol <= 'Z') || (symbol >= '0' && symbol <= '9'))
                {
                    newName.Append(symbol);
                }
            }

            // add an underscore at the beginning of the name if the first character is a digit
            if (newName.Length > 0 && newName[0] >= '0' && newName[0] <= '9')
            {
                newName.Insert(0, '_');
            }

            // See if the resulting name is a valid group name.
            string result = newName.ToString();
            string reason = null;

            // Failing names throw rather than return, so callers must catch per group, as
            // Authenticate does.
            if (!ObjectRegister.IsFullyQualifiedNameValid(result, ref reason))
            {
                throw new ArgumentException(string.Format(Properties.Resources.UnableToProduceValidLocalGroupName, name, reason), "name");
            }

            return result;
        }

        /// <summary>
        /// Authenticate the credentials against the Windows authentication source.
        /// </summary>
        /// <param name="username">Username to authenticate.</param>
        /// <param name="password">Password to authenticate.</param>
        /// <param name="additionalUserSettings">Any additional settings that come back from the authenticator that can be written (eg. name, email address etc).</param>
        /// <returns>True if the credentials were validated by the user's authenticator.</returns>
        public override bool Authenticate(string username, string password, ref Dictionary<string, object> additionalUserSettings)
        {
            // Setup the additional user settings. If using the fallback then these will probably be
            // overwritten by the fallback information anyway.
            additionalUserSettings = new Dictionary<string, object>(StringComparer.CurrentCultureIgnoreCase);

            // Determine which context type to use, if the domain is the same as
            // the system name then use a machine account otherwise assume domain.
            ContextType type;

            // A null or differently-cased machine name yields Domain; a match ignoring case yields
            // Machine. Empty domain is overridden just below.
            if (string.Compare(Environment.MachineName, m_Domain, true) != 0)
            {
                type = ContextType.Domain;
            }
            else
            {
                type = ContextType.Machine;
            }

            // This check must follow the comparison above so an unset domain always ends as a
            // Machine context. It also writes the machine name into m_Domain, so later calls and
            // the Domain property see the machine name instead of empty.
            if (string.IsNullOrEmpty(m_Domain))
            {
                m_Domain = Environment.MachineName;
                type = ContextType.Machine;
            }

            try
            {
                // Actual authentication is done at this point.
                using (PrincipalContext context = new PrincipalContext(type, m_Domain))
                {
                    if (ValidateUser(username, password, context))
                    {
                        // The cast assumes the identity resolves to a user principal. A null
                        // result makes the property reads below throw, which the outer catch
                        // handles like any other failure.
                        using (UserPrincipal user = (UserPrincipal)UserPrincipal.FindByIdentity(context, IdentityType.SamAccountName, username))
                        {
                            // Account expiry, defaulting to the configured field value when not set.
                            DateTime? dt = user.AccountExpirationDate;

                            if (dt != null)
                            {
                                // Stored as the nullable value itself, while PasswordLastChange
                                // below is stored as a plain DateTime.
                                additionalUserSettings.Add("AccountExpires", user.AccountExpirationDate);
                            }
                            else
                            {
                                // When the account has no expiry, the default of the configured
                                // AccountExpires field is used, or DateTime.MinValue if no such
                                // field exists.
                                additionalUserSettings.Add("AccountExpires", AccountExpiryRange());
                            }

                            dt = user.LastPasswordSet;

                            if (dt != null)
                            {
                                additionalUserSettings.Add("PasswordLastChange", (DateTime)user.LastPasswordSet);
                            }
                            else
                            {
                                // Same rule as account expiry, using the PasswordLastChange field
                                // default.
                                additionalUserSettings.Add("PasswordLastChange", PasswordExpiryRange());
                            }

                            // Details of the user as stored in the account manager.
                            additionalUserSettings.Add("Description", user.Description);
                            additionalUserSettings.Add("DisplayName", user.DisplayName);
                            additionalUserSettings.Add("EmailAddress", user.EmailAddress);
                            additionalUserSettings.Add("GivenName", user.GivenName);
                            additionalUserSettings.Add("HomeDirectory", user.HomeDirectory);
                            additionalUserSettings.Add("HomeDrive", user.HomeDrive);
                            additionalUserSettings.Add("MiddleName", user.MiddleName);
                            additionalUserSettings.Add("SAMAccountName", user.SamAccountName);
                            additionalUserSettings.Add("Surname", user.Surname);
                            additionalUserSettings.Add("UserPrincipalName", user.UserPrincipalName);
                            additionalUserSettings.Add("VoiceTelephoneNumber", user.VoiceTelephoneNumber);

                            // Each group that the user belongs to is stored as a flag entry.
                            // Groups whose names cannot be converted are logged and skipped.
                            using (PrincipalSearchResult<Principal> groups = user.GetGroups(context))
                            foreach (Principal p in groups)
                            {
                                try
                                {
                                    // Add throws on a duplicate key, and the dictionary ignores
                                    // case. Two groups that map to the same safe name, such as
                                    // "Ops Team" and "ops-team" both giving "Ops_Team", keep only
                                    // the first; the second is logged.
                                    additionalUserSettings.Add("Group_" + ActiveDirectoryGroupToSafeName(p.Name), true);
                                }
                                catch (Exception e)
                                {
                                    m_Logger.ErrorException(e.Message, e);
                                }
                                finally
                                {
                                    p.Dispose();
                                }
                            }

                            OnUserValidated(user, additionalUserSettings);
                        }

                        // Reached only after validation succeeded. Wrong credentials skip this
                        // return and go to the fallback check below, so a rejected Windows login
                        // can still pass through the standard user store when fallback is enabled.
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure of the Windows path lands here, including an unreachable domain, a
                // bad cast of the found principal, or a throw from OnUserValidated. Only the log
                // text depends on FallbackEnabled.
                if (FallbackEnabled)
                {
                    m_Logger.ErrorException("Unable to carry out Active Directory authentication. Fallback to standard authentication. Error: " + ex.Message, ex);
                }
                else
                {
                    m_Logger.ErrorException("Active Directory validation of username and password returned: " + ex.Message, ex);
                }
            }

            // Use the standard authenticator when fallback is enabled.
            return FallbackEnabled ? m_StandardAuthenticator.Authenticate(username, password, ref additionalUserSettings) : false;
        }

        /// <summary>
        /// Determine whether the winodws authenticator is capable and/or allowed to change password.
        /// </summary>
        /// <returns>Whether the authenticator is able to change password.</returns>
        protected override bool GetIsConfigurable()
        {
            // Always reports itself as configurable, whatever the domain or fallback settings.
            return true;
        }

        /// <summary>
        /// Called by the system to inform the authenticator that it has been initialized. The settings
        /// passed in contain the configuration options selected when this object was instantiated by
        /// the system.
        /// </summary>
        /// <param name="userTable">User information currently stored about each user.</param>
        /// <param name="settings">The list of settings exposed by the system.</param>
        protected override void OnInitialize(UserTable userTable, IDictionary settings)
        {
            // Reads with a resource-string key, while the fallback flag below uses a constant key.
            // A missing domain entry gives an empty string, which Authenticate treats as the local
            // machine.
            Domain = Convert.ToString(settings[Properties.Resources.Domain]);

            // Without this entry, FallbackEnabled keeps its prior value, false by default.
            if (settings.Contains(FallbackEnabledProperty))
            {
                FallbackEnabled = Convert.ToBoolean(settings[FallbackEnabledProperty]);
            }

            // The fallback store gets this authenticator's fields and an empty settings
            // dictionary, so it uses none of this authenticator's options.
            m_StandardAuthenticator.Initialize(userTable, Fields, new Dictionary<string, object>());
        }

        #region Protected Methods.

        /// <summary>
        /// Called when the process of fetching information about a user.
        /// </summary>
        /// <param name="userPrincipal">Authenticated principal for the currently logged in user.</param>
        /// <param name="additionalUserSettings"></param>
        protected virtual void OnUserValidated(UserPrincipal userPrincipal, Dictionary<string, object> additionalUserSettings) { }

        /// <summary>
        /// Validate the username and password against the given context.
        /// </summary>
        /// <param name="username">User name to validate.</param>
        /// <param name="password">User password to validate.</param>
        /// <param name="context">Context to use for validation.</param>
        /// <returns>True if the user and password validates.</returns>
        protected virtual bool ValidateUser(string username, string password, PrincipalContext context)
        {
            // Virtual so a subclass can replace how credentials are checked against the context.
            return context.ValidateCredentials(username, password);
        }

        #endregion

        #region Private Methods.

        /// <summary>
        /// Attempt to determine what the value for the password last changed date time range would be.
        /// </summary>
        /// <returns>The date time for password last changed, a minimum date time if not found.</returns>
        private DateTime PasswordExpiryRange()
        {
            // Matches the field name ignoring case, but only a DateTime-typed field supplies a
            // default; any other type falls through to DateTime.MinValue.
            foreach (UserField uf in Fields)
            {
                if (String.Compare(uf.Name, "PasswordLastChange", true) == 0)
                {
                    if (uf.Type == typeof(System.DateTime))
                    {
                        return Convert.ToDateTime(uf.DefaultValue);
                    }
                }
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// Attempt to determine the value of an account expiry range.
        /// </summary>
        /// <returns>The default value of the account expiry field if it exists; otherwise the Datetime.Min epoch is returned.</returns>
        private DateTime AccountExpiryRange()
        {
            // Same lookup as PasswordExpiryRange, applied to the AccountExpires field.
            foreach (UserField uf in Fields)
            {
                // Is it the account expiry field?
                if (String.Compare(((UserField)uf).Name, "AccountExpires", true) == 0)
                {
                    // Can the data type be verified as a date time?
                    if (uf.Type == typeof(System.DateTime))
                    {
                        return Convert.ToDateTime(((UserField)uf).DefaultValue);
                    }
                }
            }

            return DateTime.MinValue;
        }
        #endregion
    }
}
