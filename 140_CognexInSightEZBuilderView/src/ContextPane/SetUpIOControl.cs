namespace Cognex.InSight.EZBuilderView.ContextPane
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;

    using Cognex.Controls;
    using Cognex.InSight.Controls;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.Controls.Internal;
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.EZBuilderView;
    using Cognex.InSight.Sensor;
    using Cognex.InSight.UserAccess;
    using Cognex.Explorer;
    using Cognex.InSight.EZBuilderView.UserAccess;

    /// <summary>
    /// The SetUp IO tool allows the user to configure discrete I/O for the sensor that are used to communicate using various communications protocols. 
    /// It communicates with the device using a semantic model view.
    /// </summary>
    public partial class SetUpIOControl : UserControl, IEasyBuilderStateControl, IDiscreteSettingsModelView, IUndoIOChangesControl, IFenvavelPermissionBasedUsingEasyBuilder
    {

        #region Constructor, Destructor, and Private Members
        
        private bool mIsDisposed = false;
        private IEasyBuilderStateControl mInnerStateControl;
        private IDiscreteSettingsModelView mInnerSettingsModelView;
        private IUndoIOChangesControl mInnerUndoIOChanges;
        private EasyBuilderSystem mEZSystem;

        /// <summary>
        /// Constructor that initializes components and sets default values
        /// </summary>
        public SetUpIOControl()
        {
            // SetInterfaceValues must run after InitializeComponent, because ctrlSetupIO is only
            // created there; before that the inner references would be null.
            InitializeComponent();
            SetInterfaceValues();
            ctrlSetupIO.Owner = this;
            // When the configure dialog returns a new module, the handler pushes it through
            // Settings so both child controls receive the same object.
            ioModuleCtrl.ConfigureModuleClicked += ioModuleCtrl_ConfigureModuleClicked;
            ioModuleCtrl.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Sets the interface pointer values for all of the delegated methods in the class by casting
        /// from this object
        /// </summary>
        private void SetInterfaceValues()
        {
            // ctrlSetupIO implements all three inner interfaces, so most interface members of this
            // control forward to that one child.
            mInnerStateControl = ctrlSetupIO;
            mInnerSettingsModelView = ctrlSetupIO;
            mInnerUndoIOChanges = ctrlSetupIO;
        }

        /// <summary>
        /// Sets the EasyBuilderSystem for the SetupIO control and initializes it's values with
        /// the inclusion of device information
        /// </summary>
        private void SetEasyBuilderSystem(EasyBuilderSystem value)
        {
            // Detach from the previous system first so a replaced or disposed system no longer
            // raises events into this control.
            if (mEZSystem != null)
            {
                // The module control is cleared as well, so it holds no sensor from the old
                // system.
                ioModuleCtrl.InSight = null;
                mEZSystem.InSightChanged -= mEZSystem_InSightChanged;
                mEZSystem.InSightLiveAcquisitionChanged -= mEZSystem_InSightLiveAcquisitionChanged;
            }

            mEZSystem = value;
            // The inner control receives the system even when it is null, which keeps both
            // controls pointing at the same system.
            mInnerStateControl.EZSystem = mEZSystem;

            if (mEZSystem != null)
            {
                ioModuleCtrl.InSight = mEZSystem.InSight;
                mEZSystem.InSightChanged += mEZSystem_InSightChanged;
                mEZSystem.InSightLiveAcquisitionChanged += mEZSystem_InSightLiveAcquisitionChanged;
            }
            // Permissions are refreshed on every assignment, including null, so the check box
            // state always follows the current system.
            this.UpdatePermissionFromEasyBuilderSystem(mEZSystem);
        }

        /// <summary>
        /// The destructor handles unmanaged resources, along with this classes' own deterministic clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do the cleanup only once.
            if (!mIsDisposed)
            {
                if (disposing)
                {
                    // Setting the system to null unhooks the event handlers, so the system no
                    // longer holds a reference to this disposed control.
                    SetEasyBuilderSystem(null);
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                mIsDisposed = true;
                GC.SuppressFinalize(this);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Finalizer to clean up anything the Dispose( bool ) or constructor did not clean up correctly.
        /// </summary>
        ~SetUpIOControl()
        {
            // Called with false from the finalizer, so only the non-managed part runs and the
            // event handlers are left alone.
            Dispose(false);
        }

        #endregion // Constructor, Destructor, and Private Members

        #region Public Properties

        /// <summary>
        /// Sets the settings object to the underlying control
        /// </summary>
        /// <remarks>
        /// The settings to update in the control. This object will be updated with any changes made in the control.
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorSettings Settings
        {
            get
            {
                return (ctrlSetupIO.Settings);
            }
            set
            {
                // Both child controls get the same settings object; changes made in either one
                // land in that one object.
                ctrlSetupIO.Settings = value;

                ioModuleCtrl.Settings = value;
            }
        }

        #endregion // Public Properties

        #region IEasyBuilderStateControl Members
        /// <summary>
        /// Gets or sets the easy builder system. This must be set.
        /// </summary>
        /// <remarks>
        /// Passes the system on to the inner I/O control, hooks the system's events
        /// and updates the permissions of this control.
        /// </remarks>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        EasyBuilderSystem IEasyBuilderStateControl.EZSystem
        {
            get
            {
                return (mEZSystem);
            }
            set
            {
                SetEasyBuilderSystem(value);
            }
        }

        /// <summary>
        /// Gets or sets the explorer object
        /// </summary>
        /// <remarks>
        /// The gets and sets the explorer to an inner explorer.
        /// </remarks>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ISolmetorExplorer IEasyBuilderStateControl.Explorer
        {
            get
            {
                return (mInnerStateControl.Explorer);
            }
            set
            {
                mInnerStateControl.Explorer = value;
            }
        }

        /// <summary>
        /// Gets or sets the filmstrip control used for draging and dropping images
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        FilmstripControl IEasyBuilderStateControl.FilmstripControl
        {
            get
            {
                return (mInnerStateControl.FilmstripControl);
            }
            set
            {
                mInnerStateControl.FilmstripControl = value;
            }
        }

        /// <summary>
        /// View is visible
        /// </summary>
        /// <remarks>
        /// When activated, the control is disabled if the EZSystem or its InSight is null,
        /// or if there is a problem communicating with the in-sight.
        /// </remarks>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        bool IEasyBuilderStateControl.Active
        {
            get
            {
                return (mInnerStateControl.Active);
            }
            set
            {
                // The inner control is activated first; the enable state below is applied only
                // when it reports itself active.
                mInnerStateControl.Active = value;

                if (mInnerStateControl.Active)
                {
                    try
                    {
                        // With no system or no sensor there is nothing to edit, so the whole
                        // control is disabled and the rest is skipped.
                        if ((mEZSystem == null) || (mEZSystem.InSight == null))
                        {
                            base.Enabled = false;
                            return;
                        }

                        // The module control is synced again from the inner control, since the
                        // inner settings may have been replaced while inactive.
                        ioModuleCtrl.Settings = ctrlSetupIO.Settings;
                        base.Enabled = true;
                        // I/O editing is locked during live acquisition; the check box follows the
                        // same rule, and the live-acquisition handler repeats it on every change.
                        ctrlSetupIO.Enabled = (mEZSystem.InSightLiveAcquisition == false);
                        this.UpdatePermissionFromEasyBuilderSystem(mEZSystem);
                    }
                    catch (SolmetorNotConnectedException)
                    {
                        base.Enabled = false;
                    }
                    catch (SolmetorInSightLockedException)
                    {
                        base.Enabled = false;
                    }
                    catch (SolmetorNetworkException)
                    {
                        base.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Forces the commit to be complete
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        bool IEasyBuilderStateControl.Commit
        {
            get
            {
                return (mInnerStateControl.Commit);
            }
            set
            {
                mInnerStateControl.Commit = value;
            }
        }

        /// <summary>
        /// The selected tool for the easy builder interface.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        EasyBuilderTool IEasyBuilderStateControl.SelectedTool
        {
            get
            {
                return (mInnerStateControl.SelectedTool);
            }
            set
            {
                mInnerStateControl.SelectedTool = value;
            }
        }

        /// <summary>
        /// Fired when the selected tool is changed
        /// </summary>
        event EventHandler IEasyBuilderStateControl.SelectedToolChanged
        {
            add
            {
                mInnerStateControl.SelectedToolChanged += value;
            }
            remove
            {
                mInnerStateControl.SelectedToolChanged -= value;
            }
        }

        /// <summary>
        /// Fired when the tool is changed
        /// </summary>
        event EventHandler IEasyBuilderStateControl.ToolChanged
        {
            add
            {
                mInnerStateControl.ToolChanged += value;
            }
            remove
            {
                mInnerStateControl.ToolChanged -= value;
            }
        }

        /// <summary>
        /// Indicates if the tool selected only has graphics elements associated with it.
        /// i.e. Geometry-only tools
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        bool IEasyBuilderStateControl.SelectedToolGraphicsOnly
        {
            get
            {
                return (mInnerStateControl.SelectedToolGraphicsOnly);
            }
            set
            {
                mInnerStateControl.SelectedToolGraphicsOnly = value;
            }
        }

        /// <summary>
        /// Indicates if the controls should show immediate feedback or update on change
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        bool IEasyBuilderStateControl.ShowImmediateFeedback
        {
            get
            {
                return (mInnerStateControl.ShowImmediateFeedback);
            }
            set
            {
                mInnerStateControl.ShowImmediateFeedback = value;
            }
        }

        /// <summary>
        /// The <see cref="SolmetorAction"/> used to edit the tool.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SolmetorAction IEasyBuilderStateControl.EditToolAction
        {
            get
            {
                return (mInnerStateControl.EditToolAction);
            }
            set
            {
                mInnerStateControl.EditToolAction = value;
            }
        }

        /// <summary>
        /// Indicates if the easy builder interface does show results
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        bool IEasyBuilderStateControl.ResultsEnabled
        {
            get
            {
                return (mInnerStateControl.ResultsEnabled);
            }
        }

        /// <summary>
        /// Fired when the mode changes
        /// </summary>
        event EasyBuilderModeChange IEasyBuilderStateControl.ModeChanged
        {
            add
            {
                mInnerStateControl.ModeChanged += value;
            }
            remove
            {
                mInnerStateControl.ModeChanged -= value;
            }
        }

        /// <summary>
        /// Fires the ModeChanged event
        /// </summary>
        void IEasyBuilderStateControl.FireModeChanged(Cognex.InSight.EZBuilderView.ContextPane.EasyBuilderMode mode)
        {
            mInnerStateControl.FireModeChanged(mode);
        }

        /// <summary>
        /// The dynamic help topic of the control
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        string IEasyBuilderStateControl.DynamicHelpTopic
        {
            get
            {
                return (mInnerStateControl.DynamicHelpTopic);
            }
            set
            {
                mInnerStateControl.DynamicHelpTopic = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the control is visible
        /// </summary>
        bool IEasyBuilderStateControl.Visible
        {
            get
            {
                return (this.Visible);
            }
            set
            {
                this.Visible = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the control is enabled
        /// </summary>
        bool IEasyBuilderStateControl.Enabled
        {
            get
            {
                return (this.Enabled);
            }
            set
            {
                this.Enabled = value;
            }
        }

        #endregion IEasyBuilderStateControl Members

        #region IUndoIOChangesControl Members
        /// <summary>
        /// Initializes the Undo state and variables to keep track of all initial values of I/O settings.
        /// </summary>
        void IUndoIOChangesControl.Init()
        {
            mInnerUndoIOChanges.Init();
        }
        #endregion IUndoIOChangesControl Members

        #region IFenvavelPermissionBasedUsingEasyBuilder Members
        /// <summary>
        /// Updates the permissions for this control when the connected InSight changes
        /// </summary>
        /// <param name="sender">The <see cref="EasyBuilderSystem"/> whose InSight changed.</param>
        /// <param name="notUsed">Not used.</param>
        void IFenvavelPermissionBasedUsingEasyBuilder.UpdatePermissionsOnInsightChange(object sender, EventArgs notUsed)
        {
            this.UpdatePermissionFromEasyBuilderSystem(sender as EasyBuilderSystem);
        }

        /// <summary>
        /// Updates the user permissions for the IS.CFG permissions in this control
        /// </summary>
        /// <param name="inSightUser">The <see cref="ISolmetorConnectedUser"/> using the sensor.</param>
        /// <param name="explorerUser">The <see cref="ISolmetorConnectedUser"/> using the explorer (may be null).</param>
        /// <remarks>
        /// The de-energize outputs check box is enabled only if the sensor user has modify permission for "IS.CFG".
        /// </remarks>
        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            // The check box depends on the sensor user's IS.CFG modify right and stays locked
            // during live acquisition; the explorer user is ignored.
            chkDeEnergizeOutputsWhileOffline.Enabled = inSightUser.HasModifyPermission("IS.CFG")
                && ((mEZSystem == null) || (mEZSystem.InSightLiveAcquisition == false));
        }
        #endregion IFenvavelPermissionBasedUsingEasyBuilder Members
        
        #region IDiscreteSettingsModelView Members
        /// <summary>
        /// Gets or sets whether or not outputs are de-energized while offline
        /// </summary>
        bool IDiscreteSettingsModelView.DeEnergizeOutputsWhileOffline
        {
            get
            {
                return (chkDeEnergizeOutputsWhileOffline.Checked);
            }
            set
            {
                // The handler is detached while the value is set from code, so loading a stored
                // value does not mark the settings as dirty; only user clicks do.
                chkDeEnergizeOutputsWhileOffline.CheckedChanged -= chkDeEnergizeOutputsWhileOffline_CheckedChanged;
                chkDeEnergizeOutputsWhileOffline.Checked = value;
                chkDeEnergizeOutputsWhileOffline.CheckedChanged += chkDeEnergizeOutputsWhileOffline_CheckedChanged;
            }
        }

        /// <summary>
        /// Enables or Disables the check box associated with de-energizing outputs while offline
        /// </summary>
        bool IDiscreteSettingsModelView.DeEnergizeOutputsWhileOfflineEnabled
        {
            set
            {
                chkDeEnergizeOutputsWhileOffline.Enabled = value;
            }
        }

        /// <summary>
        /// This method is inherited from the interface <see cref="IDiscreteSettingsModelView"/>.
        /// </summary>
        void IDiscreteSettingsModelView.Initialize()
        {
            mInnerSettingsModelView.Initialize();
        }
        #endregion IDiscreteSettingsModelView Members

        #region Private Events

        /// <summary>
        /// Enables or disables the I/O controls depending on live acquisition
        /// </summary>
        private void mEZSystem_InSightLiveAcquisitionChanged(object sender, EventArgs eventArgs)
        {
            if (mEZSystem != null)
            {
                // Both controls are unlocked again when live acquisition stops, keeping the same
                // rule as activation.
                ctrlSetupIO.Enabled = (mEZSystem.InSightLiveAcquisition == false);
                this.UpdatePermissionFromEasyBuilderSystem(mEZSystem);
            }
        }

        /// <summary>
        /// Passes the new InSight to the IO Module control and updates the permissions
        /// </summary>
        private void mEZSystem_InSightChanged(object sender, EventArgs e)
        {
            if (mEZSystem != null)
            {
                // The module control always shows the current sensor, and permissions are checked
                // again against it.
                ioModuleCtrl.InSight = mEZSystem.InSight;
            }

            this.UpdatePermissionFromEasyBuilderSystem(mEZSystem);
        }

        /// <summary>
        /// Marks the IO tab as having dirty settings
        /// </summary>
        private void chkDeEnergizeOutputsWhileOffline_CheckedChanged(object sender, EventArgs e)
        {
            // The check box value is not held in ctrlSetupIO, so the dirty flag has to be raised
            // by hand here.
            ctrlSetupIO.UpdateDirtyFlag(true);
        }

        /// <summary>
        /// Sets the IO Module to a new module if one is chosen in the "Configure Dialog"
        /// </summary>
        private void ioModuleCtrl_ConfigureModuleClicked(object sender, SolmetorIoConfigureModuleEventArgs e)
        {
            // A null subject means no module was chosen, and the current settings are kept.
            if (e.Subject != null)
            {
                this.Settings = e.Subject;
            }
        }
        #endregion
    }
}
