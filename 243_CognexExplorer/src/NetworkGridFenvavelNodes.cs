using System;
using System.Drawing;
using Cognex.Explorer.Resources;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.Explorer
{
    /// <summary>Represents a FENVAVEL group node.</summary>
    public class NetworkGridFenvavelGroupNode : NetworkGridNode
    {
        /// <summary>Initializes a new instance of the NetworkGridFenvavelGroupNode class. </summary>
        /// <param name="name">The node text.</param>
        /// <param name="large">true for a large node image.</param>
        public NetworkGridFenvavelGroupNode(String name, Boolean large)
        {
            Name = name;
            IsLarge = large;
        }

        /// <inheritdoc/>
        public override Boolean IsGroup => true;

        /// <inheritdoc/>
        protected override void UpdateImage()
        {
            // The group icon is always drawn in its colored, not grayscale, form.
            Image = ExplorerImageList.GetIcon(
                ExplorerIcons.NetworkFenvavelGroup,
                IsLarge,
                true);
        }
    }

    /// <summary>Represents a FENVAVEL root node.</summary>
    public class NetworkGridFenvavelRootNode : NetworkGridNode
    {
        /// <summary>Initializes a new instance of the NetworkGridFenvavelRootNode class. </summary>
        /// <param name="server">The uri of the server.</param>
        /// <param name="large">true for a large node image.</param>
        public NetworkGridFenvavelRootNode(System.Uri server, Boolean large)
        {
            Server = server;
            IsLarge = large;

            // Registration may invoke the handler immediately; Cleanup must be called to
            // unregister, or the monitor keeps this node alive.
            FenvavelConnectionsMonitor.RegisterHandler(server, OnFenvavelStatusChanged, true);
            // Sets the plain host name before any status arrives, since a null status counts as
            // not failed.
            OnFenvavelStatusChanged(null);
        }

        /// <inheritdoc/>
        public override Boolean IsGroup => true;

        /// <summary>Gets the uri of the server.</summary>
        public System.Uri Server { get; }

        /// <summary>Cleans any resources being used.</summary>
        public void Cleanup()
        {
            FenvavelConnectionsMonitor.UnregisterHandler(Server, OnFenvavelStatusChanged);
        }

        /// <summary>The event handler for change in the connection status.</summary>
        /// <param name="serverInfo">The connection status.</param>
        private void OnFenvavelStatusChanged(NetworkServerInformation serverInfo)
        {
            // The server must be absolute or reading Host throws.
            String name = Server.Host;

            // A failure note is added only when a status reports the LDAP server down; for
            // example, a host named ab becomes "ab (failure text)".
            if(serverInfo != null && !serverInfo.IsLdapServerUp)
            {
                name = String.Format("{0} ({1})", name, Resources.Explorer.FenvavelStatusConnectionFailure);
            }

            Name = name;
        }

        /// <inheritdoc/>
        protected override void UpdateImage()
        {
            Image = ExplorerImageList.GetIcon(
                ExplorerIcons.NetworkFenvavelRoot,
                IsLarge,
                true);
        }
    }
}
