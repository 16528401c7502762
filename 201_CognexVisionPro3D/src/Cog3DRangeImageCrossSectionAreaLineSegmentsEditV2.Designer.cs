namespace Cognex.VisionPro3D
{
    partial class Cog3DRangeImageCrossSectionAreaLineSegmentsEditV2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAddRegion = new System.Windows.Forms.Button();
            this.cboRegion = new System.Windows.Forms.ComboBox();
            this.lblRegionIndex = new System.Windows.Forms.Label();
            this.btnDeleteRegion = new System.Windows.Forms.Button();
            this.areaOperatorToleranceCtrl = new Cog3DRangeImageCrossSectionAreaOperatorToleranceEditV2();
            this.cogRegionCtrl = new Cognex.VisionPro.CogRegionEditV2();
            this.lblInputOperatorMissing = new System.Windows.Forms.Label();
            this.btnRemoveLineSegment = new System.Windows.Forms.Button();
            this.lblSelectedLineSegments = new System.Windows.Forms.Label();
            this.btnAddLineSegment = new System.Windows.Forms.Button();
            this.lblAvailableLineSegments = new System.Windows.Forms.Label();
            this.numMaxFillLength = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cbFillAreaBackground = new System.Windows.Forms.CheckBox();
            this.lblMaxFillLength = new System.Windows.Forms.Label();
            this.numHeightThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblHeightThreshold = new System.Windows.Forms.Label();
            this.cboReferenceProfile = new System.Windows.Forms.ComboBox();
            this.cboArea = new System.Windows.Forms.ComboBox();
            this.lblReferenceProfile = new System.Windows.Forms.Label();
            this.lblArea = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageLineSegments = new System.Windows.Forms.TabPage();
            this.lbAddedLineSegments = new System.Windows.Forms.ListBox();
            this.lbAvailableLineSegments = new System.Windows.Forms.ListBox();
            this.tabPageRegions = new System.Windows.Forms.TabPage();
            this.tabPageParams = new System.Windows.Forms.TabPage();
            this.tabPageTolerances = new System.Windows.Forms.TabPage();
            this.tabPageGraphics = new System.Windows.Forms.TabPage();
            this.cbDrawFarthestPointBelowReferenceProfileGraphics = new System.Windows.Forms.CheckBox();
            this.cbDrawClosestPointBelowReferenceProfileGraphics = new System.Windows.Forms.CheckBox();
            this.cbDrawFarthestPointAboveReferenceProfileGraphics = new System.Windows.Forms.CheckBox();
            this.cbDrawClosestPointAboveReferenceProfileGraphics = new System.Windows.Forms.CheckBox();
            this.cbRightPoint = new System.Windows.Forms.CheckBox();
            this.cbLeftPoint = new System.Windows.Forms.CheckBox();
            this.cbDrawThresholdGraphics = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPageLineSegments.SuspendLayout();
            this.tabPageRegions.SuspendLayout();
            this.tabPageParams.SuspendLayout();
            this.tabPageTolerances.SuspendLayout();
            this.tabPageGraphics.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAddRegion
            // 
            this.btnAddRegion.Location = new System.Drawing.Point(153, 13);
            this.btnAddRegion.Name = "btnAddRegion";
            this.btnAddRegion.Size = new System.Drawing.Size(60, 23);
            this.btnAddRegion.TabIndex = 10;
            this.btnAddRegion.Text = "~Add";
            this.btnAddRegion.UseVisualStyleBackColor = true;
            this.btnAddRegion.Click += new System.EventHandler(this.btnAddRegion_Click);
            // 
            // cboRegion
            // 
            this.cboRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRegion.FormattingEnabled = true;
            this.cboRegion.Location = new System.Drawing.Point(70, 38);
            this.cboRegion.Name = "cboRegion";
            this.cboRegion.Size = new System.Drawing.Size(62, 21);
            this.cboRegion.TabIndex = 11;
            this.cboRegion.SelectedIndexChanged += new System.EventHandler(this.cboRegion_SelectedIndexChanged);
            // 
            // lblRegionIndex
            // 
            this.lblRegionIndex.AutoSize = true;
            this.lblRegionIndex.Location = new System.Drawing.Point(6, 42);
            this.lblRegionIndex.Name = "lblRegionIndex";
            this.lblRegionIndex.Size = new System.Drawing.Size(43, 13);
            this.lblRegionIndex.TabIndex = 12;
            this.lblRegionIndex.Text = "~Index:";
            // 
            // btnDeleteRegion
            // 
            this.btnDeleteRegion.Location = new System.Drawing.Point(153, 37);
            this.btnDeleteRegion.Name = "btnDeleteRegion";
            this.btnDeleteRegion.Size = new System.Drawing.Size(60, 23);
            this.btnDeleteRegion.TabIndex = 13;
            this.btnDeleteRegion.Text = "~Delete";
            this.btnDeleteRegion.UseVisualStyleBackColor = true;
            this.btnDeleteRegion.Click += new System.EventHandler(this.btnDeleteRegion_Click);
            // 
            // areaOperatorToleranceCtrl
            // 
            this.areaOperatorToleranceCtrl.AutoScroll = true;
            this.areaOperatorToleranceCtrl.AutoSize = true;
            this.areaOperatorToleranceCtrl.Location = new System.Drawing.Point(0, 0);
            this.areaOperatorToleranceCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.areaOperatorToleranceCtrl.Name = "areaOperatorToleranceCtrl";
            this.areaOperatorToleranceCtrl.Size = new System.Drawing.Size(436, 213);
            this.areaOperatorToleranceCtrl.TabIndex = 31;
            // 
            // cogRegionCtrl
            // 
            this.cogRegionCtrl.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.RectangleAffine;
            this.cogRegionCtrl.Location = new System.Drawing.Point(235, -1);
            this.cogRegionCtrl.MaximumSize = new System.Drawing.Size(224, 268);
            this.cogRegionCtrl.MinimumSize = new System.Drawing.Size(224, 268);
            this.cogRegionCtrl.Name = "cogRegionCtrl";
            this.cogRegionCtrl.Size = new System.Drawing.Size(224, 268);
            this.cogRegionCtrl.TabIndex = 14;
            // 
            // lblInputOperatorMissing
            // 
            this.lblInputOperatorMissing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInputOperatorMissing.ForeColor = System.Drawing.Color.Red;
            this.lblInputOperatorMissing.Location = new System.Drawing.Point(15, 207);
            this.lblInputOperatorMissing.Name = "lblInputOperatorMissing";
            this.lblInputOperatorMissing.Size = new System.Drawing.Size(436, 28);
            this.lblInputOperatorMissing.TabIndex = 6;
            this.lblInputOperatorMissing.Text = "~InputOperatorMissing";
            this.lblInputOperatorMissing.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRemoveLineSegment
            // 
            this.btnRemoveLineSegment.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnRemoveLineSegment.Location = new System.Drawing.Point(190, 123);
            this.btnRemoveLineSegment.Name = "btnRemoveLineSegment";
            this.btnRemoveLineSegment.Size = new System.Drawing.Size(88, 23);
            this.btnRemoveLineSegment.TabIndex = 5;
            this.btnRemoveLineSegment.Text = "<-- ~Remove";
            this.btnRemoveLineSegment.UseVisualStyleBackColor = true;
            this.btnRemoveLineSegment.Click += new System.EventHandler(this.btnRemoveLineSegment_Click);
            // 
            // lblSelectedLineSegments
            // 
            this.lblSelectedLineSegments.AutoSize = true;
            this.lblSelectedLineSegments.Location = new System.Drawing.Point(292, 15);
            this.lblSelectedLineSegments.Name = "lblSelectedLineSegments";
            this.lblSelectedLineSegments.Size = new System.Drawing.Size(126, 13);
            this.lblSelectedLineSegments.TabIndex = 4;
            this.lblSelectedLineSegments.Text = "~SelectedLineSegments:";
            // 
            // btnAddLineSegment
            // 
            this.btnAddLineSegment.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnAddLineSegment.Location = new System.Drawing.Point(190, 78);
            this.btnAddLineSegment.Name = "btnAddLineSegment";
            this.btnAddLineSegment.Size = new System.Drawing.Size(88, 23);
            this.btnAddLineSegment.TabIndex = 2;
            this.btnAddLineSegment.Text = "~Add -->";
            this.btnAddLineSegment.UseVisualStyleBackColor = true;
            this.btnAddLineSegment.Click += new System.EventHandler(this.btnAddLineSegment_Click);
            // 
            // lblAvailableLineSegments
            // 
            this.lblAvailableLineSegments.AutoSize = true;
            this.lblAvailableLineSegments.Location = new System.Drawing.Point(12, 15);
            this.lblAvailableLineSegments.Name = "lblAvailableLineSegments";
            this.lblAvailableLineSegments.Size = new System.Drawing.Size(127, 13);
            this.lblAvailableLineSegments.TabIndex = 0;
            this.lblAvailableLineSegments.Text = "~AvailableLineSegments:";
            // 
            // numMaxFillLength
            // 
            this.mElectricProvider.SetElectric(this.numMaxFillLength, true);
            this.numMaxFillLength.Increment = 0.1D;
            this.numMaxFillLength.Location = new System.Drawing.Point(217, 99);
            this.numMaxFillLength.Maximum = 65535D;
            this.numMaxFillLength.Minimum = 0D;
            this.numMaxFillLength.Name = "numMaxFillLength";
            this.mPropertyProvider.SetPath(this.numMaxFillLength, "MaxFillLength");
            this.numMaxFillLength.Size = new System.Drawing.Size(70, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numMaxFillLength, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.numMaxFillLength.TabIndex = 51;
            // 
            // cbFillAreaBackground
            // 
            this.cbFillAreaBackground.AutoSize = true;
            this.mElectricProvider.SetElectric(this.cbFillAreaBackground, true);
            this.cbFillAreaBackground.Location = new System.Drawing.Point(15, 15);
            this.cbFillAreaBackground.Name = "cbFillAreaBackground";
            this.mPropertyProvider.SetPath(this.cbFillAreaBackground, "DrawAreaBackgroundGraphics");
            this.cbFillAreaBackground.Size = new System.Drawing.Size(125, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.cbFillAreaBackground, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.cbFillAreaBackground.TabIndex = 1;
            this.cbFillAreaBackground.Text = "~FillAreaBackground";
            this.cbFillAreaBackground.UseVisualStyleBackColor = true;
            // 
            // lblMaxFillLength
            // 
            this.lblMaxFillLength.AutoSize = true;
            this.lblMaxFillLength.Location = new System.Drawing.Point(6, 102);
            this.lblMaxFillLength.Name = "lblMaxFillLength";
            this.lblMaxFillLength.Size = new System.Drawing.Size(88, 13);
            this.lblMaxFillLength.TabIndex = 50;
            this.lblMaxFillLength.Text = "~Max Fill Length:";
            // 
            // numHeightThreshold
            // 
            this.mElectricProvider.SetElectric(this.numHeightThreshold, true);
            this.numHeightThreshold.Increment = 0.1D;
            this.numHeightThreshold.Location = new System.Drawing.Point(217, 72);
            this.numHeightThreshold.Maximum = 65535D;
            this.numHeightThreshold.Minimum = 0D;
            this.numHeightThreshold.Name = "numHeightThreshold";
            this.mPropertyProvider.SetPath(this.numHeightThreshold, "HeightThreshold");
            this.numHeightThreshold.Size = new System.Drawing.Size(70, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numHeightThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.numHeightThreshold.TabIndex = 51;
            // 
            // lblHeightThreshold
            // 
            this.lblHeightThreshold.AutoSize = true;
            this.lblHeightThreshold.Location = new System.Drawing.Point(6, 75);
            this.lblHeightThreshold.Name = "lblHeightThreshold";
            this.lblHeightThreshold.Size = new System.Drawing.Size(98, 13);
            this.lblHeightThreshold.TabIndex = 50;
            this.lblHeightThreshold.Text = "~Height Threshold:";
            // 
            // cboReferenceProfile
            // 
            this.cboReferenceProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReferenceProfile.FormattingEnabled = true;
            this.cboReferenceProfile.Location = new System.Drawing.Point(117, 45);
            this.cboReferenceProfile.Name = "cboReferenceProfile";
            this.cboReferenceProfile.Size = new System.Drawing.Size(170, 21);
            this.cboReferenceProfile.TabIndex = 1;
            // 
            // cboArea
            // 
            this.cboArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboArea.FormattingEnabled = true;
            this.cboArea.Location = new System.Drawing.Point(117, 18);
            this.cboArea.Name = "cboArea";
            this.cboArea.Size = new System.Drawing.Size(170, 21);
            this.cboArea.TabIndex = 1;
            // 
            // lblReferenceProfile
            // 
            this.lblReferenceProfile.AutoSize = true;
            this.lblReferenceProfile.Location = new System.Drawing.Point(6, 48);
            this.lblReferenceProfile.Name = "lblReferenceProfile";
            this.lblReferenceProfile.Size = new System.Drawing.Size(96, 13);
            this.lblReferenceProfile.TabIndex = 0;
            this.lblReferenceProfile.Text = "~ReferenceProfile:";
            // 
            // lblArea
            // 
            this.lblArea.AutoSize = true;
            this.lblArea.Location = new System.Drawing.Point(6, 21);
            this.lblArea.Name = "lblArea";
            this.lblArea.Size = new System.Drawing.Size(39, 13);
            this.lblArea.TabIndex = 0;
            this.lblArea.Text = "~Area:";
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabPageLineSegments);
            this.tabControl1.Controls.Add(this.tabPageRegions);
            this.tabControl1.Controls.Add(this.tabPageParams);
            this.tabControl1.Controls.Add(this.tabPageTolerances);
            this.tabControl1.Controls.Add(this.tabPageGraphics);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.ShowToolTips = true;
            this.tabControl1.Size = new System.Drawing.Size(472, 277);
            this.tabControl1.TabIndex = 43;
            // 
            // tabPageLineSegments
            // 
            this.tabPageLineSegments.BackColor = System.Drawing.Color.White;
            this.tabPageLineSegments.Controls.Add(this.lbAddedLineSegments);
            this.tabPageLineSegments.Controls.Add(this.lbAvailableLineSegments);
            this.tabPageLineSegments.Controls.Add(this.lblAvailableLineSegments);
            this.tabPageLineSegments.Controls.Add(this.btnAddLineSegment);
            this.tabPageLineSegments.Controls.Add(this.lblSelectedLineSegments);
            this.tabPageLineSegments.Controls.Add(this.lblInputOperatorMissing);
            this.tabPageLineSegments.Controls.Add(this.btnRemoveLineSegment);
            this.tabPageLineSegments.Location = new System.Drawing.Point(4, 25);
            this.tabPageLineSegments.Name = "tabPageLineSegments";
            this.tabPageLineSegments.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLineSegments.Size = new System.Drawing.Size(464, 248);
            this.tabPageLineSegments.TabIndex = 1;
            this.tabPageLineSegments.Text = "~LineSegments";
            // 
            // lbAddedLineSegments
            // 
            this.lbAddedLineSegments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbAddedLineSegments.FormattingEnabled = true;
            this.lbAddedLineSegments.Location = new System.Drawing.Point(295, 32);
            this.lbAddedLineSegments.Name = "lbAddedLineSegments";
            this.lbAddedLineSegments.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbAddedLineSegments.Size = new System.Drawing.Size(156, 173);
            this.lbAddedLineSegments.TabIndex = 8;
            // 
            // lbAvailableLineSegments
            // 
            this.lbAvailableLineSegments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbAvailableLineSegments.FormattingEnabled = true;
            this.lbAvailableLineSegments.Location = new System.Drawing.Point(15, 32);
            this.lbAvailableLineSegments.Name = "lbAvailableLineSegments";
            this.lbAvailableLineSegments.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbAvailableLineSegments.Size = new System.Drawing.Size(156, 173);
            this.lbAvailableLineSegments.TabIndex = 7;
            // 
            // tabPageRegions
            // 
            this.tabPageRegions.BackColor = System.Drawing.Color.White;
            this.tabPageRegions.Controls.Add(this.btnDeleteRegion);
            this.tabPageRegions.Controls.Add(this.lblRegionIndex);
            this.tabPageRegions.Controls.Add(this.btnAddRegion);
            this.tabPageRegions.Controls.Add(this.cboRegion);
            this.tabPageRegions.Controls.Add(this.cogRegionCtrl);
            this.tabPageRegions.Location = new System.Drawing.Point(4, 25);
            this.tabPageRegions.Name = "tabPageRegions";
            this.tabPageRegions.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRegions.Size = new System.Drawing.Size(464, 248);
            this.tabPageRegions.TabIndex = 0;
            this.tabPageRegions.Text = "~Regions";
            // 
            // tabPageParams
            // 
            this.tabPageParams.BackColor = System.Drawing.Color.White;
            this.tabPageParams.Controls.Add(this.lblArea);
            this.tabPageParams.Controls.Add(this.lblReferenceProfile);
            this.tabPageParams.Controls.Add(this.cboArea);
            this.tabPageParams.Controls.Add(this.numHeightThreshold);
            this.tabPageParams.Controls.Add(this.cboReferenceProfile);
            this.tabPageParams.Controls.Add(this.lblMaxFillLength);
            this.tabPageParams.Controls.Add(this.numMaxFillLength);
            this.tabPageParams.Controls.Add(this.lblHeightThreshold);
            this.tabPageParams.Location = new System.Drawing.Point(4, 25);
            this.tabPageParams.Name = "tabPageParams";
            this.tabPageParams.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageParams.Size = new System.Drawing.Size(464, 248);
            this.tabPageParams.TabIndex = 3;
            this.tabPageParams.Text = "~Params";
            // 
            // tabPageTolerances
            // 
            this.tabPageTolerances.BackColor = System.Drawing.Color.White;
            this.tabPageTolerances.Controls.Add(this.areaOperatorToleranceCtrl);
            this.tabPageTolerances.Location = new System.Drawing.Point(4, 25);
            this.tabPageTolerances.Name = "tabPageTolerances";
            this.tabPageTolerances.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTolerances.Size = new System.Drawing.Size(464, 248);
            this.tabPageTolerances.TabIndex = 2;
            this.tabPageTolerances.Text = "~Tolerances";
            // 
            // tabPageGraphics
            // 
            this.tabPageGraphics.BackColor = System.Drawing.Color.White;
            this.tabPageGraphics.Controls.Add(this.cbDrawThresholdGraphics);
            this.tabPageGraphics.Controls.Add(this.cbDrawFarthestPointBelowReferenceProfileGraphics);
            this.tabPageGraphics.Controls.Add(this.cbDrawClosestPointBelowReferenceProfileGraphics);
            this.tabPageGraphics.Controls.Add(this.cbDrawFarthestPointAboveReferenceProfileGraphics);
            this.tabPageGraphics.Controls.Add(this.cbDrawClosestPointAboveReferenceProfileGraphics);
            this.tabPageGraphics.Controls.Add(this.cbRightPoint);
            this.tabPageGraphics.Controls.Add(this.cbLeftPoint);
            this.tabPageGraphics.Controls.Add(this.cbFillAreaBackground);
            this.tabPageGraphics.Location = new System.Drawing.Point(4, 25);
            this.tabPageGraphics.Name = "tabPageGraphics";
            this.tabPageGraphics.Size = new System.Drawing.Size(464, 248);
            this.tabPageGraphics.TabIndex = 4;
            this.tabPageGraphics.Text = "~Graphics";
            this.tabPageGraphics.UseVisualStyleBackColor = true;
            // 
            // cbDrawFarthestPointBelowReferenceProfileGraphics
            // 
            this.cbDrawFarthestPointBelowReferenceProfileGraphics.AutoSize = true;
            this.mElectricProvider.SetElectric(this.cbDrawFarthestPointBelowReferenceProfileGraphics, true);
            this.cbDrawFarthestPointBelowReferenceProfileGraphics.Location = new System.Drawing.Point(15, 165);
            this.cbDrawFarthestPointBelowReferenceProfileGraphics.Name = "cbDrawFarthestPointBelowReferenceProfileGraphics";
            this.mPropertyProvider.SetPath(this.cbDrawFarthestPointBelowReferenceProfileGraphics, "DrawFarthestPointBelowReferenceProfileGraphics");
            this.cbDrawFarthestPointBelowReferenceProfileGraphics.Size = new System.Drawing.Size(270, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.cbDrawFarthestPointBelowReferenceProfileGraphics, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.cbDrawFarthestPointBelowReferenceProfileGraphics.TabIndex = 1;
            this.cbDrawFarthestPointBelowReferenceProfileGraphics.Text = "~DrawFarthestPointBelowReferenceProfileGraphics";
            this.cbDrawFarthestPointBelowReferenceProfileGraphics.UseVisualStyleBackColor = true;
            // 
            // cbDrawClosestPointBelowReferenceProfileGraphics
            // 
            this.cbDrawClosestPointBelowReferenceProfileGraphics.AutoSize = true;
            this.mElectricProvider.SetElectric(this.cbDrawClosestPointBelowReferenceProfileGraphics, true);
            this.cbDrawClosestPointBelowReferenceProfileGraphics.Location = new System.Drawing.Point(15, 140);
            this.cbDrawClosestPointBelowReferenceProfileGraphics.Name = "cbDrawClosestPointBelowReferenceProfileGraphics";
            this.mPropertyProvider.SetPath(this.cbDrawClosestPointBelowReferenceProfileGraphics, "DrawClosestPointBelowReferenceProfileGraphics");
            this.cbDrawClosestPointBelowReferenceProfileGraphics.Size = new System.Drawing.Size(266, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.cbDrawClosestPointBelowReferenceProfileGraphics, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.cbDrawClosestPointBelowReferenceProfileGraphics.TabIndex = 1;
            this.cbDrawClosestPointBelowReferenceProfileGraphics.Text = "~DrawClosestPointBelowReferenceProfileGraphics";
            this.cbDrawClosestPointBelowReferenceProfileGraphics.UseVisualStyleBackColor = true;
            // 
            // cbDrawFarthestPointAboveReferenceProfileGraphics
            // 
            this.cbDrawFarthestPointAboveReferenceProfileGraphics.AutoSize = true;
            this.mElectricProvider.SetElectric(this.cbDrawFarthestPointAboveReferenceProfileGraphics, true);
            this.cbDrawFarthestPointAboveReferenceProfileGraphics.Location = new System.Drawing.Point(15, 115);
            this.cbDrawFarthestPointAboveReferenceProfileGraphics.Name = "cbDrawFarthestPointAboveReferenceProfileGraphics";
            this.mPropertyProvider.SetPath(this.cbDrawFarthestPointAboveReferenceProfileGraphics, "DrawFarthestPointAboveReferenceProfileGraphics");
            this.cbDrawFarthestPointAboveReferenceProfileGraphics.Size = new System.Drawing.Size(272, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.cbDrawFarthestPointAboveReferenceProfileGraphics, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.cbDrawFarthestPointAboveReferenceProfileGraphics.TabIndex = 1;
            this.cbDrawFarthestPointAboveReferenceProfileGraphics.Text = "~DrawFarthestPointAboveReferenceProfileGraphics";
            this.cbDrawFarthestPointAboveReferenceProfileGraphics.UseVisualStyleBackColor = true;
            // 
            // cbDrawClosestPointAboveReferenceProfileGraphics
            // 
            this.cbDrawClosestPointAboveReferenceProfileGraphics.AutoSize = true;
            this.mElectricProvider.SetElectric(this.cbDrawClosestPointAboveReferenceProfileGraphics, true);
            this.cbDrawClosestPointAboveReferenceProfileGraphics.Location = new System.Drawing.Point(15, 90);
            this.cbDrawClosestPointAboveReferenceProfileGraphics.Name = "cbDrawClosestPointAboveReferenceProfileGraphics";
            this.mPropertyProvider.SetPath(this.cbDrawClosestPointAboveReferenceProfileGraphics, "DrawClosestPointAboveReferenceProfileGraphics");
            this.cbDrawClosestPointAboveReferenceProfileGraphics.Size = new System.Drawing.Size(268, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.cbDrawClosestPointAboveReferenceProfileGraphics, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.cbDrawClosestPointAboveReferenceProfileGraphics.TabIndex = 1;
            this.cbDrawClosestPointAboveReferenceProfileGraphics.Text = "~DrawClosestPointAboveReferenceProfileGraphics";
            this.cbDrawClosestPointAboveReferenceProfileGraphics.UseVisualStyleBackColor = true;
            // 
            // cbRightPoint
            // 
            this.cbRightPoint.AutoSize = true;
            this.mElectricProvider.SetElectric(this.cbRightPoint, true);
            this.cbRightPoint.Location = new System.Drawing.Point(15, 65);
            this.cbRightPoint.Name = "cbRightPoint";
            this.mPropertyProvider.SetPath(this.cbRightPoint, "DrawRightPointGraphics");
            this.cbRightPoint.Size = new System.Drawing.Size(82, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.cbRightPoint, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.cbRightPoint.TabIndex = 1;
            this.cbRightPoint.Text = "~RightPoint";
            this.cbRightPoint.UseVisualStyleBackColor = true;
            // 
            // cbLeftPoint
            // 
            this.cbLeftPoint.AutoSize = true;
            this.mElectricProvider.SetElectric(this.cbLeftPoint, true);
            this.cbLeftPoint.Location = new System.Drawing.Point(15, 40);
            this.cbLeftPoint.Name = "cbLeftPoint";
            this.mPropertyProvider.SetPath(this.cbLeftPoint, "DrawLeftPointGraphics");
            this.cbLeftPoint.Size = new System.Drawing.Size(75, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.cbLeftPoint, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.cbLeftPoint.TabIndex = 1;
            this.cbLeftPoint.Text = "~LeftPoint";
            this.cbLeftPoint.UseVisualStyleBackColor = true;
            // 
            // cbDrawThresholdGraphics
            // 
            this.cbDrawThresholdGraphics.AutoSize = true;
            this.mElectricProvider.SetElectric(this.cbDrawThresholdGraphics, true);
            this.cbDrawThresholdGraphics.Location = new System.Drawing.Point(15, 190);
            this.cbDrawThresholdGraphics.Name = "cbDrawThresholdGraphics";
            this.mPropertyProvider.SetPath(this.cbDrawThresholdGraphics, "DrawThresholdGraphics");
            this.cbDrawThresholdGraphics.Size = new System.Drawing.Size(147, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.cbDrawThresholdGraphics, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.cbDrawThresholdGraphics.TabIndex = 1;
            this.cbDrawThresholdGraphics.Text = "~DrawThresholdGraphics";
            this.cbDrawThresholdGraphics.UseVisualStyleBackColor = true;
            // 
            // Cog3DRangeImageCrossSectionAreaLineSegmentsEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "Cog3DRangeImageCrossSectionAreaLineSegmentsEditV2";
            this.Size = new System.Drawing.Size(472, 277);
            this.Load += new System.EventHandler(this.Cog3DRangeImageCrossSectionAreaLineSegmentsEditV2_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageLineSegments.ResumeLayout(false);
            this.tabPageLineSegments.PerformLayout();
            this.tabPageRegions.ResumeLayout(false);
            this.tabPageRegions.PerformLayout();
            this.tabPageParams.ResumeLayout(false);
            this.tabPageParams.PerformLayout();
            this.tabPageTolerances.ResumeLayout(false);
            this.tabPageTolerances.PerformLayout();
            this.tabPageGraphics.ResumeLayout(false);
            this.tabPageGraphics.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnAddRegion;
        private System.Windows.Forms.ComboBox cboRegion;
        private System.Windows.Forms.Label lblRegionIndex;
        private System.Windows.Forms.Button btnDeleteRegion;
        private Cognex.VisionPro.CogRegionEditV2 cogRegionCtrl;
        private System.Windows.Forms.Label lblAvailableLineSegments;
        private System.Windows.Forms.Button btnAddLineSegment;
        private System.Windows.Forms.Label lblSelectedLineSegments;
        private System.Windows.Forms.Button btnRemoveLineSegment;
        private System.Windows.Forms.ComboBox cboArea;
        private System.Windows.Forms.Label lblArea;
        private System.Windows.Forms.ComboBox cboReferenceProfile;
        private System.Windows.Forms.Label lblReferenceProfile;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numHeightThreshold;
        private System.Windows.Forms.Label lblHeightThreshold;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numMaxFillLength;
        private System.Windows.Forms.Label lblMaxFillLength;
        private System.Windows.Forms.CheckBox cbFillAreaBackground;
        private System.Windows.Forms.Label lblInputOperatorMissing;
        private Cog3DRangeImageCrossSectionAreaOperatorToleranceEditV2 areaOperatorToleranceCtrl;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageRegions;
        private System.Windows.Forms.TabPage tabPageLineSegments;
        private System.Windows.Forms.TabPage tabPageTolerances;
        private System.Windows.Forms.TabPage tabPageParams;
        private System.Windows.Forms.ListBox lbAddedLineSegments;
        private System.Windows.Forms.ListBox lbAvailableLineSegments;
        private System.Windows.Forms.TabPage tabPageGraphics;
        private System.Windows.Forms.CheckBox cbDrawFarthestPointBelowReferenceProfileGraphics;
        private System.Windows.Forms.CheckBox cbDrawClosestPointBelowReferenceProfileGraphics;
        private System.Windows.Forms.CheckBox cbDrawFarthestPointAboveReferenceProfileGraphics;
        private System.Windows.Forms.CheckBox cbDrawClosestPointAboveReferenceProfileGraphics;
        private System.Windows.Forms.CheckBox cbRightPoint;
        private System.Windows.Forms.CheckBox cbLeftPoint;
        private System.Windows.Forms.CheckBox cbDrawThresholdGraphics;
    }
}
