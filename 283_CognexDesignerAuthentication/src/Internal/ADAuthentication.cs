using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Text;
using Cognex.Designer.Core;

namespace Cognex.Designer.Authentication.Internal
{
    /// <summary>
    /// Authenticates user to Active Directory.
    /// </summary>
    [Parameter(1, "FallbackEnabled", "Local Fallback", typeof(bool), false)]
    [Parameter(0, "Domain", "Domain", typeof(string), "")]
    internal class ADAuthentication : UserAuthenticator
    {
        // public because it is used in a resource xml file
        public const string AuthenticationType = "Active Directory";

        // public because it is used in a resource xml file
        public const string FallbackEnabledProperty = "FallbackEnabled";

        private static readonly NLog.Logger Logger = SystemLog.GetLogger(typeof(ADAuthentication).FullName);

        private readonly StandardAuthentication standardAuthentication = new StandardAuthentication();

        // public because it is used in a resource xml file
        public string Domain { get; set; } = "";

        // public because it is used in a resource xml file
        public bool FallbackEnabled { get; set; }

        /// <summary>
        /// Returns true if username and password match username and passwords Active Directory Database.
        /// </summary>
        /// <param name="username">Active Directory user name.</param>
        /// <param name="password">Active Directory password.</param>
        /// <param name="additionalUserSettings">List of additional properties for this user (Must not be null).</param>
        /// <returns>Returns true if username and password belong to the Active Directory Database.</returns>
        public override bool Authenticate(string username, string password, ref Dictionary<string, object> additionalUserSettings)
        {
            ContextType contextType = ContextType.Machine;

            // Always re-initialize additionalUserSettings for security reasons.
            // If AD and Standard authentication is used the AD authentication is attempted first.
            // If the standard user fallback is disabled, the settings with the Standard user
            // have been used which we don't want.
            additionalUserSettings = new Dictionary<string, object>(StringComparer.CurrentCultureIgnoreCase);

            // Any Domain other than this machine's name, including an empty one, first selects a
            // domain context; the empty case is overridden just below.
            if (String.Compare(Environment.MachineName, Domain, true) != 0)
            {
                contextType = ContextType.Domain;
            }
            else
            {
                contextType = ContextType.Machine;
            }

            // If no domain is specified, then the local machine is used to check for group membership.
            if (String.IsNullOrEmpty(Domain))
            {
                contextType = ContextType.Machine;
                // Writes the machine name back into the Domain property, so after the first call
                // with an empty Domain the setting holds the machine name rather than staying
                // empty.
                Domain = Environment.MachineName;
            }

            try
            {
                // Disposing the context closes the connection even when returning true from inside
                // the block.
                using (PrincipalContext context = new PrincipalContext(contextType, Domain))
                {
                    if (ValidateUser(username, password, context))
                    {
                        // A null result would throw below and be caught by the outer handler,
                        // which then treats the login as failed or falls back.
                        using (UserPrincipal userPrincipal = (UserPrincipal)UserPrincipal.FindByIdentity(context, IdentityType.SamAccountName, username))
                        {
                            // Get properties to be copied
                            if (userPrincipal.AccountExpirationDate.HasValue)
                            {
                                // Add throws if the key already exists; this is safe only because
                                // the dictionary was just recreated and each field key is added
                                // once.
                                additionalUserSettings.Add(UserTable.AccountExpireDateField, userPrincipal.AccountExpirationDate);
                            }
                            else
                            {
                                additionalUserSettings.Add(UserTable.AccountExpireDateField, GetDefaultAccountExpirationValue());
                            }

                            if (userPrincipal.LastPasswordSet.HasValue)
                            {
                                additionalUserSettings.Add(UserTable.PasswordDateField, userPrincipal.LastPasswordSet.Value);
                            }
                            else
                            {
                                additionalUserSettings.Add(UserTable.PasswordDateField, GetDefaultLastPasswordSetValue());
                            }

                            additionalUserSettings.Add(UserTable.DescriptionField, userPrincipal.Description);
                            additionalUserSettings.Add(UserTable.DisplayNameField, userPrincipal.DisplayName);
                            additionalUserSettings.Add(UserTable.EmailAddressField, userPrincipal.EmailAddress);
                            additionalUserSettings.Add(UserTable.FirstNameField, userPrincipal.GivenName);
                            additionalUserSettings.Add(UserTable.HomeDirectoryField, userPrincipal.HomeDirectory);
                            additionalUserSettings.Add(UserTable.HomeDriveField, userPrincipal.HomeDrive);
                            additionalUserSettings.Add(UserTable.MiddleNameField, userPrincipal.MiddleName);
                            additionalUserSettings.Add(UserTable.UserNameField, userPrincipal.SamAccountName);
                            additionalUserSettings.Add(UserTable.LastNameField, userPrincipal.Surname);
                            additionalUserSettings.Add(UserTable.AccountPrincipleName, userPrincipal.UserPrincipalName);
                            additionalUserSettings.Add(UserTable.PhoneNumberField, userPrincipal.VoiceTelephoneNumber);

                            // Get group membership and add to additionalUserSettings list
                            using (PrincipalSearchResult<Principal> groups = userPrincipal.GetGroups(context))

                            foreach (Principal group in groups)
                            {
                                try
                                {
                                    // Dictionary.Add throws on a duplicate key, and the dictionary
                                    // ignores case, so two groups whose safe names differ only in
                                    // case or punctuation (e.g. "Line-A" and "Line A" both become
                                    // "Line_A") collide; the second is logged and dropped rather
                                    // than failing the login.
                                    additionalUserSettings.Add(UserTable.ActiveDirectoryGroupPrefix + ActiveDirectoryGroupToSafeName(group.Name), true);
                                }
                                catch (Exception ex)
                                {
                                    // ignoring invalid group names
                                    Logger.ErrorException(ex.Message, ex);
                                }
                                finally
                                {
                                    group.Dispose();
                                }
                            }

                            // Runs after all settings and groups are added so overrides see the
                            // complete dictionary and may add or change entries before success is
                            // returned.
                            OnUserValidated(userPrincipal, additionalUserSettings);

                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (FallbackEnabled)
                {
                    // ignore exceptions and continue with the local fallback
                    Logger.ErrorException(@"Active directory authentication failed, trying local machine instead.\n" + ex.Message, ex);
                }
                else
                {
                    Logger.ErrorException(@"Active directory authentication failed.\n" + ex.Message, ex);
                }
            }

            // Reached when validation returns false and also after any exception above, so with
            // fallback on, a wrong domain password is retried against the program's own user
            // table.
            if (FallbackEnabled)
            {
                // Use standard authentication table
                return standardAuthentication.Authenticate(username, password, ref additionalUserSettings);
            }

            return false;
        }

        /// <summary>
        /// Converts a Active Directory group name to a group name for use with a SmartAccess authentication group.
        /// </summary>
        /// <param name="name">Active Directory group name.</param>
        /// <returns>SmartAccess safe Active Directory group name.</returns>
        /// <exception cref="ArgumentNullException">The parameter `name` cannot be null.</exception>
        /// <exception cref="ArgumentException">The parameter `name` must contain at least 1 character.</exception>
        public static string ActiveDirectoryGroupToSafeName(string name)
        {
            // Throws rather than returning an empty name so the caller's per-group catch logs and
            // skips the group.
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (name.Length == 0)
            {
                throw new ArgumentException("Value cannot be an empty string.", "name");
            }

            var sb = new StringBuilder(name.Length);
            for (int i = 0; i < name.Length; i++)
            {
                var c = name[i];
                // Underscore, space and hyphen all map to '_'; every other character outside ASCII
                // letters and digits is dropped, e.g. "Ops & QA-2" becomes "Ops__QA_2".
                if (c == '_' || c == ' ' || c == '-')
                {
                    sb.Append('_');
                    continue;
                }

                if (c >= 'A' && c <= 'Z')
                {
                    sb.Append(c);
                    continue;
                }

                if (c >= 'a' && c <= 'z')
                {
                    sb.Append(c);
                    continue;
                }

                if (c >= '0' && c <= '9')
                {
                    sb.Append(c);
                }
            }

            string safeName = sb.ToString();
            // A leading digit gets an '_' prefix, so "2ndShift" becomes "_2ndShift". safeName can
            // be empty here when every character was dropped, e.g. "&&&".
            if (!string.IsNullOrEmpty(safeName) && (safeName[0] >= '0' && safeName[0] <= '9'))
            {
                safeName = "_" + safeName;
            }

            // Make sure the name is a valid property name.
            string error = null;
            // The final check decides validity; an empty or otherwise rejected name reaches the
            // throw below, which the caller logs and skips.
            if (Core.ObjectModel.Internal.ObjectRegister.IsFullyQualifiedNameValid(safeName, ref error))
            {
                return safeName;
            }

            throw new ArgumentException(string.Format("Invalid Active Directory group name '{0}' (Reason: '{1}')", name, error), "name");
        }

        /// <summary>
        /// Processes the Active Directory Principal.
        /// </summary>
        /// <param name="userPrincipal">Authenticated Active Directory user.</param>
        /// <param name="additionalUserSettings">Additional items from active directory used to populate the current user.</param>
        protected virtual void OnUserValidated(UserPrincipal userPrincipal, Dictionary<string, object> additionalUserSettings)
        {
        }

        /// <summary>
        /// Validates a user against Active Directory.
        /// </summary>
        /// <param name="username">User name.</param>
        /// <param name="password">Password.</param>
        /// <param name="context">Context.</param>
        /// <returns>Returns true if the user can be validated against Active Directory.</returns>
        protected virtual bool ValidateUser(string username, string password, PrincipalContext context)
        {
            // Virtual so a subclass can replace the credential check; the result alone decides
            // whether profile lookup proceeds.
            return context.ValidateCredentials(username, password);
        }

        /// <summary>
        /// Initializes the authenticator.
        /// </summary>
        /// <param name="userTable">The user table that is being validated.</param>
        /// <param name="settings">Contains the serialized settings.</param>
        protected override void OnInitialize(UserTable userTable, IDictionary settings)
        {
            // Reads DomainProperty without a Contains check, unlike the fallback flag below;
            // Convert.ToString gives an empty string for null.
            Domain = Convert.ToString(settings[DomainProperty]);

            // When the key is absent, FallbackEnabled keeps its previous value, false by default.
            if (settings.Contains(FallbackEnabledProperty))
            {
                FallbackEnabled = Convert.ToBoolean(settings[FallbackEnabledProperty]);
            }

            // The fallback authenticator gets the same field definitions but no settings of its
            // own.
            standardAuthentication.Initialize(userTable, Fields, new Dictionary<string, object>());
        }

        /// <summary>
        /// Returns whether the authenticator is configurable or not.
        /// </summary>
        /// <returns>Returns a bool indicating whether the authenticator is configurable.</returns>
        protected override bool GetIsConfigurable()
        {
            // The authenticator has configuration entries for Domain Authentication
            return true;
        }

        /// <summary>
        /// Uses the configured default for the expiry field when its type is DateTime; otherwise
        /// DateTime.MinValue marks "no value".
        /// </summary>
        private DateTime GetDefaultAccountExpirationValue()
        {
            foreach (UserField userField in Fields)
            {
                if (userField.Type == typeof(DateTime))
                {
                    // Field names match ignoring case, in line with the case-insensitive settings
                    // dictionary.
                    if (string.Compare(userField.Name, UserTable.AccountExpireDateField, true) == 0)
                    {
                        return Convert.ToDateTime(userField.DefaultValue);
                    }
                }
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// Same lookup as the expiry default, for the password-date field.
        /// </summary>
        private DateTime GetDefaultLastPasswordSetValue()
        {
            foreach (UserField userField in Fields)
            {
                if (userField.Type == typeof(DateTime))
                {
                    if (string.Compare(userField.Name, UserTable.PasswordDateField, true) == 0)
                    {
                        return Convert.ToDateTime(userField.DefaultValue);
                    }
                }
            }

            return DateTime.MinValue;
        }
    }
}
