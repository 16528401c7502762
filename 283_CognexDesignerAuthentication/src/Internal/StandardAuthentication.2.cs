/*
 * Checks a user against the user table: a missing row fails, and otherwise every configured field
 * is copied into the caller's settings, taking the row's column value when that column exists and
 * the field default when it does not.
 */
using System.Collections.Generic;

using Cognex.Designer.Database;

namespace Cognex.Designer.Authentication.Internal
{
	public partial class StandardAuthentication : UserAuthenticator
	{
		public const string AuthenticationType = "Standard";

		public override bool Authenticate(string username, string password, ref Dictionary<string, object> additionalUserSettings)
		{
			DataRow userRow = UserTable.GetUserRow(username);

			if (userRow is null)
				return false;

			// Add all extra settings as members of the configuration
			foreach (UserField field in Fields)
			{
				// Add throws if the caller's dictionary already holds this field name, so it must
				// arrive without these keys.
				additionalUserSettings.Add(field.Name, field.DefaultValue);

				int columnIndex = userRow.FindIndexOfColumn(field.DatabaseColumnName);

				if (columnIndex < 0)
					continue;

				additionalUserSettings[field.Name] = userRow[columnIndex];
			}

			return System.Convert.ToString(userRow[UserId]) == password;
		}

		protected override bool GetIsConfigurable() => false;

		protected override void OnInitialize(UserTable userTable, System.Collections.IDictionary settings)
		{
		}
	}
}
