/*
 * Links a priority event to the user script it triggers, keeping the event's name and ID and the
 * script's name as serializable data contract members. Setting the script name moves a name-change
 * subscription from the old script's handle to the new one's, so a later rename of that script
 * updates the stored name.
 */
using System;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Scripting.Internal.Model;
using System.Runtime.Serialization;

namespace Cognex.Designer.InSight.IO
{
    [DataContract(Name = "PrioHostNotificationHandler")]
    public class PrioHostNotificationHandler
    {

        string userScriptName;

        public PrioHostNotificationHandler() { }

        public PrioHostNotificationHandler(IPrioEvent prioEvent, string userScriptName)
        {
            this.PrioEventName = prioEvent.Name;
            this.PrioEventID = prioEvent.ID;
            this.UserScriptName = userScriptName;
        }

        [DataMember]
        public string PrioEventName
        {
            get;
            set;
        }

        [DataMember]
        public string PrioEventID
        {
            get;
            set;
        }

        [DataMember]
        public string UserScriptName
        {
            get
            {
                return userScriptName;
            }
            set
            {
                // Unsubscribes from the previous script first, so a replaced script's rename no
                // longer overwrites this name; a script that FindUserScript can't find, or one
                // without a handle, is skipped.
                if (userScriptName != null)
                {
                    UserScriptItem oldUserScript = Cognex.Designer.Devices.IO.Helpers.Utils.FindUserScript(userScriptName);
                    if (oldUserScript != null && oldUserScript.Handle != null)
                    {
                        oldUserScript.Handle.NameChanged -= new EventHandler<Cognex.Designer.Core.NameChangedEventArgs>(Handle_NameChanged);
                    }
                }
                this.userScriptName = value;
                if (userScriptName != null)
                {
                    UserScriptItem userScript = Cognex.Designer.Devices.IO.Helpers.Utils.FindUserScript(userScriptName);
                    if (userScript != null && userScript.Handle != null)
                    {
                        userScript.Handle.NameChanged += new EventHandler<Cognex.Designer.Core.NameChangedEventArgs>(Handle_NameChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the field, not the property, so the subscription on this same handle stays in
        /// place.
        /// </summary>
        private void Handle_NameChanged(object sender, Cognex.Designer.Core.NameChangedEventArgs e)
        {
            if (!(sender is Cognex.Designer.Core.Handle))
            {
                return;
            }
            this.userScriptName = e.CurrentName;
        }
    }
}
