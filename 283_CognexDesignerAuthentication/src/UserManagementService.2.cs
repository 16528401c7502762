/*
 * Manages user accounts and the logged-in user for a runtime service. Assigning the saved
 * configuration rebuilds the user table and the authenticator. Once the service has a handle, it
 * also rebuilds the add-user function and one property tag per configured field. Login
 * authenticates, records the username and fills those tags from the user's database row, then from
 * the authenticator's data. Logout clears the name and resets the tags. The table and
 * authenticator exist only after a configuration has been assigned, so the user methods depend on
 * that step having run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Authentication.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Utils;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Authentication
{
	/// <summary>
	/// Provides the profile manager functionality to VisionPro
	/// </summary>
	[TypeName("UserManagementService")]
	[ComponentZone("Runtime")]
	[Layer(ApplicationLayer.RuntimeService, -500000)]
	public partial class UserManagementService : ProjectComponentContainerService
	{
		/// <summary>
		/// Gets and sets the Authentication type of the user configuration
		/// </summary>
		public UserAuthenticator Authentication { get; set; }

		/// <summary>
		/// The setter always runs ConfigurationChanged, even when the same object is assigned
		/// again, so every assignment rebuilds the table, the authenticator and the tags.
		/// </summary>
		[Saved]
		public UserConfiguration Configuration
		{
			get { return m_Configuration; }
			set
			{
				m_Configuration = value;
				ConfigurationChanged(m_Configuration);
			}
		}

		/// <summary>
		/// Current logged in username
		/// </summary>
		[Published]
		public string CurrentUsername
		{
			get { return _currentUsername; }
			private set
			{
				// Raises a change notification on every assignment, including when an empty string
				// is assigned on logout or on a configuration change.
				_currentUsername = value;
				OnPropertyChanged("CurrentUsername");
			}
		}

		public void AddUser(params object[] args)
		{
			// The first argument is taken as the username; the whole array is then passed on
			// unchanged as the row values.
			if (UserExists(Convert.ToString(args[0])))
			{
				throw new InvalidOperationException("The specified user already exists.");
			}

			UserTable.AddUser(args);
		}

		/// <summary>
		/// Get acccess level for user
		/// </summary>
		/// <param name="username64">Base64 encoded username</param>
		/// <param name="password64">Base64 encoded password</param>
		/// <returns>int of the access level that the user holds. -1 if user credentials are wrong</returns>
		[Obsolete("Published only to support webhmi. Not intended for normal use.  Obsolete will hide the function inside of Designer")]
		[Published]
		public int GetAccessLevel(string username64, string password64)
		{
			// The result has three cases: authenticated with a parsable "AccessLevel" gives that
			// number (for example "5" gives 5); authenticated with no such key or an unparsable
			// value (for example "abc") gives 0; failed authentication gives -1.
			int accessLevel = 0;
			string user;
			string password;
			Dictionary<string, object> userData = null;

			user = StringUtil.FromBase64String(username64);
			password = StringUtil.FromBase64String(password64);
			// The comparer is case-insensitive, so a key returned as "accesslevel" still matches.
			userData = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);

			if (Authentication.Authenticate(user, password, ref userData))
			{
				if (userData.ContainsKey("AccessLevel"))
				{
					if (int.TryParse(userData["AccessLevel"].ToString(), out accessLevel) == false)
					{
						accessLevel = 0;
					}
				}
			}
			else
			{
				accessLevel = -1;
			}

			return accessLevel;
		}

		[Published]
		public void ChangePassword(string username, string newPassword)
		{
			UserTable.ChangePassword(username, newPassword);
		}

		/// <summary>
		/// Configure users from dataRows
		/// </summary>
		public void ConfigureUsers(IEnumerable<object[]> dataRows)
		{
			try
			{
				// All existing users are deleted before any row is added. If a row fails partway,
				// for example a duplicate username, the rows added before it remain, and the
				// exception is logged and rethrown.
				UserTable.DeleteAllUsers();

				foreach (object[] user in dataRows)
				{
					AddUser(user);
				}
			}
			catch (Exception ee)
			{
				Logger.ErrorException("Unable to add users", ee);
				throw;
			}
		}

		[Published]
		public void DeleteUser(string username)
		{
			UserTable.DeleteUser(username);
		}

		/// <summary>
		/// Get information from database of all users
		/// </summary>
		public object[][] GetAllUsers()
		{
			// Each DataRow is flattened into its column values, in column order.
			return UserTable.GetAllUsers().Select(row => (object[])(row.ItemArray)).ToArray();
		}

		[Published]
		public bool Login(string username, string password)
		{
			Logger.Trace("Profile Management: Login requested for user: " + username);

			// This dictionary is case-sensitive, but PopulateData looks its keys up in the
			// case-insensitive tag map, so key casing does not affect which tags are filled.
			Dictionary<string, object> data = new Dictionary<string, object>();

			if (Authentication.Authenticate(username, password, ref data))
			{
				Logger.Trace("Profile Management: " + username + " logged in successfully.");
				CurrentUsername = username;

				// Database row values are applied first; authenticator data then overrides any tag
				// whose key it supplies. If no row is found, each tag's lookup throws, and the tag
				// is reset inside UpdateTagsFromRow.
				UpdateTagsFromRow(UserTable.GetUserRow(username));
				PopulateData(data);

				return true;
			}

			return false;
		}

		[Published]
		public void Logout()
		{
			Logger.Trace("Profile Management: Logged out successfully");
			CurrentUsername = "";
			ResetTags();
		}

		/// <summary>
		/// Whether or not a specified username is in the database
		/// </summary>
		/// <param name="username">Display name of user</param>
		/// <returns>True if user exists in database.  False otherwise</returns>
		[Published]
		public bool UserExists(string username)
		{
			return UserTable.GetUserRow(username) != null;
		}

		/// <summary>
		/// Create standard default configuration
		/// </summary>
		static internal UserConfiguration CreateDefaultConfiguration()
		{
			// The default has a single integer field, "AccessLevel", which defaults to 0, the
			// "DesignerStandalone" authentication type and no settings.
			UserConfiguration defaultConfiguration = new UserConfiguration();

			defaultConfiguration.AuthenticationType = "DesignerStandalone";
			defaultConfiguration.Settings = new Dictionary<string, object>();
			defaultConfiguration.Fields = new UserField[1];
			{
				defaultConfiguration.Fields[0] = new UserField()
				{
					Name = "AccessLevel",
					Type = typeof(int),
					DatabaseColumnName = "AccessLevel",
					DefaultValue = 0
				};
			}

			return defaultConfiguration;
		}

		protected override string GetServiceName()
		{
			return "smartupermi";
		}

		protected override void OnNewProjectStarted()
		{
			// Each new project starts from the default configuration, and this assignment triggers
			// the full rebuild.
			Configuration = CreateDefaultConfiguration();
		}

		protected override void OnEnabled()
		{
			base.OnEnabled();

			// The returned rows are not used here.
			UserTable.GetAllUsers();
		}

		private void RemoveTags()
		{
			// Each tag is removed from both the tag manager and the runtime before the map is
			// cleared, so no registration outlives the map.
			foreach (var pair in _dictionaryUsernamesToItems)
			{
				var userPropertyTag = pair.Value;

				TagManager.RemoveTag(userPropertyTag.Handle);
				Runtime.RemoveComponent((IApplicationComponent)userPropertyTag);
			}

			_dictionaryUsernamesToItems.Clear();
		}

		private void RegisterFunctions(UserConfiguration c)
		{
			// Any previous AddUser function is unregistered first, so only one is registered at a
			// time.
			if (addUserFunction != null)
			{
				FunctionManager.RemoveFunction(addUserFunction.Handle);
				Runtime.RemoveComponent(addUserFunction.Handle);
				addUserFunction = null;
			}

			addUserFunction = new AddUserFunction(this, c.Fields);
			Runtime.RegisterComponent(addUserFunction, "AddUser", this);
			FunctionManager.AddNewFunction(addUserFunction);
		}

		private void CreateTags(UserConfiguration c)
		{
			var userFields = c.Fields;

			for (int num = 0; num < userFields.Length; num++)
			{
				UserField currentField = userFields[num];

				var userPropertyTag = new UserPropertyTag(this, currentField);
				Runtime.RegisterComponent(userPropertyTag, currentField.Name, this);
				TagManager.AddTag(userPropertyTag, TagCreationOption.None);
				// A Dictionary throws on a duplicate key, so two field names differing only in
				// case would fail here; RemoveTags must have emptied the map beforehand.
				_dictionaryUsernamesToItems.Add(currentField.Name, userPropertyTag);
			}
		}

		private void PopulateData(Dictionary<string, object> userData)
		{
			if (userData != null)
			{
				foreach (var pair in userData)
				{
					// Keys that match no configured field are ignored.
					if (_dictionaryUsernamesToItems.ContainsKey(pair.Key))
					{
						_dictionaryUsernamesToItems[pair.Key].UpdateValue(pair.Value);
					}
				}
			}
		}

		private void UpdateTagsFromRow(DataRow userDataRow)
		{
			foreach (var userTag in _dictionaryUsernamesToItems.Values)
			{
				try
				{
					// The lookup uses the field's database column name, not its tag name.
					userTag.UpdateValue(userDataRow[userTag.Field.DatabaseColumnName]);
				}
				catch (Exception ex)
				{
					userTag.ResetValue();
					Logger.TraceException("Database: Error reading value for user tag", ex);
				}
			}
		}

		private void ConfigurationChanged(UserConfiguration c)
		{
			Logger.Trace("Loading User Table Configuration.");
			// The table is built before the authenticator because the authenticator's Initialize
			// receives it.
			UserTable = new UserTable(DatabaseProvider.Database, c.Fields);

			Authentication = UserAuthentication.CreateAuthenticator(c.AuthenticationType);
			Authentication.Initialize(UserTable, c.Fields, c.Settings);

			m_Configuration = c;
			// The logged-in state is cleared, and the existing tags are reset before they are
			// removed and replaced.
			CurrentUsername = "";
			ResetTags();

			// Handle is null until the service is registered; until then only the table and
			// authenticator are rebuilt, and no function or tags are created.
			if (Handle != null)
			{
				RemoveTags();
				RegisterFunctions(m_Configuration);
				CreateTags(m_Configuration);
			}
		}

		private void ResetTags()
		{
			foreach (UserPropertyTag tag in _dictionaryUsernamesToItems.Values)
			{
				tag.ResetValue();
			}
		}

		/// <summary>
		/// Despite its name, this map is keyed by field name, case-insensitively, and PopulateData
		/// and the tag-update methods all read it.
		/// </summary>
		private readonly IDictionary<string, UserPropertyTag> _dictionaryUsernamesToItems = new Dictionary<string, UserPropertyTag>(StringComparer.InvariantCultureIgnoreCase);

		static private readonly ILogger Logger = LogManager.GetLogger(typeof(UserManagementService));

		private AddUserFunction addUserFunction = null;
		private UserConfiguration m_Configuration;
		private string _currentUsername;
		private UserTable UserTable;
	}
}
