using System.ComponentModel;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Internal;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;

using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Internal {
    /// <summary>
    /// The Custom View Settings user control, which is hosted inside the Custom View Settings dialog
    /// </summary>
    internal partial class CustomViewSettingsControl : UserControl, ICustomViewSettingsView, IFenvavelPermissionBased, IRequestResize, ITabOrderProvider, IHaveLayoutConstraints {
        #region Member Variables

        /// <summary>
        /// Controller object associated with the Custom View Settings dialog. It
        /// handles all business logic associated with the Custom View Settings 
        /// dialog for the Spreadsheet Display.
        /// </summary>
        private readonly CustomViewSettingsController mController;

        /// <summary>
        /// Instance of the InSight object associated with the Custom View Settings dialog.
        /// </summary>
        private SolmetorInSight mInSight;

        /// <summary>
        /// Instance of the Display object 
        /// </summary>
        private SolmetorInSightDisplay mDisplay;

        /// <summary>
        /// Flag indicating if the dialog is in the process of closing.
        /// </summary>
        private bool closingDialogInProgress;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor. Initializes the dialog controls and create its associated controller.
        /// </summary>
        public CustomViewSettingsControl() {
            this.InitializeComponent();

            // The controller is created only after InitializeComponent. That way every control it
            // can reach through the ICustomViewSettingsView members already exists when it gets
            // this view.
            mController = new CustomViewSettingsController(this);
        }
        #endregion

        #region Public Methods and Properties

        /// <summary>
        /// Called by the owner dialog when user clicks OK. Calls the controller.
        /// </summary>
        public void OnOK() {
            // This guard drops a second OK or Cancel that arrives while the controller is still
            // handling the first. One way that can happen is the message pumping in
            // SwitchCurrentInSightView running click handlers again. The flag is cleared only by
            // the call that set it, once the controller returns.
            if (!closingDialogInProgress) {
                closingDialogInProgress = true;
                try {
                    mController.OnOK();
                } finally {
                    closingDialogInProgress = false;
                }
            }
        }

        /// <summary>
        /// Called by the owner dialog when user clicks Cancel. Calls the controller.
        /// </summary>
        public void OnCancel() {
            // This is the same guard as in OnOK, and it shares one flag with it. OK and Cancel
            // therefore also block each other while either is being handled.
            if (!closingDialogInProgress) {
                closingDialogInProgress = true;
                try {
                    mController.OnCancel();
                } finally {
                    closingDialogInProgress = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets the InSight JobInfo object associated with the dialog. This object
        /// is used by the dialog to get and set information about the current job.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SolmetorJobInfo Subject {
            // This only passes the job through to the controller; the view keeps no copy of it.
            get { return mController.Subject; }
            set { mController.Subject = value; }
        }

        /// <summary>
        /// Gets or sets the SolmetorInSight object associated with the dialog. This object
        /// is used by the dialog to get and set information about the camera.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SolmetorInSight InSight {
            get { return mInSight; }
            set {
                mInSight = value;
                // Assigning the camera also refreshes the permission-based enabled state. A new
                // InSight object therefore takes effect without a separate permission call.
                this.UpdatePermissionsFromInSight(value);
            }
        }

        /// <summary>
        /// Gets or stes the Spreadsheet Sheet display associated with the dialog.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SolmetorInSightDisplay Display {
            get {
                return mDisplay;
            }
            set {
                // The display is kept here for the view's own calls, such as reference cancel and
                // view switching. It is also passed to the controller so that both always refer to
                // the same display.
                mDisplay = value;
                mController.Display = value;
            }
        }

        /// <summary>
        /// Calls the Custom View Display Edit object in order to cancel any pending
        /// user changes made while in reference mode.
        /// </summary>
        public void CancelReferenceModeChanges() {
            if (mDisplay != null) {
                // With no display attached this does nothing, and any pending reference changes
                // are left in place.
                mDisplay.Edit.CancelChanges.Execute();
            }
        }

        internal event EditControlStateChangeEventHandler EditControlStateChange;

        internal virtual void OnEditControlStateChange(EditControlStateEventArgs e) {
            // The delegate is copied to a local first. A subscriber removed between the null check
            // and the call then cannot cause a null dereference.
            EditControlStateChangeEventHandler handler = EditControlStateChange;
            if (handler != null) {
                handler(this, e);
            }
        }

        /// <summary>
        /// Gets or sets the cell range for the dialog. This is set by the controller
        /// at construction time using the spreadsheet control's initial cell range.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SolmetorCellRange InitialCellRange {
            get { return mController.InitialCellRange; }
            // This passes the range straight to the controller, which owns the value.
            set { mController.InitialCellRange = value; }
        }
        #endregion

        #region Event Handlers

        private void btnSelectCells_Click(object sender, System.EventArgs e) {
            mController.OnSelectCellsClick();
        }

        /// <summary>
        /// When user clicks Move / Resize button, calls controller.
        /// </summary>
        private void btnMoveResize_Click(object sender, System.EventArgs e) {
            mController.OnMoveResizeClick();
        }

        /// <summary>
        /// When user clicks Center button, calls controller.
        /// </summary>
        private void btnCenter_Click(object sender, System.EventArgs e) {
            mController.OnCenterClick();
        }

        /// <summary>
        /// When user clicks Size To Fit button, calls controller.
        /// </summary>
        private void btnSizeToFit_Click(object sender, System.EventArgs e) {
            mController.OnSizeToFitClick();
        }

        /// <summary>
        /// When user clicks Reference button, calls controller.
        /// </summary>
        private void btnReference_Click(object sender, System.EventArgs e) {
            mController.OnReferenceClick();
        }

        /// <summary>
        /// When user changes state of Image checkbox, calls controller.
        /// </summary>
        private void chkImage_CheckedChanged(object sender, System.EventArgs e) {
            mController.OnShowImageChanged(chkImage.Checked);
        }

        /// <summary>
        /// When user changes state of Overlay checkbox, calls controller.
        /// </summary>
        private void chkOverlay_CheckedChanged(object sender, System.EventArgs e) {
            mController.OnShowOverlayChanged(chkOverlay.Checked);
        }

        /// <summary>
        /// When user changes state of Graphics checkbox, calls controller.
        /// </summary>
        private void chkGraphics_CheckedChanged(object sender, System.EventArgs e) {
            mController.OnShowGraphicsChanged(chkGraphics.Checked);
        }

        /// <summary>
        /// When user changes state of Refresh Image checkbox, calls controller.
        /// </summary>
        private void chkRefreshConditionally_CheckedChanged(object sender, System.EventArgs e) {
            mController.OnRefreshConditionallyChanged(chkRefreshConditionally.Checked);
        }
        #endregion

        #region ICustomViewSettingsView Methods and Properties

        /// <summary>
        /// Gets or sets the value of DisplayImage checkbox.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool DisplayImage {
            get {
                return chkImage.Checked;
            }
            set {
                chkImage.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of DisplayOverlay checkbox.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool DisplayOverlay {
            get {
                return chkOverlay.Checked;
            }
            set {
                chkOverlay.Checked = value;
            }
        }
        /// <summary>
        /// Gets or sets the value of DisplayGraphics checkbox.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool DisplayGraphics {
            get {
                return chkGraphics.Checked;
            }
            set {
                chkGraphics.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the whether the display elements
        /// control should be enabled or disabled.
        /// </summary>
        public bool DisplayElementsEnabled {
            get {
                return chkImage.Enabled;
            }
            // All three display checkboxes are set together, but the getter reads chkImage alone.
            // They stay in step only while this setter is the one place that enables or disables
            // them.
            set {
                chkImage.Enabled = value;
                chkGraphics.Enabled = value;
                chkOverlay.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of RefreshImage checkbox.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool RefreshConditionally {
            get {
                return chkRefreshConditionally.Checked;
            }
            set {
                chkRefreshConditionally.Checked = value;
            }
        }

        /// <summary>
        /// Sets the text to display in the CurrentRange label.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CurrentRange {
            set {
                lblCurrentRangeValue.Text = value;
            }
        }

        /// <summary>
        /// Sets the text to display in the CurrentOrigin label
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CurrentOrigin {
            set {
                lblXYValue.Text = value;
            }
        }

        /// <summary>
        /// Sets the text to display in the CurrentWidth label
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CurrentWidth {
            set {
                lblWidthValue.Text = value;
            }
        }

        /// <summary>
        /// Sets the text to display in the HeightValue label
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CurrentHeight {
            set {
                lblHeightValue.Text = value;
            }
        }

        /// <summary>
        /// Sets to enable or disable the reference button
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ReferenceEnabled {
            set {
                btnReference.Enabled = value;
            }
        }

        /// <summary>
        /// Sets to enable or disable the custom view settings control
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EntireControlEnabled {
            set {
                // Disabling the whole control also disables every child button and checkbox. Only
                // the false case tells the owner; re-enabling raises no event, so the OK button
                // has to be turned back on through OKEnabled.
                Enabled = value;
                if (!value) {
                    // Control is in reference mode, disable OK button
                    EditControlStateEventArgs e = new EditControlStateEventArgs(EditControlState.ControlInReferenceMode);
                    OnEditControlStateChange(e);
                }
            }
        }

        /// <summary>
        /// Sets to enable or disable the OK button
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool OKEnabled {
            set {
                EditControlStateEventArgs e;
                // Each set raises an event, even when the value is the same as before. The owner
                // dialog decides what to do with the OK button.
                if (value) {
                    e = new EditControlStateEventArgs(EditControlState.OKButtonEnabledState);
                } else {
                    e = new EditControlStateEventArgs(EditControlState.OKButtonDisabledState);
                }
                OnEditControlStateChange(e);
            }
        }

        /// <summary>
        /// Sets the message for the reference status
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ReferenceValue {
            set {
                lblReferenceValue.Text = value;
            }
        }

        /// <summary>
        /// Switches the camera image between normal view and custom view
        /// </summary>
        /// <remarks>
        /// When useCustomView is set to true:
        /// The InSight custom view will start. Execute will also cause the 
        /// current sheet display to show and start displaying custom view images.
        ///
        /// The call then waits for up to 5 seconds for the camera
        /// to enter custom view. If it times out then it simply returns, in which
        /// case the display will show normal view.
        ///
        /// When useCustomView is set to false:
        /// The InSight custom view will stop. ShowCustomView will also cause
        /// the display to show normal view.
        ///
        /// The call then waits for up to 5 seconds for the camera
        /// to exit custom view. If it times out then it simply returns, in which
        /// case the display will show custom view.
        /// </remarks>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SwitchCurrentInSightView(bool useCustomView) {
            // With no display attached the call returns at once, with no switch and no wait.
            if (mDisplay != null) {

                // The request is sent first and the loop below only polls for its result. Nothing
                // is rolled back if the camera never follows it.
                mDisplay.ShowCustomView = useCustomView;

                // Wait up to 5 seconds
                int waitCount = 5 * 1000;
                // The wait is bounded by 5000 passes of one message pump plus a sleep of at least
                // 1 ms, so it lasts at least about 5 seconds if it never breaks out. It can end
                // early in three ways: the camera is no longer connected, the display has lost its
                // connection, or the sheet's IsCustomView matches the requested view. A timeout
                // leaves the view unchanged and raises no error.
                while (waitCount-- > 0) {

                    // Allow messages to be processed
                    Application.DoEvents();

                    // Sleep for 1 Ms
                    System.Threading.Thread.Sleep(1);

                    // Get the InSightTab for this sheet
                    ISolmetorSheet sheet = mDisplay.ResultsInternal.JobInfo.GetSheet(Display.SheetIndex);

                    // Has the InSight entered custom view, or is it no longer reachable?
                    if (!(mInSight.State != SolmetorInSightState.NotConnected && mDisplay.Connected && sheet.IsCustomView != useCustomView)) break;
                }
            }
        }

        /// <summary>
        /// Enable or disable the dialog's UI element based on user permissions.
        /// </summary>
        /// <param name="inSightUser">User as rendered in the InSight, used to determine
        /// which permissions are controlled by the camera versus by the plugin.</param>
        /// <param name="explorerUser">User as rendered in the Explorer environment.</param>
        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser) {
            // Only the IS.EDITJOB modify permission of the InSight user decides this. Without it
            // the whole control, with all its children, is disabled.
            Enabled = inSightUser.HasModifyPermission("IS.EDITJOB");
        }

        #endregion

        #region IRequestResize Members

        Cognex.InSight.Controls.UI.Behavior.ResizeRequest Cognex.InSight.Controls.UI.Behavior.IRequestResize.GetResizeRequest() {
            // The width the dialog asks for is taken from the dimensions table. Its value labels
            // are the part whose text length changes with the range.
            return ResizeRequest.RequestWidthChange(tableLayoutPanel4, false);
        }

        #endregion

        #region ITabOrderProvider Members

        Control[] ITabOrderProvider.GetChildrenInTabOrder(Control parentControl) {
            // The display-element checkboxes and the Reference button come first, in the order
            // listed. The other children keep the default order.
            return TabOrderProvider.DefaultOrder(parentControl).ButReorder(
                    chkImage, chkOverlay, chkGraphics, chkRefreshConditionally, btnReference);
        }

        #endregion

        #region IHaveLayoutConstraints Members

        Cognex.InSight.Controls.UI.Behavior.LayoutConstraints Cognex.InSight.Controls.UI.Behavior.IHaveLayoutConstraints.GetLayoutConstraints() {
            // Buttons grow with their text, with their MinSize set in the designer as the floor.
            return new Cognex.InSight.Controls.UI.Behavior.LayoutConstraints {
                ButtonsShouldAutosize = true,
            };
        }

        #endregion
    }
}
