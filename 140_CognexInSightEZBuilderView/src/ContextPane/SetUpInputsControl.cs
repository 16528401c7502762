/*
 * Shows a discrete input setup page that pairs an I/O module display with an inner inputs-setup
 * control, and forwards most view and state members to that inner control. Settings reach both
 * children through Subject, which is assigned in two cases: when the module display reports a
 * configure click, and when Active is set and settings are read from the sensor. The EZSystem
 * setter subscribes to system events. These events keep the module display's sensor reference
 * current and disable the inputs editor while live acquisition runs. Set EZSystem before Active,
 * because activating without a system or sensor disables the whole control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Controls;
using Cognex.InSight.Net;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// Several interface members are inert: Explorer, FilmstripControl and EditToolAction return
    /// null and ignore writes, and ToolChanged drops its handlers.
    /// </summary>
    public class SetUpInputsControl : UserControl, IEasyBuilderStateControl, IDiscreteInputView, IUndoIOChangesControl, ISetUpInputsControl
    {
        /// <summary>
        /// Guards Dispose so that a second call skips the release steps and goes straight to the
        /// base class.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Keeps the system whose events this control subscribed to, so the EZSystem setter can
        /// unsubscribe from it before it is replaced.
        /// </summary>
        private EasyBuilderSystem mEZSystem = null;

        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.GroupBox grpInputs;
        private Cognex.InSight.Controls.UI.GroupBox grpModule;
        private System.Windows.Forms.Panel pnlWorkaround2;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        /// <summary>
        /// Displays the I/O module and raises ConfigureModuleClicked when a module is chosen for
        /// configuration.
        /// </summary>
        private EasyIoModuleDisplayControl ioModuleCtrl;
        /// <summary>
        /// Holds the per-line input editors, and holds most of the state that this control's
        /// members read and write.
        /// </summary>
        private BaseSetUpInputsControl ctrlSetupInputs;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        public SetUpInputsControl()
        {
            // Must run first, because it creates ioModuleCtrl and ctrlSetupInputs, which the
            // following lines use.
            InitializeComponent();

            EasyBuilderColorScheme simple = EasyBuilderControlFactory.SimpleColorScheme;

            this.ioModuleCtrl.ConfigureModuleClicked += new SolmetorIoConfigureModuleEventHandler(ioModuleCtrl_ConfigureModuleClicked);
            // This runs after InitializeComponent, so it overrides the SystemColors.Control back
            // color set there.
            this.ioModuleCtrl.BackColor = System.Drawing.Color.Transparent;
        }

        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // Setting EZSystem to null here detaches this control's handlers from the system,
                // so the system's events no longer hold a reference to this control.
                if (disposing)
                {
                    this.EZSystem = null;

                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
                }

                this.disposed = true;
                GC.SuppressFinalize(this);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Calls Dispose(false), so only the disposed flag and the base dispose run; EZSystem and
        /// components are not touched.
        /// </summary>
        ~SetUpInputsControl()
        {
            this.Dispose(false);
        }

        #region ISetUpInputControl Members
        /// <summary>
        /// The getter reads only from the inner control. The setter writes the same settings object
        /// to both children so they stay in step, and a null value is passed to both.
        /// </summary>
        public SolmetorSettings Subject 
        { 
            get
            {
                return this.ctrlSetupInputs.Subject;
            }
            set
            {
                this.ctrlSetupInputs.Subject = value;
                this.ioModuleCtrl.Settings = value;
            }
        }

        /// <summary>
        /// Explicit interface member, so it is reachable only through an ISetUpInputsControl
        /// reference.
        /// </summary>
        ISetUpOutputsControl ISetUpInputsControl.SetupOutputsControlObject
        {
            get
            {
                return this.ctrlSetupInputs.SetupOutputsControlObject;
            }
            set
            {
                this.ctrlSetupInputs.SetupOutputsControlObject = value;
            }
        }
        #endregion        

        /// <summary>
        /// A click that carries no settings is ignored, and the current Subject stays in place.
        /// </summary>
        void ioModuleCtrl_ConfigureModuleClicked(object sender, SolmetorIoConfigureModuleEventArgs e)
        {
            if (e.Subject != null)
            {
                this.Subject = e.Subject;
            }
        }

        #region IDiscreteInputView Members

        /// <summary>
        /// Each IDiscreteInputView method passes its line index and arguments unchanged to the
        /// inner control, which handles any range checks.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetSignalComboBoxEnable(int inputLineIndex, bool enable)
        {
            this.ctrlSetupInputs.SetSignalComboBoxEnable(inputLineIndex, enable);
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetForcedComboBoxEnable(int inputLineIndex, bool enable)
        {
            this.ctrlSetupInputs.SetForcedComboBoxEnable(inputLineIndex, enable);
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetNameTextboxEnable(int inputLineIndex, bool enable)
        {
            this.ctrlSetupInputs.SetNameTextboxEnable(inputLineIndex, enable);
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetTypeComboBoxEnable(int inputLineIndex, bool enable)
        {
            this.ctrlSetupInputs.SetTypeComboBoxEnable(inputLineIndex, enable);
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetLineNumberLabelEnable(int inputLineIndex, bool enable)
        {
            this.ctrlSetupInputs.SetLineNumberLabelEnable(inputLineIndex, enable);
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetValidInputTypeItems(int inputLineIndex, IEnumerable<DiscreteInputTypeDisplayItem> items)
        {
            this.ctrlSetupInputs.SetValidInputTypeItems(inputLineIndex, items);
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearComboBoxInputTypeLists(int inputLineIndex)
        {
            this.ctrlSetupInputs.ClearComboBoxInputTypeLists(inputLineIndex);
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetValidInputSignalItems(int inputLineIndex, IEnumerable<SolmetorInputSignalDisplayItem> items)
        {
            this.ctrlSetupInputs.SetValidInputSignalItems(inputLineIndex, items);
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetValidForceItems(int inputLineIndex, IEnumerable<DiscreteIOForceDisplayItem> items)
        {
            this.ctrlSetupInputs.SetValidForceItems(inputLineIndex, items);
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearComboBoxSignalTypeLists(int inputLineIndex)
        {
            this.ctrlSetupInputs.ClearComboBoxSignalTypeLists(inputLineIndex);
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearForcedComboBoxLists(int inputLineIndex)
        {
            this.ctrlSetupInputs.ClearForcedComboBoxLists(inputLineIndex);
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetInputLineName(int inputLineIndex, string name)
        {
            this.ctrlSetupInputs.SetInputLineName(inputLineIndex, name);
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearInputLineName(int inputLineIndex)
        {
            this.ctrlSetupInputs.ClearInputLineName(inputLineIndex);
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetInputLineType(int inputLineIndex, DiscreteInputType type, bool ignoreChangeAtInit)
        {
            this.ctrlSetupInputs.SetInputLineType(inputLineIndex, type, ignoreChangeAtInit);
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetInputSignalType(int inputLineIndex, SolmetorInputSignal signal)
        {
            this.ctrlSetupInputs.SetInputSignalType(inputLineIndex, signal);
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetInputLineForceValue(int inputLineIndex, DiscreteIOForce value)
        {
            this.ctrlSetupInputs.SetInputLineForceValue(inputLineIndex, value);
        }
        
        #endregion

        #region ISetUpInputControl Members
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cognex.InSight.Controls.Display.EZBuilder.EasyBuilderSystem EZSystem
        {
            get { return this.ctrlSetupInputs.EZSystem; }
            // Detaches from the old system before storing the new one. Removal works with new
            // delegate instances because delegate equality compares target and method. Assigning
            // the same system twice therefore unsubscribes and then resubscribes, leaving exactly
            // one handler of each kind.
            set
            {
                if (this.mEZSystem != null)
                {
                    ioModuleCtrl.InSight = null;
                    this.mEZSystem.InSightChanged -= new EventHandler(mEZSystem_InSightChanged);
                    this.mEZSystem.InSightLiveAcquisitionChanged -= new EventHandler(this.EZSystem_InSightLiveAcquisitionChanged);
                }
                this.mEZSystem = value;
                this.ctrlSetupInputs.EZSystem = this.mEZSystem;

                if (this.mEZSystem != null)
                {
                    // Syncs the sensor reference once here, because InSightChanged only reports
                    // later changes.
                    ioModuleCtrl.InSight = this.mEZSystem.InSight;
                    this.mEZSystem.InSightChanged += new EventHandler(mEZSystem_InSightChanged);
                    this.mEZSystem.InSightLiveAcquisitionChanged += new EventHandler(this.EZSystem_InSightLiveAcquisitionChanged);
                }
            }
        }

        /// <summary>
        /// When live acquisition starts, the inputs editor is disabled; when it stops, the editor
        /// is enabled again. The module display is not affected.
        /// </summary>
        private void EZSystem_InSightLiveAcquisitionChanged(object sender, EventArgs eventArgs)
        {
            if ((this.EZSystem) != null)
            {
                this.ctrlSetupInputs.Enabled = !this.EZSystem.InSightLiveAcquisition;
            }
        }

        /// <summary>
        /// Keeps the module display pointed at the system's current sensor whenever that sensor
        /// changes.
        /// </summary>
        void mEZSystem_InSightChanged(object sender, System.EventArgs e)
        {
            if (mEZSystem != null)
                ioModuleCtrl.InSight = this.mEZSystem.InSight;
        }

        #endregion

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Active 
        {
            get { return this.ctrlSetupInputs.Active; }
            // The inner control's Active is set first, whatever happens next. Settings are then
            // read again for both true and false. For example, with no system set, the control
            // becomes disabled and returns before anything is read.
            set 
            {
                this.ctrlSetupInputs.Active = value;

                try
                {
                    if (this.mEZSystem == null || this.mEZSystem.InSight == null)
                    {
                        this.Enabled = false;
                        return;
                    }

                    // Reads the sensor's current settings and pushes them through Subject to both
                    // children.
                    this.Subject = this.mEZSystem.InSight.Sensor.GetSettings();
                    this.Enabled = true;
                    // The editor's enabled state is recomputed only on activation; deactivating
                    // leaves ctrlSetupInputs.Enabled as it was.
                    if (value)
                    {
                        ctrlSetupInputs.Enabled = (!this.mEZSystem.InSightLiveAcquisition);
                    }
                }
                catch (SolmetorNotConnectedException)
                {
                    // A not-connected, locked or network failure while reading settings disables
                    // the whole control instead of propagating. Other exception types still
                    // propagate.
                    this.Enabled = false;
                }
                catch (SolmetorInSightLockedException)
                {
                    this.Enabled = false;
                }
                catch (Cognex.InSight.SolmetorNetworkException)
                {
                    this.Enabled = false;
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Commit 
        {
            get { return this.ctrlSetupInputs.Commit; }
            set { this.ctrlSetupInputs.Commit = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderTool SelectedTool 
        {
            get { return this.ctrlSetupInputs.SelectedTool; }
            set { this.ctrlSetupInputs.SelectedTool = value; }
        }

        /// <summary>
        /// Handlers attach directly to the inner control, so the sender they receive is whatever
        /// the inner control passes.
        /// </summary>
        public event EventHandler SelectedToolChanged
        {
            add { this.ctrlSetupInputs.SelectedToolChanged += value; }
            remove { this.ctrlSetupInputs.SelectedToolChanged -= value; }
        }

        public bool ResultsEnabled
        {
            get { return this.ctrlSetupInputs.ResultsEnabled; }
        }

        public event EasyBuilderModeChange ModeChanged
        {
            add { this.ctrlSetupInputs.ModeChanged += value; }
            remove { this.ctrlSetupInputs.ModeChanged -= value; }
        }

        public void FireModeChanged(EasyBuilderMode mode)
        {
            this.ctrlSetupInputs.FireModeChanged(mode);
        }

        /// <summary>
        /// Starts with the same topic the designer code gives the inner control, but it is stored
        /// separately here. Setting this property does not change the inner control's topic.
        /// </summary>
        private string mDynamicHelpTopic = "Inputs_Home.htm";
        [Browsable(false)]
        public string DynamicHelpTopic
        {
            get { return this.mDynamicHelpTopic; }
            set { this.mDynamicHelpTopic = value; }
        }

        public Cognex.Explorer.ISolmetorExplorer Explorer
        {
            get { return null; }
            set { }
        }

        public Cognex.InSight.Controls.Display.Internal.FilmstripControl FilmstripControl
        {
            get { return null; }
            set { }
        }

        public SolmetorAction EditToolAction
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Added handlers are discarded, so subscribers to this event are never called.
        /// </summary>
        public event EventHandler ToolChanged
        {
            add { }
            remove { }
        }

        public bool SelectedToolGraphicsOnly
        {
            get { return this.ctrlSetupInputs.SelectedToolGraphicsOnly; }
            set { this.ctrlSetupInputs.SelectedToolGraphicsOnly = value; }
        }

        public bool ShowImmediateFeedback
        {
            get { return this.ctrlSetupInputs.ShowImmediateFeedback; }
            set { this.ctrlSetupInputs.ShowImmediateFeedback = value; }
        }

        /// <summary>
        /// Forwards initialization to the inner control; the module display is not initialized
        /// here.
        /// </summary>
        public void Init()
        {
            this.ctrlSetupInputs.Init();
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout from resources. The table places the module group in column 0 and the
        /// inputs group in column 1. Layout is suspended during setup and resumed without an
        /// immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetUpInputsControl));
            this.grpInputs = new Cognex.InSight.Controls.UI.GroupBox();
            this.ctrlSetupInputs = new BaseSetUpInputsControl();
            this.grpModule = new Cognex.InSight.Controls.UI.GroupBox();
            this.pnlWorkaround2 = new System.Windows.Forms.Panel();
            this.ioModuleCtrl = new EasyIoModuleDisplayControl();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.grpInputs)).BeginInit();
            this.grpInputs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpModule)).BeginInit();
            this.grpModule.SuspendLayout();
            this.pnlWorkaround2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpInputs
            // 
            this.grpInputs.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpInputs.Controls.Add(this.ctrlSetupInputs);
            resources.ApplyResources(this.grpInputs, "grpInputs");
            this.grpInputs.Name = "grpInputs";
            this.grpInputs.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpInputs.RootElement.Padding")));
            // 
            // ctrlSetupInputs
            // 
            resources.ApplyResources(this.ctrlSetupInputs, "ctrlSetupInputs");
            this.ctrlSetupInputs.DynamicHelpTopic = "Inputs_Home.htm";
            this.ctrlSetupInputs.EditToolAction = null;
            this.ctrlSetupInputs.Explorer = null;
            this.ctrlSetupInputs.FilmstripControl = null;
            this.ctrlSetupInputs.Name = "ctrlSetupInputs";
            this.ctrlSetupInputs.SelectedToolGraphicsOnly = false;
            this.ctrlSetupInputs.ShowImmediateFeedback = false;
            this.ctrlSetupInputs.Subject = null;
            // 
            // grpModule
            // 
            this.grpModule.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpModule.Controls.Add(this.pnlWorkaround2);
            resources.ApplyResources(this.grpModule, "grpModule");
            this.grpModule.Name = "grpModule";
            this.grpModule.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpModule.RootElement.Padding")));
            // 
            // pnlWorkaround2
            // 
            this.pnlWorkaround2.Controls.Add(this.ioModuleCtrl);
            resources.ApplyResources(this.pnlWorkaround2, "pnlWorkaround2");
            this.pnlWorkaround2.Name = "pnlWorkaround2";
            // 
            // ioModuleCtrl
            // 
            this.ioModuleCtrl.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.ioModuleCtrl, "ioModuleCtrl");
            this.ioModuleCtrl.Name = "ioModuleCtrl";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.grpModule, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.grpInputs, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // SetUpInputsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SetUpInputsControl";
            ((System.ComponentModel.ISupportInitialize)(this.grpInputs)).EndInit();
            this.grpInputs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpModule)).EndInit();
            this.grpModule.ResumeLayout(false);
            this.pnlWorkaround2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region IEasyBuilderStateControl Members

        /// <summary>
        /// Explicit interface members that map straight onto the control's own Visible and Enabled
        /// properties.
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

        #endregion
    }
}
