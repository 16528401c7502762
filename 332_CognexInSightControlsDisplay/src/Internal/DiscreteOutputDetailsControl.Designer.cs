using Cognex.InSight.Controls.UI;
namespace Cognex.InSight.Controls.Display.Internal
{
    internal partial class DiscreteOutputDetailsControl: System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Telerik Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscreteOutputDetailsControl));
            this.lblPulseLength = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblStrobeStartPos = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblTriStateLED = new System.Windows.Forms.Label();
            this.numEncoderDelay = new Cognex.InSight.Controls.UI.NumericEdit();
            this.grpStrobeTrigger = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.optRisingEdge = new Cognex.InSight.Controls.UI.RadioButton();
            this.optFallingEdge = new Cognex.InSight.Controls.UI.RadioButton();
            this.chkPulse = new Cognex.InSight.Controls.UI.CheckBox();
            this.numAcquisitionDelay = new Cognex.InSight.Controls.UI.NumericEdit();
            this.chkAcquisitionDelay = new Cognex.InSight.Controls.UI.CheckBox();
            this.numTimeAfterTrigger = new Cognex.InSight.Controls.UI.NumericEdit();
            this.chkEncoderDelay = new Cognex.InSight.Controls.UI.CheckBox();
            this.numPulseLength = new Cognex.InSight.Controls.UI.NumericEdit();
            this.chkTimeAfterTrigger = new Cognex.InSight.Controls.UI.CheckBox();
            this.cboStrobeStartPos = new Cognex.InSight.Controls.UI.DropDownList();
            this.cboTriStateLED = new Cognex.InSight.Controls.UI.DropDownList();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEncoderDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpStrobeTrigger)).BeginInit();
            this.grpStrobeTrigger.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optRisingEdge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optFallingEdge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPulse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAcquisitionDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAcquisitionDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeAfterTrigger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEncoderDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPulseLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTimeAfterTrigger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStrobeStartPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTriStateLED)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPulseLength
            // 
            resources.ApplyResources(this.lblPulseLength, "lblPulseLength");
            this.lblPulseLength.Name = "lblPulseLength";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // lblStrobeStartPos
            // 
            resources.ApplyResources(this.lblStrobeStartPos, "lblStrobeStartPos");
            this.lblStrobeStartPos.Name = "lblStrobeStartPos";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblTriStateLED, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.numEncoderDelay, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.grpStrobeTrigger, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkPulse, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.numAcquisitionDelay, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.chkAcquisitionDelay, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.numTimeAfterTrigger, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.chkEncoderDelay, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.numPulseLength, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkTimeAfterTrigger, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblPulseLength, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cboStrobeStartPos, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblStrobeStartPos, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.cboTriStateLED, 1, 8);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblTriStateLED
            // 
            resources.ApplyResources(this.lblTriStateLED, "lblTriStateLED");
            this.lblTriStateLED.Name = "lblTriStateLED";
            // 
            // numEncoderDelay
            // 
            resources.ApplyResources(this.numEncoderDelay, "numEncoderDelay");
            this.numEncoderDelay.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numEncoderDelay.Name = "numEncoderDelay";
            this.numEncoderDelay.RootElement.AccessibleDescription = resources.GetString("numEncoderDelay.RootElement.AccessibleDescription");
            this.numEncoderDelay.RootElement.AccessibleName = resources.GetString("numEncoderDelay.RootElement.AccessibleName");
            this.numEncoderDelay.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numEncoderDelay.RootElement.Alignment")));
            this.numEncoderDelay.RootElement.AngleTransform = ((float)(resources.GetObject("numEncoderDelay.RootElement.AngleTransform")));
            this.numEncoderDelay.RootElement.FlipText = ((bool)(resources.GetObject("numEncoderDelay.RootElement.FlipText")));
            this.numEncoderDelay.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numEncoderDelay.RootElement.Margin")));
            this.numEncoderDelay.RootElement.MinSize = new System.Drawing.Size(20, 20);
            this.numEncoderDelay.RootElement.Text = resources.GetString("numEncoderDelay.RootElement.Text");
            this.numEncoderDelay.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numEncoderDelay.RootElement.TextOrientation")));
            this.numEncoderDelay.TabStop = false;
            this.numEncoderDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // grpStrobeTrigger
            // 
            this.grpStrobeTrigger.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.tableLayoutPanel1.SetColumnSpan(this.grpStrobeTrigger, 3);
            this.grpStrobeTrigger.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.grpStrobeTrigger, "grpStrobeTrigger");
            this.grpStrobeTrigger.Name = "grpStrobeTrigger";
            this.grpStrobeTrigger.RootElement.AccessibleDescription = resources.GetString("grpStrobeTrigger.RootElement.AccessibleDescription");
            this.grpStrobeTrigger.RootElement.AccessibleName = resources.GetString("grpStrobeTrigger.RootElement.AccessibleName");
            this.grpStrobeTrigger.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grpStrobeTrigger.RootElement.Alignment")));
            this.grpStrobeTrigger.RootElement.AngleTransform = ((float)(resources.GetObject("grpStrobeTrigger.RootElement.AngleTransform")));
            this.grpStrobeTrigger.RootElement.FlipText = ((bool)(resources.GetObject("grpStrobeTrigger.RootElement.FlipText")));
            this.grpStrobeTrigger.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grpStrobeTrigger.RootElement.Margin")));
            this.grpStrobeTrigger.RootElement.Text = resources.GetString("grpStrobeTrigger.RootElement.Text");
            this.grpStrobeTrigger.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("grpStrobeTrigger.RootElement.TextOrientation")));
            this.grpStrobeTrigger.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.optRisingEdge, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.optFallingEdge, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // optRisingEdge
            // 
            resources.ApplyResources(this.optRisingEdge, "optRisingEdge");
            this.optRisingEdge.Checked = false;
            this.optRisingEdge.Name = "optRisingEdge";
            this.optRisingEdge.RootElement.AccessibleDescription = resources.GetString("optRisingEdge.RootElement.AccessibleDescription");
            this.optRisingEdge.RootElement.AccessibleName = resources.GetString("optRisingEdge.RootElement.AccessibleName");
            this.optRisingEdge.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("optRisingEdge.RootElement.Alignment")));
            this.optRisingEdge.RootElement.AngleTransform = ((float)(resources.GetObject("optRisingEdge.RootElement.AngleTransform")));
            this.optRisingEdge.RootElement.FlipText = ((bool)(resources.GetObject("optRisingEdge.RootElement.FlipText")));
            this.optRisingEdge.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("optRisingEdge.RootElement.Margin")));
            this.optRisingEdge.RootElement.Text = resources.GetString("optRisingEdge.RootElement.Text");
            this.optRisingEdge.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("optRisingEdge.RootElement.TextOrientation")));
            this.optRisingEdge.CheckedChanged += new System.EventHandler(this.optRisingEdge_CheckedChanged);
            // 
            // optFallingEdge
            // 
            resources.ApplyResources(this.optFallingEdge, "optFallingEdge");
            this.optFallingEdge.Checked = false;
            this.optFallingEdge.Name = "optFallingEdge";
            this.optFallingEdge.RootElement.AccessibleDescription = resources.GetString("optFallingEdge.RootElement.AccessibleDescription");
            this.optFallingEdge.RootElement.AccessibleName = resources.GetString("optFallingEdge.RootElement.AccessibleName");
            this.optFallingEdge.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("optFallingEdge.RootElement.Alignment")));
            this.optFallingEdge.RootElement.AngleTransform = ((float)(resources.GetObject("optFallingEdge.RootElement.AngleTransform")));
            this.optFallingEdge.RootElement.FlipText = ((bool)(resources.GetObject("optFallingEdge.RootElement.FlipText")));
            this.optFallingEdge.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("optFallingEdge.RootElement.Margin")));
            this.optFallingEdge.RootElement.Text = resources.GetString("optFallingEdge.RootElement.Text");
            this.optFallingEdge.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("optFallingEdge.RootElement.TextOrientation")));
            this.optFallingEdge.CheckedChanged += new System.EventHandler(this.optFallingEdge_CheckedChanged);
            // 
            // chkPulse
            // 
            resources.ApplyResources(this.chkPulse, "chkPulse");
            this.tableLayoutPanel1.SetColumnSpan(this.chkPulse, 3);
            this.chkPulse.Name = "chkPulse";
            this.chkPulse.RootElement.AccessibleDescription = resources.GetString("chkPulse.RootElement.AccessibleDescription");
            this.chkPulse.RootElement.AccessibleName = resources.GetString("chkPulse.RootElement.AccessibleName");
            this.chkPulse.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkPulse.RootElement.Alignment")));
            this.chkPulse.RootElement.AngleTransform = ((float)(resources.GetObject("chkPulse.RootElement.AngleTransform")));
            this.chkPulse.RootElement.FlipText = ((bool)(resources.GetObject("chkPulse.RootElement.FlipText")));
            this.chkPulse.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkPulse.RootElement.Margin")));
            this.chkPulse.RootElement.Text = resources.GetString("chkPulse.RootElement.Text");
            this.chkPulse.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkPulse.RootElement.TextOrientation")));
            this.chkPulse.CheckedChanged += new System.EventHandler(this.chkPulse_CheckedChanged);
            // 
            // numAcquisitionDelay
            // 
            resources.ApplyResources(this.numAcquisitionDelay, "numAcquisitionDelay");
            this.numAcquisitionDelay.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numAcquisitionDelay.Name = "numAcquisitionDelay";
            this.numAcquisitionDelay.RootElement.AccessibleDescription = resources.GetString("numAcquisitionDelay.RootElement.AccessibleDescription");
            this.numAcquisitionDelay.RootElement.AccessibleName = resources.GetString("numAcquisitionDelay.RootElement.AccessibleName");
            this.numAcquisitionDelay.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numAcquisitionDelay.RootElement.Alignment")));
            this.numAcquisitionDelay.RootElement.AngleTransform = ((float)(resources.GetObject("numAcquisitionDelay.RootElement.AngleTransform")));
            this.numAcquisitionDelay.RootElement.FlipText = ((bool)(resources.GetObject("numAcquisitionDelay.RootElement.FlipText")));
            this.numAcquisitionDelay.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numAcquisitionDelay.RootElement.Margin")));
            this.numAcquisitionDelay.RootElement.MinSize = new System.Drawing.Size(20, 20);
            this.numAcquisitionDelay.RootElement.Text = resources.GetString("numAcquisitionDelay.RootElement.Text");
            this.numAcquisitionDelay.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numAcquisitionDelay.RootElement.TextOrientation")));
            this.numAcquisitionDelay.TabStop = false;
            this.numAcquisitionDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // chkAcquisitionDelay
            // 
            resources.ApplyResources(this.chkAcquisitionDelay, "chkAcquisitionDelay");
            this.chkAcquisitionDelay.Name = "chkAcquisitionDelay";
            this.chkAcquisitionDelay.RootElement.AccessibleDescription = resources.GetString("chkAcquisitionDelay.RootElement.AccessibleDescription");
            this.chkAcquisitionDelay.RootElement.AccessibleName = resources.GetString("chkAcquisitionDelay.RootElement.AccessibleName");
            this.chkAcquisitionDelay.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAcquisitionDelay.RootElement.Alignment")));
            this.chkAcquisitionDelay.RootElement.AngleTransform = ((float)(resources.GetObject("chkAcquisitionDelay.RootElement.AngleTransform")));
            this.chkAcquisitionDelay.RootElement.FlipText = ((bool)(resources.GetObject("chkAcquisitionDelay.RootElement.FlipText")));
            this.chkAcquisitionDelay.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkAcquisitionDelay.RootElement.Margin")));
            this.chkAcquisitionDelay.RootElement.Text = resources.GetString("chkAcquisitionDelay.RootElement.Text");
            this.chkAcquisitionDelay.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkAcquisitionDelay.RootElement.TextOrientation")));
            this.chkAcquisitionDelay.CheckedChanged += new System.EventHandler(this.chkAcquisitionDelay_CheckedChanged);
            // 
            // numTimeAfterTrigger
            // 
            resources.ApplyResources(this.numTimeAfterTrigger, "numTimeAfterTrigger");
            this.numTimeAfterTrigger.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numTimeAfterTrigger.Name = "numTimeAfterTrigger";
            this.numTimeAfterTrigger.RootElement.AccessibleDescription = resources.GetString("numTimeAfterTrigger.RootElement.AccessibleDescription");
            this.numTimeAfterTrigger.RootElement.AccessibleName = resources.GetString("numTimeAfterTrigger.RootElement.AccessibleName");
            this.numTimeAfterTrigger.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numTimeAfterTrigger.RootElement.Alignment")));
            this.numTimeAfterTrigger.RootElement.AngleTransform = ((float)(resources.GetObject("numTimeAfterTrigger.RootElement.AngleTransform")));
            this.numTimeAfterTrigger.RootElement.FlipText = ((bool)(resources.GetObject("numTimeAfterTrigger.RootElement.FlipText")));
            this.numTimeAfterTrigger.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numTimeAfterTrigger.RootElement.Margin")));
            this.numTimeAfterTrigger.RootElement.MinSize = new System.Drawing.Size(20, 20);
            this.numTimeAfterTrigger.RootElement.Text = resources.GetString("numTimeAfterTrigger.RootElement.Text");
            this.numTimeAfterTrigger.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numTimeAfterTrigger.RootElement.TextOrientation")));
            this.numTimeAfterTrigger.TabStop = false;
            this.numTimeAfterTrigger.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // chkEncoderDelay
            // 
            resources.ApplyResources(this.chkEncoderDelay, "chkEncoderDelay");
            this.chkEncoderDelay.Name = "chkEncoderDelay";
            this.chkEncoderDelay.RootElement.AccessibleDescription = resources.GetString("chkEncoderDelay.RootElement.AccessibleDescription");
            this.chkEncoderDelay.RootElement.AccessibleName = resources.GetString("chkEncoderDelay.RootElement.AccessibleName");
            this.chkEncoderDelay.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEncoderDelay.RootElement.Alignment")));
            this.chkEncoderDelay.RootElement.AngleTransform = ((float)(resources.GetObject("chkEncoderDelay.RootElement.AngleTransform")));
            this.chkEncoderDelay.RootElement.FlipText = ((bool)(resources.GetObject("chkEncoderDelay.RootElement.FlipText")));
            this.chkEncoderDelay.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkEncoderDelay.RootElement.Margin")));
            this.chkEncoderDelay.RootElement.Text = resources.GetString("chkEncoderDelay.RootElement.Text");
            this.chkEncoderDelay.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkEncoderDelay.RootElement.TextOrientation")));
            this.chkEncoderDelay.CheckedChanged += new System.EventHandler(this.chkEncoderfterTrigger_CheckedChanged);
            // 
            // numPulseLength
            // 
            resources.ApplyResources(this.numPulseLength, "numPulseLength");
            this.numPulseLength.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numPulseLength.Name = "numPulseLength";
            this.numPulseLength.RootElement.AccessibleDescription = resources.GetString("numPulseLength.RootElement.AccessibleDescription");
            this.numPulseLength.RootElement.AccessibleName = resources.GetString("numPulseLength.RootElement.AccessibleName");
            this.numPulseLength.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numPulseLength.RootElement.Alignment")));
            this.numPulseLength.RootElement.AngleTransform = ((float)(resources.GetObject("numPulseLength.RootElement.AngleTransform")));
            this.numPulseLength.RootElement.FlipText = ((bool)(resources.GetObject("numPulseLength.RootElement.FlipText")));
            this.numPulseLength.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numPulseLength.RootElement.Margin")));
            this.numPulseLength.RootElement.MinSize = new System.Drawing.Size(20, 20);
            this.numPulseLength.RootElement.Text = resources.GetString("numPulseLength.RootElement.Text");
            this.numPulseLength.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numPulseLength.RootElement.TextOrientation")));
            this.numPulseLength.TabStop = false;
            this.numPulseLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.numPulseLength.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numPulseLength.ValueChanged += new System.EventHandler(this.numPulseLength_ValueChanged);
            // 
            // chkTimeAfterTrigger
            // 
            resources.ApplyResources(this.chkTimeAfterTrigger, "chkTimeAfterTrigger");
            this.chkTimeAfterTrigger.Name = "chkTimeAfterTrigger";
            this.chkTimeAfterTrigger.RootElement.AccessibleDescription = resources.GetString("chkTimeAfterTrigger.RootElement.AccessibleDescription");
            this.chkTimeAfterTrigger.RootElement.AccessibleName = resources.GetString("chkTimeAfterTrigger.RootElement.AccessibleName");
            this.chkTimeAfterTrigger.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkTimeAfterTrigger.RootElement.Alignment")));
            this.chkTimeAfterTrigger.RootElement.AngleTransform = ((float)(resources.GetObject("chkTimeAfterTrigger.RootElement.AngleTransform")));
            this.chkTimeAfterTrigger.RootElement.FlipText = ((bool)(resources.GetObject("chkTimeAfterTrigger.RootElement.FlipText")));
            this.chkTimeAfterTrigger.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkTimeAfterTrigger.RootElement.Margin")));
            this.chkTimeAfterTrigger.RootElement.Text = resources.GetString("chkTimeAfterTrigger.RootElement.Text");
            this.chkTimeAfterTrigger.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkTimeAfterTrigger.RootElement.TextOrientation")));
            this.chkTimeAfterTrigger.CheckedChanged += new System.EventHandler(this.chkTimeAfterTrigger_CheckedChanged);
            // 
            // cboStrobeStartPos
            // 
            resources.ApplyResources(this.cboStrobeStartPos, "cboStrobeStartPos");
            this.tableLayoutPanel1.SetColumnSpan(this.cboStrobeStartPos, 2);
            this.cboStrobeStartPos.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDown | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cboStrobeStartPos.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboStrobeStartPos.Name = "cboStrobeStartPos";
            this.cboStrobeStartPos.RootElement.AccessibleDescription = resources.GetString("cboStrobeStartPos.RootElement.AccessibleDescription");
            this.cboStrobeStartPos.RootElement.AccessibleName = resources.GetString("cboStrobeStartPos.RootElement.AccessibleName");
            this.cboStrobeStartPos.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboStrobeStartPos.RootElement.Alignment")));
            this.cboStrobeStartPos.RootElement.AngleTransform = ((float)(resources.GetObject("cboStrobeStartPos.RootElement.AngleTransform")));
            this.cboStrobeStartPos.RootElement.FlipText = ((bool)(resources.GetObject("cboStrobeStartPos.RootElement.FlipText")));
            this.cboStrobeStartPos.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboStrobeStartPos.RootElement.Margin")));
            this.cboStrobeStartPos.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboStrobeStartPos.RootElement.Text = resources.GetString("cboStrobeStartPos.RootElement.Text");
            this.cboStrobeStartPos.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboStrobeStartPos.RootElement.TextOrientation")));
            this.cboStrobeStartPos.SelectedTextValue = null;
            this.cboStrobeStartPos.SuspendSelectionEvents = false;
            // 
            // cboTriStateLED
            // 
            resources.ApplyResources(this.cboTriStateLED, "cboTriStateLED");
            this.tableLayoutPanel1.SetColumnSpan(this.cboTriStateLED, 2);
            this.cboTriStateLED.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDown | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cboTriStateLED.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboTriStateLED.Name = "cboTriStateLED";
            this.cboTriStateLED.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboTriStateLED.SelectedTextValue = null;
            this.cboTriStateLED.SuspendSelectionEvents = false;
            // 
            // DiscreteOutputDetailsControl
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this, "$this");
            this.Name = "DiscreteOutputDetailsControl";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEncoderDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpStrobeTrigger)).EndInit();
            this.grpStrobeTrigger.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optRisingEdge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optFallingEdge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPulse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAcquisitionDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAcquisitionDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeAfterTrigger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEncoderDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPulseLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTimeAfterTrigger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStrobeStartPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTriStateLED)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion

        #region Controls

        private CheckBox chkPulse;
        private System.Windows.Forms.Label lblPulseLength;
        private NumericEdit numPulseLength;
        private NumericEdit numAcquisitionDelay;
        private GroupBox grpStrobeTrigger;
        private RadioButton optRisingEdge;
        private RadioButton optFallingEdge;
        private System.Windows.Forms.Label lblStrobeStartPos;
        private DropDownList cboStrobeStartPos;
        private NumericEdit numEncoderDelay;
        private CheckBox chkEncoderDelay;
        private NumericEdit numTimeAfterTrigger;
        private CheckBox chkTimeAfterTrigger;
        private CheckBox chkAcquisitionDelay;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label lblTriStateLED;
        private DropDownList cboTriStateLED;
        private System.Windows.Forms.ErrorProvider errorProvider1;

        #endregion
    }
}
