/*
 * Keeps the controller's user list and its invalid users, handing out copies so outside code
 * cannot change the stored User objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Cognex.Launcher.Sdk.InSightController
{
    
    public class InSightControllerUserSettings : InSightController
    {
        private List<User> _users = new List<User>();
        private List<User> _invalidUsers = new List<User>();
        /// <summary>
        /// Each enumeration makes fresh User copies, so changes to what a caller receives never
        /// reach _users.
        /// </summary>
        public IEnumerable<User> Users => _users.Select(u => new User(u));
        public void SetUsers(List<User> users)
        {
            _users = users.Select(u => new User(u)).ToList();
        }

        public IEnumerable<User> InvalidUsers => _invalidUsers.Select(u => new User(u));
        internal void AddInvalidUser(User user)
        {
            // Unlike SetUsers, this stores the given instance without copying it.
            _invalidUsers.Add(user);
        }

        public override InSightController Copy()
        {
            InSightControllerUserSettings clone = new InSightControllerUserSettings();
            CopyTo(clone);
            return clone;
        }

        internal void CopyTo(InSightControllerUserSettings copyTo)
        {
            // SetUsers copies each User, so the clone shares no User objects with this instance.
            copyTo.SetUsers(_users);
            if( null != _invalidUsers)
            {
                copyTo._invalidUsers = _invalidUsers.Select(u => new User(u)).ToList();
            }
            base.CopyTo(copyTo);
        }

        public override string ToString()
        {
            return $"Users: {JsonConvert.SerializeObject(Users)} InvalidUsers: {JsonConvert.SerializeObject(InvalidUsers)}";
        }
    }
}
