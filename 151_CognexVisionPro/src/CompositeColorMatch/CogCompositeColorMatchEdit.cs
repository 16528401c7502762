/*
 * Provides a tabbed Windows Forms editor for a composite color match tool, with tabs for colors,
 * region, run parameters, graphics diagnostics and results. Most controls are bound to tool
 * property paths through a property provider. The colors tab, the diagnostic radio buttons and the
 * add-color workflow are filled and handled by hand. Tool change events arrive in Tool_Changed,
 * which reads the state flags and refreshes only the affected tabs. Adding a color is a modal
 * state: bAddingColor and the tool's InputImage current-record bit stay set until Accept, Cancel
 * or a subject change clears them, and while the flag is set FillColorsTab leaves the colors tab
 * alone.
 */
#region Using statements
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.CompositeColorMatch.Implementation.Resources;
using Cognex.VisionPro.Display;

#endregion

namespace Cognex.VisionPro.CompositeColorMatch
{
    /// <summary>
    /// Marked obsolete, so any code that uses this control gets a compiler warning pointing to
    /// CogCompositeColorMatchEditV2.
    /// </summary>
    [System.Obsolete("This class is obsolete.  Please use CogCompositeColorMatchEditV2 instead.")]
    [DesignTimeVisible(true)]
    public class CogCompositeColorMatchEdit : CogToolEditControlBase
    {
        #region Simple-minded data converion

        /// <summary>
        /// Turns a bool into its opposite in both directions, so a control can show the inverse of
        /// a bool property. The casts throw if the value is not a bool.
        /// </summary>
        private class CogInvertBoolConverter : ICogControlValueConverter
        {
            /// <summary>
            /// Negates the property value on its way to the control.
            /// </summary>
            public object Convert(object rawValue)
            {
                return !((bool)rawValue);
            }

            /// <summary>
            /// Negates the control value on its way back to the property, so a round trip returns
            /// the original value.
            /// </summary>
            public object ConvertBack(object cookedValue)
            {
                return !((bool)cookedValue);
            }
        }
        #endregion

        #region Fields

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Lists the reference colors of the pattern; its selection drives what the selected-color
        /// display shows.
        /// </summary>
        private Cognex.VisionPro.Implementation.Internal.CompositeColorListCtrl compositeColorListCtrl1;
        private System.Windows.Forms.TabPage tpRegion;
        private System.Windows.Forms.TabPage tpResult;
        private System.Windows.Forms.GroupBox gbRegionMode;
        private System.Windows.Forms.TabPage tpRunParams;
        private System.Windows.Forms.GroupBox gbSort;
        private System.Windows.Forms.RadioButton rbSortIndex;
        private System.Windows.Forms.RadioButton rbSortScore;
        private System.Windows.Forms.RadioButton rbBoundingBox;
        private System.Windows.Forms.RadioButton rbMasked;
        private Cognex.VisionPro.Implementation.Internal.CompositeColorMatchResultCtrl compositeColorMatchResultCtrl1;
        private Cognex.VisionPro.CogRegionEdit cogRegionEdit1;
        private Cognex.VisionPro.CogToolPropertyProvider cogToolPropertyProvider1;
        private System.Windows.Forms.TabPage tpGraphics;
        private System.Windows.Forms.GroupBox gbDiag;
        private System.Windows.Forms.CheckBox ckRegion;
        private System.Windows.Forms.RadioButton rbNoImg;
        private System.Windows.Forms.RadioButton rbCopyImg;
        private System.Windows.Forms.RadioButton rbNoCopy;
        private System.Windows.Forms.Label lblShowInputImage;
        private System.Windows.Forms.GroupBox gbColorFromRegion;
        /// <summary>
        /// Region editor used only in add-color mode, to draw the area of the input image that
        /// becomes the new color.
        /// </summary>
        private Cognex.VisionPro.CogRegionEdit ctrlRegionForColor;
        private System.Windows.Forms.Button btnCancelNewColor;
        private System.Windows.Forms.Button btnAcceptNewColor;
        private System.Windows.Forms.Label lblTrainStatus;
        private System.Windows.Forms.GroupBox gbSelectedColor;
        /// <summary>
        /// Shows the image and region of the color currently selected in the list.
        /// </summary>
        private Cognex.VisionPro.Display.CogDisplay ctrlSelectedColorDisplay;
        private System.Windows.Forms.Button btnTrain;
        private System.Windows.Forms.NumericUpDown nbGaussianSmoothing;
        private System.Windows.Forms.Label lblGaussianSmoothing;
        private System.Windows.Forms.NumericUpDown nbSamplingPercentage;
        private System.Windows.Forms.Label lblSamplingPercentage;
        private System.Windows.Forms.CheckBox ckNormalizeIntensity;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;

        /// <summary>
        /// True from a successful add-color request until Accept, Cancel or a subject change; while
        /// set, FillColorsTab returns without touching the tab.
        /// </summary>
        private bool bAddingColor;
        /// <summary>
        /// Pattern whose Changed event this control is subscribed to; kept so the handler can be
        /// detached when the pattern or tool is replaced.
        /// </summary>
        private CogCompositeColorMatchPattern mPattern;

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds the child controls and binds most of them to tool properties by path through
        /// cogToolPropertyProvider1. The two RegionMode radio buttons share one path, and
        /// rbBoundingBox is tied to the value 1. Both sort buttons share the bool path
        /// SortResultSetByScores. The three input-image diagnostic buttons have no path because two
        /// flag bits encode their three states; rbDiag_Click and FillGraphicsTab handle them
        /// instead. The SamplingPercentage minimum is the decimal with integer part 1 and scale 2,
        /// that is 0.01, and the smoothing maximum is 24.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogCompositeColorMatchEdit));
            this.tpRegion = new System.Windows.Forms.TabPage();
            this.cogRegionEdit1 = new Cognex.VisionPro.CogRegionEdit();
            this.gbRegionMode = new System.Windows.Forms.GroupBox();
            this.rbBoundingBox = new System.Windows.Forms.RadioButton();
            this.rbMasked = new System.Windows.Forms.RadioButton();
            this.tpResult = new System.Windows.Forms.TabPage();
            this.compositeColorMatchResultCtrl1 = new Cognex.VisionPro.Implementation.Internal.CompositeColorMatchResultCtrl();
            this.tpRunParams = new System.Windows.Forms.TabPage();
            this.ckNormalizeIntensity = new System.Windows.Forms.CheckBox();
            this.gbSort = new System.Windows.Forms.GroupBox();
            this.rbSortIndex = new System.Windows.Forms.RadioButton();
            this.rbSortScore = new System.Windows.Forms.RadioButton();
            this.compositeColorListCtrl1 = new Cognex.VisionPro.Implementation.Internal.CompositeColorListCtrl();
            this.cogToolPropertyProvider1 = new Cognex.VisionPro.CogToolPropertyProvider();
            this.ckRegion = new System.Windows.Forms.CheckBox();
            this.nbGaussianSmoothing = new System.Windows.Forms.NumericUpDown();
            this.nbSamplingPercentage = new System.Windows.Forms.NumericUpDown();
            this.tpGraphics = new System.Windows.Forms.TabPage();
            this.gbDiag = new System.Windows.Forms.GroupBox();
            this.rbNoImg = new System.Windows.Forms.RadioButton();
            this.rbCopyImg = new System.Windows.Forms.RadioButton();
            this.rbNoCopy = new System.Windows.Forms.RadioButton();
            this.lblShowInputImage = new System.Windows.Forms.Label();
            this.gbColorFromRegion = new System.Windows.Forms.GroupBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnCancelNewColor = new System.Windows.Forms.Button();
            this.btnAcceptNewColor = new System.Windows.Forms.Button();
            this.ctrlRegionForColor = new Cognex.VisionPro.CogRegionEdit();
            this.lblTrainStatus = new System.Windows.Forms.Label();
            this.gbSelectedColor = new System.Windows.Forms.GroupBox();
            this.ctrlSelectedColorDisplay = new Cognex.VisionPro.Display.CogDisplay();
            this.btnTrain = new System.Windows.Forms.Button();
            this.lblGaussianSmoothing = new System.Windows.Forms.Label();
            this.lblSamplingPercentage = new System.Windows.Forms.Label();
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
            ((System.ComponentModel.ISupportInitialize)(this.nbGaussianSmoothing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbSamplingPercentage)).BeginInit();
            this.tpGraphics.SuspendLayout();
            this.gbDiag.SuspendLayout();
            this.gbColorFromRegion.SuspendLayout();
            this.gbSelectedColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlSelectedColorDisplay)).BeginInit();
            this.SuspendLayout();
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 426);
            this.statusBar1.Size = new System.Drawing.Size(796, 25);
            // 
            // toolBar1
            // 
            this.toolBar1.Size = new System.Drawing.Size(796, 28);
            // 
            // cogToolDisplay1
            // 
            this.cogToolDisplay1.Location = new System.Drawing.Point(490, 28);
            this.cogToolDisplay1.Size = new System.Drawing.Size(306, 398);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpRegion);
            this.tabControl1.Controls.Add(this.tpRunParams);
            this.tabControl1.Controls.Add(this.tpGraphics);
            this.tabControl1.Controls.Add(this.tpResult);
            this.tabControl1.Size = new System.Drawing.Size(490, 395);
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
            this.tabPageSettings.Controls.Add(this.nbSamplingPercentage);
            this.tabPageSettings.Controls.Add(this.lblSamplingPercentage);
            this.tabPageSettings.Controls.Add(this.lblGaussianSmoothing);
            this.tabPageSettings.Controls.Add(this.nbGaussianSmoothing);
            this.tabPageSettings.Controls.Add(this.btnTrain);
            this.tabPageSettings.Controls.Add(this.gbSelectedColor);
            this.tabPageSettings.Controls.Add(this.lblTrainStatus);
            this.tabPageSettings.Controls.Add(this.compositeColorListCtrl1);
            this.tabPageSettings.Controls.Add(this.gbColorFromRegion);
            this.tabPageSettings.Size = new System.Drawing.Size(482, 369);
            this.tabPageSettings.Text = "Colors";
            // 
            // panelForTabControl
            // 
            this.panelForTabControl.Size = new System.Drawing.Size(490, 398);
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
            this._toolTips.SetToolTip(this.rbBoundingBox, "Uses all pixels within the pixel-aligned bounding box enclosing the specified region.");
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
            this._toolTips.SetToolTip(this.rbMasked, "Masks out all pixels outside the specified region.");
            this.rbMasked.UseVisualStyleBackColor = true;
            // 
            // tpResult
            // 
            this.tpResult.Controls.Add(this.compositeColorMatchResultCtrl1);
            this.tpResult.Location = new System.Drawing.Point(4, 22);
            this.tpResult.Name = "tpResult";
            this.tpResult.Size = new System.Drawing.Size(481, 270);
            this.tpResult.TabIndex = 2;
            this.tpResult.Text = "Result";
            // 
            // compositeColorMatchResultCtrl1
            // 
            this.compositeColorMatchResultCtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.compositeColorMatchResultCtrl1.Location = new System.Drawing.Point(0, 0);
            this.compositeColorMatchResultCtrl1.Name = "compositeColorMatchResultCtrl1";
            this.compositeColorMatchResultCtrl1.ShowToolTips = true;
            this.compositeColorMatchResultCtrl1.Size = new System.Drawing.Size(481, 270);
            this.compositeColorMatchResultCtrl1.Subject = null;
            this.compositeColorMatchResultCtrl1.TabIndex = 0;
            // 
            // tpRunParams
            // 
            this.tpRunParams.Controls.Add(this.ckNormalizeIntensity);
            this.tpRunParams.Controls.Add(this.gbSort);
            this.tpRunParams.Location = new System.Drawing.Point(4, 22);
            this.tpRunParams.Name = "tpRunParams";
            this.tpRunParams.Size = new System.Drawing.Size(482, 369);
            this.tpRunParams.TabIndex = 3;
            this.tpRunParams.Text = "RunParams";
            // 
            // ckNormalizeIntensity
            // 
            this.ckNormalizeIntensity.AutoSize = true;
            this.electricProvider.SetElectric(this.ckNormalizeIntensity, true);
            this.ckNormalizeIntensity.Location = new System.Drawing.Point(19, 37);
            this.ckNormalizeIntensity.Name = "ckNormalizeIntensity";
            this.cogToolPropertyProvider1.SetPath(this.ckNormalizeIntensity, "RunParams.NormalizeIntensityEnabled");
            this.ckNormalizeIntensity.Size = new System.Drawing.Size(114, 17);
            this.ckNormalizeIntensity.TabIndex = 7;
            this.ckNormalizeIntensity.Text = "Normalize Intensity";
            this._toolTips.SetToolTip(this.ckNormalizeIntensity, "If checked, normalize the intensity distribution during color matching. Helpful in accommodating lighting intensity variations.");
            this.ckNormalizeIntensity.UseVisualStyleBackColor = true;
            // 
            // gbSort
            // 
            this.gbSort.Controls.Add(this.rbSortIndex);
            this.gbSort.Controls.Add(this.rbSortScore);
            this.gbSort.Location = new System.Drawing.Point(204, 21);
            this.gbSort.Name = "gbSort";
            this.gbSort.Size = new System.Drawing.Size(258, 50);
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
            this.rbSortIndex.Location = new System.Drawing.Point(135, 19);
            this.rbSortIndex.Name = "rbSortIndex";
            this.cogToolPropertyProvider1.SetPath(this.rbSortIndex, "RunParams.SortResultSetByScores");
            this.rbSortIndex.Size = new System.Drawing.Size(66, 17);
            this.rbSortIndex.TabIndex = 1;
            this.rbSortIndex.TabStop = true;
            this.rbSortIndex.Text = "By Index";
            this._toolTips.SetToolTip(this.rbSortIndex, "If set, results will appear in the same order as the trained reference composite color list.");
            this.rbSortIndex.UseVisualStyleBackColor = true;
            // 
            // rbSortScore
            // 
            this.rbSortScore.AutoSize = true;
            this.cogToolPropertyProvider1.SetBoolMode(this.rbSortScore, true);
            this.electricProvider.SetElectric(this.rbSortScore, true);
            this.rbSortScore.Location = new System.Drawing.Point(16, 19);
            this.rbSortScore.Name = "rbSortScore";
            this.cogToolPropertyProvider1.SetPath(this.rbSortScore, "RunParams.SortResultSetByScores");
            this.rbSortScore.Size = new System.Drawing.Size(68, 17);
            this.rbSortScore.TabIndex = 0;
            this.rbSortScore.TabStop = true;
            this.rbSortScore.Text = "By Score";
            this._toolTips.SetToolTip(this.rbSortScore, "If set, results will be sorted by score.");
            this.rbSortScore.UseVisualStyleBackColor = true;
            this.cogToolPropertyProvider1.SetValue(this.rbSortScore, 1);
            // 
            // compositeColorListCtrl1
            // 
            this.compositeColorListCtrl1.Location = new System.Drawing.Point(3, 0);
            this.compositeColorListCtrl1.Name = "compositeColorListCtrl1";
            this.compositeColorListCtrl1.Selected = -1;
            this.compositeColorListCtrl1.ShowToolTips = true;
            this.compositeColorListCtrl1.Size = new System.Drawing.Size(230, 314);
            this.compositeColorListCtrl1.Subject = null;
            this.compositeColorListCtrl1.TabIndex = 0;
            this.compositeColorListCtrl1.AddColorRequested += new Cognex.VisionPro.Implementation.Internal.CompositeColorListCtrl.AddColorRequestedDelegate(this.compositeColorListCtrl1_AddColorRequested);
            // 
            // cogToolPropertyProvider1
            // 
            this.cogToolPropertyProvider1.ElectricProvider = null;
            this.cogToolPropertyProvider1.EnableDelegateQueuing = false;
            this.cogToolPropertyProvider1.ErrorProvider = null;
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
            this._toolTips.SetToolTip(this.ckRegion, "Draw the region that was used for color segmentation.");
            this.ckRegion.UseVisualStyleBackColor = true;
            // 
            // nbGaussianSmoothing
            // 
            this.nbGaussianSmoothing.Location = new System.Drawing.Point(395, 291);
            this.nbGaussianSmoothing.Maximum = new decimal(new int[] { 24, 0, 0, 0 });
            this.nbGaussianSmoothing.Name = "nbGaussianSmoothing";
            this.cogToolPropertyProvider1.SetPath(this.nbGaussianSmoothing, "Pattern.GaussianSmoothing");
            this.nbGaussianSmoothing.Size = new System.Drawing.Size(55, 20);
            this.nbGaussianSmoothing.TabIndex = 5;
            this.nbGaussianSmoothing.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._toolTips.SetToolTip(this.nbGaussianSmoothing, "Sets the number of pixels used to smooth the image. Each integer represents a ring of neighboring pixels (0...24). This may increase match scores for textured scenes.");
            // 
            // nbSamplingPercentage
            // 
            this.nbSamplingPercentage.DecimalPlaces = 1;
            this.nbSamplingPercentage.Location = new System.Drawing.Point(395, 315);
            this.nbSamplingPercentage.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            this.nbSamplingPercentage.Name = "nbSamplingPercentage";
            this.cogToolPropertyProvider1.SetPath(this.nbSamplingPercentage, "Pattern.SamplingPercentage");
            this.nbSamplingPercentage.Size = new System.Drawing.Size(55, 20);
            this.nbSamplingPercentage.TabIndex = 8;
            this.nbSamplingPercentage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._toolTips.SetToolTip(this.nbSamplingPercentage, "Percentage of pixels in the selected color region to use during matching. May increase tool speed at the expense of color discrimination. Useful for scenes with uniform color regions.");
            this.nbSamplingPercentage.Value = new decimal(new int[] { 100, 0, 0, 0 });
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
            this._toolTips.SetToolTip(this.gbDiag, "In order to save information needed to generate these diagnostics, the tool must spend extra time in its Run function.");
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
            this._toolTips.SetToolTip(this.rbNoImg, "Do not create the input image.");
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
            this._toolTips.SetToolTip(this.rbCopyImg, "Show the deep copied version of the input image (slow).");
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
            this._toolTips.SetToolTip(this.rbNoCopy, "Show the input image without copying it (fast).");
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
            // 
            // gbColorFromRegion
            // 
            this.gbColorFromRegion.Controls.Add(this.lblName);
            this.gbColorFromRegion.Controls.Add(this.txtName);
            this.gbColorFromRegion.Controls.Add(this.btnCancelNewColor);
            this.gbColorFromRegion.Controls.Add(this.btnAcceptNewColor);
            this.gbColorFromRegion.Controls.Add(this.ctrlRegionForColor);
            this.gbColorFromRegion.Location = new System.Drawing.Point(239, 3);
            this.gbColorFromRegion.Name = "gbColorFromRegion";
            this.gbColorFromRegion.Size = new System.Drawing.Size(240, 363);
            this.gbColorFromRegion.TabIndex = 1;
            this.gbColorFromRegion.TabStop = false;
            this.gbColorFromRegion.Text = "Color From Region";
            this.gbColorFromRegion.Visible = false;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(15, 22);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(112, 20);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(105, 20);
            this.txtName.TabIndex = 2;
            // 
            // btnCancelNewColor
            // 
            this.btnCancelNewColor.AutoSize = true;
            this.btnCancelNewColor.Location = new System.Drawing.Point(144, 320);
            this.btnCancelNewColor.MaximumSize = new System.Drawing.Size(95, 29);
            this.btnCancelNewColor.MinimumSize = new System.Drawing.Size(75, 29);
            this.btnCancelNewColor.Name = "btnCancelNewColor";
            this.btnCancelNewColor.Size = new System.Drawing.Size(75, 29);
            this.btnCancelNewColor.TabIndex = 2;
            this.btnCancelNewColor.Text = "Cancel";
            this._toolTips.SetToolTip(this.btnCancelNewColor, "Do not add  the currently specified reference composite color to the list of reference composite colors.");
            this.btnCancelNewColor.UseVisualStyleBackColor = true;
            this.btnCancelNewColor.Click += new System.EventHandler(this.btnCancelNewColor_Click);
            // 
            // btnAcceptNewColor
            // 
            this.btnAcceptNewColor.AutoSize = true;
            this.btnAcceptNewColor.Location = new System.Drawing.Point(22, 320);
            this.btnAcceptNewColor.MaximumSize = new System.Drawing.Size(95, 29);
            this.btnAcceptNewColor.MinimumSize = new System.Drawing.Size(75, 29);
            this.btnAcceptNewColor.Name = "btnAcceptNewColor";
            this.btnAcceptNewColor.Size = new System.Drawing.Size(75, 29);
            this.btnAcceptNewColor.TabIndex = 1;
            this.btnAcceptNewColor.Text = "Accept";
            this._toolTips.SetToolTip(this.btnAcceptNewColor, "Add the currently specified reference composite color to the list of reference composite colors.");
            this.btnAcceptNewColor.UseVisualStyleBackColor = true;
            this.btnAcceptNewColor.Click += new System.EventHandler(this.btnAcceptNewColor_Click);
            // 
            // ctrlRegionForColor
            // 
            this.ctrlRegionForColor.ElectricIndicators = false;
            this.ctrlRegionForColor.Image = null;
            this.ctrlRegionForColor.Location = new System.Drawing.Point(6, 44);
            this.ctrlRegionForColor.MinimumSize = new System.Drawing.Size(230, 262);
            this.ctrlRegionForColor.Name = "ctrlRegionForColor";
            this.ctrlRegionForColor.ShowToolTips = false;
            this.ctrlRegionForColor.Size = new System.Drawing.Size(230, 262);
            this.ctrlRegionForColor.TabIndex = 0;
            this.ctrlRegionForColor.SubjectChanged += new System.EventHandler(this.ctrlRegionForColor_SubjectChanged);
            // 
            // lblTrainStatus
            // 
            this.lblTrainStatus.AutoSize = true;
            this.lblTrainStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrainStatus.Location = new System.Drawing.Point(10, 335);
            this.lblTrainStatus.Name = "lblTrainStatus";
            this.lblTrainStatus.Size = new System.Drawing.Size(102, 20);
            this.lblTrainStatus.TabIndex = 2;
            this.lblTrainStatus.Text = "Not Trained";
            this._toolTips.SetToolTip(this.lblTrainStatus, "The current train state of the tool.");
            // 
            // gbSelectedColor
            // 
            this.gbSelectedColor.Controls.Add(this.ctrlSelectedColorDisplay);
            this.gbSelectedColor.Location = new System.Drawing.Point(239, 3);
            this.gbSelectedColor.Name = "gbSelectedColor";
            this.gbSelectedColor.Size = new System.Drawing.Size(240, 282);
            this.gbSelectedColor.TabIndex = 3;
            this.gbSelectedColor.TabStop = false;
            this.gbSelectedColor.Text = "Currently Selected Color";
            this._toolTips.SetToolTip(this.gbSelectedColor, "A visual representation of the currently selected reference composite color's image and region.");
            // 
            // ctrlSelectedColorDisplay
            // 
            this.ctrlSelectedColorDisplay.Location = new System.Drawing.Point(9, 19);
            this.ctrlSelectedColorDisplay.MouseWheelMode = Cognex.VisionPro.Display.CogDisplayMouseWheelModeConstants.Zoom1;
            this.ctrlSelectedColorDisplay.MouseWheelSensitivity = 1D;
            this.ctrlSelectedColorDisplay.Name = "ctrlSelectedColorDisplay";
            this.ctrlSelectedColorDisplay.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ctrlSelectedColorDisplay.OcxState")));
            this.ctrlSelectedColorDisplay.Size = new System.Drawing.Size(223, 257);
            this.ctrlSelectedColorDisplay.TabIndex = 0;
            this._toolTips.SetToolTip(this.ctrlSelectedColorDisplay, "A visual representation of the currently selected reference composite color's image and region.");
            // 
            // btnTrain
            // 
            this.btnTrain.AutoSize = true;
            this.btnTrain.Location = new System.Drawing.Point(143, 326);
            this.btnTrain.MaximumSize = new System.Drawing.Size(91, 40);
            this.btnTrain.MinimumSize = new System.Drawing.Size(91, 29);
            this.btnTrain.Name = "btnTrain";
            this.btnTrain.Size = new System.Drawing.Size(91, 29);
            this.btnTrain.TabIndex = 4;
            this.btnTrain.Text = "Train";
            this._toolTips.SetToolTip(this.btnTrain, "Attempt to change the trained state of the tool. If the tool is not currently trained, clicking here will cause it to train. If the tool is currently trained, clicking here will cause it to untrain.");
            this.btnTrain.UseVisualStyleBackColor = true;
            this.btnTrain.Click += new System.EventHandler(this.btnTrain_Click);
            // 
            // lblGaussianSmoothing
            // 
            this.lblGaussianSmoothing.AutoSize = true;
            this.lblGaussianSmoothing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGaussianSmoothing.Location = new System.Drawing.Point(265, 295);
            this.lblGaussianSmoothing.Name = "lblGaussianSmoothing";
            this.lblGaussianSmoothing.Size = new System.Drawing.Size(107, 13);
            this.lblGaussianSmoothing.TabIndex = 6;
            this.lblGaussianSmoothing.Text = "Gaussian Smoothing:";
            this._toolTips.SetToolTip(this.lblGaussianSmoothing, "Sets the number of pixels used to smooth the image. Each integer represents a ring of neighboring pixels (0...24). This may increase match scores for textured scenes.");
            // 
            // lblSamplingPercentage
            // 
            this.lblSamplingPercentage.AutoSize = true;
            this.lblSamplingPercentage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSamplingPercentage.Location = new System.Drawing.Point(265, 319);
            this.lblSamplingPercentage.Name = "lblSamplingPercentage";
            this.lblSamplingPercentage.Size = new System.Drawing.Size(111, 13);
            this.lblSamplingPercentage.TabIndex = 7;
            this.lblSamplingPercentage.Text = "Sampling Percentage:";
            this._toolTips.SetToolTip(this.lblSamplingPercentage, "Percentage of pixels in the selected color region to use during matching. May increase tool speed at the expense of color discrimination. Useful for scenes with uniform color regions.");
            // 
            // CogCompositeColorMatchEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.MinimumSize = new System.Drawing.Size(490, 451);
            this.Name = "CogCompositeColorMatchEdit";
            this.Size = new System.Drawing.Size(796, 451);
            this.tabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusMessage)).EndInit();
            this.tabPageSettings.ResumeLayout(false);
            this.tabPageSettings.PerformLayout();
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
            ((System.ComponentModel.ISupportInitialize)(this.nbGaussianSmoothing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbSamplingPercentage)).EndInit();
            this.tpGraphics.ResumeLayout(false);
            this.gbDiag.ResumeLayout(false);
            this.gbDiag.PerformLayout();
            this.gbColorFromRegion.ResumeLayout(false);
            this.gbColorFromRegion.PerformLayout();
            this.gbSelectedColor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ctrlSelectedColorDisplay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Returns null when no subject is set or when the subject is not a
        /// CogCompositeColorMatchTool, because of the as cast.
        /// </summary>
        public CogCompositeColorMatchTool Subject
        {
            get
            {
                return GetSubject() as CogCompositeColorMatchTool;
            }
            set
            {
                SetSubject(value);
            }
        }

        /// <summary>
        /// localizeGUI runs after InitializeComponent so that its localized strings replace the
        /// designer text. The converter is attached to rbSortIndex so that it is checked when
        /// SortResultSetByScores is false, while rbSortScore is checked when it is true.
        /// </summary>
        public CogCompositeColorMatchEdit()
        {
            InitializeComponent();

            // Must follow InitializeComponent, since it writes to controls that
            // InitializeComponent creates.
            localizeGUI();

            //match radio button polarities

            cogToolPropertyProvider1.SetControlValueConverter(rbSortIndex, new CogInvertBoolConverter());

            //initialize dynamic members
            bAddingColor = false;
            // Nothing is subscribed yet; OnSubjectChanged fills this when a tool is assigned.
            mPattern = null;


            // Links the property provider to the electric provider after all bindings exist, so
            // bound controls can show electric indicators.
            cogToolPropertyProvider1.ElectricProvider = electricProvider;
        }

        /// <summary>
        /// Subscribes to the color list events here rather than in the constructor; Dispose removes
        /// the same four handlers. Electric mode and tooltips start switched off, and the child
        /// controls' tooltips are turned off to match; OnToolTipsClick keeps them in sync later.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            //hook up child control events
            compositeColorListCtrl1.SubjectChanged += new Cognex.VisionPro.Implementation.Internal.CompositeColorListCtrl.SubjectChangedDelegate(this.compositeColorListCtrl1_SubjectChanged);
            // SubjectModified and SubjectChanged both lead to FillColorsTab; SubjectEdited instead
            // leads to a run when electric mode is active.
            compositeColorListCtrl1.SubjectModified += new Cognex.VisionPro.Implementation.Internal.CompositeColorListCtrl.SubjectModifiedDelegate(this.compositeColorListCtrl1_SubjectModified);
            compositeColorListCtrl1.SubjectEdited += new Cognex.VisionPro.Implementation.Internal.CompositeColorListCtrl.SubjectEditedDelegate(this.compositeColorListCtrl1_SubjectEdited);
            compositeColorListCtrl1.SelectedChanged += new Cognex.VisionPro.Implementation.Internal.CompositeColorListCtrl.SelectedChangedDelegate(this.compositeColorListCtrl1_SelectedChanged);

            // The floating results button is hidden for this editor.
            tbbFloatingResults.Visible = false;

            electricProvider.Active = false;
            _toolTips.Active = false;

            compositeColorListCtrl1.ShowToolTips = false;
            cogRegionEdit1.ShowToolTips = false;
            ctrlRegionForColor.ShowToolTips = false;
            compositeColorMatchResultCtrl1.ShowToolTips = false;

        }

        /// <summary>
        /// Disposes the container components only on explicit disposal, but unhooks the list events
        /// and disposes the five child controls on every call. The handlers are removed before the
        /// controls are disposed, so a late event cannot reach this editor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }

            //detach events from child controls

            compositeColorListCtrl1.SubjectChanged -= new Cognex.VisionPro.Implementation.Internal.CompositeColorListCtrl.SubjectChangedDelegate(this.compositeColorListCtrl1_SubjectChanged);
            compositeColorListCtrl1.SubjectModified -= new Cognex.VisionPro.Implementation.Internal.CompositeColorListCtrl.SubjectModifiedDelegate(this.compositeColorListCtrl1_SubjectModified);
            compositeColorListCtrl1.SubjectEdited -= new Cognex.VisionPro.Implementation.Internal.CompositeColorListCtrl.SubjectEditedDelegate(this.compositeColorListCtrl1_SubjectEdited);
            compositeColorListCtrl1.SelectedChanged -= new Cognex.VisionPro.Implementation.Internal.CompositeColorListCtrl.SelectedChangedDelegate(this.compositeColorListCtrl1_SelectedChanged);


            //dispose of child controls
            compositeColorListCtrl1.Dispose();
            ctrlRegionForColor.Dispose();
            ctrlSelectedColorDisplay.Dispose();
            cogRegionEdit1.Dispose();
            compositeColorMatchResultCtrl1.Dispose();    

            // The base class disposal runs last, after the child controls have been released.
            base.Dispose( disposing );
        }


        #region - OnSubjectChanging, OnSubjectChanged

        /// <summary>
        /// If a color was being added, clears the InputImage current-record bit on the tool that
        /// Subject returns here. That stops it from capturing images for a color the user never
        /// accepted. The flag is reset even when there is no tool.
        /// </summary>
        protected override void OnSubjectChanging(EventArgs e)
        {
            base.OnSubjectChanging(e);

            CogCompositeColorMatchTool tool = Subject as CogCompositeColorMatchTool;

            if (null != tool)
            {
                if (bAddingColor)
                {
                    //tool was changed while the GUI was adding a color -- cancel out of color add mode.


                    tool.CurrentRecordEnable = tool.CurrentRecordEnable & (~CogCompositeColorMatchCurrentRecordConstants.InputImage);
                }
            }

            bAddingColor = false;
        }

        /// <summary>
        /// Rebinds everything to the new tool: the property provider, the three child controls and
        /// the pattern subscription. It then refreshes all five tabs, because none of the earlier
        /// state applies to the new tool.
        /// </summary>
        protected override void OnSubjectChanged(EventArgs e)
        {
            base.OnSubjectChanged(e);


            //bind property provider to new tool instance
            cogToolPropertyProvider1.Subject = Subject;


            //pass suboject information to child controls
            CogCompositeColorCollection subjectCCC = null;
            // Both the tool and its pattern can be null; the list control then gets a null
            // subject.
            if ((Subject != null) && (Subject.Pattern != null))
            {
                subjectCCC = Subject.Pattern.CompositeColorCollection;
            }

            compositeColorListCtrl1.Subject = subjectCCC;
            cogRegionEdit1.Subject = (Subject != null) ? Subject.Region : null;
            compositeColorMatchResultCtrl1.Subject = (Subject != null) ? Subject.Result : null;


            //update event handlers
            if (null != mPattern)
            {
                // Detaches from the old pattern first, so that a pattern which is no longer shown
                // cannot call pattern_Changed on this editor.
                mPattern.Changed -= new CogChangedEventHandler(this.pattern_Changed);
            }

            mPattern = (Subject == null) ? null : Subject.Pattern;

            if (null != mPattern)
            {
                mPattern.Changed += new CogChangedEventHandler(this.pattern_Changed);
            }

            //bind ourselves up to new tool instance and update GUI

            FillColorsTab();
            FillRegionTab();
            FillRunParamsTab();
            FillGraphicsTab();
            FillResultsTab();
        }

        #endregion

        protected override void OnHelpClick()
        {
            ShowHelp("ControlReference.chm", "CognexCompositeColorMatch.CompositeColorMatch.html");
        }


        protected override void OnElectricClick(bool pressed)
        {
            base.OnElectricClick(pressed);
        }

        protected override void OnToolTipsClick(bool pressed)
        {
            base.OnToolTipsClick(pressed);

            // Copies the toggled tooltip state to the child controls, which keep their own tooltip
            // settings apart from _toolTips.
            compositeColorListCtrl1.ShowToolTips = _toolTips.Active;
            cogRegionEdit1.ShowToolTips = _toolTips.Active;
            ctrlRegionForColor.ShowToolTips = _toolTips.Active;
            compositeColorMatchResultCtrl1.ShowToolTips = _toolTips.Active;
        }

        /// <summary>
        /// Redraws the colors tab because the InputImage current-record bit decides whether the tab
        /// shows add mode or the selected color.
        /// </summary>
        private void ToolCurrentRecordEnableHasChanged()
        {
            FillColorsTab();
        }

        /// <summary>
        /// The tool now has a different pattern object, so the subscription moves to it and the
        /// color list is given the new pattern's collection, or null when there is no pattern.
        /// </summary>
        private void ToolPatternHasChanged()
        {
            //update event handlers
            if (null != mPattern)
            {
                mPattern.Changed -= new CogChangedEventHandler(this.pattern_Changed);
            }

            mPattern = (Subject == null) ? null : Subject.Pattern;
            CogCompositeColorCollection cccOld = null;

            if (null != mPattern)
            {
                cccOld = mPattern.CompositeColorCollection;
                mPattern.Changed += new CogChangedEventHandler(this.pattern_Changed);
            }

            //bind dependent child control to new object
            compositeColorListCtrl1.Subject = cccOld;

            //fill out gui 
            FillColorsTab();
        }

        private void ToolRegionHasChanged()
        {
            cogRegionEdit1.Subject = (Subject != null) ? Subject.Region : null;
            FillRegionTab();
        }

        /// <summary>
        /// Redraws the region tab as well as the run-parameters tab; the comment below ties it to
        /// the region shape display.
        /// </summary>
        private void ToolRunParamsHasChanged()
        {
            FillRunParamsTab();

            //update region shape display
            FillRegionTab();
        }

        /// <summary>
        /// Called for both the record-enable and the diag-enable flags, because the diagnostic
        /// radio buttons are filled from LastRunRecordDiagEnable.
        /// </summary>
        private void ToolLastRunRecordEnableHasChanged()
        {
            FillGraphicsTab();
        }

        private void ToolResultHasChanged()
        {
            compositeColorMatchResultCtrl1.Subject = (Subject != null) ? Subject.Result : null;
            FillResultsTab();
        }

        /// <summary>
        /// Rebinds the list control only when the pattern reports a new CompositeColorCollection;
        /// any other pattern change, such as training, only redraws the colors and region tabs.
        /// </summary>
        private void pattern_Changed(object sender, CogChangedEventArgs e)
        {
            if ((e.StateFlags & CogCompositeColorMatchPattern.SfCompositeColorCollection) != 0)
            {
                //update dependent child control
                CogCompositeColorCollection cccOld = (mPattern != null) ? mPattern.CompositeColorCollection : null;
                compositeColorListCtrl1.Subject = cccOld;
            }

            FillColorsTab();
            FillRegionTab();
        }

        /// <summary>
        /// Change events can come from a thread other than the UI thread; Invoke re-runs this
        /// handler on the UI thread with the same arguments and blocks until it finishes.
        /// </summary>
        protected override void Tool_Changed(object sender, CogChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CogChangedEventHandler(this.Tool_Changed),
                    new object[] { sender, e });
                return;
            }

            // The base handler runs first, then each set flag triggers its refresh in a fixed
            // order; one event with several flags can refresh several tabs.
            base.Tool_Changed(sender, e);


            //has a distributed state bit assigned to it?
            bool bCurrentRecordEnableFlag = (e.StateFlags & CogCompositeColorMatchTool.SfCurrentRecordEnable) != 0;
            bool bPatternFlag = (e.StateFlags & CogCompositeColorMatchTool.SfPattern) != 0;
            bool bRegionFlag = (e.StateFlags & CogCompositeColorMatchTool.SfRegion) != 0;
            bool bRunParamsFlag = (e.StateFlags & CogCompositeColorMatchTool.SfRunParams) != 0;
            bool bLastRunRecordEnableFlag = (e.StateFlags & CogCompositeColorMatchTool.SfLastRunRecordEnable) != 0;
            bool bLastRunRecordDiagEnableFlag = (e.StateFlags & CogCompositeColorMatchTool.SfLastRunRecordDiagEnable) != 0;
            bool bResultFlag = (e.StateFlags & CogCompositeColorMatchTool.SfResult) != 0;

            //update controls in response to state-change event
            if (bCurrentRecordEnableFlag)
            {
                ToolCurrentRecordEnableHasChanged();
            }

            if (bPatternFlag)
            {
                // Runs after the current-record refresh, so with both flags set the colors tab is
                // filled once for the old collection binding and again after the new pattern is
                // bound.
                ToolPatternHasChanged();
            }

            if (bRegionFlag)
            {
                ToolRegionHasChanged();
            }

            if (bRunParamsFlag)
            {
                ToolRunParamsHasChanged();
            }

            if (bLastRunRecordEnableFlag || bLastRunRecordDiagEnableFlag)
            {
                ToolLastRunRecordEnableHasChanged();
            }

            if (bResultFlag)
            {
                ToolResultHasChanged();
            }
        }

        /// <summary>
        /// Runs the tool only when electric mode is on and the tool is ready. A ready tool has a
        /// pattern, run parameters, a trained pattern and an input image; otherwise the method
        /// returns silently. The pattern null check has to come before the Trained check to avoid a
        /// null dereference.
        /// </summary>
        private void runIfElectric()
        {
            //no electric ports?
            if (!electricProvider.Active)
            {
                return;
            }

            //no tool?
            if (null == Subject)
            {
                return;
            }

            //untrained tools can't run
            if (null == Subject.Pattern)
            {
                return;
            }

            //no params?
            if (null == Subject.RunParams)
            {
                return;
            }

            //no trained pattern?
            if (!Subject.Pattern.Trained)
            {
                return;
            }


            //no input image?
            if (null == Subject.InputImage)
            {
                return;
            }

            Subject.Run();
        }


        #region - child control events

        //user clicked on the 'Add' color button in the color display
        private void compositeColorListCtrl1_AddColorRequested()
        {
            // UpdatingControl is true while a Fill method writes to the controls; this and the
            // other handlers return then, so the program's own updates are not taken as user
            // input.
            if (UpdatingControl || null == Subject)
            {
                return;
            }

            //already in "add"-mode?
            if (bAddingColor)
            {
                return;
            }

            //input image not valid?
            if (null == Subject.InputImage)
            {
                return;
            }
            // An image object can exist without pixel data; add mode needs real pixels, both for
            // the region editor and later for building the color item.
            if (!Subject.InputImage.Allocated)
            {
                return;
            }


            //enter color add-mode
            bAddingColor = true;
            // These changes mirror what FillColorsTab does when the InputImage bit is set, and
            // they are made at once because FillColorsTab returns early while bAddingColor is
            // true.
            gbColorFromRegion.Visible = true;
            gbSelectedColor.Visible = false;
            lblGaussianSmoothing.Visible = false;
            nbGaussianSmoothing.Visible = false;
            lblSamplingPercentage.Visible = false;
            nbSamplingPercentage.Visible = false;
            compositeColorListCtrl1.Enabled = false;


            //prepare "Region Edit" sub-control


            //does this tool instance already have an attached "add-mode" region?
            ICogRegion rgn;

            // The drawing region is kept in the tool's UserData under one key, so a second add
            // session on the same tool starts from the region drawn last time.
            if (Subject.UserData.Contains("RegionForCreatingColor"))
            {
                rgn = (ICogRegion)(Subject.UserData["RegionForCreatingColor"]);
            }
            else
            {
                //create a new "add-mode" region for this tool

                //make a rectangle for input to the color match tool

                CogRectangle crd = new CogRectangle();
                crd.Interactive = true;
                crd.GraphicDOFEnable = CogRectangleDOFConstants.All;
                // Places the rectangle in image coordinates, so its size below can be given in
                // pixels of the input image.
                crd.SelectedSpaceName = "#"; //image space

                double wimg = Subject.InputImage.Width;
                double himg = Subject.InputImage.Height;

                // Centers a rectangle 30 percent of the image size on the image. For a 640 by 480
                // image it is centered at (320, 240) and is 192 wide and 144 high.
                crd.SetCenterWidthHeight(0.5 * wimg, 0.5 * himg, 0.3 * wimg, 0.3 * himg);

                //record initial region as an attached property
                rgn = crd;
                Subject.UserData.Add("RegionForCreatingColor", rgn);
            }

            ctrlRegionForColor.Subject = rgn;
            ctrlRegionForColor.Image = Subject.InputImage;


            //generate a new name for the new color
            txtName.Text = newColorName("Rgn_");


            //enable capture of input image
            CogCompositeColorMatchCurrentRecordConstants cr = Subject.CurrentRecordEnable | CogCompositeColorMatchCurrentRecordConstants.InputImage;
            // Turning on the InputImage record bit makes FillColorsTab show add mode on later
            // refreshes, and it stays set until Accept, Cancel or a subject change clears it.
            Subject.CurrentRecordEnable = cr;


            //select the region
            ICogGraphicInteractive gs = (ICogGraphicInteractive)rgn;
            // Selects the rectangle so the user can drag and resize it straight away.
            gs.Selected = true;
        }

        //collection was changed outside of the GUI
        private void compositeColorListCtrl1_SubjectChanged(object sender)
        {
            if (UpdatingControl || null == Subject)
            {
                return;
            }

            FillColorsTab();
        }

        //collection was changed inside of the GUI
        private void compositeColorListCtrl1_SubjectModified(object sender)
        {
            if (UpdatingControl || null == Subject)
            {
                return;
            }

            FillColorsTab();
        }

        //collection was edited in the GUI
        private void compositeColorListCtrl1_SubjectEdited(object sender)
        {
            if (UpdatingControl || null == Subject)
            {
                return;
            }

            // Editing a color changes the pattern, so when electric mode is on the tool is run
            // again and the results follow the edit.
            runIfElectric();
        }

        private void compositeColorListCtrl1_SelectedChanged(object sender, int selectedIndex)
        {
            if (UpdatingControl || null == Subject)
            {
                return;
            }

            // The selected color display depends on the list selection, so a new selection redraws
            // the colors tab.
            FillColorsTab();
        }

        //known to only happen inside the GUI
        private void ctrlRegionForColor_SubjectChanged(object sender, EventArgs e)
        {
            // Replaces the stored add-mode region with whatever the editor now holds. A null
            // region removes the entry, so the next add session creates a fresh centered
            // rectangle.
            if (UpdatingControl || null == Subject)
            {
                return;
            }

            //get updated region
            ICogRegion rgn = ctrlRegionForColor.Subject;

            //update user data region
            if (Subject.UserData.Contains("RegionForCreatingColor"))
            {
                Subject.UserData.Remove("RegionForCreatingColor");
            }

            if (null != rgn)
            {
                Subject.UserData.Add("RegionForCreatingColor", rgn);
            }


            //force repeat evaluation of result graphic
            CogCompositeColorMatchCurrentRecordConstants cr = Subject.CurrentRecordEnable & (~CogCompositeColorMatchCurrentRecordConstants.InputImage);
            Subject.CurrentRecordEnable = cr;
            // Clearing and then setting the bit makes two real changes even though the final value
            // equals the starting one, so the current record is built again for the new region.
            Subject.CurrentRecordEnable = cr | CogCompositeColorMatchCurrentRecordConstants.InputImage;
        }

        //subject changed in GUI
        private void cogRegionEdit1_SubjectChanged(object sender, EventArgs e)
        {
            // Writes the edited region straight to the tool; the Tool_Changed region flag then
            // rebinds the editor and refreshes the region tab.
            ICogRegion rgn = cogRegionEdit1.Subject;

            //no tool?
            if (null != Subject)
            {
                Subject.Region = rgn;
            }
        }

        #endregion

        /// <summary>
        /// Builds the first name made of the prefix and a counter of at least two digits that is
        /// not already used by a color in the collection. With colors named Rgn_00 and Rgn_01, it
        /// tries 00 and 01, finds both taken, and returns Rgn_02. From 100 on the counter has three
        /// digits. The comparison is case-sensitive, so rgn_00 does not block Rgn_00. It returns
        /// null when there is no tool.
        /// </summary>
        private string newColorName(string namePrefix)
        {
            //tool not ready yet?
            if (null == Subject)
            {
                return null;
            }

            string newColorName;
            bool bNameMatched;
            int i = 0;
            int cc = Subject.Pattern.CompositeColorCollection.Count;

            do
            {
                bNameMatched = false;
                newColorName = namePrefix + i.ToString("00");

                ++i;

                for (int j = 0; j < cc; ++j)
                {
                    // Checks every existing color; one match is enough to move on to the next
                    // counter value.
                    if (0 == String.Compare(newColorName, Subject.Pattern.CompositeColorCollection[j].Name))
                    {
                        bNameMatched = true;
                        break;
                    }
                }
            }
            while (bNameMatched);

            return newColorName;
        }

        /// <summary>
        /// Sets the train status texts, enables or disables the color list, and chooses between
        /// add-mode controls and the selected-color display. The choice is driven by the tool's
        /// InputImage current-record bit. It also draws the selected color's image and region. It
        /// does nothing before the native display exists or while bAddingColor is set.
        /// </summary>
        private void FillColorsTab()
        {
            //check native control state
            if (ctrlSelectedColorDisplay.GetOcx() == null)
            {
                // A null OCX means the native display has not been created yet, so its image and
                // graphics cannot be set.
                return;
            }

            if (bAddingColor)
            {
                return;
            }

            //fill tab controls
            bool bEnableControlList = false;
            bool bEnableGUIAdd = false;
            CogCompositeColorItem cci = null;
            bool bIsTrained = false;


            // Every control write happens inside ControlUpdate, which makes UpdatingControl true
            // so the change handlers ignore these writes.
            using (ControlUpdate())
            {
                bEnableControlList = false;
                bEnableGUIAdd = false;
                cci = null;


                if ((Subject != null) && (Subject.Pattern != null) && (Subject.Pattern.CompositeColorCollection != null))
                {
                    bIsTrained = Subject.Pattern.Trained;

                    bEnableControlList = true;
                    // When the tool is capturing input images for add mode, the color list is
                    // disabled and the add controls are shown instead of the selected color.
                    bEnableGUIAdd = (0 != ((int)Subject.CurrentRecordEnable & (int)CogCompositeColorMatchCurrentRecordConstants.InputImage));

                    if (bEnableGUIAdd)
                    {
                        bEnableControlList = false;
                    }

                    int cc = Subject.Pattern.CompositeColorCollection.Count;
                    int iSelected = compositeColorListCtrl1.Selected;

                    // A selection of -1 or an index past the end, for example after colors were
                    // removed, leaves cci null and clears the display.
                    if ((cc > 0) && (iSelected >= 0) && (iSelected < cc))
                    {
                        cci = Subject.Pattern.CompositeColorCollection[iSelected];
                    }
                }


                // These texts replace the ones set by localizeGUI whenever the method gets this
                // far.
                lblTrainStatus.Text = bIsTrained ? CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkTrainStatusTrained") : CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkTrainStatusNotTrained");
                btnTrain.Text = bIsTrained ? CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkTrainUntrain") : CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkTrainTrain");

                compositeColorListCtrl1.Enabled = bEnableControlList;
                compositeColorListCtrl1.SetCurrentCell();

                gbColorFromRegion.Visible = (bEnableGUIAdd);
                gbSelectedColor.Visible = (!bEnableGUIAdd);
                lblGaussianSmoothing.Visible = (!bEnableGUIAdd);
                nbGaussianSmoothing.Visible = (!bEnableGUIAdd);
                lblSamplingPercentage.Visible = (!bEnableGUIAdd);
                nbSamplingPercentage.Visible = (!bEnableGUIAdd);

                //position extent indicator
                ctrlSelectedColorDisplay.StaticGraphics.Clear();

                if (null != cci)
                {
                    ctrlSelectedColorDisplay.Image = cci.Image;
                    if (null != cci.Region)
                    {
                        ICogGraphic gr = (ICogGraphic)cci.Region;

                        ctrlSelectedColorDisplay.StaticGraphics.Add(gr, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkRegion"));
                    }
                    // Fits the image into the display after the new image and region are set.
                    ctrlSelectedColorDisplay.Fit(true);
                }
                else
                {
                    ctrlSelectedColorDisplay.Image = null;
                }
            }
        }

        private void FillRegionTab()
        {
            //fill tab controls
            using (ControlUpdate())
            {
            }
        }

        private void FillRunParamsTab()
        {
            //fill tab controls
            using (ControlUpdate())
            {
            }
        }

        /// <summary>
        /// Maps the two input-image diagnostic bits to the three radio buttons. If the NoCopy bit
        /// is set, that button wins even when Copy is also set. With only Copy set, the copy button
        /// is checked, and with neither bit set, None is checked. The tool state is read before
        /// ControlUpdate opens.
        /// </summary>
        private void FillGraphicsTab()
        {
            //fill tab controls

            ////scrape out current state of the tool
            bool bNoImg = false;
            bool bCopyImg = false;


            if (null != Subject)
            {
                CogCompositeColorMatchLastRunRecordDiagConstants cr = Subject.LastRunRecordDiagEnable;

                bNoImg = (0 != ((int)cr & (int)CogCompositeColorMatchLastRunRecordDiagConstants.InputImage_NoCopy));
                bCopyImg = (0 != ((int)cr & (int)CogCompositeColorMatchLastRunRecordDiagConstants.InputImage_Copy));
            }

            using (ControlUpdate())
            {
                // Set the two buttons
                if (bNoImg)
                {
                    rbNoCopy.Checked = true;
                }
                else if (bCopyImg)
                {
                    rbCopyImg.Checked = true;
                }
                else
                {
                    rbNoImg.Checked = true;
                }
            }
        }

        private void FillResultsTab()
        {
            //fill tab controls
            using (ControlUpdate())
            {
            }
        }


        /// <summary>
        /// Clears both input-image diagnostic bits and sets at most one, so rbNoImg leaves both
        /// clear and the three buttons stay exclusive in the tool. Other diagnostic bits, such as
        /// the region bit bound to ckRegion, are kept. With electric mode on, the tool runs again
        /// so the new diagnostics appear.
        /// </summary>
        private void rbDiag_Click(object sender, EventArgs e)
        {
            if (UpdatingControl || null == Subject)
            {
                return;
            }

            CogCompositeColorMatchLastRunRecordDiagConstants cr = Subject.LastRunRecordDiagEnable;
            cr &= ~(CogCompositeColorMatchLastRunRecordDiagConstants.InputImage_Copy | CogCompositeColorMatchLastRunRecordDiagConstants.InputImage_NoCopy);

            if (sender == rbNoCopy)
            {
                cr |= CogCompositeColorMatchLastRunRecordDiagConstants.InputImage_NoCopy;
            }
            else if (sender == rbCopyImg)
            {
                cr |= CogCompositeColorMatchLastRunRecordDiagConstants.InputImage_Copy;
            }

            Subject.LastRunRecordDiagEnable = cr;

            runIfElectric();
        }


        /// <summary>
        /// Builds a color item from the input image and the drawn region. If construction throws,
        /// the message is shown and the editor stays in add mode, so the user can adjust the region
        /// and try again.
        /// </summary>
        private void btnAcceptNewColor_Click(object sender, EventArgs e)
        {
            if (UpdatingControl || null == Subject)
            {
                return;
            }

            CogImage24PlanarColor img = Subject.InputImage;
            ICogRegion rgn = ctrlRegionForColor.Subject;
            CogCompositeColorItem cci = null;

            try
            {
                cci = new CogCompositeColorItem(img, rgn);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkNewColCreateFail"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                cci = null;
            }


            if (null == cci)
            {
                return;
            }


            //leave new-color mode
            bAddingColor = false;
            // The same control layout as Cancel; add mode is left only after the color item
            // exists.
            gbColorFromRegion.Visible = false;
            gbSelectedColor.Visible = true;
            lblGaussianSmoothing.Visible = true;
            nbGaussianSmoothing.Visible = true;
            lblSamplingPercentage.Visible = true;
            nbSamplingPercentage.Visible = true;
            compositeColorListCtrl1.Enabled = true;

            // The name is applied before the item is added, so the collection never holds the new
            // color under its default name.
            cci.Name = txtName.Text;
            Subject.Pattern.CompositeColorCollection.Add(cci);

            //disable capture of input image (which also cleans out old results)

            CogCompositeColorMatchCurrentRecordConstants cr = Subject.CurrentRecordEnable & ~CogCompositeColorMatchCurrentRecordConstants.InputImage;
            Subject.CurrentRecordEnable = cr;

            // Runs the tool, when electric mode allows, so the results include the new color.
            runIfElectric();
        }

        /// <summary>
        /// Leaves add mode without adding a color. The drawn region stays in UserData, so the next
        /// add session reopens it.
        /// </summary>
        private void btnCancelNewColor_Click(object sender, EventArgs e)
        {
            if (UpdatingControl || null == Subject)
            {
                return;
            }

            //leave new-color mode
            bAddingColor = false;
            gbColorFromRegion.Visible = false;
            gbSelectedColor.Visible = true;
            lblGaussianSmoothing.Visible = true;
            nbGaussianSmoothing.Visible = true;
            lblSamplingPercentage.Visible = true;
            nbSamplingPercentage.Visible = true;
            compositeColorListCtrl1.Enabled = true;

            //disable capture of input image (which also cleans out old results)

            CogCompositeColorMatchCurrentRecordConstants cr = Subject.CurrentRecordEnable & ~CogCompositeColorMatchCurrentRecordConstants.InputImage;
            Subject.CurrentRecordEnable = cr;

            return;
        }


        /// <summary>
        /// Trains the pattern; a failure is reported in a message box instead of being passed up to
        /// the button handler.
        /// </summary>
        private void performTrain()
        {
            if (null == Subject)
            {
                return;
            }

            if (null == Subject.Pattern)
            {
                return;
            }

            try
            {
                Subject.Pattern.Train();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkTrainFail"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Untrains the pattern, with failures reported the same way as for training.
        /// </summary>
        private void performUntrain()
        {
            if (null == Subject)
            {
                return;
            }

            if (null == Subject.Pattern)
            {
                return;
            }

            try
            {
                Subject.Pattern.Untrain();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkUntrainFail"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// One button toggles the train state: a trained pattern is untrained and an untrained one
        /// is trained. The resulting pattern change event then relabels the button through
        /// FillColorsTab.
        /// </summary>
        private void btnTrain_Click(object sender, EventArgs e)
        {
            if (null == Subject)
            {
                return;
            }

            if (null == Subject.Pattern)
            {
                return;
            }


            //state of tool determines command
            if (Subject.Pattern.Trained)
            {
                performUntrain();
            }
            else
            {
                performTrain();
            }
        }

        /// <summary>
        /// Replaces the designer's texts and tooltips with strings looked up by resource key. The
        /// train status and train button texts set here are later overwritten by FillColorsTab,
        /// which sets them according to the train state.
        /// </summary>
        private void localizeGUI()
        {
            this.tabPageSettings.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkPageSettings");
            this.tpRegion.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkTabRegion");
            this.gbRegionMode.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkRegionMode");
            this.rbBoundingBox.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkBoundingBox");
            _toolTips.SetToolTip(this.rbBoundingBox, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkBoundingBoxToolTip"));
            this.rbMasked.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkMasked");
            _toolTips.SetToolTip(this.rbMasked, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkMaskedToolTip"));
            this.tpResult.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkResult");
            this.tpRunParams.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkRunParams");
            this.ckNormalizeIntensity.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkNormalizeIntensity");
            _toolTips.SetToolTip(this.ckNormalizeIntensity, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkNormalizeIntensityToolTip"));
            this.gbSort.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkSort");
            this.rbSortIndex.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkSortIndex");
            _toolTips.SetToolTip(this.rbSortIndex, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkSortIndexToolTip"));
            this.rbSortScore.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkSortScore");
            _toolTips.SetToolTip(this.rbSortScore, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkSortScoreToolTip"));
            this.ckRegion.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkShowRegion");
            _toolTips.SetToolTip(this.ckRegion, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkRegionToolTip"));
            _toolTips.SetToolTip(this.nbGaussianSmoothing, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkTabGaussianSmoothingToolTip"));
            _toolTips.SetToolTip(this.nbSamplingPercentage, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkTabSamplingPercentageToolTip"));
            this.tpGraphics.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkGraphics");
            this.gbDiag.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkDiag");
            _toolTips.SetToolTip(this.gbDiag, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkDiagToolTip"));
            this.rbNoImg.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkNoImg");
            _toolTips.SetToolTip(this.rbNoImg, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkNoImgToolTip"));
            this.rbCopyImg.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkCopyImg");
            _toolTips.SetToolTip(this.rbCopyImg, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkCopyImgToolTip"));
            this.rbNoCopy.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkNoCopy");
            _toolTips.SetToolTip(this.rbNoCopy, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkNoCopyToolTip"));
            this.lblShowInputImage.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkShowInputImage");
            this.gbColorFromRegion.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkColorFromRegion");
            this.lblName.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkName");
            this.btnCancelNewColor.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkCancelNewColor");
            _toolTips.SetToolTip(this.btnCancelNewColor, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkCancelNewColorToolTip"));
            this.btnAcceptNewColor.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkAcceptNewColor");
            _toolTips.SetToolTip(this.btnAcceptNewColor, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkAcceptNewColorToolTip"));
            this.lblTrainStatus.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkTrainStatus");
            _toolTips.SetToolTip(this.lblTrainStatus, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkTrainStatusToolTip"));
            this.gbSelectedColor.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkSelectedColor");
            _toolTips.SetToolTip(this.gbSelectedColor, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkSelectedColorToolTip"));
            _toolTips.SetToolTip(this.ctrlSelectedColorDisplay, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkSelectedColorDisplayToolTip"));
            this.btnTrain.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkTrain");
            _toolTips.SetToolTip(this.btnTrain, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkTrainToolTip"));
            this.lblGaussianSmoothing.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkGaussianSmoothing");
            _toolTips.SetToolTip(this.lblGaussianSmoothing, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkGaussianSmoothingToolTip"));
            this.lblSamplingPercentage.Text = CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkSamplingPercentage");
            _toolTips.SetToolTip(this.lblSamplingPercentage, CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), "RkSamplingPercentageToolTip"));
        }

    }
}
