/*
 * Hosts a Windows Forms panel that shows and edits the encoder and line-scan acquisition settings
 * of the edited Subject. InitializeComponent binds most controls to subject property paths through
 * mPropertyProvider. The step count and encoder resolution have their own handlers instead: these
 * write to the subject at once, or queue the write when the subject is in use. LineScanTab
 * refreshes the panel. It sets enable state from the parent's IsValidFifo and visibility from the
 * setting IDs that the subject reports through ICogAcqSettingInfo, so it needs a non-null parent.
 * A 500 ms timer copies the current encoder count into a label.
 */
namespace Cognex.VisionPro
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Resources;

	/// <summary>
	/// Edit panel derived from CogAcqLineScanEditBase. Subject, SubjectInUse,
	/// EnableDelegateQueuing, AssertSafe and mPropertyProvider all come from that base.
	/// </summary>
	public class CogAcqLineScanPlusEdit : CogAcqLineScanEditBase
	{
	    /// <summary>
	    /// Container that owns timer1, so disposing it also stops the encoder-count polling.
	    /// </summary>
	    private System.ComponentModel.IContainer components;
	    private System.Windows.Forms.GroupBox grpEncoderCounter;
	    private System.Windows.Forms.Label lblEncoderCounter;
	    private System.Windows.Forms.Label lblEncoderCount;
	    private System.Windows.Forms.GroupBox grpEncoderSettings;
	    private Label lblDistancePerCycleUnit;
	    private CogNumericUpDown numDistancePerCycle;
	    private System.Windows.Forms.Label lblDistancePerCycle;
	    private CogNumericUpDown numStartAcqOnEncoderCount;
        private CogNumericUpDown numSteps;
        private System.Windows.Forms.Label lblSteps;
        private System.Windows.Forms.Label lblResolution;
        private System.Windows.Forms.ComboBox cboResolution;
	    private System.Windows.Forms.CheckBox chkUseSingleChannel;
	    private System.Windows.Forms.Label lblStartOnCount;
	    private System.Windows.Forms.CheckBox chkIgnoreTooFastEncoder;
	    private System.Windows.Forms.CheckBox chkUseTestEncoder;
	    /// <summary>
	    /// Ticks every 500 ms from construction onward and refreshes lblEncoderCount.
	    /// </summary>
	    private System.Windows.Forms.Timer timer1;
		/// <summary>
		/// PEDLaser2Lens and PEDLens2Laser are both bound to ProfileCameraPositiveEncoderDirection;
		/// only PEDLaser2Lens is given an explicit value (1) during initialization.
		/// </summary>
		private System.Windows.Forms.RadioButton PEDLaser2Lens;
		private System.Windows.Forms.RadioButton PEDLens2Laser;
		private System.Windows.Forms.PictureBox pbPED2;
		private System.Windows.Forms.PictureBox pbPED1;
		private Label lblPositiveEncoderDirection;
		private Label lblAcquireDirection;
		/// <summary>
		/// ADLens2Laser and ADLaser2Lens share the ProfileCameraAcquireDirection path; only
		/// ADLaser2Lens gets an explicit value (1).
		/// </summary>
		private RadioButton ADLens2Laser;
		private RadioButton ADLaser2Lens;
		private PictureBox pbAD1;
		private PictureBox pbAD2;
		private GroupBox grpAcquisitionSettings;
	    private CheckBox chkAutoCorrectOrder;
	    /// <summary>
	    /// Null when built with the default constructor. LineScanTab, EnableStartAcqOnEncoderCount
	    /// and SetToolTips dereference it without a check.
	    /// </summary>
	    private CogAcqFifoCtlV2 m_parent;


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // disposing is true only on an explicit Dispose, which is when the owned components,
            // including timer1, are released.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        #region Component Designer generated code
        /// <summary>
        /// Besides layout, this binds controls to subject properties through mPropertyProvider path
        /// strings, marking each binding to queue its writes while the subject is in use. numSteps
        /// and cboResolution get no path and are written by their own handlers. The "1x/2x/4x"
        /// items added here are replaced later by LineScanTab.
        /// </summary>
        private void InitializeComponent()
        {
		    this.components = new System.ComponentModel.Container();
		    this.grpEncoderCounter = new System.Windows.Forms.GroupBox();
		    this.lblEncoderCounter = new System.Windows.Forms.Label();
		    this.lblEncoderCount = new System.Windows.Forms.Label();
		    this.grpEncoderSettings = new System.Windows.Forms.GroupBox();
		    this.pbPED2 = new System.Windows.Forms.PictureBox();
		    this.pbPED1 = new System.Windows.Forms.PictureBox();
		    this.PEDLaser2Lens = new System.Windows.Forms.RadioButton();
		    this.PEDLens2Laser = new System.Windows.Forms.RadioButton();
		    this.lblResolution = new System.Windows.Forms.Label();
		    this.cboResolution = new System.Windows.Forms.ComboBox();
		    this.lblDistancePerCycleUnit = new System.Windows.Forms.Label();
		    this.numDistancePerCycle = new Cognex.VisionPro.Implementation.CogNumericUpDown();
		    this.lblDistancePerCycle = new System.Windows.Forms.Label();
		    this.chkUseSingleChannel = new System.Windows.Forms.CheckBox();
		    this.lblPositiveEncoderDirection = new System.Windows.Forms.Label();
		    this.numStartAcqOnEncoderCount = new Cognex.VisionPro.Implementation.CogNumericUpDown();
		    this.numSteps = new Cognex.VisionPro.Implementation.CogNumericUpDown();
		    this.lblSteps = new System.Windows.Forms.Label();
		    this.lblStartOnCount = new System.Windows.Forms.Label();
		    this.chkIgnoreTooFastEncoder = new System.Windows.Forms.CheckBox();
		    this.chkUseTestEncoder = new System.Windows.Forms.CheckBox();
		    this.timer1 = new System.Windows.Forms.Timer(this.components);
		    this.lblAcquireDirection = new System.Windows.Forms.Label();
		    this.ADLens2Laser = new System.Windows.Forms.RadioButton();
		    this.ADLaser2Lens = new System.Windows.Forms.RadioButton();
		    this.grpAcquisitionSettings = new System.Windows.Forms.GroupBox();
		    this.pbAD2 = new System.Windows.Forms.PictureBox();
		    this.pbAD1 = new System.Windows.Forms.PictureBox();
		    this.chkAutoCorrectOrder = new System.Windows.Forms.CheckBox();
		    this.grpEncoderCounter.SuspendLayout();
		    this.grpEncoderSettings.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.pbPED2)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.pbPED1)).BeginInit();
		    this.grpAcquisitionSettings.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.pbAD2)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.pbAD1)).BeginInit();
		    this.SuspendLayout();
		    // 
		    // grpEncoderCounter
		    // 
		    this.grpEncoderCounter.Controls.Add(this.lblEncoderCounter);
		    this.grpEncoderCounter.Controls.Add(this.lblEncoderCount);
		    this.grpEncoderCounter.Location = new System.Drawing.Point(4, 142);
		    this.grpEncoderCounter.Name = "grpEncoderCounter";
		    this.grpEncoderCounter.Size = new System.Drawing.Size(541, 46);
		    this.grpEncoderCounter.TabIndex = 4;
		    this.grpEncoderCounter.TabStop = false;
		    this.grpEncoderCounter.Text = "~Encoder Counter";
		    // 
		    // lblEncoderCounter
		    // 
		    this.lblEncoderCounter.AutoSize = true;
		    this.lblEncoderCounter.Location = new System.Drawing.Point(7, 27);
		    this.lblEncoderCounter.Name = "lblEncoderCounter";
		    this.lblEncoderCounter.Size = new System.Drawing.Size(97, 13);
		    this.lblEncoderCounter.TabIndex = 33;
		    this.lblEncoderCounter.Text = "~Encoder Counter:";
		    // 
		    // lblEncoderCount
		    // 
		    this.lblEncoderCount.Location = new System.Drawing.Point(136, 28);
		    this.lblEncoderCount.Name = "lblEncoderCount";
		    this.lblEncoderCount.Size = new System.Drawing.Size(110, 12);
		    this.lblEncoderCount.TabIndex = 2;
		    this.lblEncoderCount.Text = "0";
		    this.lblEncoderCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // grpEncoderSettings
		    // 
		    this.grpEncoderSettings.Controls.Add(this.pbPED2);
		    this.grpEncoderSettings.Controls.Add(this.pbPED1);
		    this.grpEncoderSettings.Controls.Add(this.PEDLaser2Lens);
		    this.grpEncoderSettings.Controls.Add(this.PEDLens2Laser);
		    this.grpEncoderSettings.Controls.Add(this.lblResolution);
		    this.grpEncoderSettings.Controls.Add(this.cboResolution);
		    this.grpEncoderSettings.Controls.Add(this.lblDistancePerCycleUnit);
		    this.grpEncoderSettings.Controls.Add(this.numDistancePerCycle);
		    this.grpEncoderSettings.Controls.Add(this.lblDistancePerCycle);
		    this.grpEncoderSettings.Controls.Add(this.chkUseSingleChannel);
		    this.grpEncoderSettings.Controls.Add(this.lblPositiveEncoderDirection);
		    this.grpEncoderSettings.Location = new System.Drawing.Point(4, 3);
		    this.grpEncoderSettings.Name = "grpEncoderSettings";
		    this.grpEncoderSettings.Size = new System.Drawing.Size(541, 133);
		    this.grpEncoderSettings.TabIndex = 3;
		    this.grpEncoderSettings.TabStop = false;
		    this.grpEncoderSettings.Text = "~Encoder Settings";
		    // 
		    // pbPED2
		    // 
		    this.pbPED2.Image = global::Cognex.VisionPro.Properties.Resources.laser2lens;
		    this.pbPED2.Location = new System.Drawing.Point(450, 10);
		    this.pbPED2.Name = "pbPED2";
		    this.pbPED2.Size = new System.Drawing.Size(85, 60);
		    this.pbPED2.TabIndex = 56;
		    this.pbPED2.TabStop = false;
		    // 
		    // pbPED1
		    // 
		    this.pbPED1.Image = global::Cognex.VisionPro.Properties.Resources.lens2laser;
		    this.pbPED1.Location = new System.Drawing.Point(350, 10);
		    this.pbPED1.Name = "pbPED1";
		    this.pbPED1.Size = new System.Drawing.Size(85, 60);
		    this.pbPED1.TabIndex = 56;
		    this.pbPED1.TabStop = false;
		    // 
		    // PEDLaser2Lens
		    // 
		    this.PEDLaser2Lens.AutoSize = true;
		    this.PEDLaser2Lens.Location = new System.Drawing.Point(485, 75);
		    this.PEDLaser2Lens.Name = "PEDLaser2Lens";
			this.mPropertyProvider.SetPath(this.PEDLaser2Lens, "OwnedLineScanParams.ProfileCameraPositiveEncoderDirection");
		    this.PEDLaser2Lens.Size = new System.Drawing.Size(14, 13);
		    this.PEDLaser2Lens.TabIndex = 55;
		    this.PEDLaser2Lens.TabStop = true;
		    this.PEDLaser2Lens.UseVisualStyleBackColor = true;
			this.mPropertyProvider.SetValue(this.PEDLaser2Lens, 1);
		    // 
		    // PEDLens2Laser
		    // 
		    this.PEDLens2Laser.AutoSize = true;
		    this.PEDLens2Laser.Location = new System.Drawing.Point(385, 75);
		    this.PEDLens2Laser.Name = "PEDLens2Laser";
			this.mPropertyProvider.SetPath(this.PEDLens2Laser, "OwnedLineScanParams.ProfileCameraPositiveEncoderDirection");
		    this.PEDLens2Laser.Size = new System.Drawing.Size(14, 13);
		    this.PEDLens2Laser.TabIndex = 55;
		    this.PEDLens2Laser.TabStop = true;
		    this.PEDLens2Laser.UseVisualStyleBackColor = true;
		    // 
		    // lblResolution
		    // 
		    this.lblResolution.AutoSize = true;
		    this.lblResolution.Location = new System.Drawing.Point(7, 76);
		    this.lblResolution.Name = "lblResolution";
		    this.lblResolution.Size = new System.Drawing.Size(67, 13);
		    this.lblResolution.TabIndex = 35;
		    this.lblResolution.Text = "~Resolution:";
		    // 
		    // cboResolution
		    // 
		    this.cboResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cboResolution.Items.AddRange(new object[] {
									 "1x",
									 "2x",
									 "4x"});
		    this.cboResolution.Location = new System.Drawing.Point(89, 72);
		    this.cboResolution.Name = "cboResolution";
		    this.cboResolution.Size = new System.Drawing.Size(74, 21);
		    this.cboResolution.TabIndex = 34;
		    this.cboResolution.SelectionChangeCommitted += new System.EventHandler(this.cboResolution_SelectionChangeCommitted);
		    // 
		    // lblDistancePerCycleUnit
		    // 
		    this.lblDistancePerCycleUnit.Location = new System.Drawing.Point(83, 34);
		    this.lblDistancePerCycleUnit.Name = "lblDistancePerCycleUnit";
		    this.lblDistancePerCycleUnit.Size = new System.Drawing.Size(59, 18);
		    this.lblDistancePerCycleUnit.TabIndex = 54;
		    this.lblDistancePerCycleUnit.Text = "~mm/cycle";
		    // 
		    // numDistancePerCycle
		    // 
		    this.numDistancePerCycle.Increment = 0.10D;
		    this.numDistancePerCycle.Location = new System.Drawing.Point(10, 32);
		    this.numDistancePerCycle.Maximum = 65535D;
		    this.numDistancePerCycle.Name = "numDistancePerCycle";
			this.mPropertyProvider.SetPath(this.numDistancePerCycle, "OwnedLineScanParams.DistancePerCycle");
		    this.numDistancePerCycle.Size = new System.Drawing.Size(72, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numDistancePerCycle, CogSubjectInUseModeConstants.Queue);
		    this.numDistancePerCycle.TabIndex = 38;
		    // 
		    // lblDistancePerCycle
		    // 
		    this.lblDistancePerCycle.AutoSize = true;
		    this.lblDistancePerCycle.Location = new System.Drawing.Point(7, 16);
		    this.lblDistancePerCycle.Name = "lblDistancePerCycle";
		    this.lblDistancePerCycle.Size = new System.Drawing.Size(106, 13);
		    this.lblDistancePerCycle.TabIndex = 37;
		    this.lblDistancePerCycle.Text = "~Distance per Cycle:";
		    // 
		    // chkUseSingleChannel
		    // 
		    this.chkUseSingleChannel.AutoSize = true;
		    this.chkUseSingleChannel.Location = new System.Drawing.Point(10, 103);
		    this.chkUseSingleChannel.Name = "chkUseSingleChannel";
			this.mPropertyProvider.SetPath(this.chkUseSingleChannel, "OwnedLineScanParams.UseSingleChannel");
		    this.chkUseSingleChannel.Size = new System.Drawing.Size(147, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkUseSingleChannel, CogSubjectInUseModeConstants.Queue);
		    this.chkUseSingleChannel.TabIndex = 33;
		    this.chkUseSingleChannel.Text = "~Single Channel Encoder";
		    this.chkUseSingleChannel.CheckedChanged += new System.EventHandler(this.chkUseSingleChannel_CheckedChanged);
		    // 
		    // lblPositiveEncoderDirection
		    // 
		    this.lblPositiveEncoderDirection.AutoSize = true;
		    this.lblPositiveEncoderDirection.Location = new System.Drawing.Point(179, 21);
		    this.lblPositiveEncoderDirection.Name = "lblPositiveEncoderDirection";
		    this.lblPositiveEncoderDirection.Size = new System.Drawing.Size(142, 13);
		    this.lblPositiveEncoderDirection.TabIndex = 35;
		    this.lblPositiveEncoderDirection.Text = "~Positive Encoder Direction:";
		    // 
		    // numStartAcqOnEncoderCount
		    // 
		    this.numStartAcqOnEncoderCount.Location = new System.Drawing.Point(226, 111);
		    this.numStartAcqOnEncoderCount.Maximum = 65535D;
		    this.numStartAcqOnEncoderCount.Name = "numStartAcqOnEncoderCount";
			this.mPropertyProvider.SetPath(this.numStartAcqOnEncoderCount, "OwnedLineScanParams.StartAcqOnEncoderCount");
		    this.numStartAcqOnEncoderCount.Size = new System.Drawing.Size(72, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numStartAcqOnEncoderCount, CogSubjectInUseModeConstants.Queue);
		    this.numStartAcqOnEncoderCount.TabIndex = 36;
		    // 
		    // numSteps
		    // 
		    this.numSteps.Location = new System.Drawing.Point(10, 37);
		    this.numSteps.Maximum = 4095D;
		    this.numSteps.Minimum = 1D;
		    this.numSteps.Name = "numSteps";
		    this.numSteps.Size = new System.Drawing.Size(72, 20);
		    this.numSteps.TabIndex = 30;
		    this.numSteps.Value = 1D;
		    this.numSteps.ValueChanged += new System.EventHandler(this.numSteps_ValueChanged);
		    // 
		    // lblSteps
		    // 
		    this.lblSteps.AutoSize = true;
		    this.lblSteps.Location = new System.Drawing.Point(7, 21);
		    this.lblSteps.Name = "lblSteps";
		    this.lblSteps.Size = new System.Drawing.Size(44, 13);
		    this.lblSteps.TabIndex = 0;
		    this.lblSteps.Text = "~Steps:";
		    // 
		    // lblStartOnCount
		    // 
		    this.lblStartOnCount.AutoSize = true;
		    this.lblStartOnCount.Location = new System.Drawing.Point(223, 95);
		    this.lblStartOnCount.Name = "lblStartOnCount";
		    this.lblStartOnCount.Size = new System.Drawing.Size(150, 13);
		    this.lblStartOnCount.TabIndex = 35;
		    this.lblStartOnCount.Text = "~Start Acq on Encoder Count:";
		    // 
		    // chkIgnoreTooFastEncoder
		    // 
		    this.chkIgnoreTooFastEncoder.AutoSize = true;
		    this.chkIgnoreTooFastEncoder.Location = new System.Drawing.Point(10, 92);
		    this.chkIgnoreTooFastEncoder.Name = "chkIgnoreTooFastEncoder";
			this.mPropertyProvider.SetPath(this.chkIgnoreTooFastEncoder, "OwnedLineScanParams.IgnoreTooFastEncoder");
		    this.chkIgnoreTooFastEncoder.Size = new System.Drawing.Size(151, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkIgnoreTooFastEncoder, CogSubjectInUseModeConstants.Queue);
		    this.chkIgnoreTooFastEncoder.TabIndex = 36;
		    this.chkIgnoreTooFastEncoder.Text = "~Ignore Too Fast Encoder";
		    this.chkIgnoreTooFastEncoder.UseVisualStyleBackColor = true;
		    // 
		    // chkUseTestEncoder
		    // 
		    this.chkUseTestEncoder.AutoSize = true;
		    this.chkUseTestEncoder.Location = new System.Drawing.Point(10, 113);
		    this.chkUseTestEncoder.Name = "chkUseTestEncoder";
			this.mPropertyProvider.SetPath(this.chkUseTestEncoder, "OwnedLineScanParams.TestEncoderEnabled");
		    this.chkUseTestEncoder.Size = new System.Drawing.Size(119, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkUseTestEncoder, CogSubjectInUseModeConstants.Queue);
		    this.chkUseTestEncoder.TabIndex = 35;
		    this.chkUseTestEncoder.Text = "~Use Test Encoder";
		    // 
		    // timer1
		    // 
		    this.timer1.Enabled = true;
		    this.timer1.Interval = 500;
		    this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
		    // 
		    // lblAcquireDirection
		    // 
		    this.lblAcquireDirection.AutoSize = true;
		    this.lblAcquireDirection.Location = new System.Drawing.Point(223, 21);
		    this.lblAcquireDirection.Name = "lblAcquireDirection";
		    this.lblAcquireDirection.Size = new System.Drawing.Size(98, 13);
		    this.lblAcquireDirection.TabIndex = 35;
		    this.lblAcquireDirection.Text = "~Acquire Direction:";
		    // 
		    // ADLens2Laser
		    // 
		    this.ADLens2Laser.AutoSize = true;
		    this.ADLens2Laser.Location = new System.Drawing.Point(385, 75);
		    this.ADLens2Laser.Name = "ADLens2Laser";
			this.mPropertyProvider.SetPath(this.ADLens2Laser, "OwnedLineScanParams.ProfileCameraAcquireDirection");
		    this.ADLens2Laser.Size = new System.Drawing.Size(14, 13);
		    this.ADLens2Laser.TabIndex = 55;
		    this.ADLens2Laser.TabStop = true;
		    this.ADLens2Laser.UseVisualStyleBackColor = true;
		    // 
		    // ADLaser2Lens
		    // 
		    this.ADLaser2Lens.AutoSize = true;
		    this.ADLaser2Lens.Location = new System.Drawing.Point(485, 75);
		    this.ADLaser2Lens.Name = "ADLaser2Lens";
			this.mPropertyProvider.SetPath(this.ADLaser2Lens, "OwnedLineScanParams.ProfileCameraAcquireDirection");
		    this.ADLaser2Lens.Size = new System.Drawing.Size(14, 13);
		    this.ADLaser2Lens.TabIndex = 55;
		    this.ADLaser2Lens.TabStop = true;
		    this.ADLaser2Lens.UseVisualStyleBackColor = true;
			this.mPropertyProvider.SetValue(this.ADLaser2Lens, 1);
		    // 
		    // grpAcquisitionSettings
		    // 
		    this.grpAcquisitionSettings.Controls.Add(this.pbAD2);
		    this.grpAcquisitionSettings.Controls.Add(this.numSteps);
		    this.grpAcquisitionSettings.Controls.Add(this.pbAD1);
		    this.grpAcquisitionSettings.Controls.Add(this.lblSteps);
		    this.grpAcquisitionSettings.Controls.Add(this.ADLaser2Lens);
		    this.grpAcquisitionSettings.Controls.Add(this.ADLens2Laser);
		    this.grpAcquisitionSettings.Controls.Add(this.chkIgnoreTooFastEncoder);
		    this.grpAcquisitionSettings.Controls.Add(this.chkAutoCorrectOrder);
		    this.grpAcquisitionSettings.Controls.Add(this.chkUseTestEncoder);
		    this.grpAcquisitionSettings.Controls.Add(this.numStartAcqOnEncoderCount);
		    this.grpAcquisitionSettings.Controls.Add(this.lblAcquireDirection);
		    this.grpAcquisitionSettings.Controls.Add(this.lblStartOnCount);
		    this.grpAcquisitionSettings.Location = new System.Drawing.Point(4, 194);
		    this.grpAcquisitionSettings.Name = "grpAcquisitionSettings";
		    this.grpAcquisitionSettings.Size = new System.Drawing.Size(541, 137);
		    this.grpAcquisitionSettings.TabIndex = 57;
		    this.grpAcquisitionSettings.TabStop = false;
		    this.grpAcquisitionSettings.Text = "~Acquisition Settings:";
		    // 
		    // pbAD2
		    // 
		    this.pbAD2.Image = global::Cognex.VisionPro.Properties.Resources.laser2lens;
		    this.pbAD2.Location = new System.Drawing.Point(450, 10);
		    this.pbAD2.Name = "pbAD2";
		    this.pbAD2.Size = new System.Drawing.Size(85, 60);
		    this.pbAD2.TabIndex = 56;
		    this.pbAD2.TabStop = false;
		    // 
		    // pbAD1
		    // 
		    this.pbAD1.Image = global::Cognex.VisionPro.Properties.Resources.lens2laser;
		    this.pbAD1.Location = new System.Drawing.Point(350, 10);
		    this.pbAD1.Name = "pbAD1";
		    this.pbAD1.Size = new System.Drawing.Size(85, 60);
		    this.pbAD1.TabIndex = 56;
		    this.pbAD1.TabStop = false;
		    // 
		    // chkAutoCorrectOrder
		    // 
		    this.chkAutoCorrectOrder.AutoSize = true;
		    this.chkAutoCorrectOrder.Location = new System.Drawing.Point(10, 71);
		    this.chkAutoCorrectOrder.Name = "chkAutoCorrectOrder";
			this.mPropertyProvider.SetPath(this.chkAutoCorrectOrder, "OwnedRangeImageParams.AutoCorrectPixelRowOrder");
		    this.chkAutoCorrectOrder.Size = new System.Drawing.Size(211, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkAutoCorrectOrder, CogSubjectInUseModeConstants.Queue);
		    this.chkAutoCorrectOrder.TabIndex = 35;
		    this.chkAutoCorrectOrder.Text = "~Automatically Correct Pixel Row Order";
            // 
            // CogAcqLineScanPlusEdit
            // 
		    this.Controls.Add(this.grpAcquisitionSettings);
		    this.Controls.Add(this.grpEncoderCounter);
		    this.Controls.Add(this.grpEncoderSettings);
		    this.MinimumSize = new System.Drawing.Size(230, 262);
		    this.Name = "CogAcqLineScanPlusEdit";
		    this.Size = new System.Drawing.Size(548, 334);
		    this.grpEncoderCounter.ResumeLayout(false);
		    this.grpEncoderCounter.PerformLayout();
		    this.grpEncoderSettings.ResumeLayout(false);
		    this.grpEncoderSettings.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.pbPED2)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.pbPED1)).EndInit();
		    this.grpAcquisitionSettings.ResumeLayout(false);
		    this.grpAcquisitionSettings.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.pbAD2)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.pbAD1)).EndInit();
		    this.ResumeLayout(false);
        }
        #endregion

		/// <summary>
		/// Subject not in use, no delegate queuing and no parent, so no tooltips are set.
		/// </summary>
		public CogAcqLineScanPlusEdit() 
			: this(false, false, null)
		{
		}


		/// <summary>
		/// The base always receives false for subjectInUse; the given flag is applied only after
		/// InitializeComponent has built and bound the controls.
		/// </summary>
		public CogAcqLineScanPlusEdit(bool subjectInUse, bool enableDelegateQueuing, CogAcqFifoCtlV2 parent) 
			: base(false, enableDelegateQueuing)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		    this.SubjectInUse = subjectInUse;
		    this.m_parent = parent;
            // Replaces the "~"-prefixed placeholder texts set in InitializeComponent with
            // localized strings.
            localize();
			if (m_parent != null)
				SetToolTips();
		}

        /// <summary>
        /// Refreshes the whole panel from the current subject and parent; any exception aborts the
        /// remaining steps and is reported in a message box.
        /// </summary>
        public override void LineScanTab()
        {
            AssertSafe();

            try
            {
                // All three groups follow IsValidFifo, so with no valid FIFO the whole panel is
                // greyed out.
                grpEncoderSettings.Enabled = m_parent.IsValidFifo;
                grpAcquisitionSettings.Enabled = m_parent.IsValidFifo;
                grpEncoderCounter.Enabled = m_parent.IsValidFifo;

                // Bounds are read from the subject only for a valid FIFO; otherwise the previous
                // bounds stay, which start with Maximum 65535.
                if (m_parent.IsValidFifo)
                {
                    numDistancePerCycle.Maximum = Subject.OwnedLineScanParams.DistancePerCycleMax;
                    numDistancePerCycle.Minimum = Subject.OwnedLineScanParams.DistancePerCycleMin;
                }
                // The handler is detached while Maximum is raised from 4095 to 32767 and the
                // tooltip is swapped, so reconfiguring the control cannot start a subject write.
                // The Profile Plus tooltip key here replaces the one set in SetToolTips.
                numSteps.ValueChanged -= new System.EventHandler(numSteps_ValueChanged);
                numSteps.Maximum = 32767;
				m_parent.SetToolTip(numSteps, "RkNumStepsProfilePlusTip");
				m_parent.SetToolTip(lblSteps, "RkNumStepsProfilePlusTip");
				numSteps.ValueChanged += new System.EventHandler(numSteps_ValueChanged);

                // ICogAcqSetting info has all parameters that are valid present in the object
                Boolean info;
                // A direct cast: a subject that does not implement ICogAcqSettingInfo throws,
                // while a null subject gives null. Note the two null conventions below: some
                // checks show a control when SetInfo is null, others hide it.
                ICogAcqSettingInfo SetInfo = (ICogAcqSettingInfo)Subject;

                //--------------------------------------------
                // OVERALL PARAMETERS
                //--------------------------------------------

                // Num Steps
                info = ((SetInfo == null) || !SetInfo.IsPresent(8009));
                // True when there is no setting info or setting 8009 is not reported present.
                if ( info )
                {
                    int numSteps0;
                    int numSteps1;
                    Subject.OwnedLineScanParams.GetStepsPerLine(out numSteps0, out numSteps1);
                    numSteps.Enabled = true;
                    // This assignment fires ValueChanged again because the handler is reattached,
                    // but HandleNumStepsValueChanged writes nothing when the value already equals
                    // the subject's first step count.
                    numSteps.Value = numSteps0;
                }

                info = ((SetInfo == null) || !SetInfo.IsPresent(8014));
                // Decides its own visibility from setting 5009, independently of the value
                // computed just above.
                UpdateStartAcqOnEncoderCount();

                // Encoder Resolution
                info = ((SetInfo != null) && SetInfo.IsPresent(5008));
                // Shown only when setting info exists and reports 5008, the opposite null rule
                // from the step count.
                lblResolution.Visible = info;
                cboResolution.Visible = info;
                if ( info )
                {
                    // Items.Clear resets SelectedIndex to -1, so a resolution other than X1, X2 or
                    // X4 leaves nothing selected. Index order 0, 1, 2 must match X1, X2, X4,
                    // because the commit handler maps the localized strings back.
                    cboResolution.Items.Clear();
                    cboResolution.Items.AddRange(new object[] {
                                                                CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkcboResolution0GUI"),
                                                                CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkcboResolution1GUI"),
                                                                CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkcboResolution2GUI")});

                    if (Subject.OwnedLineScanParams.EncoderResolution == CogEncoderResolutionConstants.X1)
                        cboResolution.SelectedIndex = 0;
                    if (Subject.OwnedLineScanParams.EncoderResolution == CogEncoderResolutionConstants.X2)
                        cboResolution.SelectedIndex = 1;
                    if (Subject.OwnedLineScanParams.EncoderResolution == CogEncoderResolutionConstants.X4)
                        cboResolution.SelectedIndex = 2;
                }

                // UseSingleChannel
                info = ((SetInfo != null) && SetInfo.IsPresent(8019));
                // After visibility, SingleChannelEnables syncs the resolution combo with the
                // checkbox's current state.
                chkUseSingleChannel.Visible = info;
                SingleChannelEnables();

                info = ((SetInfo == null) || !SetInfo.IsPresent(8004));
                // Shown when there is no setting info or 8004 is not reported present; enabled
                // only for a valid FIFO.
                chkUseTestEncoder.Visible = info;
                chkUseTestEncoder.Enabled = m_parent.IsValidFifo;

                // IgnoreTooFastEncoder
                chkIgnoreTooFastEncoder.Visible = ((SetInfo != null)) && SetInfo.IsPresent(5011);
                chkIgnoreTooFastEncoder.Enabled = m_parent.IsValidFifo;

				// Needs to be after the distance per cycle has been loaded.
				m_parent.CheckProfilePlusCameraModeEffect();
            }
            catch (Exception exception)
            {
                // The localized format string takes the exception message as its argument.
                displayMessage(string.Format(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkLineScanTab"), exception.Message));
            }
        }

        /// <summary>
        /// If the subject is not in use, the write happens now. Otherwise it is queued on
        /// mPropertyProvider.DelegateQueue, and with queuing disabled the event handler throws
        /// NotSupportedException.
        /// </summary>
        private void numSteps_ValueChanged(object sender, System.EventArgs e)
        {
            //If the user changed the value then update the subject
            if (!this.SubjectInUse)
                HandleNumStepsValueChanged();
            else
            {
                if (this.EnableDelegateQueuing)
                {
                    // The queued delegate reads numSteps.Value when it runs, not when the event
                    // fired. Several quick changes therefore each apply the latest value.
                    this.mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new System.Windows.Forms.MethodInvoker(HandleNumStepsValueChanged), null));
                }
                else
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Same immediate, queued or throw pattern as numSteps_ValueChanged, applied to the
        /// resolution commit.
        /// </summary>
        private void cboResolution_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            //If the user changed the value then update the subject
            if (!this.SubjectInUse)
                HandleResolutionSelectionChangeCommitted();
            else
            {
                if (this.EnableDelegateQueuing)
                {
                    this.mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new System.Windows.Forms.MethodInvoker(HandleResolutionSelectionChangeCommitted), null));
                }
                else
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// True only for a valid FIFO with both trigger and profile-camera params present, trigger
        /// model Auto or Semi, and camera mode PositiveEncoderTracking. For example, a Manual
        /// trigger model gives false whatever the camera mode.
        /// </summary>
        private bool EnableStartAcqOnEncoderCount
        {
            get
            {
                if (!m_parent.IsValidFifo || Subject.OwnedTriggerParams == null || Subject.OwnedProfileCameraParams == null)
                    return false;
                return (((Subject.OwnedTriggerParams.TriggerModel == CogAcqTriggerModelConstants.Auto) ||
                        (Subject.OwnedTriggerParams.TriggerModel == CogAcqTriggerModelConstants.Semi)) &&
                        (Subject.OwnedProfileCameraParams.CameraMode == CogAcqCameraModeConstants.PositiveEncoderTracking));
            }
        }

        /// <summary>
        /// Visibility comes from setting 5009. The ternary evaluates EnableStartAcqOnEncoderCount,
        /// which touches m_parent, only when the control is shown.
        /// </summary>
        public override void UpdateStartAcqOnEncoderCount()
        {
            ICogAcqSettingInfo SetInfo = (ICogAcqSettingInfo)Subject;
            Boolean info = ((SetInfo != null) && SetInfo.IsPresent(5009));

            numStartAcqOnEncoderCount.Visible = info;
            lblStartOnCount.Visible = info;

            numStartAcqOnEncoderCount.Enabled = info ? EnableStartAcqOnEncoderCount : false;
        }

		/// <summary>
		/// Toggles only the three group boxes; per-control states set by LineScanTab are left as
		/// they are inside them.
		/// </summary>
		public override void EnableLineScan(bool status)
		{
            this.grpEncoderSettings.Enabled = status;
			this.grpEncoderCounter.Enabled = status;
            this.grpAcquisitionSettings.Enabled = status;
		}

        /// <summary>
        /// While the single-channel checkbox is checked, the resolution combo is disabled.
        /// </summary>
        private void SingleChannelEnables()
        {
            Boolean on = chkUseSingleChannel.Checked;
            cboResolution.Enabled = !on;
        }

        /// <summary>
        /// CheckedChanged also fires when the binding changes Checked, so the combo stays in step
        /// with the subject as well as with the user.
        /// </summary>
        private void chkUseSingleChannel_CheckedChanged(object sender, EventArgs e)
        {
            SingleChannelEnables();
        }

		// You've changed the Num Steps numeric up down control
		private void HandleNumStepsValueChanged()
		{
            // Runs directly or later from the delegate queue. The early return covers a subject
            // that was cleared in the meantime.
            AssertSafe();

		    if (Subject == null || Subject.OwnedLineScanParams == null)
		        return;

            try
            {
                int currSteps1, currSteps2;
                Subject.OwnedLineScanParams.GetStepsPerLine(out currSteps1, out currSteps2);
                // Only the first step count is replaced; the second is written back unchanged. For
                // example, with the subject at (5, 7): a value of 5 writes nothing, and 6 calls
                // SetStepsPerLine(6, 7). The cast truncates any fraction.
                if ( currSteps1 != numSteps.Value )
                {
                    Subject.OwnedLineScanParams.SetStepsPerLine((int)numSteps.Value, currSteps2);
                }
            }
            catch (Exception exception)
            {
                // If the subject disappeared while the call was failing, the error is dropped
                // silently.
                if (Subject == null)
		            return;
				displayMessage(string.Format(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkNumSteps"), exception.Message));
            }
        }

        private void displayMessage(string msg)
        {
            // Modal box owned by this control with a fixed caption, so it blocks until dismissed.
            System.Windows.Forms.MessageBox.Show(this,msg,"CogAcqLineScan");
        }

        /// <summary>
        /// Covers labels, group titles and checkbox texts; the resolution items are localized by
        /// LineScanTab, and the encoder count label is left alone.
        /// </summary>
        public void localize()
        {
            grpEncoderSettings.Text =       CogLocalizer.GetString(typeof(CogControlsResourceKeys),             CogControlsResourceKeys.RkgrpEncoderSettingsGUI);
            lblSteps.Text =                 CogLocalizer.GetString(typeof(CogControlsResourceKeys),             CogControlsResourceKeys.RklblStepsGUI);
            grpEncoderCounter.Text =        CogLocalizer.GetString(typeof(CogControlsResourceKeys),             CogControlsResourceKeys.RkgrpEncoderCounterGUI);
            lblEncoderCounter.Text =        CogLocalizer.GetString(typeof(CogControlsResourceKeys),             CogControlsResourceKeys.RklblEncoderCounterGUI);
            chkUseTestEncoder.Text =        CogLocalizer.GetString(typeof(CogControlsResourceKeys),             CogControlsResourceKeys.RkchkUseTestEncoderGUI);
            chkUseSingleChannel.Text =      CogLocalizer.GetString(typeof(CogControlsResourceKeys),             CogControlsResourceKeys.RkchkUseSingleChannelGUI);
            lblStartOnCount.Text =          CogLocalizer.GetString(typeof(CogControlsResourceKeys),             CogControlsResourceKeys.RklblStartOnCountGUI);
            lblDistancePerCycle.Text =      CogLocalizer.GetString(typeof(CogControlsResourceKeys),             CogControlsResourceKeys.RkNumDistancePerCycleGUI);
            lblDistancePerCycleUnit.Text =  CogLocalizer.GetString(typeof(CogControlsResourceKeys),             CogControlsResourceKeys.RkDistancePerCycleUnit);
            lblResolution.Text =            CogLocalizer.GetString(typeof(CogControlsResourceKeys),             CogControlsResourceKeys.RklblEncoderResolutionGUI);
            chkIgnoreTooFastEncoder.Text =  CogLocalizer.GetString(typeof(CogControlsResourceKeys),             CogControlsResourceKeys.RkChkIgnoreTooFastEncoder);
            lblPositiveEncoderDirection.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys),          CogControlsResourceKeys.RklblPositiveEncoderDirection);
			lblAcquireDirection.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys),					CogControlsResourceKeys.RklblAcquireDirection);
            grpAcquisitionSettings.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys),               CogControlsResourceKeys.RkgrpAcquisitionSettings);
			chkAutoCorrectOrder.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys),                  CogControlsResourceKeys.RkchkAutoCorrectOrder);
        }

	/// <summary>
	/// Needs a non-null m_parent; the constructor calls it only when a parent was given.
	/// </summary>
	public void SetToolTips()
	{
		// The numSteps and lblSteps keys set here are later replaced by LineScanTab with the
		// Profile Plus key.
		m_parent.SetToolTip(lblSteps, "RkNumStepsSetupToolTip");

		m_parent.SetToolTip(lblEncoderCount, "RkLblEncoderCount");
		m_parent.SetToolTip(lblEncoderCounter, "RkLblEncoderCounter");
		m_parent.SetToolTip(cboResolution, "RkCboResolution");
		m_parent.SetToolTip(numStartAcqOnEncoderCount, "RkNumStartAcqOnEncoderCount");
		m_parent.SetToolTip(numDistancePerCycle, "RkNumDistancePerCycleTip");
		m_parent.SetToolTip(lblDistancePerCycle, "RkNumDistancePerCycleTip");
		m_parent.SetToolTip(lblDistancePerCycleUnit, "RkNumDistancePerCycleTip");
		m_parent.SetToolTip(numSteps, "RkNumStepsSetupToolTip");
		m_parent.SetToolTip(chkUseTestEncoder, "RkChkUseTestEncoder");
		m_parent.SetToolTip(chkUseSingleChannel, "RkChkUseSingleChannel");
		m_parent.SetToolTip(chkIgnoreTooFastEncoder, "RkTipIgnoreTooFastEncoder");
		m_parent.SetToolTip(chkAutoCorrectOrder, "RkTipAutoCorrectOrder");
		// Positive Encoder Direction
		m_parent.SetToolTip(PEDLaser2Lens, "RkTipPositiveEncoderDirection");
		// Both radio buttons and both pictures share one tooltip key, so the whole direction
		// choice shows the same help text.
		m_parent.SetToolTip(PEDLens2Laser, "RkTipPositiveEncoderDirection");
		m_parent.SetToolTip(pbPED1, "RkTipPositiveEncoderDirection");
		m_parent.SetToolTip(pbPED2, "RkTipPositiveEncoderDirection");
		// Acquire Direction
		m_parent.SetToolTip(ADLaser2Lens, "RkTipAcquireDirection");
		m_parent.SetToolTip(ADLens2Laser, "RkTipAcquireDirection");
		m_parent.SetToolTip(pbAD1, "RkTipAcquireDirection");
		m_parent.SetToolTip(pbAD2, "RkTipAcquireDirection");
	}

        /// <summary>
        /// Maps the selected localized string back to a resolution constant. A null selection or an
        /// unmatched string writes nothing.
        /// </summary>
        private void HandleResolutionSelectionChangeCommitted()
	    {
            AssertSafe();

            string selStr = cboResolution.SelectedItem as string;

            // Comparison is by the current localized string, so it only matches items loaded by
            // LineScanTab with the same culture.
            if (selStr == CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkcboResolution2GUI"))
                Subject.OwnedLineScanParams.EncoderResolution = CogEncoderResolutionConstants.X4;
            else if (selStr == CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkcboResolution1GUI"))
                Subject.OwnedLineScanParams.EncoderResolution = CogEncoderResolutionConstants.X2;
            else if (selStr == CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkcboResolution0GUI"))
                Subject.OwnedLineScanParams.EncoderResolution = CogEncoderResolutionConstants.X1;
        }

	    /// <summary>
	    /// While there is no subject or line-scan params, the label keeps its last text, which is
	    /// initially "0".
	    /// </summary>
	    private void timer1_Tick(object sender, EventArgs e)
	    {
	        if (Subject == null || Subject.OwnedLineScanParams == null)
	            return;
	        lblEncoderCount.Text = Subject.OwnedLineScanParams.CurrentEncoderCount.ToString();
	    }
	}
}
