/*
 * Defines the base for pluggable authentication schemes. Callers run Initialize first: it stores
 * the user table and field list for subclasses, then passes the table and settings to
 * OnInitialize. Only after that should Authenticate be called.
 */
using System.Collections;
using System.Collections.Generic;
using Cognex.Designer.Authentication.Internal;

namespace Cognex.Designer.Authentication
{
    public abstract class UserAuthenticator
    {
        protected UserField[] Fields { get; private set; }
        protected UserTable UserTable { get; private set; }

        public bool IsConfigurable => GetIsConfigurable();

        public void Initialize(UserTable userTable, UserField[] fields, IDictionary settings)
        {
            UserTable = userTable;
            Fields = fields;
            // Fields and UserTable are already assigned when OnInitialize runs, so an override can
            // read them.
            OnInitialize(userTable, settings);
        }

        /// <returns>
        /// <see langword="true"/> if authentication is successful; otherwise <see langword="false"/>.
        /// </returns>
        public abstract bool Authenticate(string username, string password,
            out Dictionary<string, object> additionalUserSettings);

        protected abstract bool GetIsConfigurable();

        /// <param name="userTable">The currently used user table.</param>
        /// <param name="settings">Additional user settings.</param>
        protected abstract void OnInitialize(UserTable userTable, IDictionary settings);
    }
}
