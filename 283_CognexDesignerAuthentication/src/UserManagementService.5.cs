/*
 * Runs the runtime user service. It keeps a database-backed user table, an authenticator created
 * from the configured type name, and one tag per configured user field. Setting Configuration
 * rebuilds the table and authenticator and logs the user out; once the service has a handle, it
 * also replaces the registered add-user function and field tags. Login asks the authenticator,
 * then fills the tags from the user's table row and from any extra settings the authenticator
 * returned, while Logout clears the name and resets the tags. Table edits go straight to the
 * current user table, which stays null until Configuration is set.
 */
namespace Cognex.Designer.Authentication
{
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
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    ///   <para>Provides control over all user login and access level settings in a user table.</para>
    /// </summary>
    [TypeName("UserManagementService")]
    [ComponentZone("Runtime")]
    [Layer(Cognex.Designer.Core.ObjectModel.Internal.ApplicationLayer.Services, -500000.0)]
    public class UserManagementService : ProjectComponentContainerService
    {
        /// <summary>The name of the state variable that stores this value.</summary>
        public const string UserServiceName = "System.Users";
        /// <summary>
        /// Used to add and remove the published add-user function each time a configuration is
        /// applied.
        /// </summary>
        private readonly IFunctionManager functionManager;
        private readonly IRegister register;
        private readonly IRuntimeDatabaseProvider runtimeDatabaseProvider;
        private readonly ITagManager tagManager;
        /// <summary>
        /// Maps a field name to its tag. Keys are compared case-insensitively under the current
        /// culture, so "AccessLevel" and "accesslevel" name the same entry, and Add throws if one
        /// configuration holds both.
        /// </summary>
        private readonly Dictionary<string, UserPropertyTag> propertyTags;
        /// <summary>
        /// Set once in the static constructor.
        /// </summary>
        private static readonly ILogger logger;
        /// <summary>
        /// Holds the currently registered add-user function so it can be unregistered before a
        /// replacement is registered.
        /// </summary>
        private AddUserFunction addUserFunction;
        private UserConfiguration configuration;
        /// <summary>
        /// Holds an empty string, not null, after a logout or a configuration change.
        /// </summary>
        private string currentUsername;
        private UserTable userTable;
        /// <summary>
        /// Replaced each time a configuration is applied. Login and GetAccessLevel call it without
        /// a null check, so a configuration must be applied first.
        /// </summary>
        private UserAuthenticator authentication;

        /// <summary>
        ///   <para>Initializes a new instance of the <see cref="UserManagementService" /> class.</para>
        /// </summary>
        /// <param name="runtimeDatabaseProvider">   <para>The database provider.</para></param>
        /// <param name="projectSource">      <para>The project source.</para></param>
        /// <param name="functionManager">    <para>The function manager.</para></param>
        public UserManagementService(IProjectSource projectSource, IProjectOverrideConfiguration projectOverrideConfiguration, IRuntimeDatabaseProvider runtimeDatabaseProvider, IRegister register, ITagManager tagManager, IFunctionManager functionManager)
         : base(projectSource, projectOverrideConfiguration)
        {
            this.functionManager = functionManager;
            this.runtimeDatabaseProvider = runtimeDatabaseProvider;
            this.register = register;
            this.tagManager = tagManager;
            propertyTags = new Dictionary<string, UserPropertyTag>(StringComparer.CurrentCultureIgnoreCase);
            return;
        }

        /// <summary>
        ///   <para>Gets and optionally sets a value indicating the authentications configuration.</para>
        /// </summary>
        /// <value>   <para>The authentication.</para></value>
        public UserAuthenticator Authentication
        {
            get
            {
                return authentication;
            }
            // Assigning here neither initializes the authenticator nor binds it to the user table;
            // ApplyConfiguration calls Initialize itself.
            set
            {
                authentication = value;
                return;
            }
        }

        /// <summary>
        ///   <para>Gets and optionally sets the configuration.</para>
        /// </summary>
        /// <value>   <para>The configuration.</para></value>
        [Saved]
        public UserConfiguration Configuration
        {
            get
            {
                return configuration;
            }
            // Setting this replaces the user table and authenticator objects, logs the current
            // user out and resets tag values.
            set
            {
                configuration = value;
                ApplyConfiguration(configuration);
                return;
            }
        }

        /// <summary>
        ///   <para>Gets the currently logged in user.</para>
        /// </summary>
        /// <value>   <para>The current username.</para></value>
        [Published]
        public string CurrentUsername
        {
            get
            {
                return currentUsername;
            }
            // Raises a change notification on every assignment, even when the value is unchanged,
            // so listeners see each login and logout.
            private set
            {
                currentUsername = value;
                base.OnPropertyChanged(nameof(CurrentUsername));
                return;
            }
        }

        /// <summary>
        ///   <para>Adds the specified user.</para>
        /// </summary>
        /// <param name="args">   <para>The arguments.</para></param>
        /// <exception cref="InvalidOperationException"></exception>
        public void AddUser(params object[] args)
        {
            // The first argument is taken as the username. For example, args {"op", 2} checks "op"
            // before the whole row goes to the table. An empty args array throws
            // IndexOutOfRangeException here.
            if (UserExists(Convert.ToString(args[0])))
            {
                throw new InvalidOperationException("User already exists.");
            }
            this.userTable.AddUser(args);
            return;
        }

        [Published]
        [Obsolete("Published only to support webhmi. Not intended for normal use.  Obsolete will hide the function inside of Designer")]
        /// <summary>
        ///   <para>Get the access level of the current user if authentication is successful.</para>
        /// </summary>
        /// <param name="username64">   <para>The base 64 encoded username.</para></param>
        /// <returns>   <para>The access level of the current user, or -1 if the username or password is invalid.</para></returns>
        public int GetAccessLevel(string username64, string password64)
        {
            // Both credentials arrive base64-encoded and are decoded before authentication.
            String username = StringUtil.FromBase64String(username64);
            String password = StringUtil.FromBase64String(password64);
            // Keys are matched case-insensitively, so an authenticator returning "accesslevel" is
            // still found by the lookup below.
            Dictionary<string, object> additionalUserSettings = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);
            // Unlike Login, this only checks credentials: it changes neither CurrentUsername nor
            // any tag value.
            if (!this.Authentication.Authenticate(username, password, ref additionalUserSettings))
            {
                return -1;
            }
            if (additionalUserSettings.ContainsKey("AccessLevel"))
            {
                Int32 accessLevel;
                // The value is converted through its string form, so an int 3 or a string "3" both
                // yield 3. A value such as "high" falls through to 0.
                if (Int32.TryParse(additionalUserSettings["AccessLevel"].ToString(), out accessLevel))
                {
                    return accessLevel;
                }
            }
            // A successful check without a parseable AccessLevel setting yields 0, which differs
            // from the -1 returned for failed credentials.
            return 0;
        }

        /// <summary>
        ///   <para>Changes the password for the specified user.</para>
        /// </summary>
        /// <param name="username">       <para>The username.</para></param>
        /// <param name="newPassword">    <para>The new password.</para></param>
        [Published]
        public void ChangePassword(string username, string newPassword)
        {
            this.userTable.ChangePassword(username, newPassword);
            return;
        }

        /// <summary>
        ///   <para>Sets up the user table from the list of data rows.</para>
        /// </summary>
        /// <param name="dataRows">       <para>The list of data rows.</para></param>
        public void ConfigureUsers(IEnumerable<object[]> dataRows)
        {
            try
            {
                // All users are deleted first, so the rows replace the table instead of merging
                // with it. If a later row fails, for example with a duplicate username, the rows
                // added before it are not removed here, and the exception is logged and rethrown.
                this.userTable.DeleteAllUsers();
                foreach (object[] args in dataRows)
                {
                    AddUser(args);
                }
            }
            catch (Exception exc)
            {
                UserManagementService.logger.ErrorException("Unable to configure users", exc);
                throw;
            }
            return;
        }

        /// <summary>
        ///   <para>Deletes the specified user.</para>
        /// </summary>
        /// <param name="username">   <para>The username.</para></param>
        [Published]
        public void DeleteUser(string username)
        {
            this.userTable.DeleteUser(username);
            return;
        }

        /// <summary>
        ///   <para>Gets all users.</para>
        /// </summary>
        /// <returns>   <para>A list containing all of the users.</para></returns>
        public object[][] GetAllUsers()
        {
            // Each row is flattened to its column values, in the table's column order.
            return this.userTable.GetAllUsers().Select(row => row.ItemArray).ToArray();
        }

        /// <summary>
        ///   <para>Attempts to log the the given user in.</para>
        /// </summary>
        /// <param name="username">   <para>The username.</para></param>
        /// <param name="password">   <para>The password.</para></param>
        /// <returns>   <para><c>true</c> if the username and password match a valid account; otherwise, <c>false</c>.</para></returns>
        [Published]
        public bool Login(string username, string password)
        {
            UserManagementService.logger.Trace(String.Concat("Attempting to login as ", username));
            // The authenticator fills this with per-user values that are later pushed to the
            // matching tags.
            Dictionary<string, object> additionalUserSettings = new Dictionary<string, object>();
            if (!this.Authentication.Authenticate(username, password, ref additionalUserSettings))
            {
                return false;
            }
            UserManagementService.logger.Trace(String.Concat("Login attempt for ", username, " succeded"));
            // The name is set before the tag values, so listeners notified of the new name may
            // still read the previous user's tag values.
            this.CurrentUsername = username;
            // Tags are filled from the table row first, and the authenticator's settings are
            // applied afterwards, so those settings win for the same field. If the table has no
            // row for the user, every tag is reset before the settings are applied.
            this.UpdatePropertyValues(this.userTable.GetUserRow(username));
            ApplyAdditionalUserSettings(additionalUserSettings);
            return true;
        }

        /// <summary>
        ///   <para>Logs out the currently logged in user.</para>
        /// </summary>
        [Published]
        public void Logout()
        {
            UserManagementService.logger.Trace("Logging out ");
            // An empty string rather than null marks that nobody is logged in.
            this.CurrentUsername = "";
            ResetPropertyValues();
            return;
        }

        /// <summary>
        ///   <para>Determines whether the specified user exists.</para>
        /// </summary>
        /// <param name="username">   <para>The username.</para></param>
        /// <returns>
        ///   <c>true</c> if the specified user exists; otherwise, <c>false</c>.</returns>
        [Published]
        public bool UserExists(string username)
        {
            // A user exists if the table returns a row for the name; how names are matched is
            // decided by UserTable.
            return this.userTable.GetUserRow(username) != null;
        }

        /// <summary>
        ///   <para>Creates the default configuration.</para>
        /// </summary>
        /// <returns>   <para>The default configuration.</para></returns>
        internal static UserConfiguration CreateDefaultConfiguration()
        {
            UserConfiguration userConfiguration = new UserConfiguration();
            userConfiguration.Settings = new Dictionary<string, object>();
            // Names the authenticator by its full type name, which ApplyConfiguration resolves
            // through UserAuthentication.CreateAuthenticator.
            userConfiguration.AuthenticationType = "Cognex.Designer.Authentication.Internal.InternalUserAuthenticator";
            // Defines a single default field: an integer access level stored in an AccessLevel
            // column, starting at 0.
            userConfiguration.Fields = new UserField[]
            {
             new UserField
             {
              Name = "AccessLevel",
              Type = typeof(int),
              DatabaseColumnName = "AccessLevel",
              DefaultValue = 0
             }
            };
            return userConfiguration;
        }

        protected override string GetServiceName()
        {
            return "System.Users";
        }
        protected override void OnNewProjectStarted()
        {
            // A new project gets the default configuration through the property setter, so the
            // table, authenticator, function and tags are all rebuilt.
            this.Configuration = UserManagementService.CreateDefaultConfiguration();
            return;
        }
        protected override void OnEnabled()
        {
            base.OnEnabled();
            // The returned rows are discarded; the call only reads the table when the service is
            // enabled.
            this.userTable.GetAllUsers();
            return;
        }
        private void RemoveUserPropertyTags()
        {
            // Each tag is removed from both the tag manager and the register before the map is
            // cleared, so no tag stays registered once its map entry is gone.
            Dictionary<string, UserPropertyTag>.Enumerator enumerator = this.propertyTags.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<string, UserPropertyTag> keyValuePair = enumerator.Current;
                    this.tagManager.RemoveTag(keyValuePair.Value.Handle);
                    this.register.RemoveComponent((IApplicationComponent)keyValuePair.Value);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
            this.propertyTags.Clear();
            return;
        }
        private void RegisterAddUserFunction(UserConfiguration c)
        {
            // The previous function is removed from the function manager and the register before a
            // new one is made, so only one add-user function stays registered.
            if (this.addUserFunction != null)
            {
                this.functionManager.RemoveFunction(this.addUserFunction.Handle);
                this.register.RemoveComponent(this.addUserFunction.Handle);
                this.addUserFunction = null;
            }
            // The function is built from the configuration's fields, so its parameters follow the
            // current field list.
            this.addUserFunction = new AddUserFunction(this, c.Fields);
            this.register.RegisterComponent(this.addUserFunction, "AddUser", this);
            this.functionManager.AddNewFunction(this.addUserFunction);
            return;
        }
        private void CreateUserPropertyTags(UserConfiguration c)
        {
            UserField[] array = c.Fields;
            for (int i = 0; i < array.Length; i++)
            {
                UserField f = array[i];
                UserPropertyTag tag = new UserPropertyTag(this, f);
                // Each tag is registered under its field name with this service as parent, and
                // kept in the map so later logins and resets can reach it.
                this.register.RegisterComponent(tag, f.Name, this);
                this.tagManager.AddTag(tag, TagCreationOption.Static);
                this.propertyTags.Add(f.Name, tag);
            }
            return;
        }
        private void ApplyAdditionalUserSettings(Dictionary<string, object> c)
        {
            // A null dictionary is treated as having no extra settings.
            if (c == null)
            {
                return;
            }
            foreach (var keyValue in c)
            {
                // Keys that match no configured field are ignored. For example, with only an
                // AccessLevel field, a returned "Department" value is dropped.
                if (propertyTags.ContainsKey(keyValue.Key))
                {
                    propertyTags[keyValue.Key].UpdateValue(keyValue.Value);
                }
            }
            return;
        }
        private void UpdatePropertyValues(DataRow c)
        {
            foreach (UserPropertyTag tag in this.propertyTags.Values)
            {
                try
                {
                    // Reads the column named by the field. If the row is null or lacks that
                    // column, the exception is caught, that tag alone is reset, and the loop
                    // continues with the remaining tags.
                    tag.UpdateValue(c[tag.Field.DatabaseColumnName]);
                }
                catch (Exception ex)
                {
                    tag.ResetValue();
                    UserManagementService.logger.TraceException("Unable to set property value", ex);
                }
            }
            return;
        }
        private void ApplyConfiguration(UserConfiguration c)
        {
            UserManagementService.logger.Trace("Creating user table from ");
            // Wraps the runtime database with the new field list. The authenticator is recreated
            // below so that it works against this new table object.
            this.userTable = new UserTable(this.runtimeDatabaseProvider.Database, c.Fields);
            this.Authentication = UserAuthentication.CreateAuthenticator(c.AuthenticationType);
            // Must run after the table is built, since the authenticator receives this table
            // together with the configured fields and settings.
            this.Authentication.Initialize(this.userTable, c.Fields, c.Settings);
            // Assigned to the field directly so the Configuration setter is not entered again.
            this.configuration = c;
            this.CurrentUsername = "";
            ResetPropertyValues();
            // Until the service has a handle, only the table, authenticator, login state and tag
            // values change. The add-user function and tags are replaced only once a handle
            // exists.
            if (base.Handle == null)
            {
                return;
            }
            // The old tags are removed first so that the new set, built from the new fields, does
            // not collide in the map with names from the previous configuration.
            RemoveUserPropertyTags();
            RegisterAddUserFunction(this.configuration);
            CreateUserPropertyTags(this.configuration);
            return;
        }
        private void ResetPropertyValues()
        {
            Dictionary<string, UserPropertyTag>.ValueCollection.Enumerator enumerator = this.propertyTags.Values.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    UserPropertyTag current = enumerator.Current;
                    current.ResetValue();
                }
            }
            finally
            {
                enumerator.Dispose();
            }
            return;
        }
        static UserManagementService()
        {
            // Shared by all instances for trace and error messages.
            UserManagementService.logger = LogManager.GetLogger(typeof(UserManagementService));
            return;
        }
    }
}
