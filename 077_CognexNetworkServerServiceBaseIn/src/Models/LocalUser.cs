/*
 * Holds a locally stored account (names, login, password, permissions) as a data contract that can
 * be serialized, sorted and copied. The constructor and the deserialization callback both make
 * sure Permissions is a non-null list, which UserLevelRef relies on when it reads Count. Clone
 * copies every property and clones each permission, while ShallowCopy shares the same Permissions
 * list and permission objects with the original.
 */
using Cognex.NetworkServer.ServiceBase.Internal.Interfaces;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.NetworkServer.ServiceBase.Internal.Models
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
        public List<CognexPermission> Permissions { get; set; }

        /// <summary>
        /// Gets the user level reference associated with the user, or empty string if not found.
        /// Assumes there is only one permission per local user.
        /// </summary>
        public string UserLevelRef
        {
            get
            {
                // Zero permissions and several permissions both yield an empty string; for
                // example, two permissions return empty even if both carry the same reference.
                if (Permissions.Count != 1)
                {
                    return string.Empty;
                }
                return Permissions[0].UserLevelRef;
            }
        }

        public LocalUser()
        {
            Permissions = new List<CognexPermission>();
        }

        /// <summary>
        /// Data contract deserialization does not run the constructor, so a payload without
        /// Permissions would leave the list null; this callback restores an empty list.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            if (Permissions == null)
            {
                Permissions = new List<CognexPermission>();
            }
        }

        public bool IsDirty { get; set; }

        public LocalUser Clone()
        {
            var newUser = new LocalUser();
            newUser.CognexUID = CognexUID;
            newUser.GivenName = GivenName;
            newUser.IsDirty = IsDirty;
            newUser.Login = Login;
            newUser.Password = Password;
            newUser.Permissions = new List<CognexPermission>();
            foreach (var permission in Permissions)
            {
                newUser.Permissions.Add(permission.Clone());
            }
            newUser.Surname = Surname;
            return newUser;
        }

        #region IComparable implementation

        /// <summary>
        /// Orders by Surname, then GivenName, then Login using culture-sensitive string.Compare,
        /// where null sorts before any text; a non-null argument that is not a LocalUser throws
        /// InvalidCastException at the cast.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }

            var cmp = (LocalUser)obj;

            var result = string.Compare(Surname, cmp.Surname);
            if (result == 0)
            {
                result = string.Compare(GivenName, cmp.GivenName);
                if (result == 0)
                {
                    result = string.Compare(Login, cmp.Login);
                }
            }

            return result;
        }

        [DataMember]
        public string CognexUID { get; set; }

        #endregion IComparable implementation

        #region ToString implementation

        public override string ToString()
        {
            return string.Format("{0} {1} ({2})", Surname, GivenName, Login);
        }

        #endregion

        /// <summary>
        /// Method creates a shallow copy of the object.
        /// </summary>
        /// <returns>The shallow copy.</returns>
        public LocalUser ShallowCopy()
        {
            // Changes to Permissions made through the copy also appear on the original, because
            // both reference one list.
            return (LocalUser)MemberwiseClone();
        }
    }
}
