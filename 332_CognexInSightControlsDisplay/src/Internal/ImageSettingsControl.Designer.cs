namespace Cognex.InSight.Controls.Display.Internal
{
    partial class ImageSettingsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageSettingsControl));
            this.pnlImageSettings = new System.Windows.Forms.TableLayoutPanel();
            this.grpLiveAcquisition = new Cognex.Controls.GroupBox();
            this.pnlLiveAcquisition = new System.Windows.Forms.TableLayoutPanel();
            this.chkLiveLimitMaximumRate = new Cognex.InSight.Controls.UI.CheckBox();
            this.pnlLiveResolution = new System.Windows.Forms.TableLayoutPanel();
            this.lblLiveResolution = new System.Windows.Forms.Label();
            this.cboLiveResolution = new Cognex.InSight.Controls.UI.DropDownList();
            this.pnlLiveRate = new System.Windows.Forms.TableLayoutPanel();
            this.numLiveMaxRate = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblLiveMaxRate = new System.Windows.Forms.Label();
            this.pnlLiveBitDepth = new System.Windows.Forms.TableLayoutPanel();
            this.lblLiveBitDepth = new System.Windows.Forms.Label();
            this.cboLiveBitDepth = new Cognex.InSight.Controls.UI.DropDownList();
            this.grpOnlineAcquisition = new Cognex.Controls.GroupBox();
            this.pnlOnlineAcquisition = new System.Windows.Forms.TableLayoutPanel();
            this.chkOnlineLimitMaximumRate = new Cognex.InSight.Controls.UI.CheckBox();
            this.pnlOnlineResolution = new System.Windows.Forms.TableLayoutPanel();
            this.lblOnlineResolution = new System.Windows.Forms.Label();
            this.cboOnlineResolution = new Cognex.InSight.Controls.UI.DropDownList();
            this.pnlOnlineRate = new System.Windows.Forms.TableLayoutPanel();
            this.numOnlineMaxRate = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblOnlineMaxRate = new System.Windows.Forms.Label();
            this.pnlOnlineBitDepth = new System.Windows.Forms.TableLayoutPanel();
            this.lblOnlineBitDepth = new System.Windows.Forms.Label();
            this.cboOnlineBitDepth = new Cognex.InSight.Controls.UI.DropDownList();
            this.grpWindowedResolution = new Cognex.Controls.GroupBox();
            this.pnlWindowedResolution = new System.Windows.Forms.TableLayoutPanel();
            this.lblWindowedResolution = new System.Windows.Forms.Label();
            this.cboWindowedResolution = new Cognex.InSight.Controls.UI.DropDownList();
            this.grpFocus = new Cognex.Controls.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkOverrideFocusOnJobLoad = new Cognex.InSight.Controls.UI.CheckBox();
            this.btnSetOverrideFocusPosition = new Cognex.InSight.Controls.UI.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCurrentFocusPosition = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblOverrideFocusPosition = new System.Windows.Forms.Label();
            this.pnlImageSettings.SuspendLayout();
            this.grpLiveAcquisition.SuspendLayout();
            this.pnlLiveAcquisition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkLiveLimitMaximumRate)).BeginInit();
            this.pnlLiveResolution.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboLiveResolution)).BeginInit();
            this.pnlLiveRate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLiveMaxRate)).BeginInit();
            this.pnlLiveBitDepth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboLiveBitDepth)).BeginInit();
            this.grpOnlineAcquisition.SuspendLayout();
            this.pnlOnlineAcquisition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkOnlineLimitMaximumRate)).BeginInit();
            this.pnlOnlineResolution.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboOnlineResolution)).BeginInit();
            this.pnlOnlineRate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOnlineMaxRate)).BeginInit();
            this.pnlOnlineBitDepth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboOnlineBitDepth)).BeginInit();
            this.grpWindowedResolution.SuspendLayout();
            this.pnlWindowedResolution.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboWindowedResolution)).BeginInit();
            this.grpFocus.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkOverrideFocusOnJobLoad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetOverrideFocusPosition)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlImageSettings
            // 
            resources.ApplyResources(this.pnlImageSettings, "pnlImageSettings");
            this.pnlImageSettings.Controls.Add(this.grpLiveAcquisition, 0, 0);
            this.pnlImageSettings.Controls.Add(this.grpOnlineAcquisition, 0, 1);
            this.pnlImageSettings.Controls.Add(this.grpWindowedResolution, 0, 2);
            this.pnlImageSettings.Controls.Add(this.grpFocus, 0, 3);
            this.pnlImageSettings.Name = "pnlImageSettings";
            // 
            // grpLiveAcquisition
            // 
            this.grpLiveAcquisition.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.grpLiveAcquisition, "grpLiveAcquisition");
            this.grpLiveAcquisition.Controls.Add(this.pnlLiveAcquisition);
            this.grpLiveAcquisition.Name = "grpLiveAcquisition";
            this.grpLiveAcquisition.TabStop = false;
            // 
            // pnlLiveAcquisition
            // 
            resources.ApplyResources(this.pnlLiveAcquisition, "pnlLiveAcquisition");
            this.pnlLiveAcquisition.Controls.Add(this.chkLiveLimitMaximumRate, 0, 2);
            this.pnlLiveAcquisition.Controls.Add(this.pnlLiveResolution, 0, 0);
            this.pnlLiveAcquisition.Controls.Add(this.pnlLiveRate, 0, 3);
            this.pnlLiveAcquisition.Controls.Add(this.pnlLiveBitDepth, 0, 1);
            this.pnlLiveAcquisition.Name = "pnlLiveAcquisition";
            // 
            // chkLiveLimitMaximumRate
            // 
            resources.ApplyResources(this.chkLiveLimitMaximumRate, "chkLiveLimitMaximumRate");
            this.chkLiveLimitMaximumRate.Name = "chkLiveLimitMaximumRate";
            // 
            // 
            // 
            this.chkLiveLimitMaximumRate.RootElement.AccessibleDescription = resources.GetString("chkLiveLimitMaximumRate.RootElement.AccessibleDescription");
            this.chkLiveLimitMaximumRate.RootElement.AccessibleName = resources.GetString("chkLiveLimitMaximumRate.RootElement.AccessibleName");
            this.chkLiveLimitMaximumRate.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkLiveLimitMaximumRate.RootElement.Alignment")));
            this.chkLiveLimitMaximumRate.RootElement.AngleTransform = ((float)(resources.GetObject("chkLiveLimitMaximumRate.RootElement.AngleTransform")));
            this.chkLiveLimitMaximumRate.RootElement.FlipText = ((bool)(resources.GetObject("chkLiveLimitMaximumRate.RootElement.FlipText")));
            this.chkLiveLimitMaximumRate.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkLiveLimitMaximumRate.RootElement.Margin")));
            this.chkLiveLimitMaximumRate.RootElement.Text = resources.GetString("chkLiveLimitMaximumRate.RootElement.Text");
            this.chkLiveLimitMaximumRate.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkLiveLimitMaximumRate.RootElement.TextOrientation")));
            this.chkLiveLimitMaximumRate.CheckedChanged += new System.EventHandler(this.chkLiveLimitMaximumRate_CheckedChanged);
            // 
            // pnlLiveResolution
            // 
            resources.ApplyResources(this.pnlLiveResolution, "pnlLiveResolution");
            this.pnlLiveResolution.Controls.Add(this.lblLiveResolution, 0, 0);
            this.pnlLiveResolution.Controls.Add(this.cboLiveResolution, 2, 0);
            this.pnlLiveResolution.Name = "pnlLiveResolution";
            // 
            // lblLiveResolution
            // 
            resources.ApplyResources(this.lblLiveResolution, "lblLiveResolution");
            this.lblLiveResolution.Name = "lblLiveResolution";
            // 
            // cboLiveResolution
            // 
            resources.ApplyResources(this.cboLiveResolution, "cboLiveResolution");
            this.cboLiveResolution.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown;
            this.cboLiveResolution.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboLiveResolution.Name = "cboLiveResolution";
            // 
            // 
            // 
            this.cboLiveResolution.RootElement.AccessibleDescription = resources.GetString("cboLiveResolution.RootElement.AccessibleDescription");
            this.cboLiveResolution.RootElement.AccessibleName = resources.GetString("cboLiveResolution.RootElement.AccessibleName");
            this.cboLiveResolution.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboLiveResolution.RootElement.Alignment")));
            this.cboLiveResolution.RootElement.AngleTransform = ((float)(resources.GetObject("cboLiveResolution.RootElement.AngleTransform")));
            this.cboLiveResolution.RootElement.FlipText = ((bool)(resources.GetObject("cboLiveResolution.RootElement.FlipText")));
            this.cboLiveResolution.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboLiveResolution.RootElement.Margin")));
            this.cboLiveResolution.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboLiveResolution.RootElement.Text = resources.GetString("cboLiveResolution.RootElement.Text");
            this.cboLiveResolution.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboLiveResolution.RootElement.TextOrientation")));
            this.cboLiveResolution.SelectedTextValue = null;
            this.cboLiveResolution.SuspendSelectionEvents = false;
            // 
            // pnlLiveRate
            // 
            resources.ApplyResources(this.pnlLiveRate, "pnlLiveRate");
            this.pnlLiveRate.Controls.Add(this.numLiveMaxRate, 2, 0);
            this.pnlLiveRate.Controls.Add(this.lblLiveMaxRate, 0, 0);
            this.pnlLiveRate.Name = "pnlLiveRate";
            // 
            // numLiveMaxRate
            // 
            resources.ApplyResources(this.numLiveMaxRate, "numLiveMaxRate");
            this.numLiveMaxRate.Minimum = new decimal(new int[] {
            16,
            0,
            0,
            196608});
            this.numLiveMaxRate.Name = "numLiveMaxRate";
            // 
            // 
            // 
            this.numLiveMaxRate.RootElement.AccessibleDescription = resources.GetString("numLiveMaxRate.RootElement.AccessibleDescription");
            this.numLiveMaxRate.RootElement.AccessibleName = resources.GetString("numLiveMaxRate.RootElement.AccessibleName");
            this.numLiveMaxRate.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numLiveMaxRate.RootElement.Alignment")));
            this.numLiveMaxRate.RootElement.AngleTransform = ((float)(resources.GetObject("numLiveMaxRate.RootElement.AngleTransform")));
            this.numLiveMaxRate.RootElement.FlipText = ((bool)(resources.GetObject("numLiveMaxRate.RootElement.FlipText")));
            this.numLiveMaxRate.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numLiveMaxRate.RootElement.Margin")));
            this.numLiveMaxRate.RootElement.Text = resources.GetString("numLiveMaxRate.RootElement.Text");
            this.numLiveMaxRate.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numLiveMaxRate.RootElement.TextOrientation")));
            this.numLiveMaxRate.TabStop = false;
            this.numLiveMaxRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.numLiveMaxRate.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblLiveMaxRate
            // 
            resources.ApplyResources(this.lblLiveMaxRate, "lblLiveMaxRate");
            this.lblLiveMaxRate.Name = "lblLiveMaxRate";
            // 
            // pnlLiveBitDepth
            // 
            resources.ApplyResources(this.pnlLiveBitDepth, "pnlLiveBitDepth");
            this.pnlLiveBitDepth.Controls.Add(this.lblLiveBitDepth, 0, 0);
            this.pnlLiveBitDepth.Controls.Add(this.cboLiveBitDepth, 2, 0);
            this.pnlLiveBitDepth.Name = "pnlLiveBitDepth";
            // 
            // lblLiveBitDepth
            // 
            resources.ApplyResources(this.lblLiveBitDepth, "lblLiveBitDepth");
            this.lblLiveBitDepth.Name = "lblLiveBitDepth";
            // 
            // cboLiveBitDepth
            // 
            resources.ApplyResources(this.cboLiveBitDepth, "cboLiveBitDepth");
            this.cboLiveBitDepth.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown;
            this.cboLiveBitDepth.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboLiveBitDepth.Name = "cboLiveBitDepth";
            // 
            // 
            // 
            this.cboLiveBitDepth.RootElement.AccessibleDescription = resources.GetString("cboLiveBitDepth.RootElement.AccessibleDescription");
            this.cboLiveBitDepth.RootElement.AccessibleName = resources.GetString("cboLiveBitDepth.RootElement.AccessibleName");
            this.cboLiveBitDepth.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboLiveBitDepth.RootElement.Alignment")));
            this.cboLiveBitDepth.RootElement.AngleTransform = ((float)(resources.GetObject("cboLiveBitDepth.RootElement.AngleTransform")));
            this.cboLiveBitDepth.RootElement.FlipText = ((bool)(resources.GetObject("cboLiveBitDepth.RootElement.FlipText")));
            this.cboLiveBitDepth.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboLiveBitDepth.RootElement.Margin")));
            this.cboLiveBitDepth.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboLiveBitDepth.RootElement.Text = resources.GetString("cboLiveBitDepth.RootElement.Text");
            this.cboLiveBitDepth.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboLiveBitDepth.RootElement.TextOrientation")));
            this.cboLiveBitDepth.SelectedTextValue = null;
            this.cboLiveBitDepth.SuspendSelectionEvents = false;
            // 
            // grpOnlineAcquisition
            // 
            this.grpOnlineAcquisition.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.grpOnlineAcquisition, "grpOnlineAcquisition");
            this.grpOnlineAcquisition.Controls.Add(this.pnlOnlineAcquisition);
            this.grpOnlineAcquisition.Name = "grpOnlineAcquisition";
            this.grpOnlineAcquisition.TabStop = false;
            // 
            // pnlOnlineAcquisition
            // 
            resources.ApplyResources(this.pnlOnlineAcquisition, "pnlOnlineAcquisition");
            this.pnlOnlineAcquisition.Controls.Add(this.chkOnlineLimitMaximumRate, 0, 2);
            this.pnlOnlineAcquisition.Controls.Add(this.pnlOnlineResolution, 0, 0);
            this.pnlOnlineAcquisition.Controls.Add(this.pnlOnlineRate, 0, 3);
            this.pnlOnlineAcquisition.Controls.Add(this.pnlOnlineBitDepth, 0, 1);
            this.pnlOnlineAcquisition.Name = "pnlOnlineAcquisition";
            // 
            // chkOnlineLimitMaximumRate
            // 
            resources.ApplyResources(this.chkOnlineLimitMaximumRate, "chkOnlineLimitMaximumRate");
            this.chkOnlineLimitMaximumRate.Name = "chkOnlineLimitMaximumRate";
            // 
            // 
            // 
            this.chkOnlineLimitMaximumRate.RootElement.AccessibleDescription = resources.GetString("chkOnlineLimitMaximumRate.RootElement.AccessibleDescription");
            this.chkOnlineLimitMaximumRate.RootElement.AccessibleName = resources.GetString("chkOnlineLimitMaximumRate.RootElement.AccessibleName");
            this.chkOnlineLimitMaximumRate.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkOnlineLimitMaximumRate.RootElement.Alignment")));
            this.chkOnlineLimitMaximumRate.RootElement.AngleTransform = ((float)(resources.GetObject("chkOnlineLimitMaximumRate.RootElement.AngleTransform")));
            this.chkOnlineLimitMaximumRate.RootElement.FlipText = ((bool)(resources.GetObject("chkOnlineLimitMaximumRate.RootElement.FlipText")));
            this.chkOnlineLimitMaximumRate.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkOnlineLimitMaximumRate.RootElement.Margin")));
            this.chkOnlineLimitMaximumRate.RootElement.Text = resources.GetString("chkOnlineLimitMaximumRate.RootElement.Text");
            this.chkOnlineLimitMaximumRate.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkOnlineLimitMaximumRate.RootElement.TextOrientation")));
            this.chkOnlineLimitMaximumRate.CheckedChanged += new System.EventHandler(this.chkOnlineLimitMaximumRate_CheckedChanged);
            // 
            // pnlOnlineResolution
            // 
            resources.ApplyResources(this.pnlOnlineResolution, "pnlOnlineResolution");
            this.pnlOnlineResolution.Controls.Add(this.lblOnlineResolution, 0, 0);
            this.pnlOnlineResolution.Controls.Add(this.cboOnlineResolution, 2, 0);
            this.pnlOnlineResolution.Name = "pnlOnlineResolution";
            // 
            // lblOnlineResolution
            // 
            resources.ApplyResources(this.lblOnlineResolution, "lblOnlineResolution");
            this.lblOnlineResolution.Name = "lblOnlineResolution";
            // 
            // cboOnlineResolution
            // 
            resources.ApplyResources(this.cboOnlineResolution, "cboOnlineResolution");
            this.cboOnlineResolution.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown;
            this.cboOnlineResolution.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboOnlineResolution.Name = "cboOnlineResolution";
            // 
            // 
            // 
            this.cboOnlineResolution.RootElement.AccessibleDescription = resources.GetString("cboOnlineResolution.RootElement.AccessibleDescription");
            this.cboOnlineResolution.RootElement.AccessibleName = resources.GetString("cboOnlineResolution.RootElement.AccessibleName");
            this.cboOnlineResolution.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboOnlineResolution.RootElement.Alignment")));
            this.cboOnlineResolution.RootElement.AngleTransform = ((float)(resources.GetObject("cboOnlineResolution.RootElement.AngleTransform")));
            this.cboOnlineResolution.RootElement.FlipText = ((bool)(resources.GetObject("cboOnlineResolution.RootElement.FlipText")));
            this.cboOnlineResolution.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboOnlineResolution.RootElement.Margin")));
            this.cboOnlineResolution.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboOnlineResolution.RootElement.Text = resources.GetString("cboOnlineResolution.RootElement.Text");
            this.cboOnlineResolution.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboOnlineResolution.RootElement.TextOrientation")));
            this.cboOnlineResolution.SelectedTextValue = null;
            this.cboOnlineResolution.SuspendSelectionEvents = false;
            // 
            // pnlOnlineRate
            // 
            resources.ApplyResources(this.pnlOnlineRate, "pnlOnlineRate");
            this.pnlOnlineRate.Controls.Add(this.numOnlineMaxRate, 2, 0);
            this.pnlOnlineRate.Controls.Add(this.lblOnlineMaxRate, 0, 0);
            this.pnlOnlineRate.Name = "pnlOnlineRate";
            // 
            // numOnlineMaxRate
            // 
            resources.ApplyResources(this.numOnlineMaxRate, "numOnlineMaxRate");
            this.numOnlineMaxRate.Minimum = new decimal(new int[] {
            16,
            0,
            0,
            196608});
            this.numOnlineMaxRate.Name = "numOnlineMaxRate";
            // 
            // 
            // 
            this.numOnlineMaxRate.RootElement.AccessibleDescription = resources.GetString("numOnlineMaxRate.RootElement.AccessibleDescription");
            this.numOnlineMaxRate.RootElement.AccessibleName = resources.GetString("numOnlineMaxRate.RootElement.AccessibleName");
            this.numOnlineMaxRate.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numOnlineMaxRate.RootElement.Alignment")));
            this.numOnlineMaxRate.RootElement.AngleTransform = ((float)(resources.GetObject("numOnlineMaxRate.RootElement.AngleTransform")));
            this.numOnlineMaxRate.RootElement.FlipText = ((bool)(resources.GetObject("numOnlineMaxRate.RootElement.FlipText")));
            this.numOnlineMaxRate.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numOnlineMaxRate.RootElement.Margin")));
            this.numOnlineMaxRate.RootElement.Text = resources.GetString("numOnlineMaxRate.RootElement.Text");
            this.numOnlineMaxRate.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numOnlineMaxRate.RootElement.TextOrientation")));
            this.numOnlineMaxRate.TabStop = false;
            this.numOnlineMaxRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.numOnlineMaxRate.Value = new decimal(new int[] {
            1000,
            0,
            0,
            196608});
            // 
            // lblOnlineMaxRate
            // 
            resources.ApplyResources(this.lblOnlineMaxRate, "lblOnlineMaxRate");
            this.lblOnlineMaxRate.Name = "lblOnlineMaxRate";
            // 
            // pnlOnlineBitDepth
            // 
            resources.ApplyResources(this.pnlOnlineBitDepth, "pnlOnlineBitDepth");
            this.pnlOnlineBitDepth.Controls.Add(this.lblOnlineBitDepth, 0, 0);
            this.pnlOnlineBitDepth.Controls.Add(this.cboOnlineBitDepth, 2, 0);
            this.pnlOnlineBitDepth.Name = "pnlOnlineBitDepth";
            // 
            // lblOnlineBitDepth
            // 
            resources.ApplyResources(this.lblOnlineBitDepth, "lblOnlineBitDepth");
            this.lblOnlineBitDepth.Name = "lblOnlineBitDepth";
            // 
            // cboOnlineBitDepth
            // 
            resources.ApplyResources(this.cboOnlineBitDepth, "cboOnlineBitDepth");
            this.cboOnlineBitDepth.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown;
            this.cboOnlineBitDepth.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboOnlineBitDepth.Name = "cboOnlineBitDepth";
            // 
            // 
            // 
            this.cboOnlineBitDepth.RootElement.AccessibleDescription = resources.GetString("cboOnlineBitDepth.RootElement.AccessibleDescription");
            this.cboOnlineBitDepth.RootElement.AccessibleName = resources.GetString("cboOnlineBitDepth.RootElement.AccessibleName");
            this.cboOnlineBitDepth.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboOnlineBitDepth.RootElement.Alignment")));
            this.cboOnlineBitDepth.RootElement.AngleTransform = ((float)(resources.GetObject("cboOnlineBitDepth.RootElement.AngleTransform")));
            this.cboOnlineBitDepth.RootElement.FlipText = ((bool)(resources.GetObject("cboOnlineBitDepth.RootElement.FlipText")));
            this.cboOnlineBitDepth.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboOnlineBitDepth.RootElement.Margin")));
            this.cboOnlineBitDepth.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboOnlineBitDepth.RootElement.Text = resources.GetString("cboOnlineBitDepth.RootElement.Text");
            this.cboOnlineBitDepth.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboOnlineBitDepth.RootElement.TextOrientation")));
            this.cboOnlineBitDepth.SelectedTextValue = null;
            this.cboOnlineBitDepth.SuspendSelectionEvents = false;
            // 
            // grpWindowedResolution
            // 
            resources.ApplyResources(this.grpWindowedResolution, "grpWindowedResolution");
            this.grpWindowedResolution.Controls.Add(this.pnlWindowedResolution);
            this.grpWindowedResolution.Name = "grpWindowedResolution";
            this.grpWindowedResolution.TabStop = false;
            // 
            // pnlWindowedResolution
            // 
            resources.ApplyResources(this.pnlWindowedResolution, "pnlWindowedResolution");
            this.pnlWindowedResolution.Controls.Add(this.lblWindowedResolution, 0, 0);
            this.pnlWindowedResolution.Controls.Add(this.cboWindowedResolution, 2, 0);
            this.pnlWindowedResolution.Name = "pnlWindowedResolution";
            // 
            // lblWindowedResolution
            // 
            resources.ApplyResources(this.lblWindowedResolution, "lblWindowedResolution");
            this.lblWindowedResolution.Name = "lblWindowedResolution";
            // 
            // cboWindowedResolution
            // 
            resources.ApplyResources(this.cboWindowedResolution, "cboWindowedResolution");
            this.cboWindowedResolution.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown;
            this.cboWindowedResolution.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboWindowedResolution.Name = "cboWindowedResolution";
            // 
            // 
            // 
            this.cboWindowedResolution.RootElement.AccessibleDescription = resources.GetString("cboWindowedResolution.RootElement.AccessibleDescription");
            this.cboWindowedResolution.RootElement.AccessibleName = resources.GetString("cboWindowedResolution.RootElement.AccessibleName");
            this.cboWindowedResolution.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboWindowedResolution.RootElement.Alignment")));
            this.cboWindowedResolution.RootElement.AngleTransform = ((float)(resources.GetObject("cboWindowedResolution.RootElement.AngleTransform")));
            this.cboWindowedResolution.RootElement.FlipText = ((bool)(resources.GetObject("cboWindowedResolution.RootElement.FlipText")));
            this.cboWindowedResolution.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboWindowedResolution.RootElement.Margin")));
            this.cboWindowedResolution.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboWindowedResolution.RootElement.Text = resources.GetString("cboWindowedResolution.RootElement.Text");
            this.cboWindowedResolution.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboWindowedResolution.RootElement.TextOrientation")));
            this.cboWindowedResolution.SelectedTextValue = null;
            this.cboWindowedResolution.SuspendSelectionEvents = false;
            // 
            // grpFocus
            // 
            resources.ApplyResources(this.grpFocus, "grpFocus");
            this.grpFocus.Controls.Add(this.tableLayoutPanel1);
            this.grpFocus.Name = "grpFocus";
            this.grpFocus.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.chkOverrideFocusOnJobLoad, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnSetOverrideFocusPosition, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblCurrentFocusPosition, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblOverrideFocusPosition, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // chkOverrideFocusOnJobLoad
            // 
            resources.ApplyResources(this.chkOverrideFocusOnJobLoad, "chkOverrideFocusOnJobLoad");
            this.chkOverrideFocusOnJobLoad.Name = "chkOverrideFocusOnJobLoad";
            this.chkOverrideFocusOnJobLoad.CheckedChanged += new System.EventHandler(this.chkOverrideFocusOnJobLoad_CheckedChanged);
            // 
            // btnSetOverrideFocusPosition
            // 
            resources.ApplyResources(this.btnSetOverrideFocusPosition, "btnSetOverrideFocusPosition");
            this.btnSetOverrideFocusPosition.Name = "btnSetOverrideFocusPosition";
            // 
            // 
            // 
            this.btnSetOverrideFocusPosition.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnSetOverrideFocusPosition.Click += new System.EventHandler(this.btnSetOverrideFocusPosition_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblCurrentFocusPosition
            // 
            resources.ApplyResources(this.lblCurrentFocusPosition, "lblCurrentFocusPosition");
            this.lblCurrentFocusPosition.Name = "lblCurrentFocusPosition";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblOverrideFocusPosition
            // 
            resources.ApplyResources(this.lblOverrideFocusPosition, "lblOverrideFocusPosition");
            this.lblOverrideFocusPosition.Name = "lblOverrideFocusPosition";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlImageSettings);
            this.Name = "ImageSettingsControl";
            this.pnlImageSettings.ResumeLayout(false);
            this.pnlImageSettings.PerformLayout();
            this.grpLiveAcquisition.ResumeLayout(false);
            this.grpLiveAcquisition.PerformLayout();
            this.pnlLiveAcquisition.ResumeLayout(false);
            this.pnlLiveAcquisition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkLiveLimitMaximumRate)).EndInit();
            this.pnlLiveResolution.ResumeLayout(false);
            this.pnlLiveResolution.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboLiveResolution)).EndInit();
            this.pnlLiveRate.ResumeLayout(false);
            this.pnlLiveRate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLiveMaxRate)).EndInit();
            this.pnlLiveBitDepth.ResumeLayout(false);
            this.pnlLiveBitDepth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboLiveBitDepth)).EndInit();
            this.grpOnlineAcquisition.ResumeLayout(false);
            this.grpOnlineAcquisition.PerformLayout();
            this.pnlOnlineAcquisition.ResumeLayout(false);
            this.pnlOnlineAcquisition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkOnlineLimitMaximumRate)).EndInit();
            this.pnlOnlineResolution.ResumeLayout(false);
            this.pnlOnlineResolution.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboOnlineResolution)).EndInit();
            this.pnlOnlineRate.ResumeLayout(false);
            this.pnlOnlineRate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOnlineMaxRate)).EndInit();
            this.pnlOnlineBitDepth.ResumeLayout(false);
            this.pnlOnlineBitDepth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboOnlineBitDepth)).EndInit();
            this.grpWindowedResolution.ResumeLayout(false);
            this.grpWindowedResolution.PerformLayout();
            this.pnlWindowedResolution.ResumeLayout(false);
            this.pnlWindowedResolution.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboWindowedResolution)).EndInit();
            this.grpFocus.ResumeLayout(false);
            this.grpFocus.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkOverrideFocusOnJobLoad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetOverrideFocusPosition)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Cognex.Controls.GroupBox grpLiveAcquisition;
        private System.Windows.Forms.Label lblLiveMaxRate;
        private Cognex.InSight.Controls.UI.NumericEdit numLiveMaxRate;
        private System.Windows.Forms.Label lblLiveResolution;
        private Cognex.InSight.Controls.UI.DropDownList cboLiveResolution;
        private System.Windows.Forms.Label lblOnlineMaxRate;
        private Cognex.InSight.Controls.UI.NumericEdit numOnlineMaxRate;
        private Cognex.InSight.Controls.UI.DropDownList cboOnlineResolution;
        private System.Windows.Forms.Label lblOnlineResolution;
        private Cognex.InSight.Controls.UI.CheckBox chkLiveLimitMaximumRate;
        private Cognex.InSight.Controls.UI.CheckBox chkOnlineLimitMaximumRate;
        private Cognex.Controls.GroupBox grpOnlineAcquisition;
        private System.Windows.Forms.TableLayoutPanel pnlLiveAcquisition;
        private System.Windows.Forms.TableLayoutPanel pnlLiveResolution;
        private System.Windows.Forms.TableLayoutPanel pnlLiveRate;
        private System.Windows.Forms.TableLayoutPanel pnlOnlineAcquisition;
        private System.Windows.Forms.TableLayoutPanel pnlOnlineResolution;
        private System.Windows.Forms.TableLayoutPanel pnlOnlineRate;
        private System.Windows.Forms.TableLayoutPanel pnlImageSettings;
        private System.Windows.Forms.TableLayoutPanel pnlLiveBitDepth;
        private System.Windows.Forms.Label lblLiveBitDepth;
        private Cognex.InSight.Controls.UI.DropDownList cboLiveBitDepth;
        private System.Windows.Forms.TableLayoutPanel pnlOnlineBitDepth;
        private System.Windows.Forms.Label lblOnlineBitDepth;
        private Cognex.InSight.Controls.UI.DropDownList cboOnlineBitDepth;
        private Cognex.Controls.GroupBox grpWindowedResolution;
        private System.Windows.Forms.TableLayoutPanel pnlWindowedResolution;
        private System.Windows.Forms.Label lblWindowedResolution;
        private Cognex.InSight.Controls.UI.DropDownList cboWindowedResolution;
        private Cognex.Controls.GroupBox grpFocus;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.CheckBox chkOverrideFocusOnJobLoad;
        private Cognex.InSight.Controls.UI.Button btnSetOverrideFocusPosition;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCurrentFocusPosition;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblOverrideFocusPosition;
    }
}
