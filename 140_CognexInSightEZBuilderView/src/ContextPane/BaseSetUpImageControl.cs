/*
 * Hosts the image setup pane of an EasyBuilder view. When made active it builds one edit control
 * per acquisition cell, plus region and light-settings buttons, lays them out and wires their
 * value-changed events; when deactivated it disposes them and may push one undo step. EZSystem is
 * the entry point: its setter binds the display and InSight objects, whose state and
 * live-acquisition events all feed UpdateAcqEnabled, which enables or disables the whole control.
 * Region buttons swap the edit panel for the OK/Cancel panel through OkCancelVisible until the
 * region edit completes. The mDirty flag, set by any value change or accepted region edit, decides
 * whether the undo snapshot taken on activation is committed.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Cognex.Explorer;
using Cognex.Explorer.InSight;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Extensions;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Analysis;
using Cognex.InSight.Net;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Cognex.InSight.EZBuilderView.Controls;
using SolmetorButtonControl = Cognex.InSight.EZBuilderView.Controls.SolmetorButtonControl;
using SolmetorCheckBoxControl = Cognex.InSight.EZBuilderView.Controls.SolmetorCheckBoxControl;
using SolmetorComboBoxControl = Cognex.InSight.EZBuilderView.Controls.SolmetorComboBoxControl;
using SolmetorEditControlBase = Cognex.InSight.EZBuilderView.Controls.SolmetorEditControlBase;
using SolmetorEditFloatControl = Cognex.InSight.EZBuilderView.Controls.SolmetorEditFloatControl;
using SolmetorEditIntControl = Cognex.InSight.EZBuilderView.Controls.SolmetorEditIntControl;
using SolmetorEditStringControl = Cognex.InSight.EZBuilderView.Controls.SolmetorEditStringControl;
using Cognex.InSight.EZBuilderView.Resources;

#endregion

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// Besides hosting the controls, the class answers the EasyBuilder state, undo, permission,
    /// layout and acquisition-view interfaces; several display-tool members below are inert
    /// placeholders that return null or ignore what they are given.
    /// </summary>
    public class BaseSetUpImageControl : 
        UserControl, 
        IEasyBuilderStateControl, 
        IDisposable, 
        IUndoSetupImageChangesControl, 
        IFenvavelPermissionBased,
        IHaveLayoutConstraints,
        IAcquisitionParametersView
    {
        /// <summary>
        /// Built by GetEditControls each time Active becomes true and disposed with the other
        /// children when Active becomes false, so it is null before the first activation and refers
        /// to a disposed panel after a deactivation.
        /// </summary>
        private EasyBuilderPanel mEditPanel;

        /// <summary>
        /// Starts as true so controls are editable before UpdatePermissions has ever run; it holds
        /// the modify right for the edit-job permission.
        /// </summary>
        private bool mHasPermissions = true;
        /// <summary>
        /// When true, edit controls and region buttons are enabled even without the modify right;
        /// UpdateAcqEnabled and the light-settings button do not consult it.
        /// </summary>
        private bool mIsFenvavelMode;

        private SolmetorCellLocation mExposureLinePeriodConflictLocation = SolmetorCellLocation.Invalid;

        /// <summary>
        /// Created with this control as its IAcquisitionParametersView; UpdateAcqEnabled calls into
        /// it only when the pane ends up enabled.
        /// </summary>
        private AcquisitionParametersController mController;

        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.ErrorProvider errorProvider;
        /// <summary>
        /// Holds the instructions and OK/Cancel buttons for region editing; deactivation removes it
        /// from Controls without disposing it, so it outlives many activations and is disposed only
        /// in Dispose.
        /// </summary>
        private EditRegionControl pnlOkCancel;

        /// <summary>
        /// The controller is created after InitializeComponent so that the view it is given already
        /// has its designer children, including pnlOkCancel.
        /// </summary>
        public BaseSetUpImageControl()
        {
            this.InitializeComponent();
            this.mController = new AcquisitionParametersController( this );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( BaseSetUpImageControl ) );
            this.errorProvider = new Cognex.InSight.Controls.UI.ErrorProvider( this.components );
            this.pnlOkCancel = new EditRegionControl();
            ( ( System.ComponentModel.ISupportInitialize )( this.errorProvider ) ).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.Display = null;
            resources.ApplyResources( this.pnlOkCancel, "pnlOkCancel" );
            this.pnlOkCancel.Name = "pnlOkCancel";
            // 
            // BaseSetUpImageControl
            // 
            this.Controls.Add( this.pnlOkCancel );
            this.Name = "BaseSetUpImageControl";
            resources.ApplyResources( this, "$this" );
            ( ( System.ComponentModel.ISupportInitialize )( this.errorProvider ) ).EndInit();
            this.ResumeLayout( false );
        }

        /// <summary>
        /// Guards Dispose(bool) so managed cleanup and the SuppressFinalize call happen at most
        /// once, even when Dispose is called repeatedly.
        /// </summary>
        private bool disposed;

        #region IDispose

        /// <style>alwaysWrap</style>
        /// <summary>
        /// Releases the unmanaged resources used by the UserControl and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; 
        /// false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // Clearing EZSystem first runs its setter, which unhooks the system, display and
                // InSight events and writes null into pnlOkCancel's EasyBuilderSystem and Display;
                // that has to happen before pnlOkCancel is disposed just below.
                if (disposing)
                {
                    // Release the managed resources you added in this derived class here.
                    this.EZSystem = null;
                    // Deactivation only removes the OK/Cancel panel, so it is disposed here.
                    this.pnlOkCancel.Dispose();

                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
                }

                // The flag is set whether or not disposing is true, so a later explicit Dispose
                // after the finalizer path will skip the managed block.
                this.disposed = true;
                GC.SuppressFinalize(this);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Finalizer
        /// </summary>
        /// <style>alwaysWrap</style>
        ~BaseSetUpImageControl()
        {
            // Runs the unmanaged-only path (disposing false), so none of the managed members are
            // touched from the finalizer thread.
            Dispose(false);
        }

        #endregion

        #region Edit region

        /// <summary>
        /// Gets or sets a value indicating whether or not to display the OkCancel panel.
        /// </summary>
        /// <value><c>true</c> if [ok cancel visible]; otherwise, <c>false</c>.</value>
        /// <style>alwaysBreak</style>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool OkCancelVisible
        {
            // Reports pnlOkCancel.Visible, which in WinForms is also false whenever any ancestor
            // is hidden, not only when this setter last wrote false.
            get
            {
                return this.pnlOkCancel.Visible;
            }

            set
            {
                // Requires mEditPanel and mEasyBuilderSystem with its Display to be set, i.e. the
                // control must have been activated; the edit panel and the OK/Cancel panel are
                // always shown opposite each other.
                this.mEditPanel.Visible = !value;

                // The inverse of value is passed, so display edit changes are suppressed exactly
                // while the OK/Cancel panel is hidden and released while a region edit is in
                // progress.
                this.mEasyBuilderSystem.Display.Edit.SuppressChanges( !value );
                this.pnlOkCancel.Visible = value;

                // Deactivation clears Controls, which detaches pnlOkCancel, so the panel is put
                // back here the first time it is shown again.
                if( this.pnlOkCancel.Visible && pnlOkCancel.Parent == null )
                {
                    this.Controls.Add( this.pnlOkCancel );
                }

                // Z-order keeps the visible panel on top of the docked edit panel, which fills the
                // whole client area.
                if( this.pnlOkCancel.Visible )
                {
                    this.pnlOkCancel.BringToFront();
                }
                else
                {
                    // Sent to the back when hidden so it cannot cover the edit panel if it is
                    // still laid out in the same space.
                    this.pnlOkCancel.SendToBack();
                }
                //enable disable whitebalance button depend upon edit mode

                this.UpdateAcqEnabled();
            }
        }

        /// <summary>
        /// Recomputes whether the whole pane is enabled from the InSight state, the display state,
        /// the OK/Cancel panel and the modify permission, then refreshes the controller and the
        /// white balance button.
        /// </summary>
        private void UpdateAcqEnabled()
        {
            // Stays false when the system, its InSight or its Display is missing, so an unbound
            // control is always disabled.
            bool enabled = false;

            if( this.mEasyBuilderSystem != null &&
                this.mEasyBuilderSystem.InSight != null &&
                this.mEasyBuilderSystem.Display != null )
            {
                // Example: InSight Online, display in some other state, OK/Cancel visible and
                // permission granted gives true; the same with OK/Cancel hidden gives false.
                // FENVAVEL mode is not part of this test.
                enabled = this.mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online &&
                        ( this.mEasyBuilderSystem.Display.State == SolmetorDisplayState.Online || this.OkCancelVisible ) &&
                            this.mHasPermissions;
            }

            // Goes through AcquisitionControlsEnabled, which sets Enabled on this whole
            // UserControl and therefore on every child at once.
            this.AcquisitionControlsEnabled = enabled;

            if( enabled )
            {
                // Skipped when disabled, so the controller is only asked to refine enablement
                // while the pane itself is usable.
                this.mController.UpdateAcqEnabled();
            }

            // Called on every path, so a live-acquisition change always reaches the white balance
            // button even when the pane is disabled.
            this.UpdateWhiteBalanceButton();
        }

        /// <summary>
        /// Gives the controller the cell edit controls of the current edit panel; before the first
        /// activation it yields an empty sequence instead of failing.
        /// </summary>
        IEnumerable<ICellEditControl> IAcquisitionParametersView.GetEditControls()
        {
			if( this.mEditPanel == null )
			{
				return new ICellEditControl[] { };
			}
            // OfType drops buttons, labels and anything else in the panel that is not an
            // ICellEditControl.
            return this.mEditPanel.EditControls.OfType<ICellEditControl>();
        }

        /// <summary>
        /// Explicit implementations forward straight to the Control properties, so setting them
        /// through the interface has the same side effects, such as OnVisibleChanged.
        /// </summary>
        bool IEasyBuilderStateControl.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        bool IEasyBuilderStateControl.Enabled
        {
            get{ return this.Enabled; }
            set{ this.Enabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the acquisition controls are enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if [acquisition controls enabled]; otherwise, <c>false</c>.
        /// </value>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool AcquisitionControlsEnabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                // Shares storage with Enabled; there is no separate flag, so enabling the
                // acquisition controls also enables pnlOkCancel and the edit panel.
                this.Enabled = value;
            }
        }

        /// <summary>
        /// Read throughout without null checks in Active, the click handlers and GetEditControls,
        /// so those paths assume EZSystem has been assigned.
        /// </summary>
        private EasyBuilderSystem mEasyBuilderSystem;

        /// <summary>
        /// This sets the EasyBuilderSystem object for this control to use 
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public EasyBuilderSystem EZSystem
        {
            get
            {
                return this.mEasyBuilderSystem;
            }
            set
            {
                // Tears down the old binding first: the display and InSight setters unhook their
                // own events, and the system events are removed here, so rebinding the same system
                // does not subscribe twice.
                if( this.mEasyBuilderSystem != null )
                {
                    this.Display = null;
                    this.mEasyBuilderSystem.ResultsChanged -= mEasyBuilderSystem_ResultsChanged;
                    this.mEasyBuilderSystem.InSightChanged -= mEasyBuilderSystem_InSightChanged;
                    // Setting InSight to null also runs UpdateAcqEnabled and
                    // UpdatePermissionsFromInSight with null.
                    this.InSight = null;
                }

                this.mEasyBuilderSystem = value;
                // The OK/Cancel panel is kept pointing at the same system as this control,
                // including null during Dispose.
                this.pnlOkCancel.EasyBuilderSystem = value;

                if( this.mEasyBuilderSystem != null )
                {
                    // Display is bound before InSight so that when the InSight setter runs
                    // UpdateAcqEnabled the display is already in place for the state test.
                    this.Display = this.mEasyBuilderSystem.Display;
                    this.mEasyBuilderSystem.ResultsChanged += mEasyBuilderSystem_ResultsChanged;
                    this.mEasyBuilderSystem.InSightChanged += mEasyBuilderSystem_InSightChanged;
                    this.InSight = this.mEasyBuilderSystem.InSight;
                }
            }
        }

        private SolmetorInSightDisplay mDisplay;

        /// <summary>
        /// Keeps pnlOkCancel on the same display and moves the StateChanged subscription from the
        /// old display to the new one.
        /// </summary>
        private SolmetorInSightDisplay Display
        {
            get
            {
                return this.mDisplay;
            }
            set
            {
                if( this.mDisplay != null )
                {
                    this.mDisplay.StateChanged -= Display_StateChanged;
                }

                this.mDisplay = value;
                // Written even when value is null, so the OK/Cancel panel never keeps a reference
                // to a display this control has dropped.
                this.pnlOkCancel.Display = value;

                if( this.mDisplay != null )
                {
                    this.mDisplay.StateChanged += Display_StateChanged;
                }
            }
        }

        /// <summary>
        /// Displays the state changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /// <style>alwaysBreak</style>
        private void Display_StateChanged( object sender, EventArgs e )
        {
            // A display state change can flip the Online condition in UpdateAcqEnabled, so the
            // enabled state is recomputed.
            UpdateAcqEnabled();
        }

        /// <summary>
        /// Follows the system when its InSight object is replaced, so the state and
        /// live-acquisition handlers move to the new instance.
        /// </summary>
        private void mEasyBuilderSystem_InSightChanged( object sender, EventArgs e )
        {
            if( this.mEasyBuilderSystem != null )
            {
                this.InSight = this.mEasyBuilderSystem.InSight;
            }
        }

        private SolmetorInSight mInSight;

        /// <summary>
        /// Swaps the StateChanged and LiveAcquisitionChanged handlers to the new instance, then
        /// recomputes enablement and permissions for it; null is allowed and only unhooks.
        /// </summary>
        private SolmetorInSight InSight
        {
            get
            {
                return this.mInSight;
            }
            set
            {
                if( this.mInSight != null )
                {
                    this.mInSight.StateChanged -= mInSight_StateChanged;
                    this.mInSight.LiveAcquisitionChanged -= mInSight_LiveAcquisitionChanged;
                }

                this.mInSight = value;

                if( this.mInSight != null )
                {
                    this.mInSight.StateChanged += mInSight_StateChanged;
                    this.mInSight.LiveAcquisitionChanged += mInSight_LiveAcquisitionChanged;
                }

                // Runs on every assignment, including null, so disconnecting leaves the pane
                // disabled.
                this.UpdateAcqEnabled();

                this.UpdatePermissionsFromInSight( value );
            }
        }

        /// <summary>
        /// InSights the state changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Cognex.InSight.SolmetorStateChangedEventArgs"/> instance containing the event data.</param>
        /// <style>alwaysBreak</style>
        private void mInSight_StateChanged( object sender, SolmetorStateChangedEventArgs e )
        {
            // Going Online or offline changes the first condition of UpdateAcqEnabled.
            UpdateAcqEnabled();
        }

        /// <summary>
        /// InSights the live acquisition changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /// <style>alwaysBreak</style>
        private void mInSight_LiveAcquisitionChanged( object sender, EventArgs e )
        {
            // UpdateAcqEnabled also refreshes the white balance button, which is forced off while
            // live acquisition runs.
            UpdateAcqEnabled();
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.VisibleChanged" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
        /// <style>alwaysBreak</style>
        protected override void OnVisibleChanged( EventArgs e )
        {
            base.OnVisibleChanged( e );
            // Reuses the results handler with null arguments so the error text is refreshed
            // whenever the control becomes visible, not only when results change.
            mEasyBuilderSystem_ResultsChanged( null, null );
        }

        /// <summary>
        /// Copies the acquisition's exposure/line-period error string onto both the exposure and
        /// line period controls; nothing happens while the control is hidden or unbound.
        /// </summary>
        private void mEasyBuilderSystem_ResultsChanged( object sender, EventArgs e )
        {
            if( this.Visible )
            {
                if( this.EZSystem != null )
                {
                    // Passed through as string.Empty when the system has no Acquisition.
                    String helpString = string.Empty;

                    if( this.mEasyBuilderSystem.Acquisition != null )
                    {
                        helpString = this.mEasyBuilderSystem.Acquisition.ExposureLinePeriodErrorString;
                    }

                    // The two controls are only set by GetEditControls, so before activation, or
                    // when those cells are not in the list, no error is attached.
                    if( this.mExposureControl != null )
                    {
                        this.errorProvider.SetError( this.mExposureControl, helpString );
                    }
                    if( this.mLinePeriodControl != null )
                    {
                        this.errorProvider.SetError( this.mLinePeriodControl, helpString );
                    }
                }
            }
        }

        /// <summary>
        /// Backing flag for Active; activation builds controls and deactivation tears them down,
        /// and the setter ignores repeated writes of the same value.
        /// </summary>
        private bool mActive;

        /// <summary>
        /// Gets or sets a value indicating whether or not to show the acq setup controls.
        /// </summary>
        /// <value><c>true</c> if active; otherwise, <c>false</c>.</value>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool Active
        {
            get
            {
                return this.mActive;
            }
            set
            {
                // Without this early return, writing true twice would build a second edit panel
                // and subscribe every handler again.
                if( this.mActive == value )
                {
                    return;
                }
                this.mActive = value;

                // Activation path; it dereferences mEasyBuilderSystem.InSight, so EZSystem must be
                // set with an InSight before Active becomes true.
                if( this.mActive )
                {
                    // Starts a fresh editing session: only changes made from here on decide
                    // whether an undo step is pushed on deactivation.
                    this.mDirty = false;
                    // A first estimate of enablement; the OkCancelVisible assignment below runs
                    // UpdateAcqEnabled and can overwrite it.
                    this.Enabled = this.mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online;

                    // Without an Acquisition there are no cells to edit, so the control is hidden
                    // instead of built.
                    if( this.mEasyBuilderSystem.Acquisition != null )
                    {
                        this.Visible = true;
                        var softOnline = mEasyBuilderSystem.InSight.SoftOnline;
                        var lockNode = mEasyBuilderSystem.InSight.GetInternalIsp().IsNodeLocked;

                        // The undo snapshot is only taken when the InSight is not soft online, its
                        // node is not locked and undo is enabled; otherwise mUndo stays null and
                        // deactivation commits nothing.
                        if( !softOnline && !lockNode && this.UndoEnabled )
                        {
                            this.mUndo = new UndoSetupImageChanges( mEasyBuilderSystem.InSight, this );
                        }

                        // Besides building the panel, GetEditControls assigns the exposure, light,
                        // region button and white balance fields that the subscriptions below
                        // depend on, so it must run first.
                        this.mEditPanel = this.GetEditControls();
                        // Fixed location and current size are given before docking, then Fill
                        // makes the panel track the control's client area.
                        mEditPanel.Location = new Point(0,0);
                        mEditPanel.Size = new Size(this.Width, this.Height);
                        mEditPanel.Dock = DockStyle.Fill;
                        // Layout is suspended while the panel is added so its children are
                        // positioned in one pass.
                        SuspendLayout();
                        this.mEditPanel.AddToParent( this );
                        ResumeLayout();
                        // Shows the edit panel, hides the OK/Cancel panel and releases suppressed
                        // display changes; this also runs UpdateAcqEnabled for the freshly built
                        // controls.
                        this.OkCancelVisible = false;

                        // These subscriptions pair one-to-one with the removals in the
                        // deactivation branch; each is guarded because a field stays null when the
                        // matching cell or button was not built.
                        if( this.mExposureControl != null )
                        {
                            this.mExposureControl.InSightValueChanged += Control_InSightValueChanged;
                        }
                        if( this.mLightControlModeControl != null )
                        {
                            this.mLightControlModeControl.InSightValueChanged += Control_InSightValueChanged;
                        }
                        if( this.mLightIntensityControl != null )
                        {
                            this.mLightIntensityControl.InSightValueChanged += Control_InSightValueChanged;
                        }
                        if( this.mWhiteBalanceRegionButton != null )
                        {
                            this.mWhiteBalanceRegionButton.Click += mWhiteBalanceRegionButton_Click;
                        }
                        if( this.mExposureRegionButton != null )
                        {
                            this.mExposureRegionButton.Click += mExposureRegionButton_Click;
                        }
                        if( this.mFocusMetricRegionButton != null )
                        {
                            this.mFocusMetricRegionButton.Click += mFocusMetricRegionButton_Click;
                        }
                        if( this.mLightSettingsButton != null )
                        {
                            this.mLightSettingsButton.Click += mLightSettingsButton_Click;
                        }
                    }
                    else
                    {
                        // Nothing is built, but the deactivation path still runs in full later,
                        // over an empty Controls collection.
                        this.Visible = false;
                    }
                }
                else
                {
                    // A region edit may still be open in the display's Custom state; cancelling it
                    // keeps an unfinished region change from surviving deactivation.
                    if( this.mEasyBuilderSystem.Display.State == SolmetorDisplayState.Custom )
                    {
                        this.mEasyBuilderSystem.Display.Edit.CancelChanges.Execute();
                    }

                    // Unhooks exactly what the activation branch hooked, using the same fields, so
                    // the controls being disposed below do not keep this control's handlers.
                    if( this.mExposureControl != null )
                    {
                        this.mExposureControl.InSightValueChanged -= Control_InSightValueChanged;
                    }
                    if( this.mLightControlModeControl != null )
                    {
                        this.mLightControlModeControl.InSightValueChanged -= Control_InSightValueChanged;
                    }
                    if( this.mLightIntensityControl != null )
                    {
                        this.mLightIntensityControl.InSightValueChanged -= Control_InSightValueChanged;
                    }
                    if( this.mWhiteBalanceRegionButton != null )
                    {
                        this.mWhiteBalanceRegionButton.Click -= mWhiteBalanceRegionButton_Click;
                    }
                    if( this.mExposureRegionButton != null )
                    {
                        this.mExposureRegionButton.Click -= mExposureRegionButton_Click;
                    }
                    if ( this.mFocusMetricRegionButton != null )
                    {
                        this.mFocusMetricRegionButton.Click -= mFocusMetricRegionButton_Click;
                    }
                    if ( this.mLightSettingsButton != null )
                    {
                        this.mLightSettingsButton.Click -= mLightSettingsButton_Click;
                    }

                    //Set Focus back to the display before we take those controls away.
                    if( this.ContainsFocus )
                    {
                        // Focus is moved to the display first because disposing the focused child
                        // would otherwise leave focus on a control that no longer exists.
                        this.mEasyBuilderSystem.Display.Focus();
                    }

                    // Every child except the OK/Cancel panel is disposed, including the edit panel,
                    // so the next activation has to rebuild them; the OK/Cancel panel is only removed.
                    foreach( Control child in this.Controls.Cast<Control>().ToArray() )
                    {
                        // ToArray takes a snapshot, since disposing a child removes it from
                        // Controls while the loop is running.
                        if( child != null && child != this.pnlOkCancel )
                        {
                            child.Dispose();
                        }
                    }

                    // Also detaches pnlOkCancel without disposing it; OkCancelVisible adds it back
                    // when a region edit is next started.
                    this.Controls.Clear();

                    try
                    {
                        // Live acquisition is switched off on the way out; any failure is only
                        // written to the debug output so the teardown continues.
                        this.mEasyBuilderSystem.Display.Edit.LiveAcquire.Activated = false;
                    }
                    catch( Exception ex )
                    {
                        Debug.WriteLine( ex.ToString() );
                    }

                    // The undo step is committed only when Commit is true, the InSight exists and
                    // is Online, and a snapshot was taken on activation.
                    if( Commit &&
                        this.mEasyBuilderSystem.InSight != null &&
                        this.mUndo != null &&
                        ( this.mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online ) )
                    {
                        try
                        {
                            // Example: a session with no value changes and only cancelled region
                            // edits leaves mDirty false, so no undo step is added.
                            if( this.mDirty )
                            {
                                // SaveState records the state after editing, and the snapshot is
                                // then handed to the InSight's undo handler as one step.
                                this.mUndo.SaveState();
                                this.mEasyBuilderSystem.InSight.GetInternalIsp().UndoHandler.AddUndo( this.mUndo );
                            }
                        }
                        catch( SolmetorNotConnectedException )
                        {
                        }
                    }
                    // The snapshot is dropped whether or not it was committed, so each activation
                    // starts with its own.
                    this.mUndo = null;
                }
            }
        }

        /// <summary>
        /// Defaults to true; setting it false makes the next deactivation discard the session's
        /// undo step instead of adding it.
        /// </summary>
        private bool mCommit = true;

        /// <summary>
        /// Gets or sets a value indicating whether [commit].
        /// </summary>
        /// <value><c>true</c> if [commit]; otherwise, <c>false</c>.</value>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool Commit
        {
            get
            {
                return mCommit;
            }
            set
            {
                mCommit = value;
            }
        }

        /// <summary>
        /// Runs the display's line scan settings command, and only when that command is currently
        /// enabled.
        /// </summary>
        private void mEncoderSetupButton_Click( object sender, EventArgs e )
        {
            if( this.mEasyBuilderSystem.Display.Edit.EditLineScanSettings.Enabled )
            {
                this.mEasyBuilderSystem.Display.Edit.EditLineScanSettings.Execute();
            }
        }

        /// <summary>
        /// Subscribed on activation when a light settings button was built; it runs the display's
        /// light settings command only when that command is enabled.
        /// </summary>
        private void mLightSettingsButton_Click( object sender, EventArgs e )
        {
            if( this.mEasyBuilderSystem.Display.Edit.EditLightSettings.Enabled )
            {
                this.mEasyBuilderSystem.Display.Edit.EditLightSettings.Execute();
            }
        }

        /// <summary>
        /// Shows the instructions, swaps in the OK/Cancel panel, then starts editing the region
        /// cell; EditRegionCompleted is called back when the user finishes.
        /// </summary>
        private void StartEditRegion( string instructionsText, SolmetorCellLocation regionLocation )
        {
            this.pnlOkCancel.InstructionsText = instructionsText;
            // Must come before StartEditRegion so the panel is visible and its display edit
            // changes are no longer suppressed when editing begins.
            this.OkCancelVisible = true;
            this.pnlOkCancel.StartEditRegion( regionLocation, EditRegionCompleted );
        }

        /// <summary>
        /// Called by the OK/Cancel panel with whether the region edit was accepted.
        /// </summary>
        private void EditRegionCompleted( Boolean accepted )
        {
            // Or-assignment: an accepted edit marks the session dirty, and a cancelled one never
            // clears dirtiness from earlier changes; dirty true then cancel stays true.
            this.mDirty |= accepted;
            // Returns to the edit panel and recomputes enablement.
            this.OkCancelVisible = false;
        }

        /// <summary>
        /// Does nothing unless the acquisition has a valid focus region cell.
        /// </summary>
        private void mFocusMetricRegionButton_Click( object sender, EventArgs e )
        {
            if( this.mEasyBuilderSystem.Acquisition != null )
            {
                if( this.mEasyBuilderSystem.Acquisition.FocusRegionLocation.IsValid )
                {
                    this.StartEditRegion( EZBuilderView.Resources.EZBuilderView.PositionRegionToMeasure,
                        this.mEasyBuilderSystem.Acquisition.FocusRegionLocation );
                }
            }
        }

        private void mExposureRegionButton_Click( object sender, EventArgs e )
        {
            if( this.mEasyBuilderSystem.Acquisition != null )
            {
                if( this.mEasyBuilderSystem.Acquisition.ExposureRegionLocation.IsValid )
                {
                    // The exposure region is only edited when the acquisition also has a valid
                    // auto-exposure mode cell; either location being invalid makes the click do
                    // nothing.
                    if( this.mEasyBuilderSystem.Acquisition.AutoExposureModeLocation.IsValid )
                    {
                        this.StartEditRegion( EZBuilderView.Resources.EZBuilderView.SelectAutoExposureRegion,
                            this.mEasyBuilderSystem.Acquisition.ExposureRegionLocation );
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same instructions text as the focus region, but edits the white balance region
        /// cell.
        /// </summary>
        private void mWhiteBalanceRegionButton_Click( object sender, EventArgs e )
        {
            if( this.mEasyBuilderSystem.Acquisition != null )
            {
                if( this.mEasyBuilderSystem.Acquisition.WhiteBalanceRegionLocation.IsValid )
                {
                    this.StartEditRegion( EZBuilderView.Resources.EZBuilderView.PositionRegionToMeasure,
                        this.mEasyBuilderSystem.Acquisition.WhiteBalanceRegionLocation );
                }
            }
        }

        #endregion

        #region controls

        /// <summary>
        /// Layout values used by the static AddControls helpers: labels start 4 px from the left
        /// and are 148 px wide, so controls placed at 152 begin where the labels end.
        /// </summary>
        private const int ControlTop = 4;
        private const int LabelLeft = 4;
        private const int ControlYOffset = 2;
        private const int ControlHeight = 21;
        private const int ControlWidth = 100;
        private const int LabelWidth = 148;

        /// <summary>
        /// Read-only view of mDirty, which is set by any edit control value change or accepted
        /// region edit during the current activation.
        /// </summary>
        internal bool Dirty
        {
            get
            {
                return mDirty;
            }
        }

        /// <summary>
        /// Checked only when Active becomes true; changing it mid-session does not create or drop
        /// the current snapshot.
        /// </summary>
        internal bool UndoEnabled
        {
            get
            {
                return mUndoEnabled;
            }
            set
            {
                mUndoEnabled = value;
            }
        }

        private bool mUndoEnabled = true;

        /// <summary>
        /// The setter applies the new value to the white balance button right away.
        /// </summary>
        internal bool AllowWhiteBalance
        {
            get
            {
                return mAllowWhiteBalance;
            }
            set
            {
                mAllowWhiteBalance = value;
                UpdateWhiteBalanceButton();
            }
        }

        private bool mAllowWhiteBalance = true;

        /// <summary>
        /// Assigned by GetEditControls when the cell or button for each role is built; each stays
        /// null when that role does not appear.
        /// </summary>
        private SolmetorEditControlBase mExposureControl;
        private SolmetorEditControlBase mLightControlModeControl;
        private SolmetorEditControlBase mLightIntensityControl;
        private SolmetorEditControlBase mLinePeriodControl;
        private SolmetorEditControlBase mFocusPositionControl;
        private EasyBuilderButton mWhiteBalanceRegionButton;
        private EasyBuilderButton mExposureRegionButton;
        private EasyBuilderButton mFocusMetricRegionButton;
        private EasyBuilderButton mLightSettingsButton;
        private SolmetorEditControlBase mWhiteBalanceButton;

        /// <summary>
        /// Forces the white balance cell control off when white balance is not allowed or live
        /// acquisition is running; a null InSight counts as not live.
        /// </summary>
        private void UpdateWhiteBalanceButton()
        {
            if( this.mWhiteBalanceButton != null )
            {
                // Do not allow whitebalance during LiveAcquisition
                bool isLive = this.mInSight != null ? this.mInSight.LiveAcquisition : false;

                this.mWhiteBalanceButton.ForceDisabled = !this.mAllowWhiteBalance || isLive;
            }
        }

        /// <summary>
        /// Takes a new image after exposure, light or window mode changes; it is skipped on Client
        /// host types, and any failure is ignored.
        /// </summary>
        private void Control_InSightValueChanged( object sender, EventArgs e )
        {
            if( this.mEasyBuilderSystem.InSight != null )
            {
                try
                {
                    SolmetorHostType systemType = this.mEasyBuilderSystem.InSight.Sensor.SystemType;
                    // Client host types get no manual acquire.
                    if( systemType != SolmetorHostType.Client )
                    {
                        // ManualAcquire is passed false.
                        this.mEasyBuilderSystem.InSight.ManualAcquire( false );
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Decides whether the auto-exposure mode and exposure region cells are offered; it returns
        /// false only when there is no system or when a host sensor exists and reports no support.
        /// </summary>
        private bool GetIsAutoExposureSupported()
        {
            bool autoExposureIsSupported = false;
            if( this.mEasyBuilderSystem != null )
            {
                SolmetorInSightSensor sensor = this.mEasyBuilderSystem.Device as SolmetorInSightSensor;
                if( sensor != null )
                {
                    SolmetorHostSensor hostSensor = sensor.HostSensor;
                    if (hostSensor != null)
                    {
                        // The two listed subtypes are accepted even if the host sensor does not
                        // report the AutoExposure feature.
                        bool isLegacy = ( ( (int)hostSensor.Subtype == 0x100 ) || ( (int)hostSensor.Subtype == 0x125 ) );
                        autoExposureIsSupported = isLegacy || hostSensor.SupportsFeature( SolmetorSupportedFeatures.AutoExposure );
                    }
                    else
                    {
                        // With a sensor but no host sensor, support is assumed rather than denied.
                        autoExposureIsSupported = true;
                    }
                }
                else
                {
                    // Devices that are not a SolmetorInSightSensor are also assumed to support
                    // auto exposure.
                    autoExposureIsSupported = true;
                }
            }
            return autoExposureIsSupported;
        }

        /// <summary>
        /// Enables the exposure region button only when permission allows, an Acquisition exists,
        /// its auto-exposure mode cell is a list box, that list box's value is not 0 and the cell
        /// is enabled.
        /// </summary>
        private bool CanEditExposureRegion()
        {
            // Permission is granted by either the modify right or FENVAVEL mode.
            if( !this.mHasPermissions && !this.mIsFenvavelMode )
            {
                return false;
            }

            AcquisitionSnippet acquisition = this.mEasyBuilderSystem.Acquisition;
            if( acquisition == null )
            {
                return false;
            }

            SolmetorCellLocation autoExposureModeLocation = acquisition.AutoExposureModeLocation;
            // GetCell with the list box type yields null when the cell is missing or of another
            // type, which ends the check with false.
            if ( this.mEasyBuilderSystem.InSight.GetCell<SolmetorCellListBox>( autoExposureModeLocation ) == null )
            {
                return false;
            }

            // A list box value of 0 disables region editing whatever the cell's enabled state.
            if ( this.mEasyBuilderSystem.InSight.GetCell<SolmetorCellListBox>( autoExposureModeLocation ).Value == 0 )
            {
                return false;
            }

            // The cell's own Enabled flag decides the remaining case.
            return this.mEasyBuilderSystem.InSight.GetCell<SolmetorCellListBox>( autoExposureModeLocation ).Enabled;
        }
        #endregion

        /// <summary>
        /// this method fills the controls list for the current state
        /// </summary>
        public EasyBuilderPanel GetEditControls()
        {
            // The root panel's controls
            List<IEasyBuilderControl> childControls = new List<IEasyBuilderControl>();
            // The root panel's labels
            List<IEasyBuilderControl> childLabels = new List<IEasyBuilderControl>();

            // Populate the local instance of acquisition edit control list
            if( this.mEasyBuilderSystem.Acquisition != null )
            {
                // GetEditControls walks the acquisition's edit locations and builds one label and
                // one control per supported cell, plus region and light-settings buttons; it
                // assigns the role fields as it goes, and with no Acquisition it returns an empty
                // panel.
                SolmetorCellCollection cells = this.mEasyBuilderSystem.InSight.Results.Cells;

                SolmetorCellRange cellRange = this.mEasyBuilderSystem.Acquisition.CellRange;

                bool isColor = this.mEasyBuilderSystem.InSight.Sensor.ProcessorConstants.IsColor;
                // Used below only to decide whether the focus position control may be enabled from
                // a SetFocusPosition expression.
                bool isLegacy = Cognex.InSight.Sensor.SolmetorHostSubtypeExtensions.IsBasedOn7000Series(this.mEasyBuilderSystem.InSight.Sensor.SystemSubtype);
                bool hasLightSettings = this.mEasyBuilderSystem.InSight.Sensor.IsLightSettingsModelSupported;

                // The list is changed in place by the removals below.
                List<SolmetorCellLocation> locations = this.mEasyBuilderSystem.Acquisition.GetEditControls();
                // Auto-exposure mode and exposure region are removed together so the region button
                // can never appear without its mode cell.
                if( !this.GetIsAutoExposureSupported() )
                {
                    locations.Remove( this.mEasyBuilderSystem.Acquisition.AutoExposureModeLocation );
                    locations.Remove( this.mEasyBuilderSystem.Acquisition.ExposureRegionLocation );
                }

                // Each location is handled in list order, and a location whose cell matches none
                // of the types below gets no control or label but can still add a region button.
                foreach( SolmetorCellLocation location in locations )
                {
                    //Find the cell in question
                    SolmetorCell cell = cells[ location ];

                    SolmetorEditControlBase control = null;
                    string labelText = null;

                    //Determine the control necessary for that cell
                    if( cell is SolmetorCellEditFloat )
                    {
                        // The control type follows the cell type; float is tested before int, and
                        // a cell matching none leaves control null.
                        control = new SolmetorEditFloatControl();
                    }
                    else if( cell is SolmetorCellEditInt )
                    {
                        control = new SolmetorEditIntControl();
                    }
                    else if( cell is SolmetorCellListBox )
                    {
                        control = new SolmetorComboBoxControl();
                    }
                    else if( cell is SolmetorCellCheckBox )
                    {
                        control = new SolmetorCheckBoxControl();
                    }
                    else if( cell is SolmetorCellEditString )
                    {
                        control = new SolmetorEditStringControl();
                    }
                    else if( cell is SolmetorCellButton )
                    {
                        control = new SolmetorButtonControl();
                    }

                    //If it is being used, set it up
                    if( control != null )
                    {
                        // Role fields are matched by location, and the first matching role wins,
                        // so a cell is stored in at most one of these fields.
                        if( cell.Location.Equals( this.mEasyBuilderSystem.Acquisition.ExposureTimeLocation ) )
                        {
                            this.mExposureControl = control;
                        }
                        else if( cell.Location.Equals( this.mEasyBuilderSystem.Acquisition.LinePeriodLocation ) )
                        {
                            this.mLinePeriodControl = control;
                        }
                        else if( cell.Location.Equals( this.mEasyBuilderSystem.Acquisition.FocusPositionLocation ) )
                        {
                            this.mFocusPositionControl = control;
                        }
                        else if( cell.Location.Equals( this.mEasyBuilderSystem.Acquisition.LightControlModeLocation ) )
                        {
                            this.mLightControlModeControl = control;
                        }
                        else if( cell.Location.Equals( this.mEasyBuilderSystem.Acquisition.LightIntensityLocation ) )
                        {
                            this.mLightIntensityControl = control;
                        }
                        else if( cell.Location.Equals( this.mEasyBuilderSystem.Acquisition.WhiteBalanceLocation ) )
                        {
                            this.mWhiteBalanceButton = control;
                        }

                        // Changing the auto-exposure mode refreshes results and re-evaluates the
                        // exposure region button through AutoExposure_InSightValueChanged.
                        if( cell.Location.Equals(
                                this.mEasyBuilderSystem.Acquisition.AutoExposureModeLocation ) &&
                            control is SolmetorComboBoxControl )
                        {
                            SolmetorComboBoxControl autoExposureMode = control as SolmetorComboBoxControl;
                            autoExposureMode.InSightValueChanged += AutoExposure_InSightValueChanged;
                        }
                        // A line trigger type change refreshes results and takes a new image.
                        if( cell.Location.Equals(
                                this.mEasyBuilderSystem.Acquisition.LineTriggerTypeLocation ) &&
                            control is SolmetorComboBoxControl )
                        {
                            SolmetorComboBoxControl lineTriggerType = control as SolmetorComboBoxControl;
                            lineTriggerType.InSightValueChanged += LineTriggerType_InSightValueChanged;
                        }

                        // Changing the number of rows or the start row refreshes results and takes
                        // a new image.
                        if( cell.Location.Equals( this.mEasyBuilderSystem.Acquisition.NumberOfRowsLocation ) ||
                            cell.Location.Equals( this.mEasyBuilderSystem.Acquisition.StartRowLocation ) )
                        {
                            control.InSightValueChanged += partialAcquisition_InSightValueChanged;
                        }
                        // Window mode changes take a new image through the same handler activation
                        // hooks to the exposure and light controls.
                        if( cell.Location.Equals( this.mEasyBuilderSystem.Acquisition.WindowModeLocation ) )
                        {
                            control.InSightValueChanged += Control_InSightValueChanged;
                        }

                        // labelText is always null at this point, so the label always comes from
                        // the system's edit cell label.
                        if( labelText == null )
                        {
                            labelText = this.mEasyBuilderSystem.GetEditCellLabel( cell );
                        }

                        EasyBuilderLabel label = EasyBuilderControlFactory.Factory.CreateLabel();
                        label.Text = labelText;
                        childLabels.Add( label );

                        // The Tag keeps the label text so the static AddControls helper can
                        // recover labels from the controls alone.
                        control.Tag = labelText;
                        control.CellLocation = location;
                        control.InSight = this.mEasyBuilderSystem.InSight;
                        // Every built control marks the session dirty on value change, in addition
                        // to any role-specific handler wired above.
                        control.InSightValueChanged +=
                            editControl_InSightValueChanged;
                        childControls.Add( control );
                        // Controls are enabled when the user has modify permission or is in FENVAVEL
                        // mode.
                        control.Enabled = ( ( mHasPermissions || mIsFenvavelMode ) );
                    }

                    // Check to see if this cell should add some buttons to the UI
                    if( this.mEasyBuilderSystem.Acquisition.AutoExposureModeLocation.IsValid && location.Equals( this.mEasyBuilderSystem.Acquisition.AutoExposureModeLocation ) )
                    {
                        // The exposure region button is added right after the auto-exposure mode
                        // control, and only when the exposure region location is valid.
                        if( this.mEasyBuilderSystem.Acquisition.ExposureRegionLocation.IsValid )
                        {
                            this.mExposureRegionButton = EasyBuilderControlFactory.Factory.CreateButton();
                            this.mExposureRegionButton.Text = EZBuilderView.Resources.EZBuilderView.ExposureRegion;
                            // Recomputed later by AutoExposure_InSightValueChanged whenever the
                            // mode changes.
                            this.mExposureRegionButton.Enabled = this.CanEditExposureRegion();
                            childControls.Add( this.mExposureRegionButton );
                            // Each button is paired with a label that has no text, so childLabels
                            // and childControls stay the same length and matched by index.
                            EasyBuilderLabel buttonLabel = EasyBuilderControlFactory.Factory.CreateLabel();
                            childLabels.Add( buttonLabel );
                        }
                    }
                    else if( this.mEasyBuilderSystem.Acquisition.FocusRegionLocation.IsValid && location.Equals( this.mEasyBuilderSystem.Acquisition.FocusRegionLocation ) && this.mEasyBuilderSystem.InSight.Sensor.SystemType != SolmetorHostType.Client )
                    {
                        // The focus and white balance region buttons are skipped on Client host
                        // types.
                        this.mFocusMetricRegionButton = EasyBuilderControlFactory.Factory.CreateButton();
                        this.mFocusMetricRegionButton.Text = EZBuilderView.Resources.EZBuilderView.FocusRegion;
                        // Enabled only when the region cell is enabled and the user has modify
                        // permission or FENVAVEL mode.
                        this.mFocusMetricRegionButton.Enabled = cell.Enabled && ( ( mHasPermissions || mIsFenvavelMode ) );
                        childControls.Add( this.mFocusMetricRegionButton );
                        EasyBuilderLabel buttonLabel = EasyBuilderControlFactory.Factory.CreateLabel();
                        childLabels.Add( buttonLabel );

                        // On these sensors the focus position control may be governed by a
                        // SetFocusPosition expression that depends on it.
                        if( isLegacy)
                        {
                            if( this.mEasyBuilderSystem.Acquisition.FocusPositionLocation.IsValid )
                            {
                                // Stays true when no such expression is found, leaving the focus
                                // position control as it was built.
                                bool setFocusPositionEnabled = true;

                                //Check to enable focus position if using SetFocusPosition() in expression
                                this.mEasyBuilderSystem.Analyzer.Validate();
                                // Validate runs first so the analyzer's reference information is
                                // current before the dependents of the focus position cell are
                                // read.
                                var focusReferenceInfo = this.mEasyBuilderSystem.Analyzer.GetCellReferenceInfo( this.mEasyBuilderSystem.Acquisition.FocusPositionLocation );
                                if (focusReferenceInfo != null)
                                {
                                    foreach( var cr in focusReferenceInfo.Dependents )
                                    {
                                        // Only dependents that are float cells are inspected; any
                                        // other cell type is passed over.
                                        SolmetorCellFloat cellFloat = this.mEasyBuilderSystem.InSight.Results.Cells[cr.CellLocation] as SolmetorCellFloat;
                                        if( cellFloat != null )
                                        {
                                            string expression = cellFloat.GetExpression();
                                            // The ToLower comparison makes the SetFocusPosition
                                            // match case-insensitive; a null expression is
                                            // skipped.
                                            if( expression != null &&
                                                expression.ToLower().StartsWith( "setfocusposition" ) )
                                            {
                                                // Example: the expression's value is -1, so the
                                                // control is disabled even with permission; a value
                                                // of 0 or more keeps it enabled when the region cell
                                                // is enabled and permission allows.
                                                setFocusPositionEnabled = cellFloat.Value >= 0 && ( cell.Enabled && ( mHasPermissions || mIsFenvavelMode ) );

                                                // mFocusPositionControl is assigned earlier in this
                                                // same loop, so only a focus position control
                                                // created before this location, or left from an
                                                // earlier build, is affected.
                                                if( this.mFocusPositionControl == null )
                                                {
                                                    break;
                                                }

                                                this.mFocusPositionControl.Enabled = setFocusPositionEnabled;

                                                // Only the first matching SetFocusPosition dependent
                                                // is considered.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if( this.mEasyBuilderSystem.Acquisition.WhiteBalanceRegionLocation.IsValid && location.Equals( this.mEasyBuilderSystem.Acquisition.WhiteBalanceRegionLocation ) && this.mEasyBuilderSystem.InSight.Sensor.SystemType != SolmetorHostType.Client )
                    {
                        this.mWhiteBalanceRegionButton = EasyBuilderControlFactory.Factory.CreateButton();
                        // Enabled by the same cell-enabled and permission rule as the focus region
                        // button.
                        this.mWhiteBalanceRegionButton.Enabled = cell.Enabled && ( ( mHasPermissions || mIsFenvavelMode ) );
                        this.mWhiteBalanceRegionButton.Text = EZBuilderView.Resources.EZBuilderView.WhiteBalanceRegion;
                        childControls.Add( this.mWhiteBalanceRegionButton );
                        EasyBuilderLabel buttonLabel = EasyBuilderControlFactory.Factory.CreateLabel();
                        childLabels.Add( buttonLabel );
                    }
                }

                // Do we need to add a button to pop up the light settings UI?
                if( hasLightSettings )
                {
                    // The light settings button is appended after all cell controls, once per
                    // build, when the sensor supports the light settings model.
                    this.mLightSettingsButton = EasyBuilderControlFactory.Factory.CreateButton();
                    this.mLightSettingsButton.Text = EZBuilderView.Resources.EZBuilderView.LightSettings;
                    // Only the modify permission enables it; FENVAVEL mode alone does not.
                    this.mLightSettingsButton.Enabled = mHasPermissions;
                    childControls.Add( this.mLightSettingsButton );
                    EasyBuilderLabel buttonLabel = EasyBuilderControlFactory.Factory.CreateLabel();
                    childLabels.Add( buttonLabel );
                }
            }

            // Create new control list
            EasyBuilderPanel newPanel = EasyBuilderControlFactory.Factory.CreatePanel();

            //Deterine the widest button
            var maxButtonWidth = (from b in childControls.OfType<SolmetorButtonControl>()
                         where b.PreferredWidth > b.Width
                         select b.PreferredWidth).DefaultIfEmpty(0).Max(); 

            //Resize attempted for preferred buttons
            if (maxButtonWidth != 0)
            {
                // Example: two button controls with preferred widths 120 and 90 and actual width
                // 100 give a maximum of 120, and the first button's minimum width becomes 120
                // while its minimum height is kept.
                var childButton = childControls.OfType<SolmetorButtonControl>().FirstOrDefault();
                if (childButton != null)
                {
                    childButton.MinimumSize = new Size(maxButtonWidth, childButton.MinimumSize.Height);
                }
            }

            // Labels and controls are handed over as parallel arrays in build order.
            newPanel.AddControls( childLabels.ToArray(), childControls.ToArray() );

            return newPanel;
        }

        /// <summary>
        /// Row range changes affect the acquired image size, so results are refreshed before a new
        /// image is taken; acquire failures are only logged.
        /// </summary>
        private void partialAcquisition_InSightValueChanged( object sender, EventArgs e )
        {
            if( this.mEasyBuilderSystem != null )
            {
                this.mEasyBuilderSystem.UpdateResults();
                try
                {
                    this.mEasyBuilderSystem.InSight.ManualAcquire( false );
                }
                catch( Exception exception )
                {
                    Debug.WriteLine( exception.ToString() );
                }
            }
        }

        /// <summary>
        /// Results are refreshed first so CanEditExposureRegion reads the new auto-exposure mode
        /// value.
        /// </summary>
        private void AutoExposure_InSightValueChanged( object sender, EventArgs e )
        {
            if( this.mEasyBuilderSystem != null )
            {
                this.mEasyBuilderSystem.UpdateResults();
                if ( this.mExposureRegionButton != null )
                {
                    this.mExposureRegionButton.Enabled = this.CanEditExposureRegion();
                }
            }
        }

        /// <summary>
        /// Refreshes results when a system is bound, then always attempts a new image; a failure is
        /// only written to the debug output.
        /// </summary>
        private void LineTriggerType_InSightValueChanged( object sender, EventArgs e )
        {
            if( this.mEasyBuilderSystem != null )
            {
                this.mEasyBuilderSystem.UpdateResults();
            }

            try
            {
                this.mEasyBuilderSystem.InSight.ManualAcquire( false );
            }
            catch( Exception exception )
            {
                Debug.WriteLine( exception.ToString() );
            }
        }

        /// <summary>
        /// Wraps the given controls in a scrollable panel, using each control's string Tag as its
        /// label; a Tag that is not a string gives that row no label.
        /// </summary>
        private static Control AddControls( Control[] children )
        {
            var panel = new Telerik.WinControls.UI.RadScrollablePanel();
            // One entry per child, so the labels array is always the same length as the children
            // array here.
            string[] labels = new string[ children.Length ];

            for( int i = 0; i < children.Length; i++ )
            {
                string tag = children[ i ].Tag as string;

                labels[ i ] = tag;
            }

            // The children are laid out inside the scrollable panel's container, not on the panel
            // itself.
            AddControls( panel.PanelContainer, labels, children );
            panel.Width = 276;

            return panel;
        }

        /// <style>alwaysBreak</style>
        private static void AddControls( Control parent, string[] labels, Control[] children )
        {
            // Rows start at ControlTop and move down by each child's height plus ControlYOffset.
            int top = ControlTop;

            // The row height is DPI-scaled; at a scaled height of 21, rows start at 4, 27 and 50.
            var buttonHeight = Cognex.InSight.Controls.UI.Tools.DpiScaler.ScaleHeight(ControlHeight);

            for( int i = 0; i < children.Length; i++ )
            {
                Control child = children[ i ];
                child.Height = buttonHeight;

                // A check box without text gets a narrow 30 px slot; every other child gets
                // ControlWidth.
                if( child is SolmetorCheckBoxControl && child.Text.Equals( string.Empty ) )
                {
                    child.Width = 30;
                }
                else
                {
                    child.Width = ControlWidth;
                }

                string label = null;

                // Children past the end of labels get no label.
                if( i < labels.Length )
                {
                    label = labels[ i ];
                }
                if( label != null )
                {
                    Cognex.InSight.Controls.UI.Label lbl = new Cognex.InSight.Controls.UI.Label();
                    lbl.Text = label;
                    lbl.Top = top;
                    lbl.Left = LabelLeft;
                    lbl.Height = child.Height;
                    // Labels share the row's top and height so each label lines up with its
                    // control.
                    lbl.Width = LabelWidth;
                    if( child is SolmetorEditControlBase )
                    {
                        var solmetorEditControlBase = child as SolmetorEditControlBase;
                        if( solmetorEditControlBase != null )
                        {
                            // Edit control labels carry the cell location in their Tag.
                            lbl.Tag = solmetorEditControlBase.CellLocation;
                        }
                    }
                    parent.Controls.Add( lbl );
                }
                child.Top = top;
                // 152 equals LabelLeft plus LabelWidth, so controls sit just right of their
                // labels.
                child.Left = 152;

                top += child.Height + ControlYOffset;
            }

            // Labels are added to the parent as they are made; the children are added in one batch
            // after all positions are set.
            parent.Controls.AddRange( children );
        }

        /// <summary>
        /// Any value change from a built edit control marks the session dirty, which lets
        /// deactivation commit the undo step.
        /// </summary>
        private void editControl_InSightValueChanged( object sender, EventArgs e )
        {
            this.mDirty = true;
        }

        #region ISolmetorDynamicHelpProvider Members

        /// <summary>
        /// Only stored; setting SelectedTool does not raise SelectedToolChanged.
        /// </summary>
        private EasyBuilderTool mSelectedTool;

        /// <summary>
        /// Gets or sets the selected tool.
        /// </summary>
        /// <style>alwaysBreak</style>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public EasyBuilderTool SelectedTool
        {
            get
            {
                return mSelectedTool;
            }
            set
            {
                mSelectedTool = value;
            }
        }

        /// <summary>
        /// Event to indicate that the SelectedTool property has changed, typically
        /// indicating that the user has clicked a different tool in the toolbox.
        /// </summary>
        /// <style>alwaysBreak</style>
        public event EventHandler SelectedToolChanged;

        /// <summary>
        /// Raises the SelectedToolChanged event.
        /// </summary>
        /// <style>alwaysBreak</style>
        private void FireSelectedToolChanged()
        {
            // Raised only when at least one handler is attached.
            if( this.SelectedToolChanged != null )
            {
                this.SelectedToolChanged( this, EventArgs.Empty );
            }
        }

        /// <summary>
        /// True if this tool should calculate and display graphics and results,
        /// or false if only graphics should be calculated and displayed.
        /// </summary>
        /// <style>alwaysBreak</style>
        public bool ResultsEnabled
        {
            get
            {
                // False when no system is bound or while the display is in the Custom state used
                // for region editing; it reads Display without a null check.
                return this.mEasyBuilderSystem != null && !( this.mEasyBuilderSystem.Display.State == SolmetorDisplayState.Custom );
            }
        }

        /// <summary>
        /// Event to indicate that the mode has changed.
        /// </summary>
        /// <style>alwaysBreak</style>
        public event EasyBuilderModeChange ModeChanged;

        /// <summary>
        /// Fires the mode changed.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <style>alwaysBreak</style>
        public void FireModeChanged( EasyBuilderMode mode )
        {
            // Passes this control as the sender together with the new mode.
            if( this.ModeChanged != null )
            {
                this.ModeChanged( this, mode );
            }
        }

        /// <summary>
        /// Default help topic until a caller assigns another.
        /// </summary>
        private string mDynamicHelpTopic = "Image_Home.htm";

        /// <summary>
        /// Gets the help topic for this control, defaulting to &quot;Image_Home.htm&quot;.
        /// </summary>
        /// <value><style>alwaysBreak</style></value>
        [Browsable( false )]
        public String DynamicHelpTopic
        {
            get
            {
                return this.mDynamicHelpTopic;
            }
            set
            {
                this.mDynamicHelpTopic = value;
            }
        }

        #endregion
        

        #region ISolmetorDisplayBase Members

        /// <summary>
        /// Gets or sets the Explorer for communication between the display and
        /// Gallery.
        /// </summary>
        public ISolmetorExplorer Explorer
        {
            get
            {
                // Always null, and the setter discards its value.
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// The filmstrip control to use for adding font resources (typically
        /// only tools associated with Results will implement this).
        /// </summary>
        public FilmstripControl FilmstripControl
        {
            get
            {
                // Always null, and the setter discards its value.
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Event to indicate that the selected tool has changed.
        /// </summary>
        /// <style>alwaysBreak</style>
        public event EventHandler ToolChanged
        {
            // Both accessors are empty, so handlers are never stored and the event is never
            // raised.
            add
            {
            }
            remove
            {
            }
        }

        #endregion


        #region ISolmetorDisplayToolBase Members

        /// <summary>
        /// Stored and returned only; nothing in this class reads it.
        /// </summary>
        private bool mSelectedToolGraphicsOnly;

        /// <summary>
        /// True if the parent form should hide the SpreadSheet and Filmstrip
        /// and display the graphics feedback in modal form.
        /// </summary>
        /// <style>alwaysBreak</style>
        public bool SelectedToolGraphicsOnly
        {
            get { return mSelectedToolGraphicsOnly; }
            set
            {
                mSelectedToolGraphicsOnly = value;
            }
        }

        /// <summary>
        /// Stored and returned only; nothing in this class reads it.
        /// </summary>
        private bool mShowImmediateFeedback;

        /// <summary>
        /// Controls whether or not the display will immediately show graphics editing
        /// feedback during drag operations (such as when the operator is moving the
        /// mouse or pressing arrow keys) or only show the feedback at the end of the
        /// operation.
        /// </summary>
        public bool ShowImmediateFeedback
        {
            get
            {
                return this.mShowImmediateFeedback;
            }
            set
            {
                this.mShowImmediateFeedback = value;
            }
        }

        #endregion

        #region ISolmetorEditToolPad Members

        /// <summary>
        /// Gets or sets the EditToolAction to use for intereacting with the display.
        /// </summary>
        public SolmetorAction EditToolAction
        {
            get
            {
                // Always null, and assignments are ignored.
                return null;
            }
            set
            {
            }
        }

        #endregion


        #region IUndoSetupImageChangesControl methods

        /// <summary>
        /// Snapshot taken on activation when undo is allowed, and handed to the InSight undo
        /// handler on deactivation only when the session is dirty.
        /// </summary>
        private UndoSetupImageChanges mUndo;
        /// <summary>
        /// Reset on each activation; set by value changes and accepted region edits.
        /// </summary>
        private bool mDirty;

        /// <summary>
        /// Rebuilds an active pane from scratch by deactivating and reactivating it; nothing
        /// happens when it is not active.
        /// </summary>
        public void Init()
        {
            if( this.Active )
            {
                // Clearing the snapshot first means the deactivation below pushes no undo step for
                // the changes made so far.
                this.mUndo = null;

                this.Active = false;

                // Reactivation takes a new snapshot, resets mDirty and rebuilds all edit controls.
                this.Active = true;
            }
        }

        #endregion

        #region IFenvavelPermissionBased Members

        /// <summary>
        /// Only the connected InSight user is consulted; controls already built keep their enabled
        /// state until they are rebuilt or UpdateAcqEnabled runs again.
        /// </summary>
        public void UpdatePermissions( ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser )
        {
            // Modify permission on the edit-job permission becomes mHasPermissions.
            var newHasModify = inSightUser.HasModifyPermission( "IS.EDITJOB" );
            this.mIsFenvavelMode = inSightUser.FenvavelUser;
            this.mHasPermissions = newHasModify;
        }
        
        #endregion

        #region IHaveLayoutConstraints members

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            // Asks the host layout to autosize buttons in this pane.
            return new LayoutConstraints { ButtonsShouldAutosize = true };
        }
        #endregion
    }
}
