using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Internal;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    ///    This allows the user to change the active cell count. If there are 300 active cells, 300 cells can be read.
    ///    This Dialog calls the corresponding control <code>ActiveCellControl.cs</code>
    /// </summary>
    public partial class ActiveCellsDialog : Cognex.InSight.Controls.UI.Dialog, IFenvavelPermissionBased
    {
        #region Fields

        private SolmetorInSight mInSight;

        #endregion

        public ActiveCellsDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This dialog will handle the exit code.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Changes are applied only when the dialog closes with OK. Cancel and other exits
            // discard them.
            if (DialogResult == DialogResult.OK)
            {
                ctlActiveCells.OnOK();
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Closes the dialog when the sensor goes offline, because nothing could be sent to it on
        /// OK.
        /// </summary>
        void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            if (e.State == SolmetorInSightState.Offline)
            {
                Close();
            }
        }

        private void ActiveCellsDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, Resources.InSightDisplay.ActiveCellsLimitDialogHelpTopic);
        }

        /// <summary>
        /// Gets or sets the Active Cells setting for this dialog.
        /// <param>
        /// This allows for the state to be saved.
        /// If the dialog is opened with this value set, then the dialog
        /// will set itself to display this setting.
        /// </param>
        /// </summary>
        public string Settings
        {
            get { return ctlActiveCells.Settings; }
            set { ctlActiveCells.Settings = value; }
        }

        /// <summary>
        /// Gets or sets the InSight object to be displayed.
        /// Throws a <code>SolmetorNetworkException</code> if the active cell
        /// settings cannot be read from the InSight.
        /// </summary>
        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set
            {
                // Detaches from the previous sensor so its state changes no longer close this
                // dialog.
                if (mInSight != null)
                {
                    mInSight.StateChanged -= mInSight_StateChanged;
                }

                mInSight = value;
                // The designer creates ctlActiveCells in InitializeComponent, so this guard
                // matters only if InSight is assigned before that runs.
                if (ctlActiveCells != null)
                {
                    ctlActiveCells.InSight = mInSight;
                }

                if (mInSight != null)
                {
                    mInSight.StateChanged += mInSight_StateChanged;
                    
                    try
                    {
                        // Reads the "limit min max" string from the sensor. Assigning it fills the
                        // slider, and invalid data raises SolmetorNetworkException.
                        var tempSettings = mInSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse("GetSystemConfig(\"ActiveCellLimit\")");
                        ctlActiveCells.Settings = tempSettings;
                    }
                    catch (SolmetorNetworkException)
                    {
                        // Rethrows so the caller knows the settings could not be read. The
                        // StateChanged handler has already been attached by this point.
                        throw;
                    }
                }

                this.UpdatePermissionsFromInSight(value);
            }
        }

        /// <summary>
        /// Handles enabling controls based on user permissions.
        /// </summary>
        /// <param name="inSightUser">The user logged in to nSight.</param>
        /// <param name="explorerUser">Processor's logged in user (same as inSightUser if running an nSight processor.)</param>
        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            // Lets users without configuration rights view the value while keeping them from
            // confirming a change.
            pnlOkCancel.OkEnabled = inSightUser.HasModifyPermission("IS.CFG");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing InSight here unhooks the StateChanged handler so the sensor stops
                // referencing this dialog.
                InSight = null;

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
