/*
 * Carries a login and password pair as a data contract; the parameterless constructor leaves both
 * properties null.
 */
using Cognex.NetworkServer.ServiceBase.Internal.Interfaces;
using System.Runtime.Serialization;

namespace Cognex.NetworkServer.ServiceBase.Internal
{
    [DataContract]
    public class UserCredentials : ICloneable<UserCredentials>
    {
        public UserCredentials(string login, string password)
        {
            Login = login;
            Password = password;
        }

        public UserCredentials()
        {
        }

        [DataMember]
        public string Login { get; set; }

        [DataMember]
        public string Password { get; set; }

        #region ICloneable Members

        /// <summary>
        /// Both values are strings, so the copy's properties can be reassigned without affecting
        /// the original.
        /// </summary>
        public UserCredentials Clone()
        {
            return new UserCredentials
            {
                Login = Login,
                Password = Password,
            };
        }

        #endregion
    }
}
