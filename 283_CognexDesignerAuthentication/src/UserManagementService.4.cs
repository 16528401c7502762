/*
 * Runtime service that manages users stored in the project database, logs them in and out, and
 * publishes the logged-in user's field values as tags. Setting Configuration rebuilds the user
 * table and authenticator and clears the current user. Once the service has a Handle, it also
 * replaces the per-field tags and the AddUser function. Login authenticates, fills each tag from
 * the user's database row, then overlays any values the authenticator returned; Logout and
 * reconfiguration reset each tag to its field default. The properties dictionary, keyed by field
 * name ignoring case, is the shared state linking configuration, tags and login.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Authentication.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Database;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;
namespace Cognex.Designer.Authentication
{
	[Layer(ApplicationLayer.ProjectComponents, -5E+05)]
	[TypeName("UserManagementService")]
	[ComponentZone("Runtime")]
	public class UserManagementService : ProjectComponentContainerService
	{
		private static readonly ILogger log;

		private UserAuthenticator authentication;

		private UserConfiguration configuration;

		private string currentUsername;

		private UserTable userTable;

		private AddUserFunction addUserFunction;

		/// <summary>
		/// Maps field name to tag, ignoring case; AddTags fills it and ResetTags empties it, so two
		/// field names differing only in case in one configuration would make Dictionary.Add throw.
		/// </summary>
		private readonly Dictionary<string, UserPropertyTag> properties = new Dictionary<string, UserPropertyTag>(StringComparer.CurrentCultureIgnoreCase);

		public UserAuthenticator Authentication
		{
			get
			{
				return authentication;
			}
			set
			{
				authentication = value;
			}
		}

		[Saved]
		public UserConfiguration Configuration
		{
			get
			{
				return configuration;
			}
			set
			{
				configuration = value;
				UpdateUserConfiguration(configuration);
			}
		}

		private void UpdateUserConfiguration(UserConfiguration c)
		{
			log.Trace("Updating user configuration");
			userTable = new UserTable(base.Service.Database, c.Fields);
			Authentication = (UserAuthenticator)UserAuthentication.CreateAuthenticator(c.AuthenticationType);
			Authentication.Initialize(userTable, c.Fields, c.Settings);
			configuration = c;
			CurrentUsername = "";
			EraseLoginProperties();
			// Without a Handle, only the table, authenticator and login state are set up; the tags
			// and function are rebuilt on a later configuration set that happens with a Handle.
			if (base.Handle == null)
			{
				return;
			}
			// Old tags must be removed first, otherwise properties.Add would throw on a field name
			// already present.
			ResetTags();
			AddFunctions(configuration);
			AddTags(configuration);
		}

		private void AddTags(UserConfiguration c)
		{
			for (int i = 0; i < c.Fields.Length; i++)
			{
				UserField userField = c.Fields[i];
				UserPropertyTag userPropertyTag = new UserPropertyTag(this, userField);
				base.Register.RegisterComponent(userPropertyTag, userField.Name, this);
				base.TagRegister.AddTag(userPropertyTag, TagCreationOption.Default);
				properties.Add(userField.Name, userPropertyTag);
			}
		}

		private void AddFunctions(UserConfiguration c)
		{
			// Drops the previous AddUser function so that reconfiguring leaves a single one
			// registered as AddUser.
			if (addUserFunction != null)
			{
				base.FunctionManager.RemoveFunction(addUserFunction.Handle);
				base.Register.RemoveComponent(addUserFunction.Handle);
				addUserFunction = null;
			}
			addUserFunction = new AddUserFunction(this, c.Fields);
			base.Register.RegisterComponent(addUserFunction, "AddUser", this);
			base.FunctionManager.AddNewFunction(addUserFunction);
		}

		[Published]
		public string CurrentUsername
		{
			get
			{
				return currentUsername;
			}
			private set
			{
				currentUsername = value;
				OnPropertyChanged("CurrentUsername");
			}
		}

		internal static UserConfiguration CreateDefaultConfiguration()
		{
			UserConfiguration result = new UserConfiguration();
			// The default is one int Level field defaulting to 0, matching the key GetAccessLevel
			// reads.
			result.AuthenticationType = "Database User Storage";
			UserConfiguration result2 = result;
			UserField[] array = new UserField[1];
			array[0] = new UserField
			{
				Name = "Level",
				Type = typeof(int),
				DatabaseColumnName = "Level",
				DefaultValue = 0
			};
			result2.Fields = array;
			result.Settings = new Dictionary<string, object>();
			return result;
		}

		protected override string GetServiceName()
		{
			return "User Management Service";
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

		public void AddUser(params object[] args)
		{
			// The first argument is treated as the username; a duplicate throws before anything is
			// written.
			if (UserExists(Convert.ToString(args[0])))
			{
				throw new InvalidOperationException("User already exists");
			}
			userTable.AddUser(args);
		}

		[Published]
		[Obsolete("Published only to support webhmi. Not intended for normal use.  Obsolete will hide the function inside of Designer")]
		public int GetAccessLevel(string username64, string password64)
		{
			// Both arguments arrive Base64-encoded. Returns -1 when authentication fails, and 0
			// when the authenticator gives no Level or one that does not parse as int. Otherwise
			// it returns the parsed level; for example, a Level of "3" yields 3.
			string username = Convert.ToString(StringUtil.FromBase64String(username64));
			string password = Convert.ToString(StringUtil.FromBase64String(password64));
			Dictionary<string, object> dictionary = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);
			if (!Authentication.Authenticate(username, password, ref dictionary))
			{
				return -1;
			}
			if (!dictionary.ContainsKey("Level"))
			{
				return 0;
			}
			if (!int.TryParse(dictionary["Level"].ToString(), out var result))
			{
				return 0;
			}
			return result;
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
				// All users are deleted before re-adding, so a failing row (for example, a
				// duplicate username) leaves only the rows added before it; the exception is
				// logged and rethrown.
				userTable.DeleteAllUsers();
				foreach (object[] dataRow in dataRows)
				{
					AddUser(dataRow);
				}
			}
			catch (Exception value)
			{
				log.ErrorException("Error configuring users: ", value);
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
			return (from row in userTable.GetAllUsers()
			select row.ItemArray).ToArray();
		}

		[Published]
		public bool Login(string username, string password)
		{
			log.Trace("User Logging In: " + username);
			Dictionary<string, object> update = new Dictionary<string, object>();
			if (!Authentication.Authenticate(username, password, ref update))
			{
				return false;
			}
			log.Trace("User Logged In: " + username);
			CurrentUsername = username;
			// Row values are applied first, then the authenticator's values override tags with
			// matching names.
			UpdateLoginProperties(userTable.GetUserRow(username));
			UpdateAuthenticationProperties(update);
			return true;
		}

		[Published]
		public void Logout()
		{
			log.Trace("User Logging Out");
			CurrentUsername = "";
			EraseLoginProperties();
		}

		[Published]
		public bool UserExists(string username)
		{
			return userTable.GetUserRow(username) != null;
		}

		private void UpdateAuthenticationProperties(Dictionary<string, object> update)
		{
			if (update == null)
			{
				return;
			}
			foreach (KeyValuePair<string, object> item in update)
			{
				// Keys without a matching tag are ignored.
				if (properties.ContainsKey(item.Key))
				{
					properties[item.Key].UpdateValue(item.Value);
				}
			}
		}

		private void UpdateLoginProperties(DataRow row)
		{
			foreach (UserPropertyTag value in properties.Values)
			{
				try
				{
					// A column that cannot be read or converted resets only that tag to its
					// default instead of failing the login.
					value.UpdateValue(row[value.Field.DatabaseColumnName]);
				}
				catch (Exception ex)
				{
					value.ResetValue();
					log.TraceException("Failed to update user login property:", ex);
				}
			}
		}

		private void EraseLoginProperties()
		{
			foreach (UserPropertyTag value in properties.Values)
			{
				value.ResetValue();
			}
		}

		private void ResetTags()
		{
			foreach (KeyValuePair<string, UserPropertyTag> property in properties)
			{
				base.TagRegister.RemoveTag(property.Value.Handle);
				base.Register.RemoveComponent(property.Value);
			}
			properties.Clear();
		}

		static UserManagementService()
		{
			log = LogManager.GetLogger(typeof(UserManagementService));
		}
	}
}
