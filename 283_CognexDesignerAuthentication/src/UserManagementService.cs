/*
 * Runs the project's user accounts at runtime. It builds a user table and an authenticator from
 * the saved configuration, publishes login, logout and account functions, and mirrors the
 * logged-in user's values into one tag per configured field. Setting Configuration drives
 * everything through SaveConfiguration. That method rebuilds the table and authenticator and logs
 * the user out, and once the service has a Handle it also recreates the AddUser function and the
 * field tags. Login fills those tags from the user's table row and then lets settings returned by
 * the authenticator override them, while Logout resets them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Authentication.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Utils;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Authentication
{
    [Layer(ApplicationLayer.Service, -500000d)]
    [TypeName(nameof(UserManagementService))]
    [ComponentZone("Runtime")]
    public class UserManagementService : ProjectComponentContainerService
    {
        public const string UserServiceName = "System.Users";

        private readonly IFunctionManager functionManager;
        private readonly IRegister register;
        private readonly IRuntimeDatabaseProvider runtimeDatabaseProvider;
        private readonly ITagManager tagManager;
        /// <summary>
        /// Field tags are keyed by field name using case-insensitive current-culture comparison, so
        /// two fields whose names differ only in case make SetupPermissions throw on Add.
        /// </summary>
        private readonly Dictionary<string, UserPropertyTag> permissions = new Dictionary<string, UserPropertyTag>(StringComparer.CurrentCultureIgnoreCase);
        private static readonly ILogger logger = LogManager.GetLogger(typeof(UserManagementService));
        private AddUserFunction addUserFunction;
        private UserConfiguration configuration;
        private string currentUsername;
        private UserTable userTable;
        private UserAuthenticator authenticator;

        public UserManagementService(IProjectSource projectSource, IProjectOverrideConfiguration projectOverrideConfiguration, IRuntimeDatabaseProvider runtimeDatabaseProvider, IRegister register, ITagManager tagManager, IFunctionManager functionManager) : base(projectSource, projectOverrideConfiguration)
        {
            this.runtimeDatabaseProvider = runtimeDatabaseProvider;
            this.register = register;
            this.functionManager = functionManager;
            this.tagManager = tagManager;
        }

        /// <summary>
        /// SaveConfiguration replaces this on every configuration change, so a value assigned here
        /// lasts only until the next one.
        /// </summary>
        public UserAuthenticator Authentication
        {
            get { return authenticator; }
            set { authenticator = value; }
        }

        [Saved]
        public UserConfiguration Configuration
        {
            get { return configuration; }
            set
            {
                configuration = value;
                // Assigning rebuilds the table and authenticator and logs out the current user; a
                // null value throws when SaveConfiguration reads its Fields.
                SaveConfiguration(configuration);
            }
        }

        /// <summary>
        /// Gets the logged in machine or application users name
        /// </summary>
        [Published]
        public string CurrentUsername
        {
            get { return currentUsername; }
            private set
            {
                currentUsername = value;
                // Change notification is raised on every assignment, including the empty name set
                // on logout or reconfiguration.
                OnPropertyChanged(nameof(CurrentUsername));
            }
        }
        public void AddUser(params object[] args)
        {
            // args[0] is taken as the username; an existing name throws rather than being
            // overwritten, and an empty args array throws IndexOutOfRangeException.
            if (UserExists(Convert.ToString(args[0])))
            {
                throw new InvalidOperationException("User already Exists");
            }

            userTable.AddUser(args);
        }

        [Published]
        [Obsolete("Published only to support webhmi. Not intended for normal use.  Obsolete will hide the function inside of Designer")]
        public int GetAccessLevel(string username64, string password64)
        {
            // Both arguments arrive Base64-encoded and are decoded before authenticating; unlike
            // Login, this only checks credentials and changes neither CurrentUsername nor any tag.
            var password = StringUtil.FromBase64String(password64);
            var username = StringUtil.FromBase64String(username64);
            // This instance is replaced by the out argument of Authenticate, so the "Access"
            // lookup below depends on the dictionary and comparer the authenticator returns.
            var additionalUserSettings = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);
            if (Authentication.Authenticate(username, password, out additionalUserSettings))
            {
                int readOnlyOrFullAccess;
                // Returns the "Access" setting when it parses as an int, for example "2" gives 2;
                // a successful login without a usable value gives 0, and failed authentication
                // gives -1.
                if (additionalUserSettings.ContainsKey("Access") &&
                    int.TryParse(additionalUserSettings["Access"].ToString(), out readOnlyOrFullAccess))
                    return readOnlyOrFullAccess;

                return 0;
            }
            return -1;
        }

        [Published]
        public void ChangePassword(string username, string newPassword)
        {
            userTable.ChangePassword(username, newPassword);
        }

        public void ConfigureUsers(IEnumerable<object[]> dataRows)
        {
            try
            {
                // All existing users are deleted before the rows are added; if a row fails, for
                // instance because of a repeated username, the exception is logged and rethrown,
                // and nothing here restores the deleted users.
                userTable.DeleteAllUsers();
                foreach (var args in dataRows)
                    AddUser(args);
            }
            catch (Exception ex)
            {
                logger.ErrorException("Exception occured while trying to configure user. ", ex);
                throw;
            }
        }

        [Published]
        public void DeleteUser(string username)
        {
            userTable.DeleteUser(username);
        }

        public object[][] GetAllUsers()
        {
            // Each user comes back as its row's raw column values, in the table's column order.
            return userTable.GetAllUsers().Select(row => row.ItemArray).ToArray();
        }

        [Published]
        public bool Login(string username, string password)
        {
            logger.Trace("Login - user: " + username);
            Dictionary<string, object> initialUserSettings;
            // Only a successful authentication changes state; a failed attempt leaves the previous
            // user and tag values in place.
            if (Authentication.Authenticate(username, password, out initialUserSettings))
            {
                logger.Trace("Login succeeded - user: " + username);
                CurrentUsername = username;
                var user = userTable.GetUserRow(username);
                // Tags are filled from the table row first, then matching authenticator settings
                // overwrite them, so the authenticator's values win.
                UpdateUserTags(user);
                UpdatePermissions(initialUserSettings);
                return true;
            }
            return false;
        }

        [Published]
        public void Logout()
        {
            logger.Trace("Logout");
            // An empty string, not null, marks that nobody is logged in.
            CurrentUsername = "";
            ResetPermissions();
        }

        [Published]
        public bool UserExists(string username)
        {
            var exists = userTable.GetUserRow(username) != null;
            return exists;
        }

        /// <summary>
        /// The default uses the single authentication type with one integer "Access" field
        /// defaulting to 0, the same key GetAccessLevel reads.
        /// </summary>
        internal static UserConfiguration CreateDefaultConfiguration()
        {
            return new UserConfiguration
            {
                AuthenticationType = NameOf.AuthenticationType.Single,
                Fields = new[]
                {
                    new UserField
                    {
                        Name = "Access",
                        Type = typeof(int),
                        DatabaseColumnName = "Access",
                        DefaultValue = 0
                    }
                },
                Settings = new Dictionary<string, object>()
            };
        }
        protected override string GetServiceName()
        {
            return "UserManagement";
        }

        protected override void OnNewProjectStarted()
        {
            Configuration = CreateDefaultConfiguration();
        }

        protected override void OnEnabled()
        {
            base.OnEnabled();
            userTable.GetAllUsers();
        }

        private void RemoveTags()
        {
            // Each tag is removed from both the tag manager and the register before the map is
            // cleared, so SetupPermissions can add the same names again without a duplicate-key
            // error.
            foreach (var field in permissions)
            {
                tagManager.RemoveTag(field.Value.Handle);
                register.RemoveComponent(field.Value);
            }
            permissions.Clear();
        }

        private void SetupFunctions(UserConfiguration c)
        {
            // Any previous AddUser function is removed from the function manager and the register
            // first, so only the one built from the current fields stays registered.
            if (addUserFunction != null)
            {
                functionManager.RemoveFunction(addUserFunction.Handle);
                register.RemoveComponent(addUserFunction.Handle);
                addUserFunction = null;
            }

            addUserFunction = new AddUserFunction(this, c.Fields);
            register.RegisterComponent(addUserFunction, "AddUser", this);
            functionManager.AddNewFunction(addUserFunction);
        }

        private void SetupPermissions(UserConfiguration c)
        {
            // Creates a property tag for each user defined property and adds them to the tag manager.
            foreach (var field in c.Fields)
            {
                // Each configured field becomes one tag, registered under the field's name with
                // this service and added to the tag manager.
                var permission = new UserPropertyTag(this, field);
                register.RegisterComponent(permission, field.Name, this);
                tagManager.AddTag(permission);
                permissions.Add(field.Name, permission);
            }
        }

        private void UpdatePermissions(IReadOnlyDictionary<string, object> dictionary)
        {
            // Null means the authenticator supplied no extra settings; keys matching no configured
            // field are ignored.
            if (dictionary == null)
            {
                return;
            }

            foreach (var additionalSetting in dictionary)
                if (permissions.ContainsKey(additionalSetting.Key))
                    permissions[additionalSetting.Key].UpdateValue(additionalSetting.Value);
        }

        private void UpdateUserTags(DataRow user)
        {
            // If GetUserRow returned null or a column is missing, indexing throws inside the try
            // and that tag is reset instead of aborting the other tags.
            foreach (var field in permissions.Values)
                try { field.UpdateValue(user[field.Field.DatabaseColumnName]); } catch (Exception ex) { field.ResetValue(); logger.TraceException("Could not update field", ex); }
        }

        private void SaveConfiguration(UserConfiguration c)
        {
            logger.Trace("Intializing user table");
            // Order matters: the table must exist before the authenticator is initialized with it.
            userTable = new UserTable(runtimeDatabaseProvider.Database, c.Fields);

            Authentication = UserAuthentication.CreateAuthenticator(c.AuthenticationType);

            Authentication.Initialize(userTable, c.Fields, c.Settings);
            // The backing field is set directly so that the Configuration setter, which calls this
            // method, is not entered again.
            configuration = c;

            // Every reconfiguration logs out the current user; the old tags are reset here before
            // RemoveTags removes them.
            CurrentUsername = "";
            ResetPermissions();

            // Before the service has a Handle, only the table, the authenticator and the
            // logged-out state are rebuilt, and tags and the AddUser function are left untouched.
            if (Handle == null)
            {
                return;
            }

            // Old tags are removed before new ones are created, so a field dropped from the
            // configuration no longer has a tag.
            RemoveTags();
            SetupFunctions(configuration);
            SetupPermissions(configuration);
        }

        private void ResetPermissions()
        {
            // Only tag values are reset here; the tags stay registered, unlike in RemoveTags.
            foreach (var permission in permissions.Values)
                permission.ResetValue();
        }
    }
}
