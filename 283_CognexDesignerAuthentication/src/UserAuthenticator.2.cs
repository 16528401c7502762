namespace Cognex.Designer.Authentication
{
    using Cognex.Designer.Authentication.Internal;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;

    /// <summary>
    ///   <para>Base authenticator class.</para>
    /// </summary>
    /// <remarks>
    ///   <para>Extend this class to create new authentication types.</para>
    /// </remarks>
    [DebuggerDisplay("{GetType().FullName}")]
    public abstract class UserAuthenticator
    {
        private Internal.UserField[] fields;
        private UserTable userTable;
        public abstract bool Authenticate(string username, string password, ref Dictionary<string, object> additionalUserSettings);
        protected abstract bool GetIsConfigurable();
        protected abstract void OnInitialize(UserTable userTable, IDictionary settings);
        public bool IsConfigurable
        {
            get
            {
                return GetIsConfigurable();
            }
        }

        /// <summary>
        ///   <para>The fields in the internal user table </para>
        /// </summary>
        /// <value>
        ///   <para>The fields.</para>
        /// </value>
        protected Internal.UserField[] Fields
        {
            get
            {
                return fields;
            }
            private set
            {
                fields = value;
                return;
            }
        }
        protected UserTable UserTable
        {
            get
            {
                return userTable;
            }
            private set
            {
                userTable = value;
                return;
            }
        }

        /// <summary>
        ///   <para>Initializes this authenticator.</para>
        /// </summary>
        /// <param name="userTable">   <para>The user table.</para></param>
        /// <param name="fields">      <para>The fields.</para></param>
        /// <param name="settings">    <para>The additional settings.</para></param>
        public void Initialize(UserTable userTable, UserField[] fields, IDictionary settings)
        {
            this.UserTable = userTable;
            Fields = fields;
            OnInitialize(userTable, settings);
            return;
        }
    }
}
