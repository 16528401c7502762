namespace Cognex.VisionPro.QuickBuild
{
	public partial class CogJobConfiguration : System.Windows.Forms.Form
	{

		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.CheckBox chkNormalRunMode;
		private System.Windows.Forms.Label lblImage;
		private System.Windows.Forms.NumericUpDown numImage;
		private System.Windows.Forms.GroupBox groupBoxStartMode;
		private System.Windows.Forms.RadioButton radCustomRate;
		private System.Windows.Forms.Label lblUnit;
		private System.Windows.Forms.NumericUpDown numStartsPerSecond;
		private System.Windows.Forms.Label lblStartInterval;
		private System.Windows.Forms.Label lblStartsPreQueue;
		private System.Windows.Forms.NumericUpDown numPreQueue;
		private System.Windows.Forms.RadioButton radAfterResults;
		private System.Windows.Forms.RadioButton radPreQueue;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnScript;
		private Cognex.VisionPro.Implementation.Internal.CogScriptSupport mScript;
		private System.Windows.Forms.GroupBox grpAcqCount;
		private System.Windows.Forms.CheckBox chkAcqLimit;
		private System.Windows.Forms.NumericUpDown nudAcqCount;
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogJobConfiguration));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grpAcqCount = new System.Windows.Forms.GroupBox();
            this.chkAcqLimit = new System.Windows.Forms.CheckBox();
            this.nudAcqCount = new System.Windows.Forms.NumericUpDown();
            this.chkNormalRunMode = new System.Windows.Forms.CheckBox();
            this.lblImage = new System.Windows.Forms.Label();
            this.numImage = new System.Windows.Forms.NumericUpDown();
            this.groupBoxStartMode = new System.Windows.Forms.GroupBox();
            this.radCustomRate = new System.Windows.Forms.RadioButton();
            this.lblUnit = new System.Windows.Forms.Label();
            this.numStartsPerSecond = new System.Windows.Forms.NumericUpDown();
            this.lblStartInterval = new System.Windows.Forms.Label();
            this.lblStartsPreQueue = new System.Windows.Forms.Label();
            this.numPreQueue = new System.Windows.Forms.NumericUpDown();
            this.radAfterResults = new System.Windows.Forms.RadioButton();
            this.radPreQueue = new System.Windows.Forms.RadioButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btnScript = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.grpAcqCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAcqCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numImage)).BeginInit();
            this.groupBoxStartMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStartsPerSecond)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPreQueue)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.grpAcqCount);
            this.tabPage1.Controls.Add(this.chkNormalRunMode);
            this.tabPage1.Controls.Add(this.lblImage);
            this.tabPage1.Controls.Add(this.numImage);
            this.tabPage1.Controls.Add(this.groupBoxStartMode);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            // 
            // grpAcqCount
            // 
            this.grpAcqCount.Controls.Add(this.chkAcqLimit);
            this.grpAcqCount.Controls.Add(this.nudAcqCount);
            resources.ApplyResources(this.grpAcqCount, "grpAcqCount");
            this.grpAcqCount.Name = "grpAcqCount";
            this.grpAcqCount.TabStop = false;
            // 
            // chkAcqLimit
            // 
            resources.ApplyResources(this.chkAcqLimit, "chkAcqLimit");
            this.chkAcqLimit.Name = "chkAcqLimit";
            this.chkAcqLimit.UseVisualStyleBackColor = true;
            this.chkAcqLimit.CheckedChanged += new System.EventHandler(this.chkAcqLimit_CheckedChanged);
            // 
            // nudAcqCount
            // 
            resources.ApplyResources(this.nudAcqCount, "nudAcqCount");
            this.nudAcqCount.Maximum = new decimal(new int[] {
            500000,
            0,
            0,
            0});
            this.nudAcqCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudAcqCount.Name = "nudAcqCount";
            this.nudAcqCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkNormalRunMode
            // 
            resources.ApplyResources(this.chkNormalRunMode, "chkNormalRunMode");
            this.chkNormalRunMode.Name = "chkNormalRunMode";
            // 
            // lblImage
            // 
            resources.ApplyResources(this.lblImage, "lblImage");
            this.lblImage.Name = "lblImage";
            // 
            // numImage
            // 
            resources.ApplyResources(this.numImage, "numImage");
            this.numImage.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numImage.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numImage.Name = "numImage";
            this.numImage.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // groupBoxStartMode
            // 
            this.groupBoxStartMode.Controls.Add(this.radCustomRate);
            this.groupBoxStartMode.Controls.Add(this.lblUnit);
            this.groupBoxStartMode.Controls.Add(this.numStartsPerSecond);
            this.groupBoxStartMode.Controls.Add(this.lblStartInterval);
            this.groupBoxStartMode.Controls.Add(this.lblStartsPreQueue);
            this.groupBoxStartMode.Controls.Add(this.numPreQueue);
            this.groupBoxStartMode.Controls.Add(this.radAfterResults);
            this.groupBoxStartMode.Controls.Add(this.radPreQueue);
            resources.ApplyResources(this.groupBoxStartMode, "groupBoxStartMode");
            this.groupBoxStartMode.Name = "groupBoxStartMode";
            this.groupBoxStartMode.TabStop = false;
            // 
            // radCustomRate
            // 
            resources.ApplyResources(this.radCustomRate, "radCustomRate");
            this.radCustomRate.MaximumSize = new System.Drawing.Size(460, 20);
            this.radCustomRate.MinimumSize = new System.Drawing.Size(172, 20);
            this.radCustomRate.Name = "radCustomRate";
            this.radCustomRate.CheckedChanged += new System.EventHandler(this.radCustomRate_CheckedChanged);
            // 
            // lblUnit
            // 
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Name = "lblUnit";
            // 
            // numStartsPerSecond
            // 
            resources.ApplyResources(this.numStartsPerSecond, "numStartsPerSecond");
            this.numStartsPerSecond.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numStartsPerSecond.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStartsPerSecond.Name = "numStartsPerSecond";
            this.numStartsPerSecond.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblStartInterval
            // 
            resources.ApplyResources(this.lblStartInterval, "lblStartInterval");
            this.lblStartInterval.Name = "lblStartInterval";
            // 
            // lblStartsPreQueue
            // 
            resources.ApplyResources(this.lblStartsPreQueue, "lblStartsPreQueue");
            this.lblStartsPreQueue.Name = "lblStartsPreQueue";
            // 
            // numPreQueue
            // 
            resources.ApplyResources(this.numPreQueue, "numPreQueue");
            this.numPreQueue.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numPreQueue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPreQueue.Name = "numPreQueue";
            this.numPreQueue.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // radAfterResults
            // 
            resources.ApplyResources(this.radAfterResults, "radAfterResults");
            this.radAfterResults.MaximumSize = new System.Drawing.Size(460, 30);
            this.radAfterResults.MinimumSize = new System.Drawing.Size(100, 30);
            this.radAfterResults.Name = "radAfterResults";
            // 
            // radPreQueue
            // 
            resources.ApplyResources(this.radPreQueue, "radPreQueue");
            this.radPreQueue.MaximumSize = new System.Drawing.Size(460, 30);
            this.radPreQueue.MinimumSize = new System.Drawing.Size(100, 30);
            this.radPreQueue.Name = "radPreQueue";
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            // 
            // btnScript
            // 
            resources.ApplyResources(this.btnScript, "btnScript");
            this.btnScript.MaximumSize = new System.Drawing.Size(175, 38);
            this.btnScript.MinimumSize = new System.Drawing.Size(128, 38);
            this.btnScript.Name = "btnScript";
            this.btnScript.Click += new System.EventHandler(this.btnScript_Click);
            // 
            // CogJobConfiguration
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnScript);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CogJobConfiguration";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.grpAcqCount.ResumeLayout(false);
            this.grpAcqCount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAcqCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numImage)).EndInit();
            this.groupBoxStartMode.ResumeLayout(false);
            this.groupBoxStartMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStartsPerSecond)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPreQueue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		private string _defaultScriptVB =
		"Imports System" + "\r\n" +
		"Imports Cognex.VisionPro" + "\r\n" +
		"Imports Cognex.VisionPro.QuickBuild" + "\r\n\r\n" +
		"Public Class UserScript\r\n" +
		"  Inherits CogJobBaseScript\r\n\r\n" +
		@"#Region ""When an Acq Fifo Has Been Constructed and Assigned To The Job""" + "\r\n" +
		"  ' This function is called when a new fifo is assigned to the job.  This usually\r\n" +
		"  ' occurs when the \"Initialize Acquisition\" button is pressed on the image source\r\n" +
		"  ' control.  This function is where you would perform custom setup associated\r\n" +
		"  ' with the fifo.\r\n" +
		"  Overrides Sub AcqFifoConstruction(ByVal fifo As Cognex.VisionPro.ICogAcqFifo)\r\n" +
		"  End Sub\r\n" +
		"#End Region\r\n\r\n" +
		@"#Region ""When an Acquisition is About To Be Started""" + "\r\n" +
		"  ' Called before an acquisition is started for manual and semi-automatic trigger\r\n" +
		"  ' models.  If \"Number of Software Acquisitions Pre-queued\" is set to 1 in the\r\n" +
		"  ' job configuration, then no acquisitions should be in progress when this\r\n" +
		"  ' function is called.\r\n" +
		"  Overrides Sub PreAcquisition()\r\n" +
			Cognex.VisionPro.Implementation.Internal.CogScriptSupport.CogDebugSupportCodeVB +
		"  End Sub\r\n" +
		"#End Region\r\n\r\n" +
		@"#Region ""When an Acquisition Has Just Completed""" + "\r\n" +
		"  ' Called immediately after an acquisition has completed.\r\n" +
		"  ' Return true if the image should be inspected.\r\n" +
		"  ' Return false to skip the inspection and acquire another image.\r\n" +
		"  Overrides Function PostAcquisitionRefInfo(ByRef image As Cognex.VisionPro.ICogImage, _\r\n" +
		"                                                  info As Cognex.VisionPro.ICogAcqInfo) As Boolean\r\n" +
			Cognex.VisionPro.Implementation.Internal.CogScriptSupport.CogDebugSupportCodeVB +
		"    Return True\r\n" +
		"  End Function\r\n" +
		"#End Region\r\n\r\n" +
		@"#Region ""When the Script is Initialized""" + "\r\n" +
		"  'Perform any initialization required by your script here\r\n" +
		"  Overrides Sub Initialize(ByVal jobParam As CogJob)\r\n" +
		"    'DO NOT REMOVE - Call the base class implementation first - DO NOT REMOVE\r\n" +
		"    MyBase.Initialize(jobParam)\r\n" +
		"  End Sub\r\n" +
		"#End Region\r\n\r\nEnd Class\r\n";

		private string _defaultScriptCSharp =
		"using System;" + "\r\n" +
		"using Cognex.VisionPro;" + "\r\n" +
		"using Cognex.VisionPro.QuickBuild;" + "\r\n\r\n" +
		"public class UserScript : CogJobBaseScript" + "\r\n" +
		"{\r\n\r\n" +
		@"#region ""When an Acq Fifo Has Been Constructed and Assigned To The Job""" + "\r\n" +
		"  // This function is called when a new fifo is assigned to the job.  This usually" + "\r\n" +
		"  // occurs when the \"Initialize Acquisition\" button is pressed on the image source" + "\r\n" +
		"  // control.  This function is where you would perform custom setup associated" + "\r\n" +
		"  // with the fifo." + "\r\n" +
		"  public override void AcqFifoConstruction(Cognex.VisionPro.ICogAcqFifo fifo)" + "\r\n" +
		"  {" + "\r\n" +
		"  }" + "\r\n" +
		"#endregion" + "\r\n\r\n" +
		@"#region ""When an Acquisition is About To Be Started""" + "\r\n" +
		"  // Called before an acquisition is started for manual and semi-automatic trigger" + "\r\n" +
		"  // models.  If \"Number of Software Acquisitions Pre-queued\" is set to 1 in the" + "\r\n" +
		"  // job configuration, then no acquisitions should be in progress when this" + "\r\n" +
		"  // function is called." + "\r\n" +
		"  public override void PreAcquisition()" + "\r\n" +
		"  {" + "\r\n" +
		Cognex.VisionPro.Implementation.Internal.CogScriptSupport.CogDebugSupportCodeCSharp +
		"  }" + "\r\n" +
		"#endregion" + "\r\n\r\n" +
		@"#region ""When an Acquisition Has Just Completed""" + "\r\n" +
		"  // Called immediately after an acquisition has completed." + "\r\n" +
		"  // Return true if the image should be inspected." + "\r\n" +
		"  // Return false to skip the inspection and acquire another image." + "\r\n" +
		"  public override bool PostAcquisitionRefInfo(ref Cognex.VisionPro.ICogImage image," + "\r\n" +
		"                                                  Cognex.VisionPro.ICogAcqInfo info)" + "\r\n" +
		"  {" + "\r\n" +
		Cognex.VisionPro.Implementation.Internal.CogScriptSupport.CogDebugSupportCodeCSharp +
		"    return true;" + "\r\n" +
		"  }" + "\r\n" +
		"#endregion" + "\r\n\r\n" +
		@"#region ""When the Script is Initialized""" + "\r\n" +
		"  //Perform any initialization required by your script here." + "\r\n" +
		"  public override void Initialize(CogJob jobParam)" + "\r\n" +
		"  {" + "\r\n" +
		"    //DO NOT REMOVE - Call the base class implementation first - DO NOT REMOVE" + "\r\n" +
		"    base.Initialize(jobParam);" + "\r\n" +
		"  }" + "\r\n" +
		"#endregion" + "\r\n\r\n" +
		"}\r\n";
	}
}
