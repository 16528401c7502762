/*
 * Shows a modal settings dialog for a CogJobManager and hands back an edited copy instead of
 * changing the manager it was given. The constructor loads the controls from the passed manager,
 * keeps a CloneParameters copy, and btnOK_Click writes every control back into that copy, which
 * the caller then reads through jobManager. ShowIOSettings must be called before the dialog is
 * shown, and it removes tab pages so that either the I/O pages or the general pages remain.
 * Language and the three VTMT properties are separate outputs read from the form after it closes.
 * The VTMT radio handlers and UpdateVTMTGUI keep the backing fields and the controls in step in
 * both directions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;
using Cognex.VisionPro;

namespace Cognex.VisionPro.QuickBuild {

    /// <summary>
    /// Summary description for CogJobManagerConfiguration.
    /// </summary>
    public class CogJobManagerConfiguration : System.Windows.Forms.Form {
        // our job manager object, used to communicated to the calling object.
        CogJobManager mJobManager;

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.GroupBox grpOperatingMode;
        private System.Windows.Forms.RadioButton radDependent;
        private System.Windows.Forms.RadioButton radIndependent;
        private System.Windows.Forms.GroupBox grpFailureQueue;
        private System.Windows.Forms.Label lblFailureQueueSize;
        private System.Windows.Forms.NumericUpDown numFailureQueueCapacity;
        private System.Windows.Forms.NumericUpDown numGarbageCollectionInterval;
        private System.Windows.Forms.Label lblGarbageCollectionInterval;
        private System.Windows.Forms.Label lblUserResultQueueSize;
        private System.Windows.Forms.NumericUpDown numUserResultQueueCapacity;
        private System.Windows.Forms.CheckBox chkAccept;
        private System.Windows.Forms.CheckBox chkReject;
        private System.Windows.Forms.CheckBox chkError;
        private System.Windows.Forms.CheckBox chkWarn;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.Label lblFailureLogModeOptions;
        private System.Windows.Forms.Label lblRealtimeQueueSize;
        private System.Windows.Forms.NumericUpDown numRealtimeQueueCapacity;
        private System.Windows.Forms.Label lblGCUnit;
        private GroupBox groupProcessingModel;
        private RadioButton radioBalanced;
        private RadioButton radioShared;
        private System.Windows.Forms.GroupBox grpImageQueueOverflow;
        private RadioButton radImageQueueOverflowNone;
        private TabPage tabPageIOSettings;
        private RadioButton radImageQueueOverflowStopJob;
        private RadioButton radImageQueueOverflowStopQB;
        private Label DiscreteQueueSizeLabel;
        private NumericUpDown numDiscreteQueueCapacity;
        private CheckBox chkClearQueueOnStop;
        private TabPage tabPageTCPIPSetting;
        private GroupBox grpTCPIPErrorSetting;
        private RadioButton radTCPIPErrorStopQB;
        private RadioButton radTCPIPErrorStopJob;
        private RadioButton radTCPIPErrorNone;
        private TabPage tabPageDiscreteSetting;
        private GroupBox grpIOErrorHandle;
        private RadioButton radIOErrorStopQB;
        private RadioButton radIOErrorStopJob;
        private RadioButton radIOErrorNone;
        private CheckBox chkAutoRetry;
        private TabPage tabPageLocalization;
        private Label lblVProLanguage;
        private ComboBox comboBoxLanguage;
        private TabPage tabVisionToolMT;
        private GroupBox grpVisionToolMT;
        private Label lblVTMTNumThreads;
        private NumericUpDown numVTMTThreads;
        /// <summary>
        /// Container created in InitializeComponent that owns toolTip1; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private RadioButton radVTMTUserSpecified;
        private RadioButton radVTMTHardwareDefined;
        private RadioButton radVTMTDisabled;
        /// <summary>
        /// The VTMT backing fields are written both by the public setters and by the radio and
        /// numeric handlers, so after the dialog closes they reflect the user's last choice.
        /// </summary>
        private bool mVTMTEnable;
        private int mVTMTThreadCount;
        private Label lblLanguageHelp;
        
        /// <summary>
        /// Starts at the enum's default value until a caller sets VTMTThreadCountMode or a radio
        /// handler assigns it.
        /// </summary>
        private Cognex.VisionPro.PellaRioToolMultiThreadingThreadCountModeConstants mVTMTThreadCountMode;

        public CogJobManagerConfiguration(bool ToolTips, CogJobManager managerJob) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The check runs after InitializeComponent, so a null manager still builds the
            // controls before the exception leaves the constructor.
            if (managerJob == null) {
                throw new ArgumentNullException(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkArgumentNullException"));
            }

            this.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkCogJobManagerConfiguration");
            // Runs before the fields are loaded because it replaces the designer texts and fills
            // the language list, and ShowToolTips below depends on those controls being ready.
            localizeGUI();
            // clone our manager job so that if the user cancels the returned job is not changed.
            mJobManager = managerJob.CloneParameters();

            // set up fields
            numFailureQueueCapacity.Value = managerJob.FailureQueueCapacity;
            // NumericUpDown.Value throws ArgumentOutOfRangeException when a value falls outside
            // the designer range of 1 to 256. A manager value such as 0 or 300 therefore makes the
            // constructor fail.
            numGarbageCollectionInterval.Value = managerJob.GarbageCollectionInterval;
            numUserResultQueueCapacity.Value = managerJob.UserQueueCapacity;
            // Each box is checked only when its whole flag is present in the mask. For example, a
            // mask of Reject|Error checks chkReject and chkError and leaves Accept and Warn
            // unchecked.
            chkAccept.Checked = (((managerJob.FailureLogModes & CogFailureLogModeConstants.Accept) == CogFailureLogModeConstants.Accept) ? true : false);
            chkReject.Checked = (((managerJob.FailureLogModes & CogFailureLogModeConstants.Reject) == CogFailureLogModeConstants.Reject) ? true : false);
            chkError.Checked = (((managerJob.FailureLogModes & CogFailureLogModeConstants.Error) == CogFailureLogModeConstants.Error) ? true : false);
            chkWarn.Checked = (((managerJob.FailureLogModes & CogFailureLogModeConstants.Warning) == CogFailureLogModeConstants.Warning) ? true : false);
            // If ProcessingModel matches neither constant, both radios stay unchecked, and
            // pressing OK then stores Shared.
            radioBalanced.Checked = (managerJob.OwnedIndependent.ProcessingModel == CogProcessingModelConstants.Balanced) ? true : false;
            radioShared.Checked = (managerJob.OwnedIndependent.ProcessingModel == CogProcessingModelConstants.Shared) ? true : false;
            // When no constant matches, no radio is selected and btnOK_Click's else branch turns
            // that into StopJobManager.
            radImageQueueOverflowNone.Checked = (managerJob.ImageQueueOverflowAction == CogImageQueueOverflowActionConstants.None) ? true : false;
            radImageQueueOverflowStopJob.Checked = (managerJob.ImageQueueOverflowAction == CogImageQueueOverflowActionConstants.StopJob) ? true : false;
            radImageQueueOverflowStopQB.Checked = (managerJob.ImageQueueOverflowAction == CogImageQueueOverflowActionConstants.StopJobManager) ? true : false;
            // The discrete and TCP/IP choices are bits in the same IOErrorAction value. If more
            // than one test in a group returns true, the last assignment that sets true wins,
            // because checking a radio button clears its siblings in the same group box.
            radIOErrorNone.Checked = TestIOErrorAction(CogIOErrorActionConstants.None);
            radIOErrorStopJob.Checked = TestIOErrorAction(CogIOErrorActionConstants.StopJob);
            radIOErrorStopQB.Checked = TestIOErrorAction(CogIOErrorActionConstants.StopJobManager);
            radTCPIPErrorNone.Checked = TestIOErrorAction(CogIOErrorActionConstants.TCPIPErrorIgnore);
            radTCPIPErrorStopJob.Checked = TestIOErrorAction(CogIOErrorActionConstants.TCPIPErrorStopJob);
            radTCPIPErrorStopQB.Checked = TestIOErrorAction(CogIOErrorActionConstants.TCPIPErrorStopJobManager);
            chkAutoRetry.Checked = managerJob.IOClientAutoReconnect;
            chkClearQueueOnStop.Checked = managerJob.IOClearQueueOnStop == CogIOClearQueueOnStop.IO ? true : false;
            // Like the capacities above, this value must lie within 1 to 256 or the Value setter
            // throws.
            numDiscreteQueueCapacity.Value = managerJob.IOQueueCapacity; 

            // Called last so the tips are set on controls that already carry their localized
            // texts.
            ShowToolTips(ToolTips);
        }

        /// <summary>
        /// Tests the clone's IOErrorAction rather than the argument of the constructor. It returns
        /// true only when every bit of error is set, so a value of StopJob|TCPIPErrorIgnore passes
        /// both the StopJob and the TCPIPErrorIgnore tests.
        /// </summary>
        private bool TestIOErrorAction(CogIOErrorActionConstants error) {
            return ((mJobManager.IOErrorAction & error) == error) ? true : false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each VTMT setter calls UpdateVTMTGUI, so the order of assignment matters. If
        /// VTMTThreadCount = 4 is set while VTMTEnable is still false, the numeric box keeps its
        /// old value until VTMTEnable becomes true and the refresh pushes 4.
        /// </summary>
        public bool VTMTEnable {
            get {
                return mVTMTEnable;
            }
            set {
                mVTMTEnable = value;
                UpdateVTMTGUI();
            }
        }

        public int VTMTThreadCount {
            get {
                return mVTMTThreadCount;
            }
            set {
                mVTMTThreadCount = value;
                UpdateVTMTGUI();
            }
        }

        public PellaRioToolMultiThreadingThreadCountModeConstants VTMTThreadCountMode {
            get {
                return mVTMTThreadCountMode;
            }
            set {
                mVTMTThreadCountMode = value;
                UpdateVTMTGUI();
            }
        }

        /// <summary>
        /// Drives the radios from the three fields. Setting a radio's Checked fires its
        /// CheckedChanged handler, which writes the same values back into the fields, so the fields
        /// and controls agree afterwards.
        /// </summary>
        private void UpdateVTMTGUI() {
            // The disabled path returns before the count is applied, so the numeric box keeps
            // whatever value it already held.
            if (!mVTMTEnable) {
                radVTMTDisabled.Checked = true;
                numVTMTThreads.Enabled = false;
                return;
            }
            if (VTMTThreadCountMode == PellaRioToolMultiThreadingThreadCountModeConstants.HardwareDefined) {
                // Only positive counts reach the box, so zero or a negative number leaves it
                // unchanged (initially 1). A count above 256 would make the Value setter throw.
                if (mVTMTThreadCount > 0) {
                    numVTMTThreads.Value = (decimal)mVTMTThreadCount;
                }
                radVTMTHardwareDefined.Checked = true;
                numVTMTThreads.Enabled = false;
                return;
            }
            //UserSpecified
            if (mVTMTThreadCount > 0) {
                // Setting Value here fires numVTMTThreads_ValueChanged, and checking the radio
                // below then reads the same number back through
                // radVTMTUserSpecified_CheckedChanged.
                numVTMTThreads.Value = (decimal)mVTMTThreadCount;
            }
            radVTMTUserSpecified.Checked = true;
            numVTMTThreads.Enabled = true;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogJobManagerConfiguration));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.grpImageQueueOverflow = new System.Windows.Forms.GroupBox();
            this.radImageQueueOverflowStopQB = new System.Windows.Forms.RadioButton();
            this.radImageQueueOverflowStopJob = new System.Windows.Forms.RadioButton();
            this.radImageQueueOverflowNone = new System.Windows.Forms.RadioButton();
            this.groupProcessingModel = new System.Windows.Forms.GroupBox();
            this.radioShared = new System.Windows.Forms.RadioButton();
            this.radioBalanced = new System.Windows.Forms.RadioButton();
            this.lblGCUnit = new System.Windows.Forms.Label();
            this.lblRealtimeQueueSize = new System.Windows.Forms.Label();
            this.numRealtimeQueueCapacity = new System.Windows.Forms.NumericUpDown();
            this.grpFailureQueue = new System.Windows.Forms.GroupBox();
            this.lblFailureLogModeOptions = new System.Windows.Forms.Label();
            this.chkAccept = new System.Windows.Forms.CheckBox();
            this.chkReject = new System.Windows.Forms.CheckBox();
            this.chkError = new System.Windows.Forms.CheckBox();
            this.chkWarn = new System.Windows.Forms.CheckBox();
            this.lblFailureQueueSize = new System.Windows.Forms.Label();
            this.numFailureQueueCapacity = new System.Windows.Forms.NumericUpDown();
            this.numGarbageCollectionInterval = new System.Windows.Forms.NumericUpDown();
            this.lblGarbageCollectionInterval = new System.Windows.Forms.Label();
            this.lblUserResultQueueSize = new System.Windows.Forms.Label();
            this.numUserResultQueueCapacity = new System.Windows.Forms.NumericUpDown();
            this.grpOperatingMode = new System.Windows.Forms.GroupBox();
            this.radDependent = new System.Windows.Forms.RadioButton();
            this.radIndependent = new System.Windows.Forms.RadioButton();
            this.tabPageIOSettings = new System.Windows.Forms.TabPage();
            this.chkClearQueueOnStop = new System.Windows.Forms.CheckBox();
            this.DiscreteQueueSizeLabel = new System.Windows.Forms.Label();
            this.numDiscreteQueueCapacity = new System.Windows.Forms.NumericUpDown();
            this.tabPageDiscreteSetting = new System.Windows.Forms.TabPage();
            this.grpIOErrorHandle = new System.Windows.Forms.GroupBox();
            this.radIOErrorStopQB = new System.Windows.Forms.RadioButton();
            this.radIOErrorStopJob = new System.Windows.Forms.RadioButton();
            this.radIOErrorNone = new System.Windows.Forms.RadioButton();
            this.tabPageTCPIPSetting = new System.Windows.Forms.TabPage();
            this.chkAutoRetry = new System.Windows.Forms.CheckBox();
            this.grpTCPIPErrorSetting = new System.Windows.Forms.GroupBox();
            this.radTCPIPErrorStopQB = new System.Windows.Forms.RadioButton();
            this.radTCPIPErrorStopJob = new System.Windows.Forms.RadioButton();
            this.radTCPIPErrorNone = new System.Windows.Forms.RadioButton();
            this.tabPageLocalization = new System.Windows.Forms.TabPage();
            this.lblVProLanguage = new System.Windows.Forms.Label();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.tabVisionToolMT = new System.Windows.Forms.TabPage();
            this.grpVisionToolMT = new System.Windows.Forms.GroupBox();
            this.radVTMTUserSpecified = new System.Windows.Forms.RadioButton();
            this.radVTMTHardwareDefined = new System.Windows.Forms.RadioButton();
            this.radVTMTDisabled = new System.Windows.Forms.RadioButton();
            this.lblVTMTNumThreads = new System.Windows.Forms.Label();
            this.numVTMTThreads = new System.Windows.Forms.NumericUpDown();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblLanguageHelp = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.grpImageQueueOverflow.SuspendLayout();
            this.groupProcessingModel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRealtimeQueueCapacity)).BeginInit();
            this.grpFailureQueue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFailureQueueCapacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGarbageCollectionInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUserResultQueueCapacity)).BeginInit();
            this.grpOperatingMode.SuspendLayout();
            this.tabPageIOSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDiscreteQueueCapacity)).BeginInit();
            this.tabPageDiscreteSetting.SuspendLayout();
            this.grpIOErrorHandle.SuspendLayout();
            this.tabPageTCPIPSetting.SuspendLayout();
            this.grpTCPIPErrorSetting.SuspendLayout();
            this.tabPageLocalization.SuspendLayout();
            this.tabVisionToolMT.SuspendLayout();
            this.grpVisionToolMT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numVTMTThreads)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.MaximumSize = new System.Drawing.Size(90, 23);
            this.btnCancel.MinimumSize = new System.Drawing.Size(75, 23);
            this.btnCancel.Name = "btnCancel";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageGeneral);
            this.tabControl1.Controls.Add(this.tabPageIOSettings);
            this.tabControl1.Controls.Add(this.tabPageDiscreteSetting);
            this.tabControl1.Controls.Add(this.tabPageTCPIPSetting);
            this.tabControl1.Controls.Add(this.tabPageLocalization);
            this.tabControl1.Controls.Add(this.tabVisionToolMT);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.grpImageQueueOverflow);
            this.tabPageGeneral.Controls.Add(this.groupProcessingModel);
            this.tabPageGeneral.Controls.Add(this.lblGCUnit);
            this.tabPageGeneral.Controls.Add(this.lblRealtimeQueueSize);
            this.tabPageGeneral.Controls.Add(this.numRealtimeQueueCapacity);
            this.tabPageGeneral.Controls.Add(this.grpFailureQueue);
            this.tabPageGeneral.Controls.Add(this.numGarbageCollectionInterval);
            this.tabPageGeneral.Controls.Add(this.lblGarbageCollectionInterval);
            this.tabPageGeneral.Controls.Add(this.lblUserResultQueueSize);
            this.tabPageGeneral.Controls.Add(this.numUserResultQueueCapacity);
            this.tabPageGeneral.Controls.Add(this.grpOperatingMode);
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // grpImageQueueOverflow
            // 
            this.grpImageQueueOverflow.Controls.Add(this.radImageQueueOverflowStopQB);
            this.grpImageQueueOverflow.Controls.Add(this.radImageQueueOverflowStopJob);
            this.grpImageQueueOverflow.Controls.Add(this.radImageQueueOverflowNone);
            resources.ApplyResources(this.grpImageQueueOverflow, "grpImageQueueOverflow");
            this.grpImageQueueOverflow.Name = "grpImageQueueOverflow";
            this.grpImageQueueOverflow.TabStop = false;
            // 
            // radImageQueueOverflowStopQB
            // 
            resources.ApplyResources(this.radImageQueueOverflowStopQB, "radImageQueueOverflowStopQB");
            this.radImageQueueOverflowStopQB.MaximumSize = new System.Drawing.Size(360, 18);
            this.radImageQueueOverflowStopQB.MinimumSize = new System.Drawing.Size(300, 18);
            this.radImageQueueOverflowStopQB.Name = "radImageQueueOverflowStopQB";
            // 
            // radImageQueueOverflowStopJob
            // 
            resources.ApplyResources(this.radImageQueueOverflowStopJob, "radImageQueueOverflowStopJob");
            this.radImageQueueOverflowStopJob.MaximumSize = new System.Drawing.Size(360, 18);
            this.radImageQueueOverflowStopJob.MinimumSize = new System.Drawing.Size(300, 18);
            this.radImageQueueOverflowStopJob.Name = "radImageQueueOverflowStopJob";
            // 
            // radImageQueueOverflowNone
            // 
            resources.ApplyResources(this.radImageQueueOverflowNone, "radImageQueueOverflowNone");
            this.radImageQueueOverflowNone.MaximumSize = new System.Drawing.Size(360, 18);
            this.radImageQueueOverflowNone.MinimumSize = new System.Drawing.Size(300, 18);
            this.radImageQueueOverflowNone.Name = "radImageQueueOverflowNone";
            // 
            // groupProcessingModel
            // 
            this.groupProcessingModel.Controls.Add(this.radioShared);
            this.groupProcessingModel.Controls.Add(this.radioBalanced);
            resources.ApplyResources(this.groupProcessingModel, "groupProcessingModel");
            this.groupProcessingModel.Name = "groupProcessingModel";
            this.groupProcessingModel.TabStop = false;
            // 
            // radioShared
            // 
            resources.ApplyResources(this.radioShared, "radioShared");
            this.radioShared.Name = "radioShared";
            // 
            // radioBalanced
            // 
            resources.ApplyResources(this.radioBalanced, "radioBalanced");
            this.radioBalanced.Name = "radioBalanced";
            // 
            // lblGCUnit
            // 
            resources.ApplyResources(this.lblGCUnit, "lblGCUnit");
            this.lblGCUnit.Name = "lblGCUnit";
            // 
            // lblRealtimeQueueSize
            // 
            resources.ApplyResources(this.lblRealtimeQueueSize, "lblRealtimeQueueSize");
            this.lblRealtimeQueueSize.MaximumSize = new System.Drawing.Size(164, 23);
            this.lblRealtimeQueueSize.Name = "lblRealtimeQueueSize";
            // 
            // numRealtimeQueueCapacity
            // 
            resources.ApplyResources(this.numRealtimeQueueCapacity, "numRealtimeQueueCapacity");
            this.numRealtimeQueueCapacity.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numRealtimeQueueCapacity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRealtimeQueueCapacity.Name = "numRealtimeQueueCapacity";
            this.numRealtimeQueueCapacity.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // grpFailureQueue
            // 
            this.grpFailureQueue.Controls.Add(this.lblFailureLogModeOptions);
            this.grpFailureQueue.Controls.Add(this.chkAccept);
            this.grpFailureQueue.Controls.Add(this.chkReject);
            this.grpFailureQueue.Controls.Add(this.chkError);
            this.grpFailureQueue.Controls.Add(this.chkWarn);
            this.grpFailureQueue.Controls.Add(this.lblFailureQueueSize);
            this.grpFailureQueue.Controls.Add(this.numFailureQueueCapacity);
            resources.ApplyResources(this.grpFailureQueue, "grpFailureQueue");
            this.grpFailureQueue.Name = "grpFailureQueue";
            this.grpFailureQueue.TabStop = false;
            // 
            // lblFailureLogModeOptions
            // 
            resources.ApplyResources(this.lblFailureLogModeOptions, "lblFailureLogModeOptions");
            this.lblFailureLogModeOptions.MaximumSize = new System.Drawing.Size(360, 16);
            this.lblFailureLogModeOptions.Name = "lblFailureLogModeOptions";
            // 
            // chkAccept
            // 
            resources.ApplyResources(this.chkAccept, "chkAccept");
            this.chkAccept.MaximumSize = new System.Drawing.Size(84, 24);
            this.chkAccept.MinimumSize = new System.Drawing.Size(64, 24);
            this.chkAccept.Name = "chkAccept";
            // 
            // chkReject
            // 
            resources.ApplyResources(this.chkReject, "chkReject");
            this.chkReject.Name = "chkReject";
            // 
            // chkError
            // 
            resources.ApplyResources(this.chkError, "chkError");
            this.chkError.Name = "chkError";
            // 
            // chkWarn
            // 
            resources.ApplyResources(this.chkWarn, "chkWarn");
            this.chkWarn.MaximumSize = new System.Drawing.Size(84, 24);
            this.chkWarn.MinimumSize = new System.Drawing.Size(68, 24);
            this.chkWarn.Name = "chkWarn";
            // 
            // lblFailureQueueSize
            // 
            resources.ApplyResources(this.lblFailureQueueSize, "lblFailureQueueSize");
            this.lblFailureQueueSize.MaximumSize = new System.Drawing.Size(160, 24);
            this.lblFailureQueueSize.Name = "lblFailureQueueSize";
            // 
            // numFailureQueueCapacity
            // 
            resources.ApplyResources(this.numFailureQueueCapacity, "numFailureQueueCapacity");
            this.numFailureQueueCapacity.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numFailureQueueCapacity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numFailureQueueCapacity.Name = "numFailureQueueCapacity";
            this.numFailureQueueCapacity.Value = new decimal(new int[] {
            32,
            0,
            0,
            0});
            // 
            // numGarbageCollectionInterval
            // 
            resources.ApplyResources(this.numGarbageCollectionInterval, "numGarbageCollectionInterval");
            this.numGarbageCollectionInterval.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numGarbageCollectionInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numGarbageCollectionInterval.Name = "numGarbageCollectionInterval";
            this.numGarbageCollectionInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblGarbageCollectionInterval
            // 
            resources.ApplyResources(this.lblGarbageCollectionInterval, "lblGarbageCollectionInterval");
            this.lblGarbageCollectionInterval.Name = "lblGarbageCollectionInterval";
            // 
            // lblUserResultQueueSize
            // 
            resources.ApplyResources(this.lblUserResultQueueSize, "lblUserResultQueueSize");
            this.lblUserResultQueueSize.MaximumSize = new System.Drawing.Size(165, 23);
            this.lblUserResultQueueSize.Name = "lblUserResultQueueSize";
            // 
            // numUserResultQueueCapacity
            // 
            resources.ApplyResources(this.numUserResultQueueCapacity, "numUserResultQueueCapacity");
            this.numUserResultQueueCapacity.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numUserResultQueueCapacity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUserResultQueueCapacity.Name = "numUserResultQueueCapacity";
            this.numUserResultQueueCapacity.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // grpOperatingMode
            // 
            this.grpOperatingMode.Controls.Add(this.radDependent);
            this.grpOperatingMode.Controls.Add(this.radIndependent);
            resources.ApplyResources(this.grpOperatingMode, "grpOperatingMode");
            this.grpOperatingMode.Name = "grpOperatingMode";
            this.grpOperatingMode.TabStop = false;
            // 
            // radDependent
            // 
            resources.ApplyResources(this.radDependent, "radDependent");
            this.radDependent.Name = "radDependent";
            this.radDependent.CheckedChanged += new System.EventHandler(this.radDependent_CheckedChanged);
            // 
            // radIndependent
            // 
            resources.ApplyResources(this.radIndependent, "radIndependent");
            this.radIndependent.Name = "radIndependent";
            this.radIndependent.CheckedChanged += new System.EventHandler(this.radIndependent_CheckedChanged);
            // 
            // tabPageIOSettings
            // 
            this.tabPageIOSettings.Controls.Add(this.chkClearQueueOnStop);
            this.tabPageIOSettings.Controls.Add(this.DiscreteQueueSizeLabel);
            this.tabPageIOSettings.Controls.Add(this.numDiscreteQueueCapacity);
            resources.ApplyResources(this.tabPageIOSettings, "tabPageIOSettings");
            this.tabPageIOSettings.Name = "tabPageIOSettings";
            this.tabPageIOSettings.UseVisualStyleBackColor = true;
            // 
            // chkClearQueueOnStop
            // 
            resources.ApplyResources(this.chkClearQueueOnStop, "chkClearQueueOnStop");
            this.chkClearQueueOnStop.Name = "chkClearQueueOnStop";
            // 
            // DiscreteQueueSizeLabel
            // 
            resources.ApplyResources(this.DiscreteQueueSizeLabel, "DiscreteQueueSizeLabel");
            this.DiscreteQueueSizeLabel.MaximumSize = new System.Drawing.Size(154, 24);
            this.DiscreteQueueSizeLabel.MinimumSize = new System.Drawing.Size(84, 13);
            this.DiscreteQueueSizeLabel.Name = "DiscreteQueueSizeLabel";
            // 
            // numDiscreteQueueCapacity
            // 
            resources.ApplyResources(this.numDiscreteQueueCapacity, "numDiscreteQueueCapacity");
            this.numDiscreteQueueCapacity.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numDiscreteQueueCapacity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDiscreteQueueCapacity.Name = "numDiscreteQueueCapacity";
            this.numDiscreteQueueCapacity.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // tabPageDiscreteSetting
            // 
            this.tabPageDiscreteSetting.Controls.Add(this.grpIOErrorHandle);
            resources.ApplyResources(this.tabPageDiscreteSetting, "tabPageDiscreteSetting");
            this.tabPageDiscreteSetting.Name = "tabPageDiscreteSetting";
            this.tabPageDiscreteSetting.UseVisualStyleBackColor = true;
            // 
            // grpIOErrorHandle
            // 
            this.grpIOErrorHandle.Controls.Add(this.radIOErrorStopQB);
            this.grpIOErrorHandle.Controls.Add(this.radIOErrorStopJob);
            this.grpIOErrorHandle.Controls.Add(this.radIOErrorNone);
            resources.ApplyResources(this.grpIOErrorHandle, "grpIOErrorHandle");
            this.grpIOErrorHandle.Name = "grpIOErrorHandle";
            this.grpIOErrorHandle.TabStop = false;
            // 
            // radIOErrorStopQB
            // 
            resources.ApplyResources(this.radIOErrorStopQB, "radIOErrorStopQB");
            this.radIOErrorStopQB.Name = "radIOErrorStopQB";
            // 
            // radIOErrorStopJob
            // 
            resources.ApplyResources(this.radIOErrorStopJob, "radIOErrorStopJob");
            this.radIOErrorStopJob.Name = "radIOErrorStopJob";
            // 
            // radIOErrorNone
            // 
            resources.ApplyResources(this.radIOErrorNone, "radIOErrorNone");
            this.radIOErrorNone.Name = "radIOErrorNone";
            // 
            // tabPageTCPIPSetting
            // 
            this.tabPageTCPIPSetting.Controls.Add(this.chkAutoRetry);
            this.tabPageTCPIPSetting.Controls.Add(this.grpTCPIPErrorSetting);
            resources.ApplyResources(this.tabPageTCPIPSetting, "tabPageTCPIPSetting");
            this.tabPageTCPIPSetting.Name = "tabPageTCPIPSetting";
            this.tabPageTCPIPSetting.UseVisualStyleBackColor = true;
            // 
            // chkAutoRetry
            // 
            resources.ApplyResources(this.chkAutoRetry, "chkAutoRetry");
            this.chkAutoRetry.Name = "chkAutoRetry";
            this.chkAutoRetry.UseVisualStyleBackColor = true;
            // 
            // grpTCPIPErrorSetting
            // 
            this.grpTCPIPErrorSetting.Controls.Add(this.radTCPIPErrorStopQB);
            this.grpTCPIPErrorSetting.Controls.Add(this.radTCPIPErrorStopJob);
            this.grpTCPIPErrorSetting.Controls.Add(this.radTCPIPErrorNone);
            resources.ApplyResources(this.grpTCPIPErrorSetting, "grpTCPIPErrorSetting");
            this.grpTCPIPErrorSetting.Name = "grpTCPIPErrorSetting";
            this.grpTCPIPErrorSetting.TabStop = false;
            // 
            // radTCPIPErrorStopQB
            // 
            resources.ApplyResources(this.radTCPIPErrorStopQB, "radTCPIPErrorStopQB");
            this.radTCPIPErrorStopQB.MaximumSize = new System.Drawing.Size(352, 20);
            this.radTCPIPErrorStopQB.Name = "radTCPIPErrorStopQB";
            // 
            // radTCPIPErrorStopJob
            // 
            resources.ApplyResources(this.radTCPIPErrorStopJob, "radTCPIPErrorStopJob");
            this.radTCPIPErrorStopJob.MaximumSize = new System.Drawing.Size(352, 20);
            this.radTCPIPErrorStopJob.Name = "radTCPIPErrorStopJob";
            // 
            // radTCPIPErrorNone
            // 
            resources.ApplyResources(this.radTCPIPErrorNone, "radTCPIPErrorNone");
            this.radTCPIPErrorNone.MaximumSize = new System.Drawing.Size(352, 20);
            this.radTCPIPErrorNone.Name = "radTCPIPErrorNone";
            // 
            // tabPageLocalization
            // 
            this.tabPageLocalization.Controls.Add(this.lblLanguageHelp);
            this.tabPageLocalization.Controls.Add(this.lblVProLanguage);
            this.tabPageLocalization.Controls.Add(this.comboBoxLanguage);
            resources.ApplyResources(this.tabPageLocalization, "tabPageLocalization");
            this.tabPageLocalization.Name = "tabPageLocalization";
            this.tabPageLocalization.UseVisualStyleBackColor = true;
            // 
            // lblVProLanguage
            // 
            resources.ApplyResources(this.lblVProLanguage, "lblVProLanguage");
            this.lblVProLanguage.Name = "lblVProLanguage";
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxLanguage, "comboBoxLanguage");
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBoxLanguage_SelectedIndexChanged);
            // 
            // tabVisionToolMT
            // 
            this.tabVisionToolMT.Controls.Add(this.grpVisionToolMT);
            resources.ApplyResources(this.tabVisionToolMT, "tabVisionToolMT");
            this.tabVisionToolMT.Name = "tabVisionToolMT";
            this.tabVisionToolMT.UseVisualStyleBackColor = true;
            // 
            // grpVisionToolMT
            // 
            this.grpVisionToolMT.Controls.Add(this.radVTMTUserSpecified);
            this.grpVisionToolMT.Controls.Add(this.radVTMTHardwareDefined);
            this.grpVisionToolMT.Controls.Add(this.radVTMTDisabled);
            this.grpVisionToolMT.Controls.Add(this.lblVTMTNumThreads);
            this.grpVisionToolMT.Controls.Add(this.numVTMTThreads);
            resources.ApplyResources(this.grpVisionToolMT, "grpVisionToolMT");
            this.grpVisionToolMT.Name = "grpVisionToolMT";
            this.grpVisionToolMT.TabStop = false;
            // 
            // radVTMTUserSpecified
            // 
            resources.ApplyResources(this.radVTMTUserSpecified, "radVTMTUserSpecified");
            this.radVTMTUserSpecified.Name = "radVTMTUserSpecified";
            this.radVTMTUserSpecified.TabStop = true;
            this.radVTMTUserSpecified.UseVisualStyleBackColor = true;
            this.radVTMTUserSpecified.CheckedChanged += new System.EventHandler(this.radVTMTUserSpecified_CheckedChanged);
            // 
            // radVTMTHardwareDefined
            // 
            resources.ApplyResources(this.radVTMTHardwareDefined, "radVTMTHardwareDefined");
            this.radVTMTHardwareDefined.Name = "radVTMTHardwareDefined";
            this.radVTMTHardwareDefined.TabStop = true;
            this.radVTMTHardwareDefined.UseVisualStyleBackColor = true;
            this.radVTMTHardwareDefined.CheckedChanged += new System.EventHandler(this.radVTMTHardwareDefined_CheckedChanged);
            // 
            // radVTMTDisabled
            // 
            resources.ApplyResources(this.radVTMTDisabled, "radVTMTDisabled");
            this.radVTMTDisabled.Name = "radVTMTDisabled";
            this.radVTMTDisabled.TabStop = true;
            this.radVTMTDisabled.UseVisualStyleBackColor = true;
            this.radVTMTDisabled.CheckedChanged += new System.EventHandler(this.radVTMTDisabled_CheckedChanged);
            // 
            // lblVTMTNumThreads
            // 
            resources.ApplyResources(this.lblVTMTNumThreads, "lblVTMTNumThreads");
            this.lblVTMTNumThreads.Name = "lblVTMTNumThreads";
            // 
            // numVTMTThreads
            // 
            resources.ApplyResources(this.numVTMTThreads, "numVTMTThreads");
            this.numVTMTThreads.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numVTMTThreads.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numVTMTThreads.Name = "numVTMTThreads";
            this.numVTMTThreads.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numVTMTThreads.ValueChanged += new System.EventHandler(this.numVTMTThreads_ValueChanged);
            // 
            // lblLanguageHelp
            // 
            resources.ApplyResources(this.lblLanguageHelp, "lblLanguageHelp");
            this.lblLanguageHelp.MaximumSize = new System.Drawing.Size(350, 252);
            this.lblLanguageHelp.MinimumSize = new System.Drawing.Size(350, 67);
            this.lblLanguageHelp.Name = "lblLanguageHelp";
            // 
            // CogJobManagerConfiguration
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CogJobManagerConfiguration";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CogJobManagerConfiguration_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.grpImageQueueOverflow.ResumeLayout(false);
            this.grpImageQueueOverflow.PerformLayout();
            this.groupProcessingModel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numRealtimeQueueCapacity)).EndInit();
            this.grpFailureQueue.ResumeLayout(false);
            this.grpFailureQueue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFailureQueueCapacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGarbageCollectionInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUserResultQueueCapacity)).EndInit();
            this.grpOperatingMode.ResumeLayout(false);
            this.tabPageIOSettings.ResumeLayout(false);
            this.tabPageIOSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDiscreteQueueCapacity)).EndInit();
            this.tabPageDiscreteSetting.ResumeLayout(false);
            this.grpIOErrorHandle.ResumeLayout(false);
            this.tabPageTCPIPSetting.ResumeLayout(false);
            this.grpTCPIPErrorSetting.ResumeLayout(false);
            this.grpTCPIPErrorSetting.PerformLayout();
            this.tabPageLocalization.ResumeLayout(false);
            this.tabPageLocalization.PerformLayout();
            this.tabVisionToolMT.ResumeLayout(false);
            this.grpVisionToolMT.ResumeLayout(false);
            this.grpVisionToolMT.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numVTMTThreads)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Returns the clone made in the constructor. The form only reads the manager passed in, so
        /// edits reach the caller only through this object, and only btnOK_Click writes to it.
        /// </summary>
        public CogJobManager jobManager {
            get {
                return mJobManager;
            }
        }

        /// <summary>
        /// The guard returns "en" when nothing is selected. Because the list is sorted by display
        /// name, SelectedIndex is a position in the sorted list and not in suppportedLangs, so the
        /// code comes from the item itself.
        /// </summary>
        public string Language {
            get {
                if (comboBoxLanguage.SelectedIndex < 0 ||
                    comboBoxLanguage.SelectedIndex >= CogConfigBase.suppportedLangs.Length)
                {
                    return "en";
                }
                return ((CogLanguageItem)comboBoxLanguage.SelectedItem).EnglishLanguage;
            }
        }

        /// <summary>
        /// Removing a page only detaches it from tabControl1, and its controls stay alive.
        /// btnOK_Click still writes the values of hidden pages, which are the values the
        /// constructor loaded.
        /// </summary>
        public void ShowIOSettings(bool showIO, bool showLocalizationTab) {
            if (showIO) {
                // In I/O mode only the I/O, discrete and TCP/IP pages remain, and the window title
                // switches to the I/O caption.
                tabControl1.Controls.Remove(tabPageGeneral);
                tabControl1.Controls.Remove(tabPageLocalization);
                tabControl1.Controls.Remove(tabVisionToolMT);
                this.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkJobMConfigIOTitle");
            } else {
                // Outside I/O mode the general and vision-tool pages always stay, and the
                // localization page stays only when showLocalizationTab is true.
                if (!showLocalizationTab) {
                    tabControl1.Controls.Remove(tabPageLocalization);
                }

                tabControl1.Controls.Remove(tabPageIOSettings);
                tabControl1.Controls.Remove(tabPageDiscreteSetting);
                tabControl1.Controls.Remove(tabPageTCPIPSetting);
            }

        }

        /// <summary>
        /// Sets the tip on each child control of ct rather than on ct itself, so hovering over any
        /// inner part of a NumericUpDown shows it.
        /// </summary>
        private void showNumberBoxToolTips(Control ct, string text) {
            foreach (Control c in ct.Controls) {
                toolTip1.SetToolTip(c, text);
            }
        }

        /// <summary>
        /// With show false every tip is set to an empty string, which clears tips that were set
        /// earlier.
        /// </summary>
        private void ShowToolTips(bool show) {
            tabPageGeneral.ToolTipText = show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkTabPageGeneralToolTip") : "";
            toolTip1.SetToolTip(lblFailureQueueSize, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkLblFailureQueueSize") : "");
            showNumberBoxToolTips(numFailureQueueCapacity, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkNumFailureQueueCapacity") : "");
            showNumberBoxToolTips(numGarbageCollectionInterval, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkNumGarbageCollectionInterval") : "");
            toolTip1.SetToolTip(lblGarbageCollectionInterval, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkLblGarbageCollectionInterval") : "");
            toolTip1.SetToolTip(lblUserResultQueueSize, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkLblUserResultQueueSize") : "");
            showNumberBoxToolTips(numUserResultQueueCapacity, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkNumUserResultQueueCapacity") : "");
            toolTip1.SetToolTip(chkAccept, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkChkAccept") : "");
            toolTip1.SetToolTip(chkReject, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkChkReject") : "");
            toolTip1.SetToolTip(chkError, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkChkError") : "");
            toolTip1.SetToolTip(chkWarn, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkChkWarn") : "");
            toolTip1.SetToolTip(lblFailureLogModeOptions, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkLblFailureLogModeOptions") : "");
            toolTip1.SetToolTip(radioBalanced, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkRadioBalanced") : "");
            toolTip1.SetToolTip(radioShared, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkRadioShared") : "");
            toolTip1.SetToolTip(grpImageQueueOverflow, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkgrpImageQueueOverflow") : "");
            toolTip1.SetToolTip(radImageQueueOverflowNone, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkImageQueueOverflowNone") : "");
            toolTip1.SetToolTip(radImageQueueOverflowStopJob, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkImageQueueOverflowStopJob") : "");
            toolTip1.SetToolTip(radImageQueueOverflowStopQB, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkImageQueueOverflowStopQB") : "");
           
            toolTip1.SetToolTip(grpIOErrorHandle, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOErrorHandle") : "");
            toolTip1.SetToolTip(radIOErrorNone, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOErrorNone") : "");
            toolTip1.SetToolTip(radIOErrorStopJob, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOErrorStopJob") : "");
            toolTip1.SetToolTip(radIOErrorStopQB, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOErrorStopQB") : "");

            // The TCP/IP radios reuse the tip keys of the discrete I/O radios.
            toolTip1.SetToolTip(radTCPIPErrorNone, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOErrorNone") : "");
            toolTip1.SetToolTip(radTCPIPErrorStopJob, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOErrorStopJob") : "");
            toolTip1.SetToolTip(radTCPIPErrorStopQB, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOErrorStopQB") : "");
            
            toolTip1.SetToolTip(chkAutoRetry, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkTCPIPAutoConnectTooltip") : "");
            toolTip1.SetToolTip(chkClearQueueOnStop, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkClearQueueOnStop") : "");

            toolTip1.SetToolTip(DiscreteQueueSizeLabel, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkDiscreteQueueSize") : "");
            // Unlike the other numeric boxes, this one gets its tip directly and not through
            // showNumberBoxToolTips, and it shares its key with the label above.
            toolTip1.SetToolTip(numDiscreteQueueCapacity, show ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkDiscreteQueueSize") : "");
        }

        /// <summary>
        /// Replaces the designer texts with strings from CogLocalizer and builds the language list.
        /// The constructor calls it once, before any values are loaded.
        /// </summary>
        private void localizeGUI() {
            grpOperatingMode.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkgrpOperatingModeGUI");
            lblUserResultQueueSize.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RklblUserResultQueueSizeGUI");
            lblRealtimeQueueSize.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RklblRealtimeQueueSizeGUI");
            grpFailureQueue.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkgrpFailureQueueGUI");
            lblFailureQueueSize.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RklblFailureQueueSizeGUI");
            lblFailureLogModeOptions.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RklblFailureLogModeOptionsGUI");
            chkError.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkchkErrorGUI");
            chkReject.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkchkRejectGUI");
            chkWarn.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkchkWarnGUI");
            chkAccept.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkchkAcceptGUI");
            groupProcessingModel.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkgroupProcessingModelGUI");
            radioBalanced.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkradioBalancedGUI");
            radioShared.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkradioSharedGUI");
            lblGarbageCollectionInterval.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RklblGarbageCollectionIntervalGUI");
            lblGCUnit.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RklblGCUnitGUI");
            btnOK.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkbtnOKJobManagerConfigGUI");
            btnCancel.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkbtnCancelJobManagerConfigGUI");
            grpImageQueueOverflow.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkgrpImageQueueOverflow");
            radImageQueueOverflowNone.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkradImageQueueOverflowNone");
            radImageQueueOverflowStopJob.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkradImageQueueOverflowStopJob");
            radImageQueueOverflowStopQB.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkradImageQueueOverflowStopQB");
            grpIOErrorHandle.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkgrpIOErrorHandle");
            radIOErrorNone.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkradIOErrorNone");
            radIOErrorStopJob.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkradIOErrorStopJob");
            radIOErrorStopQB.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkradIOErrorStopQB");
            chkClearQueueOnStop.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkchkClearQueueOnStop");
            DiscreteQueueSizeLabel.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkDiscreteQueueSizeLabel");
            grpTCPIPErrorSetting.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkgrpTCPErrorHandle");
            radTCPIPErrorNone.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkradIOErrorNone");
            radTCPIPErrorStopJob.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkradIOErrorStopJob");
            radTCPIPErrorStopQB.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkradIOErrorStopQB");
            chkAutoRetry.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkTCPIPAutoConnect");

            lblVProLanguage.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkLanguage") + ":";

            // Sorted is turned on before the items are added, so they are ordered by
            // CogLanguageItem.ToString, which returns the localized display name.
            comboBoxLanguage.Sorted = true;
            for (int i = 0; i < CogConfigBase.suppportedLangs.Length; i++)
            {
                // The second argument records the item's position in suppportedLangs, which
                // survives the re-ordering caused by sorting.
                comboBoxLanguage.Items.Add(new CogLanguageItem(CogConfigBase.suppportedLangs[i], i));
            }
            // The handler is detached so that selecting an item from code does not run
            // DisplayDefaultMessage. It is reattached once the initial choice is made.
            comboBoxLanguage.SelectedIndexChanged -= comboBoxLanguage_SelectedIndexChanged;
            // Selects the first sorted item as a fallback. On an empty list this assignment throws
            // ArgumentOutOfRangeException.
            comboBoxLanguage.SelectedIndex = 0;
            foreach (CogLanguageItem item in comboBoxLanguage.Items)
            {
                // The match is an exact string comparison. A UI culture named "ja" selects the
                // "ja" item, but "ja-JP" matches nothing and the first item stays selected.
                if (item.EnglishLanguage == System.Threading.Thread.CurrentThread.CurrentUICulture.Name)
                {
                    comboBoxLanguage.SelectedItem = item;
                    break;
                }
            }
            comboBoxLanguage.SelectedIndexChanged += comboBoxLanguage_SelectedIndexChanged;

            lblLanguageHelp.Text = string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkLanguageChange"));


            tabPageGeneral.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RktabPageGeneral");
            // Both tabs get the RktabPageGeneral text. ShowIOSettings keeps at most one of them,
            // because I/O mode removes the general page and the other mode removes the I/O page.
            tabPageIOSettings.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RktabPageGeneral");

            tabPageDiscreteSetting.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RktabPageDiscreteSettings");
            tabPageTCPIPSetting.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RktabPageTCPIPSettings");
            tabPageLocalization.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkLanguage");
            tabVisionToolMT.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkVisionToolMTTab");
            grpVisionToolMT.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkVisionToolMTGroupBox");
            lblVTMTNumThreads.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkVisionToolMTThreadCount");
            radVTMTDisabled.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkVisionToolMTDisabled");
            radVTMTHardwareDefined.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkVisionToolMTHardwareDefined");
            radVTMTUserSpecified.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkVisionToolMTUserSpecified");
       }

        private void FillIndependentFields() {
            CogJobManager jobManager = mJobManager;
        }

        private int ProcessingModel() {
            return 0;
        }

        private void radIndependent_CheckedChanged(object sender, System.EventArgs e) {

        }

        private void radDependent_CheckedChanged(object sender, System.EventArgs e) {

        }

        /// <summary>
        /// Wraps one language code for the combo box: EnglishLanguage holds the code, and ToString
        /// supplies the localized name that is shown and sorted.
        /// </summary>
        private class CogLanguageItem
        {
            private string _engLang;
            private string _lang;
            private int _index;
            private const int LGRPID_INSTALLED = 0x00000001;
            private const int LGRPID_SUPPORTED = 0x00000002;
            private const int LGRPID_JAPANESE = 0x00000007;
            private const int LGRPID_KOREAN = 0x00000008;
            private const int LGRPID_SIMPLIFIED_CHINESE = 0x0000000a;

            /// <summary>
            /// A value of -1 means no language group or code page was assigned; only the ja, ko and
            /// zh-Hans cases set them.
            /// </summary>
            private int _langGroupID = -1;
            private int _sLocale = -1;

            /// <summary>
            /// GetACP is the Win32 call that returns the system's active ANSI code page.
            /// </summary>
            [DllImport("kernel32.Dll")]
            public static extern uint GetACP();

            /// <summary>
            /// The Win32 check is called with LGRPID_INSTALLED by the instance method of the same
            /// name below.
            /// </summary>
            [DllImport("kernel32.dll", SetLastError = true)]
            public static extern bool IsValidLanguageGroup(int languageGroup, uint flag);



            const int KoreanCodePage = 949;
            const int JapaneseCodePage = 932;
            const int ChineseCodePage = 936;

            public CogLanguageItem(string lang, int index)
            {
                // Codes not listed here get the English display name but keep their own code. For
                // example, "fr" would show the English text while Language returns "fr".
                switch (lang)
                {
                    case "ja":
                        _lang = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkJapanese");
                        _langGroupID = LGRPID_JAPANESE;
                        _sLocale = JapaneseCodePage;
                        _engLang = lang;
                        break;
                    case "ko":
                        _lang = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkKorean");
                        _langGroupID = LGRPID_KOREAN;
                        _sLocale = KoreanCodePage;
                        _engLang = lang;
                        break;
                    case "de":
                        _lang = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkGerman");
                        _engLang = lang;
                        break;
                    case "zh-Hans":
                        _lang = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkSChinese");
                        _langGroupID = LGRPID_SIMPLIFIED_CHINESE;
                        _sLocale = ChineseCodePage;
                        _engLang = lang;
                        break;
                    default:
                        _lang = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkEnglish");
                        _engLang = lang;
                        break;
                }
                _index = index;
            }

            public bool IsEastAsian
            {
                // True only for the ja, ko and zh-Hans items, the only cases that replace the -1
                // group ID.
                get { return _langGroupID != -1; }
            }

            public int LangGroupID
            {
                get { return _langGroupID; }
            }

            public override string ToString()
            {
                return _lang;
            }

            public bool IsGerman
            {
                get { return _engLang == "de"; }
            }

            public string EnglishLanguage
            {
                get { return _engLang; }
            }

            public int Index
            {
                get { return _index; }
            }

            /// <summary>
            /// _sLocale is an int and GetACP returns a uint, so C# compares them as long values.
            /// Items left at -1, such as de or en, therefore always return false.
            /// </summary>
            public bool IsValidCodePage()
            {
                return _sLocale == GetACP();
            }

            /// <summary>
            /// Ignores the item's own language and checks only whether the system's active code
            /// page equals one of the three named constants.
            /// </summary>
            public bool IsEastAsianCodePage()
            {
                int uiCodePage = (int)GetACP();
                return (uiCodePage == KoreanCodePage || uiCodePage == JapaneseCodePage || uiCodePage == ChineseCodePage);
            }

            /// <summary>
            /// For items without a language group, this passes -1 as the group to the Win32 call.
            /// </summary>
            public bool IsValidLanguageGroup()
            {
                return IsValidLanguageGroup(this.LangGroupID, LGRPID_INSTALLED);
            }
        }

        /// <summary>
        /// Any user change of language restores the standard help text and re-enables OK.
        /// </summary>
        private void comboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            CogLanguageItem selectedLanguage = comboBoxLanguage.SelectedItem as CogLanguageItem;
            DisplayDefaultMessage();
        }

        private void DisplayDefaultMessage()
        {
            // Clears the recorded rejected item along with resetting the message.
            _rejectedItem = null;
            lblLanguageHelp.Text = string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkLanguageChange"));
            btnOK.Enabled = true;
        }

        CogLanguageItem _rejectedItem;

        /// <summary>
        /// Because btnOK has DialogResult.OK and is the AcceptButton, pressing it or Enter runs
        /// this commit before a modal ShowDialog returns OK. Cancel skips it, so the clone keeps
        /// the values it was created with.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commit our changes.
            mJobManager.FailureQueueCapacity = (int)numFailureQueueCapacity.Value;
            // The (int) casts truncate the decimal values, which stay within 1 to 256 because of
            // the controls' ranges.
            mJobManager.GarbageCollectionInterval = (int)numGarbageCollectionInterval.Value;
            mJobManager.UserQueueCapacity = (int)numUserResultQueueCapacity.Value;
            // The mask is reset before the OR steps so that unchecked boxes clear their flags. For
            // example, checking only Accept and Warn gives Accept|Warning.
            mJobManager.FailureLogModes = 0;
            if (chkAccept.Checked) {
                mJobManager.FailureLogModes |= CogFailureLogModeConstants.Accept;
            }
            if (chkReject.Checked) {
                mJobManager.FailureLogModes |= CogFailureLogModeConstants.Reject;
            }
            if (chkError.Checked) {
                mJobManager.FailureLogModes |= CogFailureLogModeConstants.Error;
            }
            if (chkWarn.Checked) {
                mJobManager.FailureLogModes |= CogFailureLogModeConstants.Warning;
            }
            // We no longer support the state of independent/dependent job manager state and hence remove all current checks
            // for that check code
            mJobManager.OwnedIndependent.ProcessingModel = this.radioBalanced.Checked ? CogProcessingModelConstants.Balanced : CogProcessingModelConstants.Shared;
            if (radImageQueueOverflowNone.Checked) {
                mJobManager.ImageQueueOverflowAction = CogImageQueueOverflowActionConstants.None;
            } else if (radImageQueueOverflowStopJob.Checked) {
                mJobManager.ImageQueueOverflowAction = CogImageQueueOverflowActionConstants.StopJob;
            } else {
                mJobManager.ImageQueueOverflowAction = CogImageQueueOverflowActionConstants.StopJobManager;
            }

            // This plain assignment replaces the whole IOErrorAction value, TCP/IP bits included.
            // The TCP/IP choice must therefore be ORed in afterwards, because doing it first would
            // erase it.
            if (radIOErrorNone.Checked) {
                mJobManager.IOErrorAction = CogIOErrorActionConstants.None;
            } else if (radIOErrorStopJob.Checked) {
                mJobManager.IOErrorAction = CogIOErrorActionConstants.StopJob;
            } else {
                mJobManager.IOErrorAction = CogIOErrorActionConstants.StopJobManager;
            }

            // OR combines the two groups into one value. For example, Stop Job plus TCP/IP ignore
            // stores StopJob|TCPIPErrorIgnore, which TestIOErrorAction decodes into the same two
            // radios the next time the dialog opens.
            if (radTCPIPErrorNone.Checked) {
                mJobManager.IOErrorAction |= CogIOErrorActionConstants.TCPIPErrorIgnore;
            } else if (radTCPIPErrorStopJob.Checked) {
                mJobManager.IOErrorAction |= CogIOErrorActionConstants.TCPIPErrorStopJob;
            } else {
                mJobManager.IOErrorAction |= CogIOErrorActionConstants.TCPIPErrorStopJobManager;
            }
            mJobManager.IOClientAutoReconnect = chkAutoRetry.Checked;
            mJobManager.IOClearQueueOnStop = this.chkClearQueueOnStop.Checked == true ? CogIOClearQueueOnStop.IO : CogIOClearQueueOnStop.None;
            // VTMT and Language are not written here; the caller reads them from the form's
            // properties.
            mJobManager.IOQueueCapacity = System.Convert.ToInt32(numDiscreteQueueCapacity.Value);
        }

        /// <summary>
        /// One-shot flag: when it is true, the next close attempt is cancelled and the flag is
        /// reset, so a later attempt goes through.
        /// </summary>
        bool _cancelClose = false;
        private void CogJobManagerConfiguration_FormClosing(object sender, FormClosingEventArgs e) {
            if (_cancelClose) {
                e.Cancel = _cancelClose;
                _cancelClose = false;
            }
        }

        /// <summary>
        /// CheckedChanged fires for both checking and unchecking, so each handler acts only when
        /// its own radio is the one checked. Mode and count are left unchanged here, so re-enabling
        /// restores the earlier setting.
        /// </summary>
        private void radVTMTDisabled_CheckedChanged(object sender, EventArgs e) {
            if (!radVTMTUserSpecified.Checked) {
                numVTMTThreads.Enabled = false;
            }
            if (radVTMTDisabled.Checked) {
                mVTMTEnable = false;
            }
        }

        /// <summary>
        /// Disables the count box unless User Specified is selected. Count is kept, so switching
        /// back to user-specified mode shows the same number.
        /// </summary>
        private void radVTMTHardwareDefined_CheckedChanged(object sender, EventArgs e) {
            if (!radVTMTUserSpecified.Checked) {
                numVTMTThreads.Enabled = false;
            }
            if (radVTMTHardwareDefined.Checked) {
                mVTMTEnable = true;
                mVTMTThreadCountMode = PellaRioToolMultiThreadingThreadCountModeConstants.HardwareDefined;
            }
        }

        /// <summary>
        /// Reads the box's current value so the count is correct even if the user never changes the
        /// number after picking this mode.
        /// </summary>
        private void radVTMTUserSpecified_CheckedChanged(object sender, EventArgs e) {
            if (radVTMTUserSpecified.Checked) {
                numVTMTThreads.Enabled = true;
                mVTMTEnable = true;
                mVTMTThreadCount = (int)numVTMTThreads.Value;
                mVTMTThreadCountMode = PellaRioToolMultiThreadingThreadCountModeConstants.UserSpecified;
            }
        }

        /// <summary>
        /// Updates the count in every mode, including when UpdateVTMTGUI sets the value from code.
        /// </summary>
        private void numVTMTThreads_ValueChanged(object sender, EventArgs e) {
            mVTMTThreadCount = (int)numVTMTThreads.Value;
        }
    }
}
