/*
 * Defines a named user level with a login timeout and two lists of privilege names, one for
 * visible and one for modifiable privileges.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.NetworkServer.ServiceBase.Internal.Interfaces;

namespace Cognex.NetworkServer.ServiceBase.Internal
{
    [DataContract]
    public class UserLevel : IHasCognexUID, ICloneable<UserLevel>
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int LoginTimeout { get; set; }

        [DataMember]
        public List<string> PrivilegesVisible { get; set; }

        [DataMember]
        public List<string> PrivilegesModify { get; set; }

        public bool IsDirty { get; set; }

        public UserLevel()
        {
            PrivilegesVisible = new List<string>();
            PrivilegesModify = new List<string>();
        }

        /// <summary>
        /// Copies the privilege lists into new lists, so edits on the clone leave the original
        /// untouched; IsDirty is not set here, so the clone starts with false.
        /// </summary>
        public UserLevel Clone()
        {
            return new UserLevel
            {
                LoginTimeout = LoginTimeout,
                CognexUID = CognexUID,
                Name = Name,
                PrivilegesModify = new List<string>(PrivilegesModify),
                PrivilegesVisible = new List<string>(PrivilegesVisible)
            };
        }

        [DataMember]
        public string CognexUID { get; set; }

        public UserLevel ShallowCopy()
        {
            return (UserLevel)MemberwiseClone();
        }

        /// <summary>
        /// Starts from MemberwiseClone, so IsDirty and every other property carry over, then
        /// replaces both lists with copies.
        /// </summary>
        public UserLevel DeepCopy()
        {
            var target = ShallowCopy();
            target.PrivilegesModify = new List<string>(PrivilegesModify);
            target.PrivilegesVisible = new List<string>(PrivilegesVisible);

            return target;
        }
    }
}
