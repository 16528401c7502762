/*
 * Models a user account exchanged over data contracts: names, login, password, UID and a list of
 * permissions. It supports ordering by name, a shallow copy and a deep clone. The model keeps
 * Permissions non-null both after construction and after deserialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.DirectoryServer.ServiceBase.Internal.Interfaces;

namespace Cognex.DirectoryServer.ServiceBase.Internal.Models
{
    [DataContract]
    public class LocalUser : IHasCognexUID, IComparable, ICloneable<LocalUser>
    {
        [DataMember]
        public string Surname { get; set; }

        [DataMember]
        public string GivenName { get; set; }

        [DataMember]
        public string Login { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string CognexUID { get; set; }

        [DataMember]
        public List<CognexPermission> Permissions { get; set; }

        public string UserLevelRef
        {
            get
            {
                // Meaningful only with exactly one permission. Zero permissions, or two or more,
                // yield an empty string.
                if (this.Permissions.Count != 1)
                    return string.Empty;

                return this.Permissions[0].UserLevelRef;
            }
        }

        public LocalUser()
        {
            this.Permissions = new List<CognexPermission>();
        }

        /// <summary>
        /// DataContractSerializer does not run the constructor, so a payload without Permissions
        /// would leave the list null without this hook.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            if (this.Permissions == null)
                this.Permissions = new List<CognexPermission>();
        }

        public override string ToString()
        {
            return String.Format("{0} {1} ({2})", Surname, GivenName, Login);
        }

        /// <summary>
        /// The copy shares the same Permissions list, so adding to it changes both objects.
        /// </summary>
        public LocalUser ShallowCopy()
        {
            return (LocalUser)this.MemberwiseClone();
        }

        /// <summary>
        /// Orders by Surname, then GivenName, then Login, using culture-sensitive String.Compare
        /// with null sorting first. Any non-null object that is not a LocalUser throws
        /// InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null) return 1;

            var other = (LocalUser)obj;
            int ret = System.String.Compare(this.Surname, other.Surname);
            if (ret == 0)
            {
                ret = System.String.Compare(this.GivenName, other.GivenName);
                if (ret == 0)
                {
                    ret = System.String.Compare(this.Login, other.Login);
                }
            }
            return ret;
        }

        /// <summary>
        /// Not a DataMember, so it is not serialized, but Clone copies it.
        /// </summary>
        public bool IsDirty { get; set; }

        /// <summary>
        /// A deep clone: each permission is cloned into a fresh list, so editing the clone's
        /// permissions leaves this user untouched.
        /// </summary>
        public LocalUser Clone()
        {
            LocalUser clone = new LocalUser();

            clone.CognexUID = this.CognexUID;
            clone.GivenName = this.GivenName;
            clone.IsDirty = this.IsDirty;
            clone.Login = this.Login;
            clone.Password = this.Password;
            clone.Permissions = new List<CognexPermission>();
            foreach (CognexPermission permission in this.Permissions)
            {
                clone.Permissions.Add(permission.Clone());
            }
            clone.Surname = this.Surname;

            return clone;
        }
    }
}
