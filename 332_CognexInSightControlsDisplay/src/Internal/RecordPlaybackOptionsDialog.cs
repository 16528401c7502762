/*
 * A dialog that shows the record/playback options control above an OK/Cancel panel and connects it
 * to a camera and a display. OK is enabled only while the control reports valid data and the
 * connected users hold modify permission on the protected configuration. DataValidChangedEventSink
 * and UpdatePermissions both recompute that state from the two stored flags. Closing with OK makes
 * the control commit through OnOK, and the close is cancelled if that returns false. The dialog
 * follows the camera's state changes and closes itself when the camera goes offline. Dispose
 * clears InSight, which removes that subscription.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Represents a dialog with user controls to specify record and playback options.
    /// </summary>
    internal partial class RecordPlaybackOptionsDialog : Dialog, IFenvavelPermissionBased
    {
        private SolmetorInSight mInSight;

        /// <summary>
        /// True when a format buffer view type is supplied, which selects the symbolic tag picker
        /// path.
        /// </summary>
        private readonly bool mIsEzBuilder;

        /// <summary>Initializes a new instance of the RecordPlaybackOptionsDialog class.</summary>
        /// <param name="sensorName">sensor name to be included in the dialog title
        /// </param>
        /// <param name="insight">Cognex.InSight.SolmetorInSight object</param>
        /// <param name="display">SolmetorInSightDisplay object
        /// </param>
        public RecordPlaybackOptionsDialog(string sensorName, SolmetorInSight insight, SolmetorInSightDisplay display, Type selectFormatBufferViewType) : this(sensorName,insight,display,selectFormatBufferViewType,RecordPlaybackTabIndex.DontCare)
        {
         
        }

        /// <summary>
        /// Starts true, so until UpdatePermissions runs, the OK state depends only on data
        /// validity.
        /// </summary>
        private bool mHasRequiredFENVAVELPermissions = true;

        /// <summary>
        /// Last validity reported by the options control; starts true until it reports otherwise.
        /// </summary>
        private bool mIsControlDataValid = true;

        public RecordPlaybackOptionsDialog(string sensorName, SolmetorInSight insight, SolmetorInSightDisplay display, Type selectFormatBufferViewType, RecordPlaybackTabIndex viewTab)
        {
            InitializeComponent();

            ctlRecordPlaybackOptions.DataValidChange += DataValidChangedEventSink;
            ctlRecordPlaybackOptions.SelectFormatBufferViewType = selectFormatBufferViewType;
            mIsEzBuilder = selectFormatBufferViewType != null;
            InSight = insight;
            Display = display;
            ctlRecordPlaybackOptions.SensorName = sensorName;
            string sensorNameCaption = "";
            // sensorName must not be null, since Equals is called on it; an empty name leaves the
            // title without a prefix.
            if (!sensorName.Equals(""))
                sensorNameCaption = sensorName + " - ";
            Text = sensorNameCaption + Text;

            // DontCare leaves whatever tab the control already shows.
            if (viewTab != RecordPlaybackTabIndex.DontCare)
            {
                ctlRecordPlaybackOptions.SetCurrentTab(viewTab);
            }

            AutoResizeIfChildRequests = true;
        }

        /// <summary>
        /// Builds only the components; no camera, display or event handlers are connected.
        /// </summary>
        private RecordPlaybackOptionsDialog()
        {
            InitializeComponent();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // A false result cancels the close, so the dialog stays open with the user's
                // edits.
                if (!ctlRecordPlaybackOptions.OnOK())
                    e.Cancel = true;
            }
            
            base.OnClosing(e);
        }


        private void DataValidChangedEventSink(object sender, ControlDataValidEventArgs e)
        {
            mIsControlDataValid = e.ControlDataIsValid;
            pnlOkayCancel.OkEnabled = mIsControlDataValid && mHasRequiredFENVAVELPermissions;
        }

        /// <summary>Gets/sets the InSight camera object for the dialog.</summary>
        public SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }
            set
            {
                // The old camera is unsubscribed before it is replaced, so it can no longer close
                // this dialog when it goes offline.
                if (mInSight != null)
                    mInSight.StateChanged -= mInSight_StateChanged;

                mInSight = value;

                ctlRecordPlaybackOptions.InSight = value;

                if (mInSight != null)
                    mInSight.StateChanged += mInSight_StateChanged;

                // Recomputes permissions for the new camera, which can change whether OK is
                // enabled.
                this.UpdatePermissionsFromInSight(value);
            }
        }

        private void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            // Only the Offline state closes the dialog; other state changes are ignored.
            if (e.State == SolmetorInSightState.Offline)
            {
                this.Close();
            }
        }

        /// <summary>Gets/sets the SolmetorInSightDisplay object for the dialog.</summary>
        public SolmetorInSightDisplay Display
        {
            get
            {
                return ctlRecordPlaybackOptions.Display;
            }
            set
            {
                ctlRecordPlaybackOptions.Display = value;
            }
        }

        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            // Both users need the permission: for example, if the explorer user may modify but the
            // InSight user may not, OK stays disabled.
            mHasRequiredFENVAVELPermissions = explorerUser.HasModifyPermission("ISE.PROTECTEDCFG")
                                         && inSightUser.HasModifyPermission("IS.PROTECTEDCFG");

            pnlOkayCancel.OkEnabled = mIsControlDataValid && mHasRequiredFENVAVELPermissions;

            ctlRecordPlaybackOptions.UpdatePermissions(inSightUser, explorerUser);
        }

        /// <summary>Disposes the dialog.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Assigning null unsubscribes the camera's StateChanged handler before the
                // components are disposed.
                InSight = null;
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void RecordPlaybackOptionsDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, InSightDisplay.RecordPlaybackOptionsDialogHelpTopic);
        }
    }
}
