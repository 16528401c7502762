/*
 * Provides an operator interface for a color match tool: tabs for editing its reference color
 * list, region, run parameters and diagnostics, plus a results view. When a tool is attached,
 * OnSubjectChanged binds the property provider and hooks the tool's RunParams. Later tool and
 * RunParams change notifications call the Setup methods to refresh only the affected tabs. Adding
 * a color from a point or region is a two-step mode kept in bAddingColor and in the tool's
 * CurrentRecordEnable bits. The request handler shows an editor group and turns on a creation
 * graphic; Accept or Cancel turns it off again. Edits to the selected color go through a detached
 * CogSimpleColor copy whose Changed event writes a new item back into the collection.
 */
namespace Cognex.VisionPro.ColorMatch
{
    using System;
    using System.Text;
    using System.Drawing;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Collections.Generic;
    using Cognex.VisionPro.ColorMatch.Implementation.Resources;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation.Internal;

    /// <summary>
    /// Operator interface for the color match tool.
    /// </summary>
    [System.Obsolete("This class is obsolete.  Please use CogColorMatchEditV2 instead.")]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class CogColorMatchEdit : CogToolEditControlBase
    {
        /// <summary>
        /// Inverts a boolean value, so a control can show the opposite of a boolean property.
        /// </summary>
        private class CogInvertBoolConverter : ICogControlValueConverter
        {
            /// <summary>
            /// Convert a raw (subject) value to a value suitable for setting the control bound via <see cref="CogToolPropertyProvider.SetControlValueConverter"/>.
            /// </summary>
            /// <param name="rawValue">A raw normal value.</param>
            /// <returns>A value suitable for a control.</returns>
            public object Convert(object rawValue)
            {
                // Unboxes the raw value, so a null or non-bool raw value throws instead of
                // converting; true becomes false for the control.
                return !(bool) rawValue;
            }

            /// <summary>
            /// Convert a value of a control (maybe incomplete) to a normal raw value.
            /// </summary>
            /// <param name="cookedValue">A value from a control (which is controlling this object).</param>
            /// <returns>A raw normal value.</returns>
            public object ConvertBack(object cookedValue)
            {
                // Inverts in the reverse direction, so a checked index button writes false to the
                // sort-by-score property.
                return !(bool) cookedValue;
            }
        }
        /// <summary>
        /// Delegate for subject change notifications.
        /// </summary>
        protected delegate void SubjectChangedDelegate(CogChangedEventArgs e);
        /// <summary>
        /// Delegate for <see cref="Tool_Changed"/>.
        /// </summary>
        protected delegate void ToolChangedDelegate(object sender, CogChangedEventArgs e);

        /// <summary>
        /// Designer container; Dispose only disposes it when disposing is true and it was created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private SimpleColorListCtrl simpleColorListCtrl1;
        private System.Windows.Forms.TabPage tpRegion;
        private System.Windows.Forms.TabPage tpResult;
        private System.Windows.Forms.GroupBox gbRegionMode;
        private System.Windows.Forms.TabPage tpRunParams;
        private System.Windows.Forms.ComboBox cbMetrics;
        private System.Windows.Forms.Label lblMetrics;
        private System.Windows.Forms.GroupBox gbWeight;
        private System.Windows.Forms.NumericUpDown nbWeight0;
        private System.Windows.Forms.Label lblPlane0;
        private System.Windows.Forms.NumericUpDown nbWeight2;
        private System.Windows.Forms.Label lblPlane2;
        private System.Windows.Forms.NumericUpDown nbWeight1;
        private System.Windows.Forms.Label lblPlane1;
        private System.Windows.Forms.GroupBox gbSort;
        private System.Windows.Forms.RadioButton rbSortIndex;
        private System.Windows.Forms.RadioButton rbSortScore;
        private System.Windows.Forms.RadioButton rbBoundingBox;
        private System.Windows.Forms.RadioButton rbMasked;
        private ColorMatchResultCtrl colorMatchResultCtrl1;
        private System.Windows.Forms.GroupBox gbColorFromPoint;
        private System.Windows.Forms.GroupBox gbColorFromRegion;
        private System.Windows.Forms.Button btnColorFromPointCancel;
        private System.Windows.Forms.Button btnColorFromPointAccept;
        private CogSimpleColorFromPointEdit ctrlColorFromPoint;
        private System.Windows.Forms.Button btnColorFromRegionCancel;
        private System.Windows.Forms.Button btnColorFromRegionAccept;
        private CogSimpleColorFromRegionEdit ctrlColorFromRegion;
        private CogRegionEdit ctrlRegionForColor;
        private CogRegionEdit cogRegionEdit1;
        private CogToolPropertyProvider cogToolPropertyProvider1;
        private System.Windows.Forms.TabPage tpGraphics;
        private System.Windows.Forms.GroupBox gbDiag;
        private System.Windows.Forms.CheckBox ckRegion;
        private System.Windows.Forms.RadioButton rbNoImg;
        private System.Windows.Forms.RadioButton rbCopyImg;
        private System.Windows.Forms.RadioButton rbNoCopy;
        private System.Windows.Forms.Label lblShowInputImage;
        private System.Windows.Forms.GroupBox gbSelectedColor;
        private CogSimpleColorEdit ctrlSelectedColorEdit;
        /// <summary>
        /// True between an Add Pick/Add Region request and its Accept or Cancel. While it is set,
        /// SetupColorsTab leaves the list hidden or disabled, and the creation group box stays
        /// visible.
        /// </summary>
        private bool bAddingColor;
        /// <summary>
        /// The RunParams instance this control is hooked to. It is kept separately so the handler
        /// can be detached from the old instance even after the tool's RunParams has been replaced.
        /// </summary>
        private CogColorMatch mRunParams;

        #region Constructors & Destructor
        /// <summary>
        /// Create a color match tool edit control.
        /// </summary>
        public CogColorMatchEdit()
        
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Must run after InitializeComponent, otherwise the designer's fixed English text
            // would overwrite the localized strings.
            localizeGUI();

            // the index radio button shows the inverse of the sort-by-score flag
            cogToolPropertyProvider1.SetControlValueConverter(rbSortIndex, new CogInvertBoolConverter());

            // Starts outside add-color mode with no RunParams hooked; OnSubjectChanged fills
            // mRunParams when a tool is attached.
            bAddingColor = false;
            mRunParams = null;

            // For the properties provider
            cogToolPropertyProvider1.ElectricProvider = electricProvider;
        }

        /// <summary>
        /// Dispose of color match edit control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is only disposed on an explicit Dispose; the unhooking and
            // child disposal below run in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            //---------------------------------------------------------
            // Remove event handlers to avoid memory leaks
            //---------------------------------------------------------
            simpleColorListCtrl1.SubjectChanged -= 
                new SimpleColorListCtrl.SubjectChangedDelegate(simpleColorListCtrl1_SubjectChanged);
            simpleColorListCtrl1.SubjectModified -= 
                new SimpleColorListCtrl.SubjectModifiedDelegate(simpleColorListCtrl1_SubjectModified);
            simpleColorListCtrl1.SubjectEdited -=
                new SimpleColorListCtrl.SubjectEditedDelegate(simpleColorListCtrl1_SubjectEdited);
            simpleColorListCtrl1.SelectedChanged -= 
                new SimpleColorListCtrl.SelectedChangedDelegate(simpleColorListCtrl1_SelectedChanged);
            // Clearing Subject goes through the subject-change path, so OnSubjectChanged can
            // detach runParams_Changed and the Setup methods can bind child controls to null while
            // those controls are still alive.
            this.Subject = null;

            // The child editors are disposed explicitly after they have been unbound from the
            // tool.
            simpleColorListCtrl1.Dispose();
            ctrlColorFromPoint.Dispose();
            ctrlColorFromRegion.Dispose();
            ctrlRegionForColor.Dispose();
            ctrlSelectedColorEdit.Dispose();	
            cogRegionEdit1.Dispose();
            colorMatchResultCtrl1.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Builds the tabs and binds most run-parameter controls through cogToolPropertyProvider1
        /// paths such as RunParams.Weight0. gbColorFromPoint and gbSelectedColor share the same
        /// position, and gbColorFromRegion covers the whole settings page. For that reason the
        /// add-color code and SetupColorsTab switch their Visible flags instead of moving them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogColorMatchEdit));
            this.tpRegion = new System.Windows.Forms.TabPage();
            this.cogRegionEdit1 = new Cognex.VisionPro.CogRegionEdit();
            this.gbRegionMode = new System.Windows.Forms.GroupBox();
            this.rbBoundingBox = new System.Windows.Forms.RadioButton();
            this.rbMasked = new System.Windows.Forms.RadioButton();
            this.tpResult = new System.Windows.Forms.TabPage();
            this.colorMatchResultCtrl1 = new Cognex.VisionPro.Implementation.Internal.ColorMatchResultCtrl();
            this.tpRunParams = new System.Windows.Forms.TabPage();
            this.gbSort = new System.Windows.Forms.GroupBox();
            this.rbSortIndex = new System.Windows.Forms.RadioButton();
            this.rbSortScore = new System.Windows.Forms.RadioButton();
            this.gbWeight = new System.Windows.Forms.GroupBox();
            this.nbWeight2 = new System.Windows.Forms.NumericUpDown();
            this.lblPlane2 = new System.Windows.Forms.Label();
            this.nbWeight1 = new System.Windows.Forms.NumericUpDown();
            this.lblPlane1 = new System.Windows.Forms.Label();
            this.nbWeight0 = new System.Windows.Forms.NumericUpDown();
            this.lblPlane0 = new System.Windows.Forms.Label();
            this.cbMetrics = new System.Windows.Forms.ComboBox();
            this.lblMetrics = new System.Windows.Forms.Label();
            this.simpleColorListCtrl1 = new Cognex.VisionPro.Implementation.Internal.SimpleColorListCtrl();
            this.gbColorFromPoint = new System.Windows.Forms.GroupBox();
            this.ctrlColorFromPoint = new Cognex.VisionPro.CogSimpleColorFromPointEdit();
            this.btnColorFromPointCancel = new System.Windows.Forms.Button();
            this.btnColorFromPointAccept = new System.Windows.Forms.Button();
            this.gbColorFromRegion = new System.Windows.Forms.GroupBox();
            this.ctrlRegionForColor = new Cognex.VisionPro.CogRegionEdit();
            this.btnColorFromRegionCancel = new System.Windows.Forms.Button();
            this.btnColorFromRegionAccept = new System.Windows.Forms.Button();
            this.ctrlColorFromRegion = new Cognex.VisionPro.CogSimpleColorFromRegionEdit();
            this.cogToolPropertyProvider1 = new Cognex.VisionPro.CogToolPropertyProvider();
            this.ckRegion = new System.Windows.Forms.CheckBox();
            this.tpGraphics = new System.Windows.Forms.TabPage();
            this.gbDiag = new System.Windows.Forms.GroupBox();
            this.rbNoImg = new System.Windows.Forms.RadioButton();
            this.rbCopyImg = new System.Windows.Forms.RadioButton();
            this.rbNoCopy = new System.Windows.Forms.RadioButton();
            this.lblShowInputImage = new System.Windows.Forms.Label();
            this.gbSelectedColor = new System.Windows.Forms.GroupBox();
            this.ctrlSelectedColorEdit = new Cognex.VisionPro.CogSimpleColorEdit();
            this.tabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusMessage)).BeginInit();
            this.tabPageSettings.SuspendLayout();
            this.panelForTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelProcessingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelTotalTime)).BeginInit();
            this.tpRegion.SuspendLayout();
            this.gbRegionMode.SuspendLayout();
            this.tpResult.SuspendLayout();
            this.tpRunParams.SuspendLayout();
            this.gbSort.SuspendLayout();
            this.gbWeight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbWeight2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbWeight1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbWeight0)).BeginInit();
            this.gbColorFromPoint.SuspendLayout();
            this.gbColorFromRegion.SuspendLayout();
            this.tpGraphics.SuspendLayout();
            this.gbDiag.SuspendLayout();
            this.gbSelectedColor.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 351);
            this.statusBar1.Size = new System.Drawing.Size(796, 25);
            // 
            // toolBar1
            // 
            this.toolBar1.Size = new System.Drawing.Size(796, 28);
            // 
            // cogToolDisplay1
            // 
            this.cogToolDisplay1.Location = new System.Drawing.Point(490, 28);
            this.cogToolDisplay1.Size = new System.Drawing.Size(306, 323);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpRegion);
            this.tabControl1.Controls.Add(this.tpRunParams);
            this.tabControl1.Controls.Add(this.tpGraphics);
            this.tabControl1.Controls.Add(this.tpResult);
            this.tabControl1.Size = new System.Drawing.Size(490, 320);
            this.tabControl1.Controls.SetChildIndex(this.tpResult, 0);
            this.tabControl1.Controls.SetChildIndex(this.tpGraphics, 0);
            this.tabControl1.Controls.SetChildIndex(this.tpRunParams, 0);
            this.tabControl1.Controls.SetChildIndex(this.tpRegion, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabPageSettings, 0);
            // 
            // sbPanelStatusMessage
            // 
            this.sbPanelStatusMessage.Width = 549;
            // 
            // imlButtons
            // 
            this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
            this.imlButtons.Images.SetKeyName(0, "");
            this.imlButtons.Images.SetKeyName(1, "");
            this.imlButtons.Images.SetKeyName(2, "");
            this.imlButtons.Images.SetKeyName(3, "");
            this.imlButtons.Images.SetKeyName(4, "");
            this.imlButtons.Images.SetKeyName(5, "");
            this.imlButtons.Images.SetKeyName(6, "");
            this.imlButtons.Images.SetKeyName(7, "");
            this.imlButtons.Images.SetKeyName(8, "");
            this.imlButtons.Images.SetKeyName(9, "");
            this.imlButtons.Images.SetKeyName(10, "");
            // 
            // tbbSave
            // 
            this.tbbSave.Enabled = true;
            // 
            // tbbSaveAs
            // 
            this.tbbSaveAs.Enabled = true;
            // 
            // tabPageSettings
            // 
            this.tabPageSettings.Controls.Add(this.gbSelectedColor);
            this.tabPageSettings.Controls.Add(this.simpleColorListCtrl1);
            this.tabPageSettings.Controls.Add(this.gbColorFromPoint);
            this.tabPageSettings.Controls.Add(this.gbColorFromRegion);
            this.tabPageSettings.Size = new System.Drawing.Size(482, 294);
            this.tabPageSettings.Text = "Colors";
            // 
            // panelForTabControl
            // 
            this.panelForTabControl.Size = new System.Drawing.Size(490, 323);
            // 
            // sbPanelProcessingTime
            // 
            this.sbPanelProcessingTime.Text = "";
            // 
            // sbPanelTotalTime
            // 
            this.sbPanelTotalTime.Text = "";
            // 
            // _toolTips
            // 
            this._toolTips.Active = false;
            // 
            // tpRegion
            // 
            this.tpRegion.Controls.Add(this.cogRegionEdit1);
            this.tpRegion.Controls.Add(this.gbRegionMode);
            this.tpRegion.Location = new System.Drawing.Point(4, 22);
            this.tpRegion.Name = "tpRegion";
            this.tpRegion.Size = new System.Drawing.Size(481, 270);
            this.tpRegion.TabIndex = 1;
            this.tpRegion.Text = "Region";
            // 
            // cogRegionEdit1
            // 
            this.cogRegionEdit1.ElectricIndicators = false;
            this.cogRegionEdit1.Image = null;
            this.cogRegionEdit1.Location = new System.Drawing.Point(16, 18);
            this.cogRegionEdit1.MinimumSize = new System.Drawing.Size(230, 262);
            this.cogRegionEdit1.Name = "cogRegionEdit1";
            this.cogRegionEdit1.ShowToolTips = false;
            this.cogRegionEdit1.Size = new System.Drawing.Size(230, 262);
            this.cogRegionEdit1.TabIndex = 0;
            this.cogRegionEdit1.SubjectChanged += new System.EventHandler(this.cogRegionEdit1_SubjectChanged);
            // 
            // gbRegionMode
            // 
            this.gbRegionMode.Controls.Add(this.rbBoundingBox);
            this.gbRegionMode.Controls.Add(this.rbMasked);
            this.gbRegionMode.Location = new System.Drawing.Point(264, 18);
            this.gbRegionMode.Name = "gbRegionMode";
            this.gbRegionMode.Size = new System.Drawing.Size(201, 70);
            this.gbRegionMode.TabIndex = 1;
            this.gbRegionMode.TabStop = false;
            this.gbRegionMode.Text = "RegionMode";
            // 
            // rbBoundingBox
            // 
            this.rbBoundingBox.AutoSize = true;
            this.electricProvider.SetElectric(this.rbBoundingBox, true);
            this.electricProvider.SetElectricIconHidden(this.rbBoundingBox, true);
            this.rbBoundingBox.Location = new System.Drawing.Point(15, 42);
            this.rbBoundingBox.Name = "rbBoundingBox";
            this.cogToolPropertyProvider1.SetPath(this.rbBoundingBox, "RunParams.RegionMode");
            this.rbBoundingBox.Size = new System.Drawing.Size(91, 17);
            this.rbBoundingBox.TabIndex = 1;
            this.rbBoundingBox.TabStop = true;
            this.rbBoundingBox.Text = "Bounding Box";
            this._toolTips.SetToolTip(this.rbBoundingBox, "Process all pixels inside the pixel-aligned rectangle that (just) contains the chosen region.  This option is fast but may analyze pixels outside the region.");
            this.rbBoundingBox.UseVisualStyleBackColor = true;
            this.cogToolPropertyProvider1.SetValue(this.rbBoundingBox, 1);
            // 
            // rbMasked
            // 
            this.rbMasked.AutoSize = true;
            this.electricProvider.SetElectric(this.rbMasked, true);
            this.rbMasked.Location = new System.Drawing.Point(15, 19);
            this.rbMasked.Name = "rbMasked";
            this.cogToolPropertyProvider1.SetPath(this.rbMasked, "RunParams.RegionMode");
            this.rbMasked.Size = new System.Drawing.Size(100, 17);
            this.rbMasked.TabIndex = 0;
            this.rbMasked.TabStop = true;
            this.rbMasked.Text = "Masked Region";
            this._toolTips.SetToolTip(this.rbMasked, "Process pixels inside the chosen region.");
            this.rbMasked.UseVisualStyleBackColor = true;
            // 
            // tpResult
            // 
            this.tpResult.Controls.Add(this.colorMatchResultCtrl1);
            this.tpResult.Location = new System.Drawing.Point(4, 22);
            this.tpResult.Name = "tpResult";
            this.tpResult.Size = new System.Drawing.Size(481, 270);
            this.tpResult.TabIndex = 2;
            this.tpResult.Text = "Result";
            // 
            // colorMatchResultCtrl1
            // 
            this.colorMatchResultCtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorMatchResultCtrl1.Location = new System.Drawing.Point(0, 0);
            this.colorMatchResultCtrl1.Name = "colorMatchResultCtrl1";
            this.colorMatchResultCtrl1.ShowToolTips = true;
            this.colorMatchResultCtrl1.Size = new System.Drawing.Size(481, 270);
            this.colorMatchResultCtrl1.Subject = null;
            this.colorMatchResultCtrl1.TabIndex = 0;
            // 
            // tpRunParams
            // 
            this.tpRunParams.Controls.Add(this.gbSort);
            this.tpRunParams.Controls.Add(this.gbWeight);
            this.tpRunParams.Controls.Add(this.cbMetrics);
            this.tpRunParams.Controls.Add(this.lblMetrics);
            this.tpRunParams.Location = new System.Drawing.Point(4, 22);
            this.tpRunParams.Name = "tpRunParams";
            this.tpRunParams.Size = new System.Drawing.Size(481, 270);
            this.tpRunParams.TabIndex = 3;
            this.tpRunParams.Text = "RunParams";
            // 
            // gbSort
            // 
            this.gbSort.Controls.Add(this.rbSortIndex);
            this.gbSort.Controls.Add(this.rbSortScore);
            this.gbSort.Location = new System.Drawing.Point(198, 85);
            this.gbSort.Name = "gbSort";
            this.gbSort.Size = new System.Drawing.Size(130, 67);
            this.gbSort.TabIndex = 6;
            this.gbSort.TabStop = false;
            this.gbSort.Text = "Sort Results";
            // 
            // rbSortIndex
            // 
            this.rbSortIndex.AutoSize = true;
            this.cogToolPropertyProvider1.SetBoolMode(this.rbSortIndex, true);
            this.electricProvider.SetElectric(this.rbSortIndex, true);
            this.electricProvider.SetElectricIconHidden(this.rbSortIndex, true);
            this.rbSortIndex.Location = new System.Drawing.Point(21, 39);
            this.rbSortIndex.Name = "rbSortIndex";
            this.cogToolPropertyProvider1.SetPath(this.rbSortIndex, "RunParams.SortResultSetByScores");
            this.rbSortIndex.Size = new System.Drawing.Size(66, 17);
            this.rbSortIndex.TabIndex = 1;
            this.rbSortIndex.TabStop = true;
            this.rbSortIndex.Text = "By Index";
            this._toolTips.SetToolTip(this.rbSortIndex, "Sort the results in the same order as shown on the colors tab.");
            this.rbSortIndex.UseVisualStyleBackColor = true;
            // 
            // rbSortScore
            // 
            this.rbSortScore.AutoSize = true;
            this.cogToolPropertyProvider1.SetBoolMode(this.rbSortScore, true);
            this.electricProvider.SetElectric(this.rbSortScore, true);
            this.rbSortScore.Location = new System.Drawing.Point(21, 19);
            this.rbSortScore.Name = "rbSortScore";
            this.cogToolPropertyProvider1.SetPath(this.rbSortScore, "RunParams.SortResultSetByScores");
            this.rbSortScore.Size = new System.Drawing.Size(68, 17);
            this.rbSortScore.TabIndex = 0;
            this.rbSortScore.TabStop = true;
            this.rbSortScore.Text = "By Score";
            this._toolTips.SetToolTip(this.rbSortScore, "Sort the results in order of decreasing match score.");
            this.rbSortScore.UseVisualStyleBackColor = true;
            this.cogToolPropertyProvider1.SetValue(this.rbSortScore, 1);
            // 
            // gbWeight
            // 
            this.gbWeight.Controls.Add(this.nbWeight2);
            this.gbWeight.Controls.Add(this.lblPlane2);
            this.gbWeight.Controls.Add(this.nbWeight1);
            this.gbWeight.Controls.Add(this.lblPlane1);
            this.gbWeight.Controls.Add(this.nbWeight0);
            this.gbWeight.Controls.Add(this.lblPlane0);
            this.gbWeight.Location = new System.Drawing.Point(13, 60);
            this.gbWeight.Name = "gbWeight";
            this.gbWeight.Size = new System.Drawing.Size(157, 92);
            this.gbWeight.TabIndex = 5;
            this.gbWeight.TabStop = false;
            this.gbWeight.Text = "Distance Weights";
            // 
            // nbWeight2
            // 
            this.nbWeight2.DecimalPlaces = 1;
            this.electricProvider.SetElectric(this.nbWeight2, true);
            this.nbWeight2.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.nbWeight2.Location = new System.Drawing.Point(101, 64);
            this.nbWeight2.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nbWeight2.Name = "nbWeight2";
            this.cogToolPropertyProvider1.SetPath(this.nbWeight2, "RunParams.Weight2");
            this.nbWeight2.Size = new System.Drawing.Size(50, 20);
            this.nbWeight2.TabIndex = 5;
            this.nbWeight2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._toolTips.SetToolTip(this.nbWeight2, "The weight (between 0 and 1) applied to the Plane 2 component of the distance.");
            // 
            // lblPlane2
            // 
            this.lblPlane2.AutoSize = true;
            this.lblPlane2.Location = new System.Drawing.Point(15, 66);
            this.lblPlane2.Name = "lblPlane2";
            this.lblPlane2.Size = new System.Drawing.Size(31, 13);
            this.lblPlane2.TabIndex = 4;
            this.lblPlane2.Text = "Blue:";
            this._toolTips.SetToolTip(this.lblPlane2, "The weight (between 0 and 1) applied to the Plane 2 component of the distance.");
            // 
            // nbWeight1
            // 
            this.nbWeight1.DecimalPlaces = 1;
            this.electricProvider.SetElectric(this.nbWeight1, true);
            this.nbWeight1.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.nbWeight1.Location = new System.Drawing.Point(101, 40);
            this.nbWeight1.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nbWeight1.Name = "nbWeight1";
            this.cogToolPropertyProvider1.SetPath(this.nbWeight1, "RunParams.Weight1");
            this.nbWeight1.Size = new System.Drawing.Size(50, 20);
            this.nbWeight1.TabIndex = 3;
            this.nbWeight1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._toolTips.SetToolTip(this.nbWeight1, "The weight (between 0 and 1) applied to the Plane 1 component of the distance.");
            // 
            // lblPlane1
            // 
            this.lblPlane1.AutoSize = true;
            this.lblPlane1.Location = new System.Drawing.Point(15, 42);
            this.lblPlane1.Name = "lblPlane1";
            this.lblPlane1.Size = new System.Drawing.Size(39, 13);
            this.lblPlane1.TabIndex = 2;
            this.lblPlane1.Text = "Green:";
            this._toolTips.SetToolTip(this.lblPlane1, "The weight (between 0 and 1) applied to the Plane 1 component of the distance.");
            // 
            // nbWeight0
            // 
            this.nbWeight0.DecimalPlaces = 1;
            this.electricProvider.SetElectric(this.nbWeight0, true);
            this.nbWeight0.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.nbWeight0.Location = new System.Drawing.Point(101, 17);
            this.nbWeight0.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nbWeight0.Name = "nbWeight0";
            this.cogToolPropertyProvider1.SetPath(this.nbWeight0, "RunParams.Weight0");
            this.nbWeight0.Size = new System.Drawing.Size(50, 20);
            this.nbWeight0.TabIndex = 1;
            this.nbWeight0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._toolTips.SetToolTip(this.nbWeight0, "The weight (between 0 and 1) applied to the Plane 0 component of the distance.");
            // 
            // lblPlane0
            // 
            this.lblPlane0.AutoSize = true;
            this.lblPlane0.Location = new System.Drawing.Point(15, 19);
            this.lblPlane0.Name = "lblPlane0";
            this.lblPlane0.Size = new System.Drawing.Size(30, 13);
            this.lblPlane0.TabIndex = 0;
            this.lblPlane0.Text = "Red:";
            this._toolTips.SetToolTip(this.lblPlane0, "The weight (between 0 and 1) applied to the Plane 0 component of the distance.");
            // 
            // cbMetrics
            // 
            this.electricProvider.SetElectric(this.cbMetrics, true);
            this.cbMetrics.FormattingEnabled = true;
            this.cbMetrics.Items.AddRange(new object[] {
            "Weighted Euclidean"});
            this.cbMetrics.Location = new System.Drawing.Point(13, 33);
            this.cbMetrics.Name = "cbMetrics";
            this.cogToolPropertyProvider1.SetPath(this.cbMetrics, "RunParams.MatchScoreMetricType");
            this.cbMetrics.Size = new System.Drawing.Size(315, 21);
            this.cbMetrics.TabIndex = 4;
            this._toolTips.SetToolTip(this.cbMetrics, "The method used to determine which color is the best match for the input image region.");
            this.cbMetrics.SelectedIndexChanged += new System.EventHandler(this.cbMetrics_SelectedIndexChanged);
            // 
            // lblMetrics
            // 
            this.lblMetrics.AutoSize = true;
            this.lblMetrics.Location = new System.Drawing.Point(10, 17);
            this.lblMetrics.Name = "lblMetrics";
            this.lblMetrics.Size = new System.Drawing.Size(84, 13);
            this.lblMetrics.TabIndex = 3;
            this.lblMetrics.Text = "Distance Metric:";
            this._toolTips.SetToolTip(this.lblMetrics, "The method used to determine which color is the best match for the input image region.");
            // 
            // simpleColorListCtrl1
            // 
            this.simpleColorListCtrl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.electricProvider.SetElectric(this.simpleColorListCtrl1, true);
            this.electricProvider.SetElectricIconAlignment(this.simpleColorListCtrl1, System.Windows.Forms.ErrorIconAlignment.TopRight);
            this.electricProvider.SetElectricIconPadding(this.simpleColorListCtrl1, -30);
            this.simpleColorListCtrl1.Location = new System.Drawing.Point(0, 0);
            this.simpleColorListCtrl1.Name = "simpleColorListCtrl1";
            this.simpleColorListCtrl1.Selected = -1;
            this.simpleColorListCtrl1.ShowToolTips = false;
            this.simpleColorListCtrl1.Size = new System.Drawing.Size(276, 294);
            this.simpleColorListCtrl1.Subject = null;
            this.simpleColorListCtrl1.TabIndex = 0;
            this.simpleColorListCtrl1.AddRegionColorRequested += new Cognex.VisionPro.Implementation.Internal.SimpleColorListCtrl.AddRegionColorDelegate(this.simpleColorListCtrl1_AddRegionColorRequested);
            this.simpleColorListCtrl1.AddPickColorRequested += new Cognex.VisionPro.Implementation.Internal.SimpleColorListCtrl.AddPickColorDelegate(this.simpleColorListCtrl1_AddPickColorRequested);
            // 
            // gbColorFromPoint
            // 
            this.gbColorFromPoint.Controls.Add(this.ctrlColorFromPoint);
            this.gbColorFromPoint.Controls.Add(this.btnColorFromPointCancel);
            this.gbColorFromPoint.Controls.Add(this.btnColorFromPointAccept);
            this.gbColorFromPoint.Location = new System.Drawing.Point(280, 0);
            this.gbColorFromPoint.MinimumSize = new System.Drawing.Size(196, 288);
            this.gbColorFromPoint.Name = "gbColorFromPoint";
            this.gbColorFromPoint.Size = new System.Drawing.Size(196, 288);
            this.gbColorFromPoint.TabIndex = 1;
            this.gbColorFromPoint.TabStop = false;
            this.gbColorFromPoint.Text = "Color From Point";
            this._toolTips.SetToolTip(this.gbColorFromPoint, "Specify a new reference color using a point in the input image.");
            this.gbColorFromPoint.Visible = false;
            // 
            // ctrlColorFromPoint
            // 
            this.ctrlColorFromPoint.ColorSpaceIsReadOnly = false;
            this.ctrlColorFromPoint.ElectricIndicators = false;
            this.ctrlColorFromPoint.Image = null;
            this.ctrlColorFromPoint.Location = new System.Drawing.Point(13, 44);
            this.ctrlColorFromPoint.Name = "ctrlColorFromPoint";
            this.ctrlColorFromPoint.PointMarker = null;
            this.ctrlColorFromPoint.ReadOnly = false;
            this.ctrlColorFromPoint.RecomputePlaneValuesWhenChangingColorSpace = true;
            this.ctrlColorFromPoint.ShowToolTips = false;
            this.ctrlColorFromPoint.Size = new System.Drawing.Size(170, 160);
            this.ctrlColorFromPoint.TabIndex = 2;
            // 
            // btnColorFromPointCancel
            // 
            this.btnColorFromPointCancel.AutoSize = true;
            this.btnColorFromPointCancel.Location = new System.Drawing.Point(110, 230);
            this.btnColorFromPointCancel.MaximumSize = new System.Drawing.Size(90, 25);
            this.btnColorFromPointCancel.MinimumSize = new System.Drawing.Size(64, 25);
            this.btnColorFromPointCancel.Name = "btnColorFromPointCancel";
            this.btnColorFromPointCancel.Size = new System.Drawing.Size(64, 25);
            this.btnColorFromPointCancel.TabIndex = 1;
            this.btnColorFromPointCancel.Text = "Cancel";
            this._toolTips.SetToolTip(this.btnColorFromPointCancel, "Do not add a new reference color to the list.");
            this.btnColorFromPointCancel.UseVisualStyleBackColor = true;
            this.btnColorFromPointCancel.Click += new System.EventHandler(this.btnColorFromPointCancel_Click);
            // 
            // btnColorFromPointAccept
            // 
            this.btnColorFromPointAccept.AutoSize = true;
            this.electricProvider.SetElectric(this.btnColorFromPointAccept, true);
            this.btnColorFromPointAccept.Location = new System.Drawing.Point(22, 230);
            this.btnColorFromPointAccept.MaximumSize = new System.Drawing.Size(90, 25);
            this.btnColorFromPointAccept.MinimumSize = new System.Drawing.Size(64, 25);
            this.btnColorFromPointAccept.Name = "btnColorFromPointAccept";
            this.btnColorFromPointAccept.Size = new System.Drawing.Size(64, 25);
            this.btnColorFromPointAccept.TabIndex = 0;
            this.btnColorFromPointAccept.Text = "Accept";
            this._toolTips.SetToolTip(this.btnColorFromPointAccept, "Add the new reference color to the list.");
            this.btnColorFromPointAccept.UseVisualStyleBackColor = true;
            this.btnColorFromPointAccept.Click += new System.EventHandler(this.btnColorFromPointAccept_Click);
            // 
            // gbColorFromRegion
            // 
            this.gbColorFromRegion.Controls.Add(this.ctrlRegionForColor);
            this.gbColorFromRegion.Controls.Add(this.btnColorFromRegionCancel);
            this.gbColorFromRegion.Controls.Add(this.btnColorFromRegionAccept);
            this.gbColorFromRegion.Controls.Add(this.ctrlColorFromRegion);
            this.gbColorFromRegion.Location = new System.Drawing.Point(7, 3);
            this.gbColorFromRegion.MinimumSize = new System.Drawing.Size(472, 288);
            this.gbColorFromRegion.Name = "gbColorFromRegion";
            this.gbColorFromRegion.Size = new System.Drawing.Size(472, 288);
            this.gbColorFromRegion.TabIndex = 2;
            this.gbColorFromRegion.TabStop = false;
            this.gbColorFromRegion.Text = "Color From Region";
            this._toolTips.SetToolTip(this.gbColorFromRegion, "Specify a new reference color using a region in the input image.");
            this.gbColorFromRegion.Visible = false;
            // 
            // ctrlRegionForColor
            // 
            this.ctrlRegionForColor.ElectricIndicators = false;
            this.ctrlRegionForColor.Image = null;
            this.ctrlRegionForColor.Location = new System.Drawing.Point(15, 20);
            this.ctrlRegionForColor.MinimumSize = new System.Drawing.Size(230, 262);
            this.ctrlRegionForColor.Name = "ctrlRegionForColor";
            this.ctrlRegionForColor.ShowToolTips = false;
            this.ctrlRegionForColor.Size = new System.Drawing.Size(230, 262);
            this.ctrlRegionForColor.TabIndex = 3;
            this.ctrlRegionForColor.SubjectChanged += new System.EventHandler(this.ctrlRegionForColor_SubjectChanged);
            // 
            // btnColorFromRegionCancel
            // 
            this.btnColorFromRegionCancel.AutoSize = true;
            this.btnColorFromRegionCancel.Location = new System.Drawing.Point(375, 230);
            this.btnColorFromRegionCancel.MaximumSize = new System.Drawing.Size(90, 25);
            this.btnColorFromRegionCancel.MinimumSize = new System.Drawing.Size(64, 25);
            this.btnColorFromRegionCancel.Name = "btnColorFromRegionCancel";
            this.btnColorFromRegionCancel.Size = new System.Drawing.Size(64, 25);
            this.btnColorFromRegionCancel.TabIndex = 2;
            this.btnColorFromRegionCancel.Text = "Cancel";
            this._toolTips.SetToolTip(this.btnColorFromRegionCancel, "Do not add a new reference color to the list.");
            this.btnColorFromRegionCancel.UseVisualStyleBackColor = true;
            this.btnColorFromRegionCancel.Click += new System.EventHandler(this.btnColorFromRegionCancel_Click);
            // 
            // btnColorFromRegionAccept
            // 
            this.btnColorFromRegionAccept.AutoSize = true;
            this.electricProvider.SetElectric(this.btnColorFromRegionAccept, true);
            this.btnColorFromRegionAccept.Location = new System.Drawing.Point(290, 230);
            this.btnColorFromRegionAccept.MaximumSize = new System.Drawing.Size(90, 25);
            this.btnColorFromRegionAccept.MinimumSize = new System.Drawing.Size(64, 25);
            this.btnColorFromRegionAccept.Name = "btnColorFromRegionAccept";
            this.btnColorFromRegionAccept.Size = new System.Drawing.Size(64, 25);
            this.btnColorFromRegionAccept.TabIndex = 1;
            this.btnColorFromRegionAccept.Text = "Accept";
            this._toolTips.SetToolTip(this.btnColorFromRegionAccept, "Add the new reference color to the list.");
            this.btnColorFromRegionAccept.UseVisualStyleBackColor = true;
            this.btnColorFromRegionAccept.Click += new System.EventHandler(this.btnColorFromRegionAccept_Click);
            // 
            // ctrlColorFromRegion
            // 
            this.ctrlColorFromRegion.ColorSpaceIsReadOnly = false;
            this.ctrlColorFromRegion.ElectricIndicators = false;
            this.ctrlColorFromRegion.Image = null;
            this.ctrlColorFromRegion.ImageRegion = null;
            this.ctrlColorFromRegion.Location = new System.Drawing.Point(278, 44);
            this.ctrlColorFromRegion.Name = "ctrlColorFromRegion";
            this.ctrlColorFromRegion.ReadOnly = false;
            this.ctrlColorFromRegion.RecomputePlaneValuesWhenChangingColorSpace = true;
            this.ctrlColorFromRegion.ShowToolTips = false;
            this.ctrlColorFromRegion.Size = new System.Drawing.Size(170, 160);
            this.ctrlColorFromRegion.TabIndex = 0;
            // 
            // cogToolPropertyProvider1
            // 
            this.cogToolPropertyProvider1.DelegateQueue = ((System.Collections.Queue)(resources.GetObject("cogToolPropertyProvider1.DelegateQueue")));
            this.cogToolPropertyProvider1.ElectricProvider = null;
            this.cogToolPropertyProvider1.ErrorProvider = null;
            this.cogToolPropertyProvider1.ExecuteElectricDelegate = null;
            this.cogToolPropertyProvider1.Subject = null;
            this.cogToolPropertyProvider1.SubjectInUse = false;
            // 
            // ckRegion
            // 
            this.ckRegion.AutoSize = true;
            this.electricProvider.SetElectric(this.ckRegion, true);
            this.ckRegion.Location = new System.Drawing.Point(31, 50);
            this.cogToolPropertyProvider1.SetMask(this.ckRegion, 4);
            this.cogToolPropertyProvider1.SetMaskEnabled(this.ckRegion, true);
            this.ckRegion.Name = "ckRegion";
            this.cogToolPropertyProvider1.SetPath(this.ckRegion, "LastRunRecordDiagEnable");
            this.ckRegion.Size = new System.Drawing.Size(90, 17);
            this.ckRegion.TabIndex = 4;
            this.ckRegion.Text = "Show Region";
            this._toolTips.SetToolTip(this.ckRegion, "Display the region that was used the last time the tool ran.");
            this.ckRegion.UseVisualStyleBackColor = true;
            // 
            // tpGraphics
            // 
            this.tpGraphics.Controls.Add(this.gbDiag);
            this.tpGraphics.Location = new System.Drawing.Point(4, 22);
            this.tpGraphics.Name = "tpGraphics";
            this.tpGraphics.Size = new System.Drawing.Size(481, 270);
            this.tpGraphics.TabIndex = 4;
            this.tpGraphics.Text = "Graphics";
            // 
            // gbDiag
            // 
            this.gbDiag.Controls.Add(this.ckRegion);
            this.gbDiag.Controls.Add(this.rbNoImg);
            this.gbDiag.Controls.Add(this.rbCopyImg);
            this.gbDiag.Controls.Add(this.rbNoCopy);
            this.gbDiag.Controls.Add(this.lblShowInputImage);
            this.gbDiag.Location = new System.Drawing.Point(13, 13);
            this.gbDiag.Name = "gbDiag";
            this.gbDiag.Size = new System.Drawing.Size(454, 88);
            this.gbDiag.TabIndex = 5;
            this.gbDiag.TabStop = false;
            this.gbDiag.Text = "Diagnostics (re-run the tool to see the effect)";
            this._toolTips.SetToolTip(this.gbDiag, "Each time the tool runs it must compute and store the extra information needed to create these graphics.");
            // 
            // rbNoImg
            // 
            this.rbNoImg.AutoSize = true;
            this.electricProvider.SetElectric(this.rbNoImg, true);
            this.electricProvider.SetElectricIconHidden(this.rbNoImg, true);
            this.rbNoImg.Location = new System.Drawing.Point(346, 24);
            this.rbNoImg.Name = "rbNoImg";
            this.rbNoImg.Size = new System.Drawing.Size(51, 17);
            this.rbNoImg.TabIndex = 3;
            this.rbNoImg.TabStop = true;
            this.rbNoImg.Text = "None";
            this._toolTips.SetToolTip(this.rbNoImg, "Do not display the input image.");
            this.rbNoImg.UseVisualStyleBackColor = true;
            this.rbNoImg.Click += new System.EventHandler(this.rbDiag_Click);
            // 
            // rbCopyImg
            // 
            this.rbCopyImg.AutoSize = true;
            this.electricProvider.SetElectric(this.rbCopyImg, true);
            this.electricProvider.SetElectricIconHidden(this.rbCopyImg, true);
            this.rbCopyImg.Location = new System.Drawing.Point(260, 24);
            this.rbCopyImg.Name = "rbCopyImg";
            this.rbCopyImg.Size = new System.Drawing.Size(74, 17);
            this.rbCopyImg.TabIndex = 2;
            this.rbCopyImg.TabStop = true;
            this.rbCopyImg.Text = "With Copy";
            this._toolTips.SetToolTip(this.rbCopyImg, "Display a copy of the input image.");
            this.rbCopyImg.UseVisualStyleBackColor = true;
            this.rbCopyImg.Click += new System.EventHandler(this.rbDiag_Click);
            // 
            // rbNoCopy
            // 
            this.rbNoCopy.AutoSize = true;
            this.electricProvider.SetElectric(this.rbNoCopy, true);
            this.rbNoCopy.Location = new System.Drawing.Point(165, 24);
            this.rbNoCopy.Name = "rbNoCopy";
            this.rbNoCopy.Size = new System.Drawing.Size(89, 17);
            this.rbNoCopy.TabIndex = 1;
            this.rbNoCopy.TabStop = true;
            this.rbNoCopy.Text = "Without Copy";
            this._toolTips.SetToolTip(this.rbNoCopy, "Display the input image without copying it.");
            this.rbNoCopy.UseVisualStyleBackColor = true;
            this.rbNoCopy.Click += new System.EventHandler(this.rbDiag_Click);
            // 
            // lblShowInputImage
            // 
            this.lblShowInputImage.AutoSize = true;
            this.lblShowInputImage.Location = new System.Drawing.Point(57, 26);
            this.lblShowInputImage.Name = "lblShowInputImage";
            this.lblShowInputImage.Size = new System.Drawing.Size(93, 13);
            this.lblShowInputImage.TabIndex = 0;
            this.lblShowInputImage.Text = "Show Input Image";
            this._toolTips.SetToolTip(this.lblShowInputImage, "Choose how to display the input image that was used the last time the tool ran.");
            // 
            // gbSelectedColor
            // 
            this.gbSelectedColor.Controls.Add(this.ctrlSelectedColorEdit);
            this.gbSelectedColor.Location = new System.Drawing.Point(280, 0);
            this.gbSelectedColor.MinimumSize = new System.Drawing.Size(196, 288);
            this.gbSelectedColor.Name = "gbSelectedColor";
            this.gbSelectedColor.Size = new System.Drawing.Size(196, 288);
            this.gbSelectedColor.TabIndex = 3;
            this.gbSelectedColor.TabStop = false;
            this.gbSelectedColor.Text = "Currently Selected Color";
            this._toolTips.SetToolTip(this.gbSelectedColor, "View or modify the properties of the selected color.");
            // 
            // ctrlSelectedColorEdit
            // 
            this.ctrlSelectedColorEdit.ColorSpaceIsReadOnly = false;
            this.ctrlSelectedColorEdit.ElectricIndicators = false;
            this.ctrlSelectedColorEdit.Location = new System.Drawing.Point(13, 44);
            this.ctrlSelectedColorEdit.Name = "ctrlSelectedColorEdit";
            this.ctrlSelectedColorEdit.ReadOnly = false;
            this.ctrlSelectedColorEdit.RecomputePlaneValuesWhenChangingColorSpace = true;
            this.ctrlSelectedColorEdit.ShowToolTips = false;
            this.ctrlSelectedColorEdit.Size = new System.Drawing.Size(170, 160);
            this.ctrlSelectedColorEdit.TabIndex = 0;
            // 
            // CogColorMatchEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.MinimumSize = new System.Drawing.Size(490, 376);
            this.Name = "CogColorMatchEdit";
            this.Size = new System.Drawing.Size(796, 376);
            this.tabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusMessage)).EndInit();
            this.tabPageSettings.ResumeLayout(false);
            this.panelForTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelTotalTime)).EndInit();
            this.tpRegion.ResumeLayout(false);
            this.gbRegionMode.ResumeLayout(false);
            this.gbRegionMode.PerformLayout();
            this.tpResult.ResumeLayout(false);
            this.tpRunParams.ResumeLayout(false);
            this.tpRunParams.PerformLayout();
            this.gbSort.ResumeLayout(false);
            this.gbSort.PerformLayout();
            this.gbWeight.ResumeLayout(false);
            this.gbWeight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbWeight2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbWeight1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbWeight0)).EndInit();
            this.gbColorFromPoint.ResumeLayout(false);
            this.gbColorFromPoint.PerformLayout();
            this.gbColorFromRegion.ResumeLayout(false);
            this.gbColorFromRegion.PerformLayout();
            this.tpGraphics.ResumeLayout(false);
            this.gbDiag.ResumeLayout(false);
            this.gbDiag.PerformLayout();
            this.gbSelectedColor.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region CommonLibrary API
        /// <summary>
        /// Gets/sets the <see cref="CogColorMatchTool"/> edited by this control.
        /// </summary>
        public CogColorMatchTool Subject
        {
            // The as-cast yields null when no subject is set or when the subject is some other
            // tool type, so every caller must handle a null Subject.
            get { return this.GetSubject() as CogColorMatchTool; }
            set { this.SetSubject(value); }
        }
        #endregion

        #region Tool specific code
        protected override void OnCreateControl() {
            base.OnCreateControl();
            // The list handlers are attached at control creation and removed in Dispose;
            // SubjectChanged, SubjectModified and SelectedChanged all resync the selected-color
            // editor.
            simpleColorListCtrl1.SubjectChanged += new SimpleColorListCtrl.SubjectChangedDelegate(simpleColorListCtrl1_SubjectChanged);
            simpleColorListCtrl1.SubjectModified += new SimpleColorListCtrl.SubjectModifiedDelegate(simpleColorListCtrl1_SubjectModified);
            simpleColorListCtrl1.SubjectEdited += new SimpleColorListCtrl.SubjectEditedDelegate(simpleColorListCtrl1_SubjectEdited);
            simpleColorListCtrl1.SelectedChanged += new SimpleColorListCtrl.SelectedChangedDelegate(simpleColorListCtrl1_SelectedChanged);

			// Make sure we don't include the floating results UI.
			this.tbbFloatingResults.Visible = false;

            // Set tooltips where they belong
            this.simpleColorListCtrl1.ShowToolTips = false;
            // Child tooltips start off to match _toolTips, which the designer sets inactive;
            // OnToolTipsClick switches them all together later.
            this.ctrlColorFromPoint.ShowToolTips = false;
            this.ctrlColorFromRegion.ShowToolTips = false;
            this.ctrlRegionForColor.ShowToolTips = false;
            this.ctrlSelectedColorEdit.ShowToolTips = false;
            this.cogRegionEdit1.ShowToolTips = false;
            this.colorMatchResultCtrl1.ShowToolTips = false;
        }

        /// <summary>
        /// If a color was being added, the point-marker and region creation graphics are switched
        /// off on the tool Subject returns here. This keeps them from staying enabled on a tool
        /// this editor no longer drives.
        /// </summary>
        protected override void OnSubjectChanging(EventArgs e) {
            base.OnSubjectChanging(e);
            CogColorMatchTool Tool = Subject;
            if(Tool!=null && bAddingColor) {
                // remove the graphics
                Tool.CurrentRecordEnable &= ~(CogColorMatchCurrentRecordConstants.RegionForCreatingColor |
                    CogColorMatchCurrentRecordConstants.PointMarkerForCreatingColor);
            }
            // Add-color mode never carries over to the next subject, even when the old subject was
            // null.
            bAddingColor = false;
        }

        /// <summary>
        /// Runs the base logic first, then rebinds every tab; this is the only place all four Setup
        /// methods run together.
        /// </summary>
        protected override void OnSubjectChanged(EventArgs e) {
            base.OnSubjectChanged(e);
            
            // Points the property provider at the new tool so that the path-bound controls, such
            // as the weights and region mode, follow it.
            cogToolPropertyProvider1.Subject = Subject;
            // Unhook before rehooking; otherwise switching tools would leave runParams_Changed
            // attached to the old RunParams, and re-selecting a tool would attach it twice.
            if(mRunParams!=null) {
                mRunParams.Changed -= new CogChangedEventHandler(this.runParams_Changed);
            }
            mRunParams = Subject==null ? null : Subject.RunParams;
            if(mRunParams!=null) {
                mRunParams.Changed += new CogChangedEventHandler(this.runParams_Changed);
            }

            // Colors and region tabs read Subject.InputImage and RunParams; the graphics and
            // result tabs read LastRunRecordDiagEnable and Result.
            SetupColorsTab();
            SetupRegionTab();
            SetupGraphicsTab();
            SetupResultTab();
        }

        /// <summary>
        /// Handles changes raised by the hooked RunParams. Any change refreshes the colors and
        /// region tabs, but only a change flagged SfColorCollection rebinds the list control.
        /// </summary>
        private void runParams_Changed(object sender, CogChangedEventArgs e)
        {
            // A replaced collection needs the list control pointed at the new instance; edits
            // inside the same collection only need the refresh below.
            if((e.StateFlags & CogColorMatch.SfColorCollection) != 0) {
                CogSimpleColorCollection sc = (mRunParams!=null) ? mRunParams.ColorCollection : null;
                this.simpleColorListCtrl1.Subject = sc;
            }
            SetupColorsTab();
            SetupRegionTab();
        }

        /// <summary>
        /// Tool change notifications can arrive off the UI thread, so the call is re-dispatched
        /// synchronously through Invoke before any control is touched.
        /// </summary>
        protected override void Tool_Changed(object sender, CogChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                ToolChangedDelegate dlgt = new ToolChangedDelegate(Tool_Changed);
                this.Invoke(dlgt, new object[] { sender, e });
                return;
            }

            // The base handler runs first; the tab refreshes below are chosen by the state flags
            // in e.
            base.Tool_Changed(sender, e);

            // When the tool's RunParams object itself is replaced, the handler moves to the new
            // instance and the list is rebound to its ColorCollection, or to null when there is
            // none.
            if ((e.StateFlags & CogColorMatchTool.SfRunParams) != 0)
            {
                if (mRunParams != null)
                {
                    mRunParams.Changed -= new CogChangedEventHandler(this.runParams_Changed);
                }
                mRunParams = Subject==null ? null : Subject.RunParams;
                CogSimpleColorCollection sc = null;
                if (mRunParams != null)
                {
                    sc = mRunParams.ColorCollection;
                    mRunParams.Changed += new CogChangedEventHandler(this.runParams_Changed);
                }
                this.simpleColorListCtrl1.Subject = sc;
            }

            // The colors tab depends on the input image, the RunParams and the creation-graphics
            // bits in CurrentRecordEnable, so any of those three flags triggers a refresh.
            if ((e.StateFlags & CogColorMatchTool.SfInputImage) != 0 || 
                (e.StateFlags & CogColorMatchTool.SfRunParams) != 0 ||
                (e.StateFlags & CogColorMatchTool.SfCurrentRecordEnable) != 0)
            {
                SetupColorsTab();
            }

            // The region editor shows the tool's region over its input image, so either change
            // rebinds it.
            if (
                    (e.StateFlags & CogColorMatchTool.SfRegion) != 0 || 
                    (e.StateFlags & CogColorMatchTool.SfInputImage) != 0
                )
            {
                SetupRegionTab();
            }

            // Keeps the three image-display radio buttons in step with LastRunRecordDiagEnable
            // when it is changed from outside this control.
            if ((e.StateFlags & CogColorMatchTool.SfLastRunRecordDiagEnable) != 0)
            {
                SetupGraphicsTab();
            }

            if ((e.StateFlags & CogColorMatchTool.SfResult) != 0)
            {
                SetupResultTab();
            }
        }

        protected override void OnHelpClick() {
            // Opens the named topic in the named help file through the base class helper.
            base.ShowHelp("ControlReference.chm", "CognexColorMatch.ColorMatch.html");
        }

        #region Electric stuff
        protected override void OnElectricClick(bool pressed) {
            base.OnElectricClick(pressed);
            // The selected-color editor is not covered by electricProvider, so its electric
            // indicators are switched separately to match the provider's new state.
            ctrlSelectedColorEdit.ElectricIndicators = electricProvider.Active;
        }
        #endregion
        #region Tooltip stuff
        protected override void OnToolTipsClick(bool pressed) {
            base.OnToolTipsClick(pressed);
            // Every embedded editor follows the single tooltip toggle of this control.
            simpleColorListCtrl1.ShowToolTips = _toolTips.Active;
            ctrlColorFromPoint.ShowToolTips = _toolTips.Active;
            ctrlColorFromRegion.ShowToolTips = _toolTips.Active;
            ctrlRegionForColor.ShowToolTips = _toolTips.Active;
            ctrlSelectedColorEdit.ShowToolTips = _toolTips.Active;
            cogRegionEdit1.ShowToolTips = _toolTips.Active;
            colorMatchResultCtrl1.ShowToolTips = _toolTips.Active;
        }
        #endregion

        #region Add Pick Color
        /// <summary>
        /// Starts adding a color from a single image point. Nothing happens without a tool or an
        /// allocated input image.
        /// </summary>
        private void simpleColorListCtrl1_AddPickColorRequested()
        {
            //make sure subject is not null, and its InputImage is not null and has been allocated.
            if (Subject==null || Subject.InputImage == null||!Subject.InputImage.Allocated)
            {
                return;
            }

            CogPointMarker pm;
            // The marker is stored in the tool's UserData under a fixed key, so a later request
            // reuses the marker where the user last left it instead of recentering it.
            if (Subject.UserData.Contains("PointMarkerForCreatingColor"))
            {
                pm = (CogPointMarker)Subject.UserData["PointMarkerForCreatingColor"];
            }
            else
            {
                pm = new CogPointMarker();
                pm.Interactive = true;
                pm.GraphicDOFEnable = CogPointMarkerDOFConstants.All;
                pm.GraphicType = CogPointMarkerGraphicTypeConstants.DoubleCross;
                pm.SelectedSpaceName = "#";
                // A new marker starts at the image center: for a 640 by 480 image it is placed at
                // X 320, Y 240.
                pm.X = 0.5 * Subject.InputImage.Width;
                pm.Y = 0.5 * Subject.InputImage.Height;
                Subject.UserData.Add("PointMarkerForCreatingColor", pm);
            }
            // The new color uses the input image's color space, and its name is the first free
            // Pnt_ name, such as Pnt_00.
            CogSimpleColor simpleColor = new CogSimpleColor(Subject.InputImage.ColorSpace);
            simpleColor.Name = NewColorName("Pnt_");
            // ControlUpdate wraps these assignments; the list handlers test UpdatingControl, which
            // keeps them from reacting to this rebinding.
            using (this.ControlUpdate())
            {
                this.ctrlColorFromPoint.PointMarker = pm;
                this.ctrlColorFromPoint.Subject = simpleColor;
                // Samples the image under the marker so the editor opens showing that point's
                // color; the point group then takes the place of the selected-color group.
                this.ctrlColorFromPoint.InputViaPointMarker();
                this.gbColorFromPoint.Visible = true;
                this.gbSelectedColor.Visible = false;
            }

            // Set before CurrentRecordEnable is written, so a SetupColorsTab reached from the
            // resulting tool change keeps the point group open and the list disabled.
            this.bAddingColor = true;

            // enable the marker in the subject
            CogColorMatchCurrentRecordConstants ce = Subject.CurrentRecordEnable;
            // Turns on the point-marker creation graphic in the tool's current record, so the
            // marker appears on the display.
            ce |= CogColorMatchCurrentRecordConstants.PointMarkerForCreatingColor;
            Subject.CurrentRecordEnable = ce;

            ICogGraphicInteractive interactive = pm;
            // Selects the marker graphic as it is enabled.
            interactive.Selected = true;
        }

        /// <summary>
        /// Copies the edited color's space, three plane values and name into a new collection item
        /// and appends it to the tool's color list.
        /// </summary>
        private void btnColorFromPointAccept_Click(object sender, System.EventArgs e)
        {
            CogSimpleColor sc = this.ctrlColorFromPoint.Subject;
            CogSimpleColorItem sci = new CogSimpleColorItem(sc.ColorSpace, sc.Plane0, sc.Plane1, sc.Plane2);
            sci.Name = sc.Name;
            Subject.RunParams.ColorCollection.Add(sci);
            // The flag is cleared before the graphic bit is removed. A SetupColorsTab reached from
            // that change then hides the point group and shows the list again.
            this.bAddingColor = false;
            // disable the marker in the subject
            CogColorMatchCurrentRecordConstants ce = Subject.CurrentRecordEnable;
            ce &= ~CogColorMatchCurrentRecordConstants.PointMarkerForCreatingColor;
            Subject.CurrentRecordEnable = ce;
            // Re-runs the tool right away only when electric mode is active.
            RunIfElectric();
        }

        /// <summary>
        /// Leaves the collection untouched; it only leaves add mode and removes the marker graphic,
        /// and the marker itself stays in UserData for the next request.
        /// </summary>
        private void btnColorFromPointCancel_Click(object sender, System.EventArgs e)
        {
            this.bAddingColor = false;
            // disable the marker in the subject
            CogColorMatchCurrentRecordConstants ce = Subject.CurrentRecordEnable;
            ce &= ~CogColorMatchCurrentRecordConstants.PointMarkerForCreatingColor;
            Subject.CurrentRecordEnable = ce;
        }
        #endregion
        #region Add Region Color
        /// <summary>
        /// Starts adding a color from an image region. As with the point case, nothing happens
        /// without a tool or an allocated input image.
        /// </summary>
        private void simpleColorListCtrl1_AddRegionColorRequested()
        {
            //make sure subject is not null, and its InputImage is not null and has been allocated.
            if (Subject==null || Subject.InputImage == null||!Subject.InputImage.Allocated)
            {
                return;
            }

            ICogRegion rgn;
            // The region is reused from UserData when present. ctrlRegionForColor_SubjectChanged
            // replaces that entry whenever the user picks another region shape.
            if (Subject.UserData.Contains("RegionForCreatingColor"))
            {
                rgn = (ICogRegion)Subject.UserData["RegionForCreatingColor"];
            }
            else
            {
                CogRectangle r = new CogRectangle();
                r.Interactive = true;
                r.GraphicDOFEnable = CogRectangleDOFConstants.All;
                r.SelectedSpaceName = "#";
                double width = Subject.InputImage.Width;
                double height = Subject.InputImage.Height;
                // A new rectangle is centered and covers 30 percent of each dimension: for 640 by
                // 480 it is centered at 320, 240 with size 192 by 144.
                r.SetCenterWidthHeight(0.5 * width, 0.5 * height, 0.3 * width, 0.3 * height);
                rgn = r;
                Subject.UserData.Add("RegionForCreatingColor", rgn);
            }
            CogSimpleColor simpleColor = new CogSimpleColor(Subject.InputImage.ColorSpace);
            simpleColor.Name = NewColorName("Rgn_");
            using (this.ControlUpdate())
            {
                this.ctrlColorFromRegion.ImageRegion = rgn;
                this.ctrlColorFromRegion.Subject = simpleColor;
                // Samples the region into the color editor, using the no-throw variant of the
                // call.
                this.ctrlColorFromRegion.InputViaRegionNoThrow();
                this.ctrlRegionForColor.Subject = rgn;
                this.gbColorFromRegion.Visible = true;
                // The region group spans the whole settings page, so both the list and the
                // selected-color group are hidden while it is open.
                this.simpleColorListCtrl1.Visible = false;
                this.gbSelectedColor.Visible = false;
            }

            // Same ordering as the point case: add mode is set before the region graphic bit, so
            // refreshes caused by that bit keep the region group visible.
            this.bAddingColor = true;
            // enable the marker in the subject
            CogColorMatchCurrentRecordConstants ce = Subject.CurrentRecordEnable;
            ce |= CogColorMatchCurrentRecordConstants.RegionForCreatingColor;
            Subject.CurrentRecordEnable = ce;

            // The cast needs the stored region to implement ICogGraphicInteractive; the default
            // rectangle is created interactive.
            ICogGraphicInteractive interactive = (ICogGraphicInteractive)rgn;
            interactive.Selected = true;
        }

        /// <summary>
        /// Appends a new collection item built from the sampled region color, using the same copy
        /// steps as the point Accept.
        /// </summary>
        private void btnColorFromRegionAccept_Click(object sender, EventArgs e)
        {
            CogSimpleColor sc = this.ctrlColorFromRegion.Subject;
            CogSimpleColorItem sci = new CogSimpleColorItem(sc.ColorSpace, sc.Plane0, sc.Plane1, sc.Plane2);
            sci.Name = sc.Name;
            Subject.RunParams.ColorCollection.Add(sci);
            this.bAddingColor = false;
            // disable the marker in the subject
            CogColorMatchCurrentRecordConstants ce = Subject.CurrentRecordEnable;
            ce &= ~CogColorMatchCurrentRecordConstants.RegionForCreatingColor;
            Subject.CurrentRecordEnable = ce;
            RunIfElectric();
        }

        /// <summary>
        /// Leaves add mode and removes only the region creation graphic; the region stays in
        /// UserData.
        /// </summary>
        private void btnColorFromRegionCancel_Click(object sender, EventArgs e)
        {
            this.bAddingColor = false;
            // disable the marker in the subject
            CogColorMatchCurrentRecordConstants ce = Subject.CurrentRecordEnable;
            ce &= ~CogColorMatchCurrentRecordConstants.RegionForCreatingColor;
            Subject.CurrentRecordEnable = ce;
        }
        #endregion

        #region SimpleColorList events
        /// <summary>
        /// The selected-color editor is resynced even during a programmatic update, so it never
        /// points at an item from the previous collection.
        /// </summary>
        private void simpleColorListCtrl1_SubjectChanged(object sender)
        {
            SyncSelectedColor();
            if (this.UpdatingControl) { return; }
            // If the list lost its collection while a color was being added, the pending add is
            // abandoned and both creation graphics are switched off.
            if (simpleColorListCtrl1.Subject == null && bAddingColor)
            {
                bAddingColor = false;
                Subject.CurrentRecordEnable &= ~(CogColorMatchCurrentRecordConstants.RegionForCreatingColor |
                    CogColorMatchCurrentRecordConstants.PointMarkerForCreatingColor);
            }
            SetupColorsTab();
        }

        private void simpleColorListCtrl1_SubjectModified(object sender)
        {
            // Covers changes to items in the current collection; the selected editor is rebuilt
            // from the item now at the selected index.
            SyncSelectedColor();
        }

        private void simpleColorListCtrl1_SubjectEdited(object sender)
        {
            // User edits in the list only trigger a run; the collection itself is already updated
            // by the list control.
            RunIfElectric();
        }

        private void simpleColorListCtrl1_SelectedChanged(object sender, int selectedIndex)
        {
            SyncSelectedColor();
        }

        #endregion

        #region ColorFromRegion events
        /// <summary>
        /// Programmatic rebinds are ignored; only a user's new region choice is handled here.
        /// </summary>
        private void ctrlRegionForColor_SubjectChanged(object sender, EventArgs e)
        {
            if (this.UpdatingControl) { return; }
            ICogRegion newRegion = ctrlRegionForColor.Subject;
            ctrlColorFromRegion.ImageRegion = newRegion;
            // Replaces the UserData entry instead of adding to it, because adding the same key a
            // second time would throw; a null region leaves no entry.
            if (Subject.UserData.Contains("RegionForCreatingColor"))
            {
                Subject.UserData.Remove("RegionForCreatingColor");
            }
            if (newRegion != null)
            {
                Subject.UserData.Add("RegionForCreatingColor", newRegion);
            }
            // disable the marker in the subject
            CogColorMatchCurrentRecordConstants ce = Subject.CurrentRecordEnable;
            // The region bit is cleared and then set again, so CurrentRecordEnable is assigned
            // twice and ends with the bit on. Assigning the unchanged value once would not change
            // it at all.
            ce &= ~CogColorMatchCurrentRecordConstants.RegionForCreatingColor;
            Subject.CurrentRecordEnable = ce;
            Subject.CurrentRecordEnable = ce | CogColorMatchCurrentRecordConstants.RegionForCreatingColor;
        }
        #endregion

        #region Region events
        private void cogRegionEdit1_SubjectChanged(object sender, EventArgs e)
        {
            // Copies a user-chosen region into the tool; programmatic rebinds from SetupRegionTab
            // are skipped so the tool is not written back to itself.
            if (this.UpdatingControl || Subject == null) { return; }
            Subject.Region = cogRegionEdit1.Subject;
        }
        #endregion
        #region RunParams events
        private void cbMetrics_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 labels the three weights Red, Green, Blue, and index 1 labels them Hue,
            // Saturation, Intensity. Any other index leaves the labels as they are.
            if(cbMetrics.SelectedIndex==0) {
                this.lblPlane0.Text=
                            CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys),
                                                  "RkDistanceWeightsRed");
                this.lblPlane1.Text=
                            CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys),
                                                  "RkDistanceWeightsGreen");
                this.lblPlane2.Text=
                            CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys),
                                                  "RkDistanceWeightsBlue");
            } else if(cbMetrics.SelectedIndex==1) {
                this.lblPlane0.Text=
                            CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys),
                                                  "RkDistanceWeightsHue");
                this.lblPlane1.Text=
                            CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys),
                                                  "RkDistanceWeightsSat");
                this.lblPlane2.Text=
                            CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys),
                                                  "RkDistanceWeightsInt");
            }
        }
        #endregion

        #region Graphics stuff
        /// <summary>
        /// The three image radio buttons share this handler. Both image bits are cleared first so
        /// that at most one remains; other diagnostic bits are kept.
        /// </summary>
        private void rbDiag_Click(object sender, EventArgs e)
        {
            CogColorMatchLastRunRecordDiagConstants kc =
                            Subject.LastRunRecordDiagEnable & ~(CogColorMatchLastRunRecordDiagConstants.InputImage|
                                                               CogColorMatchLastRunRecordDiagConstants.InputImageView);
            // For example, with Region and InputImage set, clicking With Copy leaves Region and
            // InputImageView set.
            if(sender==rbNoCopy) {
                Subject.LastRunRecordDiagEnable = kc | CogColorMatchLastRunRecordDiagConstants.InputImage;
            } else if(sender==rbCopyImg) {
                Subject.LastRunRecordDiagEnable = kc | CogColorMatchLastRunRecordDiagConstants.InputImageView;
            } else {
                // Any other sender, in practice rbNoImg, leaves neither image bit set.
                Subject.LastRunRecordDiagEnable = kc ;
            }
            RunIfElectric();
        }
        #endregion

        #region private methods
        //////////////////////////////////////
        // NewColorName - returns a name that
        //  is not currently used in the collection
		/// <summary>
		/// Gets a unique name based on the specified prefeix.
		/// </summary>
		/// <param name="namePrefix">Prefix to the name.</param>
		/// <returns>A name that is unique.</returns>
        private string NewColorName(string namePrefix)
        {
            // Without a tool there is no collection to compare against, so the name is null.
            if(Subject == null)
            {
                return null;
            }
            
            // bUnique is set to true when the candidate matches an existing name, so the loop
            // keeps going while a match was found.
            bool bUnique;
            int i = 0;
            string candidateName = null;
            do
            {
                bUnique = false;
                // The format pads to at least two digits: Rgn_00, Rgn_01 and so on, then Rgn_100
                // past 99. With Rgn_00 and Rgn_01 already taken, the result is Rgn_02.
                candidateName = namePrefix + i.ToString("00");
                i++;
                for (int j = 0;
                j < Subject.RunParams.ColorCollection.Count;
                 j++)
                {
                    // Uses an ordinal, case-sensitive comparison, so Rgn_00 and RGN_00 count as
                    // different names.
                    if (String.Compare(candidateName, Subject.RunParams.ColorCollection[j].Name) == 0)
                    {
                        bUnique = true;
                        break;
                    }
                }
            } while (bUnique);
            return candidateName;
        }

        //////////////////////////////////////
        // SetupColorsTab
        /*
         *  Make sure the colors tab is in a valid state.
         *
         *  The color list's subject is the collection from the tool,
         *  the color-from-point and color-from-region controls use the tool's input image.
         *  Those group boxes stay visible while a color is being added,
         *  else the color list control is visible.
         */
        /// <summary>
        /// Make sure the colors tab is in a valid state.
        /// </summary>
        private void SetupColorsTab()
        {
            // Both stay false without a tool; otherwise they report whether each creation graphic
            // is currently enabled in the tool.
            bool bPoint = false;
            bool bRegion = false;
            if(Subject!=null) {
                bPoint = ((Subject.CurrentRecordEnable & CogColorMatchCurrentRecordConstants.PointMarkerForCreatingColor)!=0);
                bRegion = ((Subject.CurrentRecordEnable & CogColorMatchCurrentRecordConstants.RegionForCreatingColor)!=0);
            }
            using (this.ControlUpdate())
            {
                // The list can be used only when the tool has an image and a collection and no
                // color is being added by either route. The selected-color editor follows the same
                // rule.
                simpleColorListCtrl1.Enabled = (Subject != null &&
                    Subject.InputImage != null && 
                    Subject.RunParams != null && Subject.RunParams.ColorCollection != null &&
                    bAddingColor==false && bPoint==false && bRegion==false);
                simpleColorListCtrl1.Subject = (Subject!=null && Subject.RunParams!=null)
                                             ? Subject.RunParams.ColorCollection : null;
                ctrlSelectedColorEdit.Enabled = simpleColorListCtrl1.Enabled;
                // All three creation editors sample from the tool's current input image, or from
                // none.
                CogImage24PlanarColor sco = Subject != null ? Subject.InputImage : null;

                ctrlColorFromPoint.Image = sco;
                ctrlColorFromRegion.Image = sco;
                ctrlRegionForColor.Image = sco;
                // While a color is being added, the visibility set by the request handler is left
                // alone; otherwise the list view is restored and the list's current cell is set.
                if (bAddingColor == false)
                {
                    gbColorFromPoint.Visible=false;
                    gbColorFromRegion.Visible=false;
                    simpleColorListCtrl1.Visible=true;
                    simpleColorListCtrl1.SetCurrentCell();
                    gbSelectedColor.Visible = true;
                }
            }
        }

        //////////////////////////////////////
        // SetupRegionTab
        /*
         *  Make sure the region tab is in a valid state.
         *
         *  The region editor's subject is the region from the tool,
         *  its image is the tool's input image.
         */
        /// <summary>
        /// Make sure the region tab is in a valid state.
        /// </summary>
        private void SetupRegionTab()
        {
            // Wrapped in ControlUpdate so cogRegionEdit1_SubjectChanged ignores this rebinding.
            using (this.ControlUpdate())
            {
                cogRegionEdit1.Subject = Subject != null ? Subject.Region : null;
                cogRegionEdit1.Image = Subject != null ? Subject.InputImage : null;
            }
        }

        //////////////////////////////////////
        // SetupRunParamsTab
        private void SetupRunParamsTab()
        {
        }
        
        //////////////////////////////////////
        // SetupGraphicsTab
        /*
         *  Make sure the graphic tab is in a valid state.
         *
         */
        /// <summary>
        /// Make sure the graphic tab is in a valid state.
        /// </summary>
	    private void SetupGraphicsTab()
	    {
	        // Checking a radio button here raises no Click, so rbDiag_Click does not write the
	        // flags back.
	        using (this.ControlUpdate())
	        {
	            // Without a tool all three choices are cleared and disabled.
	            if (Subject == null)
	            {
	                this.rbNoCopy.Checked = false;
	                this.rbNoCopy.Enabled = false;
	                this.rbCopyImg.Checked = false;
	                this.rbCopyImg.Enabled = false;
	                this.rbNoImg.Checked = false;
	                this.rbNoImg.Enabled = false;
	            }
	            else
	            {
	                // If both image bits are set, InputImage wins and With Copy is not shown as
	                // checked.
	                if ((Subject.LastRunRecordDiagEnable & CogColorMatchLastRunRecordDiagConstants.InputImage) != 0)
	                {
	                    this.rbNoCopy.Checked = true;
	                }
	                else if ((Subject.LastRunRecordDiagEnable & CogColorMatchLastRunRecordDiagConstants.InputImageView) != 0)
	                {
	                    this.rbCopyImg.Checked = true;
	                }
	                else
	                {
	                    this.rbNoImg.Checked = true;
	                }
	
	                this.rbNoCopy.Enabled = true;
	                this.rbCopyImg.Enabled = true;
	                this.rbNoImg.Enabled = true;
	            }
	        }
	    }
        
        //////////////////////////////////////
        // SetupResultTab
        /*
         *  Make sure the result tab is in a valid state.
         *
         */
        /// <summary>
        /// Make sure the result tab is in a valid state.
        /// </summary>
        private void SetupResultTab()
        {
            // Rebinds the result view to the tool's latest result, or clears it when there is no
            // tool.
            colorMatchResultCtrl1.Subject = Subject != null ? Subject.Result : null;
        }

        //////////////////////////////////////
        // SelectedColorChanged - handles
        /*
         *  The color witin the editbox changed.  Recreate
         *  a similar color item and use that
         *  to replace the collection item.
         */
        /// <summary>
        /// Handles the color within the editbox changed.  Recreate a similar color item and use that
        /// to replace the collection item.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void SelectedColorChanged(Object sender, CogChangedEventArgs e)
        {
            // sender is the detached copy made in SyncSelectedColor. Its values are packed into a
            // new item that replaces the entry at the list's selected index instead of changing
            // that entry in place.
            CogSimpleColor sc = (CogSimpleColor)sender;
            CogSimpleColorItem sci = new CogSimpleColorItem(sc.ColorSpace, sc.Plane0, sc.Plane1, sc.Plane2);
            sci.Name = sc.Name;
            Subject.RunParams.ColorCollection[simpleColorListCtrl1.Selected] = sci;
            // The run, when electric mode is on, uses the collection that already contains the
            // replaced item.
            RunIfElectric();
        }

        //////////////////////////////////////
        // SyncSelectedColor - syncs the editbox
        /*
         *  This method syncs the properties edit control to
         *  the item selected in the simpleColorList control.
         */
        /// <summary>
        /// This method syncs the properties edit control to the item selected in the simpleColorList control.
        /// </summary>
        private void SyncSelectedColor()
        {
            // remove the handler for the current selected color
            if(ctrlSelectedColorEdit.Subject!=null) {
                // Detaches from the previous copy so an old CogSimpleColor can no longer write
                // into the collection.
                ctrlSelectedColorEdit.Subject.Changed -= new CogChangedEventHandler(this.SelectedColorChanged);
            }

            // validate it's selected and valid.
            if (Subject == null || 
                Subject.RunParams == null ||
                Subject.RunParams.ColorCollection==null ||
                Subject.RunParams.ColorCollection.Count < 1 || 
                simpleColorListCtrl1.Selected < 0)
            {
                // An empty collection or no selection (Selected below zero) leaves the editor
                // empty, with no handler attached.
                ctrlSelectedColorEdit.Subject = null;
                 return;
            }

            // create an eqivalent CogSimpleColor
            CogSimpleColorItem sci = Subject.RunParams.ColorCollection[simpleColorListCtrl1.Selected];
            // A copy is edited instead of the collection item, so every change reaches the tool
            // through SelectedColorChanged.
            CogSimpleColor sc = new CogSimpleColor(sci.ColorSpace,sci.Plane0,sci.Plane1,sci.Plane2);
            sc.Name = sci.Name;
            // add the handler for changes to this selected color
            sc.Changed += new CogChangedEventHandler(this.SelectedColorChanged);

            // set the control
            ctrlSelectedColorEdit.Subject = sc;
        }

        /// <summary>
        /// Runs the tool if running is enabled.
        /// </summary>
        private void RunIfElectric() {
            // Callers rely on this check for electric mode; they do not check Subject for null
            // before calling it.
            if(electricProvider.Active) {
                Subject.Run();
            }
        }

        //////////////////////////////////////
        // localizeGUI - localizes the strings
        //  in the GUI
        private void localizeGUI()
        {
            // Tab pages
            tabPageSettings.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkPageSettings");
            // Each text and tooltip comes from the color match resource keys, replacing the
            // designer's English defaults.
            tpRegion.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkRegion");
            gbRegionMode.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkRegionMode");
            rbBoundingBox.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkBoundingBox");
            _toolTips.SetToolTip(rbBoundingBox, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkBoundingBoxToolTip"));
            rbMasked.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkMasked");
            _toolTips.SetToolTip(rbMasked, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkMaskedToolTip"));
            tpResult.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkResult");
            tpRunParams.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkRunParams");
            gbSort.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkSort");
            rbSortIndex.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkSortIndex");
            _toolTips.SetToolTip(rbSortIndex, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkSortIndexToolTip"));
            rbSortScore.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkSortScore");
            _toolTips.SetToolTip(rbSortScore, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkSortScoreToolTip"));
            gbWeight.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkWeight");
            _toolTips.SetToolTip(nbWeight2, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkWeight2ToolTip"));
            lblPlane2.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkDistanceWeightsBlue");
            _toolTips.SetToolTip(lblPlane2, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkPlane2ToolTip"));
            _toolTips.SetToolTip(nbWeight1, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkWeight1ToolTip"));
            lblPlane1.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkDistanceWeightsGreen");
            _toolTips.SetToolTip(lblPlane1, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkPlane1ToolTip"));
            _toolTips.SetToolTip(nbWeight0, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkWeight0ToolTip"));
            lblPlane0.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkDistanceWeightsRed");
            _toolTips.SetToolTip(lblPlane0, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkPlane0ToolTip"));
            _toolTips.SetToolTip(cbMetrics, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkMetricsToolTip"));
            lblMetrics.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RklblMetrics");
            _toolTips.SetToolTip(lblMetrics, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RklblMetricsToolTip"));
            gbColorFromPoint.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkColorFromPoint");
            _toolTips.SetToolTip(gbColorFromPoint, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkColorFromPointToolTip"));
            btnColorFromPointCancel.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkColorFromPointCancel");
            _toolTips.SetToolTip(btnColorFromPointCancel, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkColorFromPointCancelToolTip"));
            btnColorFromPointAccept.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkColorFromPointAccept");
            _toolTips.SetToolTip(btnColorFromPointAccept, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkColorFromPointAcceptToolTip"));
            gbColorFromRegion.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkColorFromRegion");
            _toolTips.SetToolTip(gbColorFromRegion, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkColorFromRegionToolTip"));
            btnColorFromRegionCancel.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkColorFromRegionCancel");
            _toolTips.SetToolTip(btnColorFromRegionCancel, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkColorFromRegionCancelToolTip"));
            btnColorFromRegionAccept.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkColorFromRegionAccept");
            _toolTips.SetToolTip(btnColorFromRegionAccept, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkColorFromRegionAcceptToolTip"));
            ckRegion.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkShowRegion");
            _toolTips.SetToolTip(ckRegion, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkShowRegionToolTip"));
            tpGraphics.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkGraphics");
            gbDiag.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkDiag");
            _toolTips.SetToolTip(gbDiag, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkDiagToolTip"));
            rbNoImg.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkNoImg");
            _toolTips.SetToolTip(rbNoImg, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkNoImgToolTip"));
            rbCopyImg.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkCopyImg");
            _toolTips.SetToolTip(rbCopyImg, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkCopyImgToolTip"));
            rbNoCopy.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkNoCopy");
            _toolTips.SetToolTip(rbNoCopy, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkNoCopyToolTip"));
            lblShowInputImage.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkShowInputImage");
            _toolTips.SetToolTip(lblShowInputImage, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkShowInputImageToolTip"));
            gbSelectedColor.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkSelectedColor");
            _toolTips.SetToolTip(gbSelectedColor, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkSelectedColorToolTip"));
        }
        #endregion
        #endregion
    }
}
