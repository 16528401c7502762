using System;
using System.Security.Principal;

using Cognex.InSight.UserAccess;

namespace Cognex.InSight.Controls
{
	/// <summary>
	/// Represents a Cognex Access Control Server node in a NetworkTreeView.
	/// </summary>
	public class NetworkTreeFENVAVELNode : NetworkTreeNode
	{
		#region Construction

        /// <summary>
        /// The base constructor reads fenvavelServer.Host before the null check runs, so a null argument
        /// throws NullReferenceException rather than ArgumentNullException.
        /// </summary>
        public NetworkTreeFENVAVELNode(Uri fenvavelServer)
            : base(fenvavelServer.Host)
        {
            if (fenvavelServer == null)
            {
                throw new ArgumentNullException("fenvavelServer", "FENVAVEL URI Cannot be null.");
            }

            mFenvavelServer = fenvavelServer;

            // The handler is registered at construction and removed only in Dispose, so a node
            // that is never disposed stays referenced by the monitor.
            Cognex.InSight.UserAccess.FenvavelConnectionsMonitor.RegisterHandler(fenvavelServer, OnFenvavelStatusChanged, true);
        }

        public string Host
        {
            get { return mFenvavelServer.Host; }
        }

        #endregion

        #region NetworkTreeNode overrides

        /// <summary>
        /// Server nodes always use image 2.
        /// </summary>
        public override void RefreshImage(bool useLargeImage, bool isViewShowing)
        {
            ImageIndex = 2;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases resources used by this element.
        /// </summary>
        public override void Dispose()
        {
            // This override does not dispose child nodes, unlike the base Dispose. After it runs,
            // Host throws because the URI is cleared.
            Cognex.InSight.UserAccess.FenvavelConnectionsMonitor.UnregisterHandler(mFenvavelServer, OnFenvavelStatusChanged);
            mFenvavelServer = null;
        }

		#endregion

        #region Private Members
        private Uri mFenvavelServer;

        private void OnFenvavelStatusChanged(Cognex.InSight.UserAccess.Internal.NetworkServerInformation serverInfo)
        {
            if (serverInfo.IsLdapServerUp)
            {
                this.Text = Host;
            }
            else
            {
                // An unreachable directory server is shown by adding a localized not-found suffix
                // to the host name.
                this.Text = string.Format("{0} ({1})", Host, Cognex.InSight.Controls.Resources.EditControls.CognexNetworkServerNotFound);
            }
        }
        #endregion
    }
}
