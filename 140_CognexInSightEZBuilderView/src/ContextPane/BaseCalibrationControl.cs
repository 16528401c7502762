/*
 * A Windows Forms control hosts a calibration-method child control and connects it to an
 * EasyBuilder system. Assigning EZSystem moves the InSight-changed subscription and the permission
 * refresh to the new system and passes the system on to the child. Toggling Active does most of
 * the work. Activation sets Enabled from the sensor's online state, clears the dirty flags and may
 * take an undo snapshot of the image settings. Deactivation records that snapshot in the sensor's
 * undo handler when changes were made and Commit allows it, then drops the snapshot.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public class BaseCalibrationControl : UserControl, IEasyBuilderStateControl, IUndoSetupImageChangesControl, IFenvavelPermissionBased
    {
        //---------------------------------------------------------------------
        #region Construction / Destruction
        public BaseCalibrationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The disposed flag makes repeat calls do nothing beyond the base call. Managed members
        /// are released only when disposing is true, so the finalizer path leaves them alone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Assigning null goes through the EZSystem setter, which unsubscribes from
                    // InSightChanged, refreshes permissions with no InSight and hands null to the
                    // child control.
                    EZSystem = null;

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                disposed = true;

                // Once this has run, the finalizer does not call Dispose again.
                System.GC.SuppressFinalize(this);
            }

            base.Dispose(disposing);
        }

        ~BaseCalibrationControl()
        {
            Dispose(false);
        }

        #endregion

        //---------------------------------------------------------------------
        #region Properties and Event Accessors
        //
        internal bool Dirty
        {
            // Reset to false on activation and read on deactivation, together with the child's own
            // flag, to decide whether the undo snapshot is recorded.
            get { return mDirty; }
            set { mDirty = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderSystem EZSystem
        {
            get
            {
                return mEasyBuilderSystem;
            }

            set
            {
                // The outgoing system is unsubscribed first, so it can no longer refresh
                // permissions on this control after the swap.
                if(mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.InSightChanged -= new EventHandler(mEasyBuilderSystem_InSightChanged);
                    IFenvavelPermissionBasedExtensions.UpdatePermissionsFromInSight(this, null);
                }

                mEasyBuilderSystem = value;

                ctlCalibrationMethod.EZSystem = mEasyBuilderSystem;

                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.InSightChanged += new EventHandler(mEasyBuilderSystem_InSightChanged);
                    IFenvavelPermissionBasedExtensions.UpdatePermissionsFromInSight(this, mEasyBuilderSystem.InSight);
                }
            }
        }

        /// <summary>
        /// Keeps permissions in step whenever the system's InSight instance changes.
        /// </summary>
        private void mEasyBuilderSystem_InSightChanged(object sender, EventArgs e)
        {
            if (mEasyBuilderSystem != null)
            {
                IFenvavelPermissionBasedExtensions.UpdatePermissionsFromInSight(this, mEasyBuilderSystem.InSight);
            }
        }
        
        private void Display_StateChanged(object sender, EventArgs e)
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Active
        {
            get
            {
                return mActive;
            }

            // Setting this to true dereferences the system and its InSight without a null check,
            // so EZSystem must be assigned before activation.
            set
            {
                mActive = value;
                ctlCalibrationMethod.Active = value;

                if (mActive == true)
                {
                    // The Enabled state must be set before the undo snapshot below is created, as
                    // the existing comment explains.
                    this.Enabled = (mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online);
                    Dirty = false;
                    ctlCalibrationMethod.Dirty = false;
                    // The method picker is shown only while the system has no calibration.
                    ctlCalibrationMethod.Visible = (mEasyBuilderSystem.Calibration == null);

                    if (mEasyBuilderSystem.Acquisition != null)
                    {
                        Boolean offline = !mEasyBuilderSystem.InSight.SoftOnline;
                        Boolean locked = mEasyBuilderSystem.InSight.GetInternalIsp().IsNodeLocked;

                        // A snapshot is taken only when an acquisition exists, the sensor is not
                        // soft-online, the node is not locked and UndoEnabled is true. Otherwise
                        // mUndo stays null and deactivation records nothing.
                        if (offline && !locked && UndoEnabled)
                        {
                            //  
                            //  The image settings commit is dependent on the
                            //  EasyBuilderSystem state ... we must look at it AFTER
                            //  the view has been enabled/disabled ...
                            //  
                            mUndo = new UndoSetupImageChanges(mEasyBuilderSystem.InSight, this);
                        }
                    }
                }
                else
                {
                    // All four conditions must hold. A null mUndo, for example because no snapshot
                    // was taken on activation, skips the commit entirely.
                    if (Commit == true &&
                        mEasyBuilderSystem != null &&
                        mEasyBuilderSystem.InSight != null &&
                        mUndo != null )
                    {
                        if(mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online)
                        {
                            try
                            {
                                // Nothing is saved when neither this control nor the child reports
                                // a change, so an unchanged visit adds no undo entry.
                                if((Dirty == true) || (ctlCalibrationMethod.Dirty == true))
                                {
                                    mUndo.SaveState();
                                    mEasyBuilderSystem.InSight.GetInternalIsp().UndoHandler.AddUndo(mUndo);
                                }
                            }
                            catch (SolmetorNotConnectedException)
                            {
                                // Connection closed during
                                // deconstruction, not an error
                            }
                        }
                    }

                    // Cleared on every deactivation, so each activation starts with a fresh
                    // snapshot or none.
                    mUndo = null;
                }
            }
            }

        // Accessor for mUndoEnabled
        internal bool UndoEnabled
        {
            // Read only at activation, so changing it while active does not affect a snapshot
            // already taken.
            get { return mUndoEnabled; }
            set { mUndoEnabled = value; }
        }

        // Flag that indicates whether or not image acquisition state information
        // should be committed to the camera when this control is no longer active.
        // Essentially the EasyBuilder applet logic overrides the default behavior
        // of committing acquisition state information to the camera on his behalf.
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Commit
        {
            // Read only on deactivation. Setting it to false skips adding the snapshot to the undo
            // handler.
            get { return mCommit; }
            set { mCommit = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderTool SelectedTool
        {
            get { return mSelectedTool; }
            set { mSelectedTool = value; }
        }

        public event EventHandler SelectedToolChanged;
        private void FireSelectedToolChanged()
        {
            if (SelectedToolChanged != null)
            {
                SelectedToolChanged(this, EventArgs.Empty);
            }
        }

        // so we can properly determine if/how to result an info control
        public bool ResultsEnabled
        {
            get
            {
                // False when no system is assigned or when the display is Live. For example, a
                // Live display gives false even with a system set.
                return ((mEasyBuilderSystem != null) && (mEasyBuilderSystem.Display.State != SolmetorDisplayState.Live));
            }
        }

        // capture mode change events
        public event EasyBuilderModeChange ModeChanged;
        /// <summary>
        /// Raises ModeChanged with the given mode when there are subscribers, and does nothing
        /// otherwise.
        /// </summary>
        public void FireModeChanged(EasyBuilderMode mode)
        {
            if (ModeChanged != null)
            {
                ModeChanged(this, mode);
            }
        }

        [Browsable(false)]
        public string DynamicHelpTopic
        {
            get
            {
                return mDynamicHelpTopic;
            }

            set
            {
                mDynamicHelpTopic = value;
            }
        }

        // for user access
        public Cognex.Explorer.ISolmetorExplorer Explorer
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        // for other user access
        public Cognex.InSight.Controls.Display.Internal.FilmstripControl FilmstripControl
        {
            get
            {
                return null;
            }
            set
            {
            }

        }

        #endregion


        // for other user access
        public SolmetorAction EditToolAction
        {
            get
            {
                return null;
            }
            set
            {
                ;
            }
        }

        public event EventHandler ToolChanged { add { } remove { } }

        // graphics only flag
        public bool SelectedToolGraphicsOnly
        {
            get { return mSelectedToolGraphicsOnly; }
            set { mSelectedToolGraphicsOnly = value;  }
        }

        // set if control should apply changes immediately to solmetor ...
        public bool ShowImmediateFeedback
        {
            get { return mShowImmediateFeedback; }
            set { mShowImmediateFeedback = value; }
        }

        /// <summary>
        /// Clearing mUndo first means the deactivation step skips the commit, so pending changes
        /// are not recorded. Activation then runs again in full. Nothing happens while the control
        /// is inactive.
        /// </summary>
        public void Init()
        {
            if (Active == true)
            {
                mUndo = null;
                Active = false;
                Active = true;
            }
        }

        /// <summary>
        /// Only the InSight user's modify permission for the job-editing key enables the child
        /// control. explorerUser is not consulted, and inSightUser must not be null.
        /// </summary>
        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            bool canEditJobs = inSightUser.HasModifyPermission("IS.EDITJOB");
            ctlCalibrationMethod.Enabled = canEditJobs;
        }

        /// <summary>
        /// Explicit interface members forward to the control's own Visible and Enabled properties.
        /// </summary>
        bool IEasyBuilderStateControl.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        bool IEasyBuilderStateControl.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseCalibrationControl));
            this.errorProvider = new Cognex.InSight.Controls.UI.ErrorProvider(this.components);
            this.ctlCalibrationMethod = new CalibrationMethodControl();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // ctlCalibrationMethod
            // 
            this.ctlCalibrationMethod.CalibrationTypeEnabled = true;
            resources.ApplyResources(this.ctlCalibrationMethod, "ctlCalibrationMethod");
            this.ctlCalibrationMethod.Name = "ctlCalibrationMethod";
            // 
            // BaseCalibrationControl
            // 
            this.Controls.Add(this.ctlCalibrationMethod);
            this.Name = "DRAVEVIOCalibrationControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Data Members

        //---------------------------------------------------------------------
        // Flag to store the dirtyness of this control
        private bool mDirty;
        private bool disposed = false;

        // defaults to allow changes to be committed with default committal ...
        private bool mUndoEnabled = true;
        private bool mCommit = true;

        // easy builder system ...
        private EasyBuilderSystem mEasyBuilderSystem;

        // easy builder state information
        private bool mActive;

        // dynamic help topic to use while control is active
        private string mDynamicHelpTopic = "Image_Home.htm";

        // undo object for capturing acquisition image settings
        private UndoSetupImageChanges mUndo;

        // selected tool
        private EasyBuilderTool mSelectedTool;

        // selected tool graphics only flag
        private bool mSelectedToolGraphicsOnly;

        // show immediate feedback ...
        private bool mShowImmediateFeedback;

        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.ErrorProvider errorProvider;
        /// <summary>
        /// Receives EZSystem and Active from this control. Its Dirty flag is cleared on activation
        /// and checked on deactivation alongside this control's own flag.
        /// </summary>
        private CalibrationMethodControl ctlCalibrationMethod;

        #endregion
    }
}
