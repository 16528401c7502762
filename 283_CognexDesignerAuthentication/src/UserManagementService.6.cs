/*
 * Manages project users. Assigning a configuration builds the user table and authenticator from
 * it, logs out the current user and resets the per-field tags. Once the service has a handle, it
 * also rebuilds the AddUser function and one tag per configured field. Login authenticates and
 * fills those tags, first from the user's database row and then from details the authenticator
 * returns. Logout clears the username and puts the tags back to their defaults. The
 * userPropertyTags dictionary is the state shared by configuration, login and logout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Authentication.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Authentication
{
    [TypeName("UserManagementService")]
    [Layer(ApplicationLayer.Services, -500000d)]
    [ComponentZone("Runtime")]
    public partial class UserManagementService : ProjectComponentContainerService
    {
        private static readonly ILogger Log = LogManager.GetLogger(typeof(UserManagementService));
        private UserAuthenticator authentication;
        private UserConfiguration configuration;
        private UserTable userTable;
        private string currentUsername;
        private AddUserFunction addUserFunction;
        /// <summary>
        /// Keyed by field name, ignoring case under the current culture, so fields whose names
        /// differ only in case map to one key; adding such a duplicate in UpdateCustomTags throws.
        /// </summary>
        private readonly Dictionary<string, UserPropertyTag> userPropertyTags;
        public UserAuthenticator Authentication
        {
            get => this.authentication;
            set => this.authentication = value;
        }
        /// <summary>
        /// Every assignment, even of the same object, rebuilds the table and authenticator and logs
        /// the current user out.
        /// </summary>
        [Saved]
        public UserConfiguration Configuration
        {
            get => this.configuration;
            set
            {
                this.configuration = value;
                this.OnConfigurationChanged(this.configuration);
            }
        }
        [Published]
        public string CurrentUsername
        {
            get => this.currentUsername;
            private set
            {
                this.currentUsername = value;
                this.OnPropertyChanged(nameof(CurrentUsername));
            }
        }
        public UserManagementService()
        {
            this.userPropertyTags = 
                new Dictionary<string, UserPropertyTag>((IEqualityComparer<string>) StringComparer.CurrentCultureIgnoreCase);
        }
        /// <summary>
        /// The first argument is taken as the username and checked before insertion; an empty args
        /// array fails on the index.
        /// </summary>
        public void AddUser(params object[] args)
        {
            if (this.UserExists(Convert.ToString(args[0])))
                throw new InvalidOperationException("A user with this name already exists");
            this.userTable.AddUser(args);
        }

        [Obsolete("Published only to support webhmi. Not intended for normal use.  Obsolete will hide the function inside of Designer")]
        [Published]
        public int GetAccessLevel(string username64, string password64)
        {
            string username1 = StringUtil.FromBase64String(username64);
            string password = StringUtil.FromBase64String(password64);
            Dictionary<string, object> extra = 
                new Dictionary<string, object>((IEqualityComparer<string>) StringComparer.InvariantCultureIgnoreCase);
            int accessLevel;
            return !this.Authentication.Authenticate(username1, password, ref extra) 
                ? -1 
                : extra.ContainsKey("Security_Level") && int.TryParse(extra["Security_Level"].ToString(), out accessLevel) 
                    ? accessLevel 
                    : 0;
        }

        [Published]
        public void ChangePassword(string username, string newPassword) => 
            this.userTable.ChangePassword(username, newPassword);
        
        /// <summary>
        /// Replaces the whole user list. If an add fails partway, for example on a repeated name,
        /// the rows added before it remain, the deletion stands, and the error is logged and
        /// rethrown.
        /// </summary>
        public void ConfigureUsers(IEnumerable<object[]> dataRows)
        {
            try
            {
                this.userTable.DeleteAllUsers();
                foreach (object[] dataRow in dataRows)
                    this.AddUser(dataRow);
            }
            catch (Exception ex)
            {
                UserManagementService.Log.ErrorException("Error while updating users", ex);
                throw;
            }
        }

        [Published]
        public void DeleteUser(string username) => this.userTable.DeleteUser(username);
        
        /// <summary>
        /// Flattens each row to its ItemArray, so column order follows the table.
        /// </summary>
        public object[][] GetAllUsers() => 
            ((IEnumerable<DataRow>) this.userTable.GetAllUsers()).Select<DataRow, object[]>((Func<DataRow, object[]>) (row => (object[]) row.ItemArray)).ToArray<object[]>();
        
        [Published]
        public bool Login(string username, string password)
        {
            UserManagementService.Log.Trace("Logging in user: " + username);
            Dictionary<string, object> userDetails = new Dictionary<string, object>();
            if (!this.Authentication.Authenticate(username, password, ref userDetails))
                return false;
            UserManagementService.Log.Trace("User successfully logged in: " + username);
            this.CurrentUsername = username;
            this.UpdateUserInfo(this.userTable.GetUserRow(username));
            this.UpdateCustomUserInfo(userDetails);
            return true;
        }

        [Published]
        public void Logout()
        {
            UserManagementService.Log.Trace("Logging out user");
            // An empty string, not null, marks that no user is logged in.
            this.CurrentUsername = "";
            this.ResetUserInfo();
        }

        [Published]
        public bool UserExists(string username) => this.userTable.GetUserRow(username) != null;
        
        /// <summary>
        /// Keys without a matching tag are ignored; tag lookup ignores case even though the
        /// incoming dictionary's own keys do not.
        /// </summary>
        private void UpdateCustomUserInfo(Dictionary<string, object> userDetails)
        {
            if (userDetails == null)
                return;
            foreach (KeyValuePair<string, object> userDetail in userDetails)
            {
                if (this.userPropertyTags.ContainsKey(userDetail.Key))
                    this.userPropertyTags[userDetail.Key].UpdateValue(userDetail.Value);
            }
        }
        
        /// <summary>
        /// Each tag is updated separately, so a missing column or failed conversion only resets
        /// that tag to its default while the others still update.
        /// </summary>
        private void UpdateUserInfo(DataRow row)
        {
            foreach (UserPropertyTag userPropertyTag in this.userPropertyTags.Values)
            {
                try
                {
                    userPropertyTag.UpdateValue(row[userPropertyTag.Field.DatabaseColumnName]);
                }
                catch (Exception ex)
                {
                    userPropertyTag.ResetValue();
                    UserManagementService.Log.TraceException("Error while updating user info from database", ex);
                }
            }
        }

        protected override string GetServiceName() => "User Management";
        
        /// <summary>
        /// Goes through the Configuration setter, so a new project gets a fresh table,
        /// authenticator and tags.
        /// </summary>
        protected override void OnNewProjectStarted() => 
            this.Configuration = CreateDefaultConfiguration();
        
        /// <summary>
        /// The single Security_Level int field is the value GetAccessLevel reads, and its default
        /// of 0 matches that method's fallback.
        /// </summary>
        internal static UserConfiguration CreateDefaultConfiguration() => 
            new UserConfiguration()
            {
                AuthenticationType = "None",
                Fields = new UserField[1]
                {
                    new UserField()
                    {
                        Name = "Security_Level",
                        Type = typeof (int),
                        DatabaseColumnName = "Security_Level",
                        DefaultValue = 0
                    }
                },
                Settings = new Dictionary<string, object>()
            };
        
        protected override void OnEnabled()
        {
            base.OnEnabled();
            // The returned rows are discarded.
            this.userTable.GetAllUsers();
        }

        private void OnConfigurationChanged(UserConfiguration configuration)
        {
            UserManagementService.Log.Trace("Configuring user table");
            // The table is built before the authenticator because the authenticator's Initialize
            // receives it.
            this.userTable = new UserTable(this.project.Database, configuration.Fields);
            this.Authentication = UserAuthentication.CreateAuthenticator(configuration.AuthenticationType);
            
            this.Authentication.Initialize(this.userTable, configuration.Fields, (IDictionary) configuration.Settings);
            // Assigns the field directly so the Configuration setter is not re-entered.
            this.configuration = configuration;
            this.CurrentUsername = "";
            // This resets the tags from the previous configuration, before they are cleared below.
            this.ResetUserInfo();
            // Without a handle, only the table, authenticator and login state are rebuilt; the
            // function and tags wait for a later configuration change.
            if (this.Handle == null)
                return;
            this.ClearCustomTags();
            this.CreateAddUserFunction(this.configuration);
            this.UpdateCustomTags(this.configuration);
        }
        
        /// <summary>
        /// Unregisters any previous AddUser function from both managers first, so only one exists
        /// at a time and it matches the current fields.
        /// </summary>
        private void CreateAddUserFunction(UserConfiguration configuration)
        {
            if (this.addUserFunction != null)
            {
                this.functionManager.RemoveFunction(this.addUserFunction.Handle);
                this.componentManager.RemoveComponent(this.addUserFunction.Handle);
                this.addUserFunction = null;
            }
            this.addUserFunction = new AddUserFunction(this, configuration.Fields);
            this.componentManager.RegisterComponent((IApplicationComponent) this.addUserFunction, "AddUser", (IApplicationComponent) this);
            this.functionManager.AddNewFunction((IFunction) this.addUserFunction);
        }
        
        /// <summary>
        /// Each tag is registered under its field's name as a child of this service, then indexed
        /// by that name; a duplicate name throws at the dictionary Add after registration.
        /// </summary>
        private void UpdateCustomTags(UserConfiguration configuration)
        {
            foreach (UserField field in configuration.Fields)
            {
                UserPropertyTag tag = new UserPropertyTag(this, field);
                this.componentManager.RegisterComponent((IApplicationComponent) tag, field.Name, (IApplicationComponent) this);
                this.tagManager.AddTag((ITag) tag, TagCreationOption.Nothing);
                this.userPropertyTags.Add(field.Name, tag);
            }
        }

        private void ResetUserInfo()
        {
            foreach (UserPropertyTag userPropertyTag in this.userPropertyTags.Values)
                userPropertyTag.ResetValue();
        }
        
        /// <summary>
        /// Tags are removed from both managers before the dictionary is cleared, so no registered
        /// tag is left without its index entry.
        /// </summary>
        private void ClearCustomTags()
        {
            foreach (UserPropertyTag userPropertyTag in this.userPropertyTags.Values)
            {
                this.tagManager.RemoveTag(userPropertyTag.Handle);
                this.componentManager.RemoveComponent((IApplicationComponent) userPropertyTag);
            }
            this.userPropertyTags.Clear();
        }
    }
}
