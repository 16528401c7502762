/*
 * Keeps a table of user accounts, hands credential checks to a pluggable authenticator, and
 * mirrors the logged-in user's fields into tags. Setting Configuration (for example from
 * OnNewProjectStarted) rebuilds the table and authenticator and clears the login state. Once the
 * service has a handle, it also re-creates one tag per configured field and an add-user function.
 * Login fills the tags first from the stored user row, then from values the authenticator
 * returned; Logout blanks the username and resets the tags. _table, Authentication and _tags are
 * shared by every account method, so Configuration must be set before any of them is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Designer.Authentication.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Database;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Authentication
{
    [TypeName("UserManagementService")]
    [ComponentZone("Runtime")]
    [Layer(ApplicationLayer.Spreadsheet, -500000d)]
    public class UserManagementService : ProjectComponentContainerService
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(UserManagementService));

        /// <summary>
        /// Replaced on every Configure call and null until Configuration is first set.
        /// </summary>
        private UserTable _table;
        /// <summary>
        /// Keyed by field name with the default, case-sensitive comparer; filled by CreateTags and
        /// emptied by RemoveTags.
        /// </summary>
        private readonly Dictionary<string, UserPropertyTag> _tags = new Dictionary<string, UserPropertyTag>();
        /// <summary>
        /// Kept so that a later Configure can unregister the previous function before registering
        /// its replacement.
        /// </summary>
        private AddUserFunction _addUserFunction;
        private UserConfiguration _configuration;
        private string _currentUsername;

        /// <summary>
        /// Authentication component to which the user authentication is delegated.
        /// </summary>
        public UserAuthenticator Authentication
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// The configuration to be used for authentication.
        /// </summary>
        [Saved]
        public UserConfiguration Configuration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _configuration;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _configuration = value;
                // Every assignment, even of the same object, rebuilds the table and authenticator
                // and logs out the current user.
                Configure(_configuration);
            }
        }

        /// <summary>
        /// Gets the name of the current user.
        /// </summary>
        [Published]
        public string CurrentUsername
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _currentUsername;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                _currentUsername = value;
                // Raised on every set, including Logout's reset to an empty string.
                OnPropertyChanged("CurrentUsername");
            }
        }

        /// <summary>
        /// Adds a new user.
        /// </summary>
        /// <param name="args">Values of configured authentication properties in the same order as they are configured.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddUser(params object[] args)
        {
            // The first argument is taken as the username; Convert.ToString turns null into an
            // empty string, and an empty args array throws before the duplicate check.
            if (UserExists(Convert.ToString(args[0])))
                throw new InvalidOperationException("Cannot add user because a user with the same username already exists.");

            _table.AddUser(args);
        }

        /// <summary>
        /// Authenticates the specified user.
        /// </summary>
        /// <param name="username">Username of the supplied credentials.</param>
        /// <param name="password">Password of the supplied credentials.</param>
        /// <returns><c>-1</c> if user could not be authenticated, user role id if successful,
        /// <c>0</c> if successful for users without roles.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Authenticate(string username, string password)
        {
            // Case-insensitive keys let the id field be found whatever casing the authenticator
            // writes it in.
            Dictionary<string, object> user = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);
            if (!Authentication.Authenticate(username, password, ref user))
                return -1;

            if (!user.ContainsKey(UserField.IdField))
                return 0;

            int id;
            // An id of "7" returns 7; a non-numeric value such as "abc" returns 0, the same result
            // as a user without roles.
            return int.TryParse(user[UserField.IdField].ToString(), out id) ? id : 0;
        }

        /// <summary>
        /// Changes the password for the specified user.
        /// </summary>
        /// <param name="username">The username of the user.</param>
        /// <param name="newPassword">The new password to use.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Published]
        public void ChangePassword(string username, string newPassword)
        {
            _table.ChangePassword(username, newPassword);
        }

        /// <summary>
        /// Configures the accounts using the specified data rows.
        /// </summary>
        /// <param name="dataRows">The data rows.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ConfigureUsers(IEnumerable<object[]> dataRows)
        {
            try
            {
                // Existing users are deleted before any row is added, so a failing row (such as a
                // repeated username) leaves only the rows added before it.
                _table.DeleteAllUsers();
                foreach (object[] dataRow in dataRows)
                {
                    AddUser(dataRow);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Failed to configure users from values.", ex);
                // Rethrown after logging so callers still see the original failure.
                throw;
            }
        }

        /// <summary>
        /// Deletes a user.
        /// </summary>
        /// <param name="username">The username of the user to delete.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Published]
        public void DeleteUser(string username)
        {
            _table.DeleteUser(username);
        }

        /// <summary>
        /// Gets all users.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object[][] GetAllUsers()
        {
            // ItemArray gives each row's values in column order, one array per user.
            return _table.GetAllUsers().Select(row => row.ItemArray).ToArray();
        }

        /// <summary>
        /// Logins the specified username.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Published]
        public bool Login(string username, string password)
        {
            Logger.Trace(String.Format("Request to login as user with name '{0}'.", username));

            // Uses the default comparer, unlike Authenticate, so returned keys must match tag
            // names exactly to reach UpdateTags.
            Dictionary<string, object> result = new Dictionary<string, object>();
            if (!Authentication.Authenticate(username, password, ref result))
                return false;

            Logger.Trace(String.Format("Login for user with name '{0}' succeeded.", username));
            CurrentUsername = username;
            // Stored row values are applied first; the authenticator's result then overwrites any
            // tags whose keys it also contains.
            UpdateTags(_table.GetUserRow(username));
            UpdateTags(result);
            return true;
        }

        /// <summary>
        /// Logs out the current user.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Published]
        public void Logout()
        {
            Logger.Trace("Request to logout the current user.");
            // Cleared to an empty string rather than null, matching Configure.
            CurrentUsername = "";
            ResetTags();
        }

        /// <summary>
        /// Determines whether the specified user exists.
        /// </summary>
        /// <param name="username">The username to check.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Published]
        public bool UserExists(string username)
        {
            // A missing row means the user does not exist; the lookup's case rules come from
            // UserTable.
            return _table.GetUserRow(username) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UserConfiguration CreateDefaultConfiguration()
        {
            // The default has a single int Id field defaulting to 0, the default authenticator and
            // empty settings.
            var c = new UserConfiguration();
            c.AuthenticationType = UserAuthentication.DefaultAuthenticator;
            c.Fields = new[]
            {
                new UserField
                {
                    Name = UserField.IdField,
                    Type = typeof(int),
                    DatabaseColumnName = UserField.IdField,
                    DefaultValue = 0
                }
            };
            c.Settings = new Dictionary<string, object>();
            return c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetServiceName()
        {
            return "User Management Service";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnNewProjectStarted()
        {
            Configuration = CreateDefaultConfiguration();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveTags()
        {
            foreach (var kvp in _tags)
            {
                // Each tag is removed from the tag manager and then from the register before the
                // dictionary is cleared.
                TagManager.RemoveTag(kvp.Value.Handle);
                Register.RemoveComponent(kvp.Value);
            }

            _tags.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Configure(UserConfiguration c)
        {
            Logger.Trace("Configuration changed.");

            // A fresh table is built over the component database using the new field list.
            _table = new UserTable(Components.Database, c.Fields);
            Authentication = UserAuthentication.CreateAuthenticator(c.AuthenticationType);
            // Initialize receives the new table, so the authenticator and the service work on the
            // same accounts.
            Authentication.Initialize(_table, c.Fields, c.Settings);

            // Set here as well because Configure is also reached directly, not only through the
            // property setter.
            _configuration = c;
            CurrentUsername = "";
            ResetTags();

            // Without a handle, only the table and authenticator are replaced; tags and the
            // add-user function are left untouched.
            if (Handle == null)
                return;

            // Old tags go first so that fields dropped from the new configuration leave no stale
            // tags behind.
            RemoveTags();
            RegisterAddUserFunction(_configuration);
            CreateTags(_configuration);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterAddUserFunction(UserConfiguration c)
        {
            // The previous function is unregistered from both the function manager and the
            // register before a new one is built.
            if (_addUserFunction != null)
            {
                FunctionManager.RemoveFunction(_addUserFunction.Handle);
                Register.RemoveComponent(_addUserFunction.Handle);
                _addUserFunction = null;
            }

            _addUserFunction = new AddUserFunction(this, c.Fields);
            // Registered with this service as parent before it is added to the function manager.
            Register.RegisterComponent(_addUserFunction, "AddUser_Func", this);
            FunctionManager.AddNewFunction(_addUserFunction);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateTags(UserConfiguration c)
        {
            foreach (var field in c.Fields)
            {
                var tag = new UserPropertyTag(this, field);
                // Each tag is registered under its field's name with this service as parent.
                Register.RegisterComponent(tag, field.Name, this);
                TagManager.AddTag(tag, default(TagCreationOption));
                // Dictionary.Add throws on a repeated field name, after that tag has already been
                // registered and added.
                _tags.Add(field.Name, tag);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateTags(Dictionary<string, object> values)
        {
            // A null result from the authenticator leaves the tags as the row update set them.
            if (values == null)
                return;

            foreach (var kvp in values)
            {
                // Keys with no matching tag are ignored; matching is case-sensitive.
                if (_tags.ContainsKey(kvp.Key))
                    _tags[kvp.Key].UpdateValue(kvp.Value);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateTags(DataRow user)
        {
            foreach (UserPropertyTag tag in _tags.Values)
            {
                try
                {
                    // Reads the column named by the field's DatabaseColumnName, which may differ
                    // from the tag's key.
                    tag.UpdateValue(user[tag.Field.DatabaseColumnName]);
                }
                catch (Exception ex)
                {
                    // Any failure, including a missing column or no row for the user, resets the
                    // tag so it does not keep the previous user's value.
                    tag.ResetValue();
                    Logger.TraceException("Failed to update user tag.", ex);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetTags()
        {
            // Only values are reset; the tags stay registered until RemoveTags runs.
            foreach (var tag in _tags.Values)
                tag.ResetValue();
        }
    }
}
