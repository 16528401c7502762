/*
 * Tracks the last known NetworkServerInformation for one server URI and raises ConnectionChanged
 * when Notify delivers different information. Subscribers run before the stored value is replaced,
 * so ServerInfo still returns the old state inside a handler.
 */
using System;

namespace Cognex.InSight.UserAccess.Internal
{
    class FenvavelConnectionMonitor
    {
        #region constructor methods
        public FenvavelConnectionMonitor(Uri fenvavelServer)
        {
            _fenvavelServer = fenvavelServer;
            _serverInfo = new NetworkServerInformation();
        }
        #endregion constructor methods
        #region public properties
        public Uri FenvavelServer
        {
            get { return _fenvavelServer; }
        }
        public bool HasHander
        {
            get
            {
                return (null != ConnectionChanged);
            }
        }
        public NetworkServerInformation ServerInfo
        {
            // Hands out the result of Clone, not the stored instance.
            get { return _serverInfo.Clone() as NetworkServerInformation; }
        }
        #endregion public properties
        #region public methods
        /// <summary>
        /// Null, or any object that is not a NetworkServerInformation, is ignored.
        /// </summary>
        public void Notify(object obj)
        {
            NetworkServerInformation newServerInfo =
                obj as NetworkServerInformation;
            if (null != newServerInfo)
            {
                // Compares a fresh clone with ==, so whether repeated information is skipped
                // depends on how NetworkServerInformation defines ==.
                if (ServerInfo == newServerInfo)
                    return;
                if (null != ConnectionChanged)
                    ConnectionChanged(newServerInfo);
                _serverInfo = newServerInfo;
            }
        }
        #endregion public methods
        #region public events
        public event FenvavelConnectionChange ConnectionChanged;
        #endregion public events
        #region private variables
        private readonly Uri _fenvavelServer;
        private NetworkServerInformation _serverInfo;
        #endregion private variables
    }
}
