/*
 * Holds the settings for importing users from a directory. These cover the connection, the search
 * base and filter, bind credentials, and which attributes map to login, surname and given name.
 * Clone yields an independent copy.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using Cognex.DirectoryServer.ServiceBase.Internal.Interfaces;

namespace Cognex.DirectoryServer.ServiceBase.Internal
{
    public class UserImportConnectionConfig : ICloneable<UserImportConnectionConfig>
    {
        [DataMember]
        public string Domain;
        [DataMember]
        public string Host;
        [DataMember]
        public int Port;
        [DataMember]
        public string SearchBase;
        [DataMember]
        public string Filter;
        [DataMember]
        public string User;
        [DataMember]
        public string Password;

        [DataMember]
        public string LoginAttribute;
        [DataMember]
        public string SurnameAttribute;
        [DataMember]
        public string GivenNameAttribute;

        /// <summary>
        /// Copies all ten fields one by one. A field added to the class must also be added here, or
        /// clones will carry its default value.
        /// </summary>
        public UserImportConnectionConfig Clone()
        {
            return new UserImportConnectionConfig
            {
                Domain = Domain,
                Host = Host,
                Port = Port,
                SearchBase = SearchBase,
                Filter = Filter,
                User = User,
                Password = Password,
                LoginAttribute = LoginAttribute,
                SurnameAttribute = SurnameAttribute,
                GivenNameAttribute = GivenNameAttribute
            };
        }
    }
}
