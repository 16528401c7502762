/*
 * Checks a user name and password against that user's table row, and fills a settings dictionary
 * with each field's row value or default.
 */
namespace Cognex.Designer.Authentication.Internal;

using System;
using System.Collections;
using System.Collections.Generic;
using Cognex.Designer.Database;

public class StandardAuthentication : UserAuthenticator {
    public const string AuthenticationType = "Standard";

    public override bool Authenticate(string username, string password, ref Dictionary<string, object> additionalUserSettings) {
        DataRow userRow = UserTable.GetUserRow(username);
        if (userRow == null) {
            return false;
        }
        foreach (UserField field in Fields) {
            // Add throws on a key already present, so the caller's dictionary must not already
            // hold these field names.
            additionalUserSettings.Add(field.Name, field.DefaultValue);
            int columnIndex = userRow.FindIndexOfColumn(field.DatabaseColumnName);
            if (columnIndex >= 0) {
                additionalUserSettings[field.Name] = userRow[columnIndex];
            }
        }
        // Runs only after every field is copied, so the settings are filled even when the password
        // does not match.
        return Convert.ToString(userRow[StringLookup.StringTable.L3hoFlcqP6(1340)]) == password;
    }

    protected override bool GetIsConfigurable() {
        return false;
    }

    protected override void OnInitialize(UserTable userTable, IDictionary settings) {
    }
}
