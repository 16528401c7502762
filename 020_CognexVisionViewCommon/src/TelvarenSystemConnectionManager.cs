using System;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Services;

namespace Cognex.VisionView.Common
{
    /// <summary>
    /// Obtains and manages connections for all the sensors in the list of configured <see cref="TelvarenComponentInfo">component info</see>.
    /// </summary>
    public class TelvarenSystemConnectionManager : IDisposable
    {
        private TelvarenVisionViewSettings _settings;
        private TelvarenSystemConnection _pendingConnection;
        private int _connectionStartIndex;

        /// <summary>
        /// Create a new instance of the TelvarenSystemConnectionManager class.
        /// </summary>
        public TelvarenSystemConnectionManager()
        {
            Settings = TelvarenVisionViewSettings.CurrentSettings;
        }

        /// <summary>
        /// Gets the array of connections, either sequentially connected (in order) or pending (in any order).
        /// </summary>
        public TelvarenSystemConnection[] Connections
        {
            get { return _connections; }
            private set
            {
                // Disposes the old connections before replacing them, so anyone still holding the
                // previous array holds disposed objects.
                if (_connections != null)
                {
                    foreach (TelvarenSystemConnection c in _connections)
                        c.Dispose();
                }
                _connections = value;
                // Clears the deferred connection because it belongs to the replaced array and must
                // not be started later.
                _pendingConnection = null;

                // Produce connections changed event.
                if (ConnectionsChanged != null)
                    ConnectionsChanged(this, EventArgs.Empty);
            }
        }
        private TelvarenSystemConnection[] _connections = new TelvarenSystemConnection[0];

        /// <summary>
        /// Gets or sets the device settings.
        /// If set, then any previous settings are disconnected and forgotten.
        /// Setting generates a new <see cref="System.Array">array</see> of valid connections.
        /// </summary>
        public TelvarenVisionViewSettings Settings
        {
            get { return _settings; }
            set
            {
                // Disconnects the old connections before switching settings; the Connections
                // setter then disposes them.
                Disconnect();
                _settings = value;
                // Replacing the array raises ConnectionsChanged, so this constructor raises it
                // before any handler can be attached.
                Connections = _settings.GetValidConnections();
            }
        }

        /// <summary>
        /// Start connecting to all disconnected connections.
        /// </summary>
        public void BeginConnect()
        {
            // No connections means nothing to do; the array is null after Dispose.
            if (_connections == null || _connections.Length <= 0) return;
            
            // MAKE SURE NO CONNECTIONS ARE SLOW TO RESPOND.

            foreach (TelvarenSystemConnection sysConn in _connections)
            {
                // Waits while any sensor has been connecting for under 60000 ms; after that the
                // attempt counts as stalled and other sensors may proceed.
                if (sysConn.ConnectionState == TelvarenConnectionState.Connecting &&
                    sysConn.ConnectingTime < 60000)
                    return; // DO NOT ATTEMPT TO CONNECT WHILE A SENSOR IS ALREADY TRYING TO CONNECT.
            }

            // Starts the connection deferred by the previous call, so the "connecting to" display
            // has had a pass to repaint before the blocking connect.
            if (_pendingConnection != null)
            {
                _pendingConnection.BeginConnect(_settings.ActiveSensorUserName, _settings.ActiveSensorUserPassword);
                _pendingConnection = null;
                return;
            }

            // ATTEMPT TO CONNECT TO:
            // -- THE NEXT SENSOR IN THE LIST WHOSE STATE IS PENDING.
            // -- THEN THE NEXT SENSOR THAT IS CONNECTED BUT WITH DOWNGRADED ACCESS AND "FORCE CONNECT" HAS BEEN SET.
            // -- THEN THE NEXT SENSOR THAT IS NOT CONNECTED AT ALL AND HAS BEEN ON THE SEAT FOR A WHILE.

            int max = _connections.Length;
            for (int offset = 0; offset < max; offset++)
            {
                // Starts the round-robin at the saved index so each call gives the next sensor a
                // turn; with 3 sensors and start 2 the order is 2, 0, 1.
                int index = (_connectionStartIndex + offset) % _connections.Length;
                TelvarenSystemConnection sysConn = _connections[index];

                if (sysConn.ConnectionState == TelvarenConnectionState.Pending ||
                    (sysConn.ForceConnection && 
                     sysConn.ConnectionState == TelvarenConnectionState.Connected &&
                     sysConn.ConnectedSystem is ITelvarenAccessDowngradable && (sysConn.ConnectedSystem as ITelvarenAccessDowngradable).AccessDowngraded))

                {
                    // Advances the start index past this sensor so the next call tries a different
                    // one first.
                    _connectionStartIndex = (index + 1) % _connections.Length;          // SET START INDEX TO AVOID INFINITE LOOPING
                    // Sleeps 250 ms and pumps messages so the "connecting to" display is drawn
                    // before BeginConnect starts.
                    System.Threading.Thread.Sleep(250);
                    sysConn.ShowConnectingTo();
                    System.Windows.Forms.Application.DoEvents();
                    sysConn.BeginConnect(_settings.ActiveSensorUserName, _settings.ActiveSensorUserPassword);
                    return;
                }
                // A sensor disconnected for more than 8000 ms is only marked as pending here; a
                // later call connects it.
                if ( sysConn.ConnectionState == TelvarenConnectionState.Disconnected &&       
                     sysConn.DisconnectedTime > 8000)                                    // IF THIS THING HAS BEEN DISCONNECTED FOR >8 SECONDS TRY TO RECONNECT.
                {
                    // DO NOT RIGHT AWAY START CONNECTING TO IT, WAIT UNTIL THE UI IS UPDATED.
                    _connectionStartIndex = (index + 1) % _connections.Length;
                    _pendingConnection = sysConn;
                    sysConn.ShowConnectingTo();
                    return;
                }
            }
        }

        /// <summary>
        /// Disconnect all devices.
        /// </summary>
        public void Disconnect()
        {
            // Only asks each connection to disconnect; the array is kept, so BeginConnect can
            // reconnect later.
            if (_connections != null)
            {
                foreach (TelvarenSystemConnection sysConn in _connections)
                    sysConn.Disconnect();
            }
        }

        /// <summary>
        /// Occurs after the current array of connections has changed.
        /// </summary>
        public event EventHandler ConnectionsChanged;

        /// <summary>
        /// Disconnect and invalidate this connection manager.
        /// Disposes all underlying connections and sets the array of connections to null.
        /// </summary>
        public void Dispose()
        {
            // Sets the array to null, which disposes every connection and raises
            // ConnectionsChanged.
            Connections = null;
        }
    }
}
