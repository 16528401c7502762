/*
 * Keeps a warning label beside the menu bar in step with server connectivity and the user
 * manager's protection mode. ChangeFenvavelServer registers a connection handler for one server
 * URI; each callback stores the status flags and marshals Resize onto the form's thread. Resize
 * hides the label container when the menu would crowd it, otherwise picks one message by priority.
 * Dispose clears the form reference so later callbacks return early, and unregisters the handler.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Telerik.WinControls.UI;

namespace Cognex.Explorer
{
    internal class FenvavelStatusIndicator : IDisposable
    {
        private ExplorerForm mExplorerForm;
        private readonly RadMenuItem mLastMenuItem;
        private bool mConfiguredForFenvavel = false;
        private readonly System.Windows.Forms.Panel mWarningLabelContainer;
        private readonly Cognex.InSight.Controls.UI.Label mWarningLabel;
        private Uri mFenvavelServer;
        /// <summary>
        /// Both flags start true so no unavailable warning shows before the first status report.
        /// </summary>
        private bool mIsNetworkServerRunning = true;
        private bool mCanConnectFenvavel = true;

        public FenvavelStatusIndicator(ExplorerForm form, RadMenuItem lastMenuItem, Cognex.InSight.Controls.UI.Label warningLabel, System.Windows.Forms.Panel warningLabelContainer)
        {
            mExplorerForm = form;
            mLastMenuItem = lastMenuItem;
            mWarningLabel = warningLabel;
            mWarningLabelContainer = warningLabelContainer;
            mFenvavelServer = null;

            mExplorerForm.SizeChanged += (sender, args) => Resize();
            mExplorerForm.Activated += (sender, args) => Resize();
        }

        public void ChangeFenvavelServer(Uri newFenvavelServer)
        {
           // Uri overloads ==, so an equal address counts as unchanged and the handler is not
           // re-registered.
           if (mFenvavelServer == newFenvavelServer)
           {
              return;
           }

           if (mFenvavelServer != null)
           {
             FenvavelConnectionsMonitor.UnregisterHandler(mFenvavelServer, OnConnectionChanged);  
           }

           mFenvavelServer = newFenvavelServer;

           if (newFenvavelServer != null)
           {
              FenvavelConnectionsMonitor.RegisterHandler(mFenvavelServer, OnConnectionChanged, true); 
           }
           else
           {
              // With no server, no callback will arrive, so the label is refreshed directly; the
              // flags keep their last reported values.
              InvokeResize();   
           }
        }

        public void RefreshStatus()
        {
            FenvavelConnectionsMonitor.Refresh(mFenvavelServer);  
        }

        private void InvokeResize()
        {
            try
            {
                // The local copy keeps a concurrent Dispose from nulling the field between the
                // check and Invoke.
                ExplorerForm form = mExplorerForm;
                if (form != null)
                {
                    // Invoke blocks the calling thread until Resize has run on the form's thread;
                    // a form already disposed raises ObjectDisposedException, which is ignored.
                    form.Invoke(new Action(Resize));
                }
            }
            catch (ObjectDisposedException)
            {
            }
        }

        public void Resize()
        {
            if (mExplorerForm == null)
            {
                return;
            }

            // Hidden when the last menu item reaches within 50 pixels of the container or wraps to
            // a lower row; e.g. item X 700 and container Left 740 gives 700 >= 690, so hidden.
            if (mLastMenuItem.ControlBoundingRectangle.X >= (mWarningLabelContainer.Left - 50) || mLastMenuItem.Location.Y > 10)
            {
                mWarningLabelContainer.Visible = false;
                return;
            }

            mWarningLabelContainer.Visible = true;

            // Counts as configured when an LDAP server address is set or local user mode is on.
            bool isFenvavelConfigured = (SolmetorUserAccessFactory.CurrentLDAPServerAddress != null || SolmetorUserAccessFactory.LocalUserMode);
            
            // Checks run in priority order: connection failures first, then full protection, then
            // device protection; the first match wins.
            if (isFenvavelConfigured && !mCanConnectFenvavel)
            {
                mWarningLabel.Text = Cognex.Explorer.Resources.Explorer.FENVAVELServerStatusUnavailable;
                mWarningLabel.Visible = true;
                return;
            }

            if (isFenvavelConfigured && !mIsNetworkServerRunning)
            {
                mWarningLabel.Text = Cognex.Explorer.Resources.Explorer.FENVAVELServerStatusUnavailable;
                mWarningLabel.Visible = true;
                return;
            }

            if (mExplorerForm.UserManager.IsExplorerFenvavelMode)
            {
                mWarningLabel.Text = Cognex.Explorer.Resources.Explorer.FENVAVELFullProtection;
                mWarningLabel.Visible = true;
                return;
            }
            
            if (mExplorerForm.UserManager.IsSensorFenvavelMode)
            {
                mWarningLabel.Text = Cognex.Explorer.Resources.Explorer.FENVAVELDeviceProtection;
                mWarningLabel.Visible = true;
                return;
            }

            mWarningLabel.Visible = false;
        }


        private void OnConnectionChanged(NetworkServerInformation serverInfo)
        {
            // The control service state drives mIsNetworkServerRunning and the LDAP state drives
            // mCanConnectFenvavel.
            mIsNetworkServerRunning = serverInfo.IsControlServiceUp;
            mCanConnectFenvavel = serverInfo.IsLdapServerUp;
            mConfiguredForFenvavel = serverInfo.IsNetworkServerConfigured;
            InvokeResize();
        }

        public void Dispose()
        {
            // Nulling the form first makes any Resize that is still queued return at its guard.
            mExplorerForm = null;

            if (mFenvavelServer != null)
            {
                FenvavelConnectionsMonitor.UnregisterHandler(mFenvavelServer, OnConnectionChanged);
                mFenvavelServer = null;
            }
        }
    }
}
