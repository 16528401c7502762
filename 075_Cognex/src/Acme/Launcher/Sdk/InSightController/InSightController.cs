/*
 * Holds the client-side state of one In-Sight controller session: the device model, the current
 * connection, the last operation's status, the logged-in user class and a timeout, plus an
 * internal socket, connection id and reference count. Copy is virtual; the subclasses here each
 * create their own type and call a CopyTo overload that chains to this one, so Clone returns
 * whatever type the override builds. CopyTo copies only the public state. The socket, connection
 * id and reference count move separately through DuplicateInternalConnectionInfo.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Cognex.Launcher.Sdk.Internal;
using Cognex.Remoting.CogSocket;
using Newtonsoft.Json.Linq;

namespace Cognex.Launcher.Sdk.InSightController
{
    public class InSightController : ICloneable
    {
        public enum UserClass
        {
            Full,
            Protected,
            Locked,
            None
        }

        public enum ClientType
        {
            Designer,
            WebHMI,
            None,
        }

        public enum StatusType
        {
            Fatal,
            Error,
            StrongWarning,
            Warning,
            None,
            Success,

            // The names the services test progress by: no error yet, and a connection (or login) made.
            Ready = None,
            /// <summary>
            /// Because these aliases share the value of Success, Connected, LoggedIn and Authorized
            /// cannot be told apart at run time, and ToString on such a value may give any of the
            /// names that share it.
            /// </summary>
            Connected = Success,
            LoggedIn = Success,
            Authorized = Success
        } ;

        public const int ProfilerApplicationId = 64;
        public const int DesignerApplicationId = 65; // 65 is Designer
        

        public class ConnectionInformation
        {
            public ClientType Client;
            public string Location;
            public string User { get
            {
                string result = null;
                if (!string.IsNullOrWhiteSpace(Location))
                {
                    var split = Location.Split('@');
                    if (split.Length == 2)
                    {
                        result = split[0];
                    }
                }
                return result;
            }}
            
            public string UserLocation { get
            {
                string result = null;
                if (!string.IsNullOrWhiteSpace(Location))
                {
                    var split = Location.Split('@');
                    if (split.Length == 2)
                    {
                        result = split[1];
                    }
                }
                return result;
            } }
            public string Address;
            public string Version;

            public ConnectionInformation Copy()
            {
                // MemberwiseClone is enough here because every field is a string or an enum value.
                return MemberwiseClone() as ConnectionInformation;
            }
        };

        public class LastOperationStatus
        {
            public string Status;
            public Exception Error;
            public StatusType Type;

            public LastOperationStatus Copy()
            {
                // The clone shares the same Exception object as the original.
                return MemberwiseClone() as LastOperationStatus;
            }
        }

        private DeviceModel _device;
        public DeviceModel Device { get
        {
            return _device;
        } 
        set
        {
            _device = value;
        }}

        private ConnectionInformation mConnectionCurrentConnection;

        public ConnectionInformation CurrentConnection
        {
            get {return mConnectionCurrentConnection; }
            internal set {mConnectionCurrentConnection = value; }
        }

        private LastOperationStatus _status;

        public LastOperationStatus Status
        {
            get { return _status; }
            internal set { _status = value; }
        }

        private UserClass _currentlyLoggedInUser;

        public UserClass CurrentlyLoggedInUser
        {
            get { return _currentlyLoggedInUser; }
            internal set { _currentlyLoggedInUser = value; }
        }

        public TimeSpan Timeout {
            get; set;
        }

        /// <summary>
        /// An ApplicationId of 0 also counts as Designer; with no Device, both this property and
        /// RunningProfiler are false.
        /// </summary>
        public bool RunningDesigner { get { return Device != null && (Device.ApplicationId == DesignerApplicationId || Device?.ApplicationId == 0); } }
        public bool RunningProfiler
        {
            get { return Device != null && Device.ApplicationId == ProfilerApplicationId; }
        }

        public InSightController()
        {
            // The constructor makes Status and CurrentConnection non-null, so their fields can be
            // set directly after construction.
            Status = new LastOperationStatus();
            Status.Type = StatusType.None;
            CurrentlyLoggedInUser = UserClass.None;
            CurrentConnection = new ConnectionInformation();
            CurrentConnection.Client = ClientType.None;
            ConnectionId = -1;
        }

        public virtual InSightController Copy()
        {
            InSightController clone = new InSightController();
            CopyTo(clone);
            return clone;
        }

        internal void CopyTo(InSightController copyTo)
        {
            if (Device != null)
            {
                // Null members on the source are skipped, so the target keeps the defaults from
                // its own constructor instead of receiving null.
                copyTo.Device = new DeviceModel(Device);
            }

            if (Status != null)
            {
                copyTo.Status = Status.Copy();
            }

            if (CurrentConnection != null)
            {
                copyTo.CurrentConnection = CurrentConnection.Copy();
            }

            copyTo.Timeout = Timeout;
            copyTo.CurrentlyLoggedInUser = CurrentlyLoggedInUser;
        }

        internal void DuplicateInternalConnectionInfo(InSightController copyTo)
        {
            // Socket is a reference, so both controllers then use one CogSocket; the reference
            // count is copied as a value, not shared.
            copyTo.Socket = Socket;
            copyTo.ConnectionId = ConnectionId;
            copyTo.MaintainedConnectionReferenceCount = MaintainedConnectionReferenceCount;
        }

        public object Clone()
        {
            return Copy();
        }

        internal long ConnectionId { get; set; }

        internal CogSocket Socket {get; set; }

        internal int MaintainedConnectionReferenceCount { get; set; }
    }
}
