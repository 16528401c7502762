/*
 * Implements a Windows Forms editor for a CogCalibCheckerboardTool: it lays out tab pages for
 * calibration settings, origin, warping, run parameters, graphics and results, then keeps each
 * control in step with the tool. Each Initialize method called from the constructor creates gates
 * through CreateGate on one or more property paths. It hooks their Changed events to handlers that
 * refresh Enabled, Visible, Checked or SelectedIndex, while control events write the user's
 * choices back to Calibration or RunParams. Gates are built before any Subject is assigned and are
 * retargeted in InitializeFromSubject. Handlers whose rule also depends on SubjectInUse are
 * collected in one multicast delegate that SubjectInUseChanged invokes, and Dispose releases every
 * gate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.ReusableImplementation;
using Cognex.VisionPro.Internal;
namespace Cognex.VisionPro.CalibFix
{
/// <summary>
/// Shown in the toolbox with its own bitmap. The editor relies on members inherited from
/// CogToolEditControlBaseV2, such as mPropertyProvider, mElectricProvider, mToolTips, tabControl,
/// tpgSettings and lblControlState, none of which are declared in this class.
/// </summary>
[ToolboxItem(true),ToolboxBitmap(typeof(CogCalibCheckerboardEditV2))]
public class CogCalibCheckerboardEditV2:CogToolEditControlBaseV2
{
#region Initialization

/// <summary>
/// Creates and places every child control, and for most inputs registers a property path with
/// mPropertyProvider that ties the control to a member of the Subject, for example numOriginX to
/// Calibration.CalibratedOriginX. The graphics check boxes share the CurrentRecordEnable or
/// LastRunRecordDiagEnable path and differ only in the single power-of-two mask value each
/// registers. The three input-image radio buttons instead use a set value, a clear value or
/// force-disabled on that path. Texts beginning with a tilde are placeholders that LocalizeStrings
/// overwrites. Layout is suspended at the start and resumed at the end, so positions are applied
/// once.
/// </summary>
private void InitializeComponent()
{
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogCalibCheckerboardEditV2));
    this.tpgOrigin = new System.Windows.Forms.TabPage();
    this.btnComputeCalibration1 = new System.Windows.Forms.Button();
    this.grpCalibrationOrigin = new System.Windows.Forms.GroupBox();
    this.lblOriginX = new System.Windows.Forms.Label();
    this.lblOriginY = new System.Windows.Forms.Label();
    this.lblOriginRotation = new System.Windows.Forms.Label();
    this.numOriginX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.numOriginY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.chkOriginSwapHandedness = new System.Windows.Forms.CheckBox();
    this.btnOriginRotation = new Cognex.VisionPro.Implementation.CogDegRadButton();
    this.numOriginRotation = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.lblOriginSpace = new System.Windows.Forms.Label();
    this.cboOriginSpace = new System.Windows.Forms.ComboBox();
    this.lblOriginRotationSpace = new System.Windows.Forms.Label();
    this.cboOriginRotationSpace = new System.Windows.Forms.ComboBox();
    this.tpgWarping = new System.Windows.Forms.TabPage();
    this.pnlWarping = new System.Windows.Forms.Panel();
    this.grpWarpDestinationRectangle = new System.Windows.Forms.GroupBox();
    this.rectWarpDestinationRectangle = new Cognex.VisionPro.CogRectangleEditV2();
    this.chkWarpDestinationRectangleEnabled = new System.Windows.Forms.CheckBox();
    this.btnComputeCalibration2 = new System.Windows.Forms.Button();
    this.grpWarpImageProcessing = new System.Windows.Forms.GroupBox();
    this.lblWarpRotation = new System.Windows.Forms.Label();
    this.lblWarpScale = new System.Windows.Forms.Label();
    this.numWarpScale = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.btnWarpRotation = new Cognex.VisionPro.Implementation.CogDegRadButton();
    this.numWarpRotation = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.lblWarpMaxError = new System.Windows.Forms.Label();
    this.numWarpMaxError = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.tpgRunParams = new System.Windows.Forms.TabPage();
    this.lblSpaceName = new System.Windows.Forms.Label();
    this.grpUnfilledPixels = new System.Windows.Forms.GroupBox();
    this.lblUnfilledColorPelValue = new System.Windows.Forms.Label();
    this.lblUnfilledPlane2PelValue = new System.Windows.Forms.Label();
    this.numUnfilledPlane2PelValue = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.lblUnfilledPlane1PelValue = new System.Windows.Forms.Label();
    this.numUnfilledPlane1PelValue = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.lblUnfilledPlane0PelValue = new System.Windows.Forms.Label();
    this.numUnfilledPlane0PelValue = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.lblUnfilledGreyPelValue = new System.Windows.Forms.Label();
    this.numUnfilledGreyPelValue = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.chkUnfilledPelValueEnabled = new System.Windows.Forms.CheckBox();
    this.lblSpaceToOutput = new System.Windows.Forms.Label();
    this.cboSpaceToOutput = new System.Windows.Forms.ComboBox();
    this.txtSpaceName = new System.Windows.Forms.TextBox();
    this.tpgGraphics = new System.Windows.Forms.TabPage();
    this.grpCalibrationGraphics = new System.Windows.Forms.GroupBox();
    this.chkCalibrationImageMask = new System.Windows.Forms.CheckBox();
    this.chkCalibrationDestinationRectangle = new System.Windows.Forms.CheckBox();
    this.chkCalibrationCalibratedAxes = new System.Windows.Forms.CheckBox();
    this.chkCalibrationRawCalibratedPoints = new System.Windows.Forms.CheckBox();
    this.chkCalibrationRawCalibratedAxes = new System.Windows.Forms.CheckBox();
    this.chkCalibrationUncalibratedPoints = new System.Windows.Forms.CheckBox();
    this.chkCalibrationUncalibratedAxes = new System.Windows.Forms.CheckBox();
    this.grpLastRunGraphics = new System.Windows.Forms.GroupBox();
    this.lblShowInputImg = new System.Windows.Forms.Label();
    this.radShowInputImage2 = new System.Windows.Forms.RadioButton();
    this.radShowInputImage1 = new System.Windows.Forms.RadioButton();
    this.radShowInputImage = new System.Windows.Forms.RadioButton();
    this.chkLastRunDiagImageMask = new System.Windows.Forms.CheckBox();
    this.chkLastRunDiagUncalibratedAxes = new System.Windows.Forms.CheckBox();
    this.chkLastRunDiagCalibratedAxes = new System.Windows.Forms.CheckBox();
    this.grpInputGraphics = new System.Windows.Forms.GroupBox();
    this.chkCurrentCalibratedAxes = new System.Windows.Forms.CheckBox();
    this.chkCurrentUncalibratedAxes = new System.Windows.Forms.CheckBox();
    this.tpgPointResults = new System.Windows.Forms.TabPage();
    this.custPointResults = new Cognex.VisionPro.CalibFix.CogCalibCheckerboardPointResultsEditV2();
    this.tpgTransformResults = new System.Windows.Forms.TabPage();
    this.custTransformResults = new Cognex.VisionPro.CalibFix.CogCalibCheckerboardTransformResultsEditV2();
    this.grpCalibrationMode = new System.Windows.Forms.GroupBox();
    this.pnlCalibrationModeLinear = new System.Windows.Forms.Panel();
    this.cboCalibrationDOFs = new System.Windows.Forms.ComboBox();
    this.lblCalibrationDOFs = new System.Windows.Forms.Label();
    this.pnlCalibrationModeLinescan = new System.Windows.Forms.Panel();
    this.chkLinescanDistanceToTarget = new System.Windows.Forms.CheckBox();
    this.numLinescanDistanceToTarget = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.cboCalibrationMode = new System.Windows.Forms.ComboBox();
    this.grpCalibrationPlate = new System.Windows.Forms.GroupBox();
    this.lblDataMatrixTimeoutUnits = new System.Windows.Forms.Label();
    this.numDataMatrixTimeout = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.ckDataMatrixTimeoutEnabled = new System.Windows.Forms.CheckBox();
    this.cboFiducialMark = new System.Windows.Forms.ComboBox();
    this.lblFiducialMark = new System.Windows.Forms.Label();
    this.lblFeatureFinder = new System.Windows.Forms.Label();
    this.cboFeatureFinder = new System.Windows.Forms.ComboBox();
    this.lblPhysicalTileSizeX = new System.Windows.Forms.Label();
    this.numPhysicalTileSizeX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.lblPhysicalTileSizeY = new System.Windows.Forms.Label();
    this.numPhysicalTileSizeY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.btnGrabCalibrationImage = new System.Windows.Forms.Button();
    this.pnlCalibrationInfo = new System.Windows.Forms.Panel();
    this.infoCalibrationInfo = new Cognex.VisionPro.Internal.CogInfoBox();
    this.lblCalibrationInfo = new System.Windows.Forms.Label();
    this.btnComputeCalibration = new System.Windows.Forms.Button();
    ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
    this.tabControl.SuspendLayout();
    this.tpgSettings.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
    this.mainSplitContainer.Panel1.SuspendLayout();
    this.mainSplitContainer.Panel2.SuspendLayout();
    this.mainSplitContainer.SuspendLayout();
    this.tpgOrigin.SuspendLayout();
    this.grpCalibrationOrigin.SuspendLayout();
    this.tpgWarping.SuspendLayout();
    this.pnlWarping.SuspendLayout();
    this.grpWarpDestinationRectangle.SuspendLayout();
    this.grpWarpImageProcessing.SuspendLayout();
    this.tpgRunParams.SuspendLayout();
    this.grpUnfilledPixels.SuspendLayout();
    this.tpgGraphics.SuspendLayout();
    this.grpCalibrationGraphics.SuspendLayout();
    this.grpLastRunGraphics.SuspendLayout();
    this.grpInputGraphics.SuspendLayout();
    this.tpgPointResults.SuspendLayout();
    this.tpgTransformResults.SuspendLayout();
    this.grpCalibrationMode.SuspendLayout();
    this.pnlCalibrationModeLinear.SuspendLayout();
    this.pnlCalibrationModeLinescan.SuspendLayout();
    this.grpCalibrationPlate.SuspendLayout();
    this.pnlCalibrationInfo.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
    this.SuspendLayout();
    // 
    // sbrStatus
    // 
    this.sbrStatus.Location = new System.Drawing.Point(0, 432);
    this.sbrStatus.Size = new System.Drawing.Size(748, 17);
    // 
    // tbrButtons
    // 
    this.tbrButtons.Size = new System.Drawing.Size(748, 28);
    // 
    // sbpStatusMessage
    // 
    this.sbpStatusMessage.Width = 502;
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
    // sbpProcessingTime
    // 
    this.sbpProcessingTime.Text = "";
    // 
    // sbpTotalTime
    // 
    this.sbpTotalTime.Text = "";
    // 
    // mCogRecordsDisplay
    // 
    this.mCogRecordsDisplay.Size = new System.Drawing.Size(255, 404);
    // 
    // tabControl
    // 
    this.tabControl.Controls.Add(this.tpgOrigin);
    this.tabControl.Controls.Add(this.tpgWarping);
    this.tabControl.Controls.Add(this.tpgRunParams);
    this.tabControl.Controls.Add(this.tpgGraphics);
    this.tabControl.Controls.Add(this.tpgPointResults);
    this.tabControl.Controls.Add(this.tpgTransformResults);
    this.tabControl.Size = new System.Drawing.Size(489, 335);
    this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
    this.tabControl.Controls.SetChildIndex(this.tpgTransformResults, 0);
    this.tabControl.Controls.SetChildIndex(this.tpgPointResults, 0);
    this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
    this.tabControl.Controls.SetChildIndex(this.tpgRunParams, 0);
    this.tabControl.Controls.SetChildIndex(this.tpgWarping, 0);
    this.tabControl.Controls.SetChildIndex(this.tpgOrigin, 0);
    // 
    // tpgSettings
    // 
    this.tpgSettings.Controls.Add(this.btnComputeCalibration);
    this.tpgSettings.Controls.Add(this.grpCalibrationPlate);
    this.tpgSettings.Controls.Add(this.grpCalibrationMode);
    this.tpgSettings.Controls.Add(this.btnGrabCalibrationImage);
    this.tpgSettings.Size = new System.Drawing.Size(481, 309);
    this.tpgSettings.Text = "Calibrate";
    // 
    // lblControlState
    // 
    this.lblControlState.Location = new System.Drawing.Point(9, 356);
    // 
    // mainSplitContainer
    // 
    this.mainSplitContainer.Panel1.Controls.Add(this.pnlCalibrationInfo);
    this.mainSplitContainer.Size = new System.Drawing.Size(748, 404);
    // 
    // tpgOrigin
    // 
    this.tpgOrigin.Controls.Add(this.btnComputeCalibration1);
    this.tpgOrigin.Controls.Add(this.grpCalibrationOrigin);
    this.tpgOrigin.Location = new System.Drawing.Point(4, 22);
    this.tpgOrigin.Name = "tpgOrigin";
    this.tpgOrigin.Size = new System.Drawing.Size(481, 325);
    this.tpgOrigin.TabIndex = 1;
    this.tpgOrigin.Text = "Origin";
    // 
    // btnComputeCalibration1
    // 
    this.btnComputeCalibration1.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.btnComputeCalibration1.Location = new System.Drawing.Point(238, 147);
    this.btnComputeCalibration1.Margin = new System.Windows.Forms.Padding(2);
    this.btnComputeCalibration1.Name = "btnComputeCalibration1";
    this.btnComputeCalibration1.Size = new System.Drawing.Size(234, 25);
    this.btnComputeCalibration1.TabIndex = 3;
    this.btnComputeCalibration1.Text = "~Compute Calibration";
    this.btnComputeCalibration1.UseCompatibleTextRendering = true;
    this.btnComputeCalibration1.UseVisualStyleBackColor = false;
    // 
    // grpCalibrationOrigin
    // 
    this.grpCalibrationOrigin.Controls.Add(this.lblOriginX);
    this.grpCalibrationOrigin.Controls.Add(this.lblOriginY);
    this.grpCalibrationOrigin.Controls.Add(this.lblOriginRotation);
    this.grpCalibrationOrigin.Controls.Add(this.numOriginX);
    this.grpCalibrationOrigin.Controls.Add(this.numOriginY);
    this.grpCalibrationOrigin.Controls.Add(this.chkOriginSwapHandedness);
    this.grpCalibrationOrigin.Controls.Add(this.btnOriginRotation);
    this.grpCalibrationOrigin.Controls.Add(this.numOriginRotation);
    this.grpCalibrationOrigin.Controls.Add(this.lblOriginSpace);
    this.grpCalibrationOrigin.Controls.Add(this.cboOriginSpace);
    this.grpCalibrationOrigin.Controls.Add(this.lblOriginRotationSpace);
    this.grpCalibrationOrigin.Controls.Add(this.cboOriginRotationSpace);
    this.grpCalibrationOrigin.Location = new System.Drawing.Point(12, 14);
    this.grpCalibrationOrigin.Name = "grpCalibrationOrigin";
    this.grpCalibrationOrigin.Size = new System.Drawing.Size(460, 129);
    this.grpCalibrationOrigin.TabIndex = 0;
    this.grpCalibrationOrigin.TabStop = false;
    this.grpCalibrationOrigin.Text = "~Calibration Origin";
    // 
    // lblOriginX
    // 
    this.lblOriginX.Location = new System.Drawing.Point(4, 22);
    this.lblOriginX.Name = "lblOriginX";
    this.lblOriginX.Size = new System.Drawing.Size(103, 13);
    this.lblOriginX.TabIndex = 0;
    this.lblOriginX.Text = "~Origin X:";
    // 
    // lblOriginY
    // 
    this.lblOriginY.Location = new System.Drawing.Point(115, 22);
    this.lblOriginY.Name = "lblOriginY";
    this.lblOriginY.Size = new System.Drawing.Size(103, 13);
    this.lblOriginY.TabIndex = 0;
    this.lblOriginY.Text = "~Origin Y:";
    // 
    // lblOriginRotation
    // 
    this.lblOriginRotation.Location = new System.Drawing.Point(9, 62);
    this.lblOriginRotation.Name = "lblOriginRotation";
    this.lblOriginRotation.Size = new System.Drawing.Size(103, 13);
    this.lblOriginRotation.TabIndex = 0;
    this.lblOriginRotation.Text = "~X Axis Rotation:";
    // 
    // numOriginX
    // 
    this.numOriginX.Location = new System.Drawing.Point(7, 36);
    this.numOriginX.Name = "numOriginX";
    this.mPropertyProvider.SetPath(this.numOriginX, "Calibration.CalibratedOriginX");
    this.numOriginX.Size = new System.Drawing.Size(103, 20);
    this.numOriginX.TabIndex = 0;
    // 
    // numOriginY
    // 
    this.numOriginY.Location = new System.Drawing.Point(113, 36);
    this.numOriginY.Name = "numOriginY";
    this.mPropertyProvider.SetPath(this.numOriginY, "Calibration.CalibratedOriginY");
    this.numOriginY.Size = new System.Drawing.Size(103, 20);
    this.numOriginY.TabIndex = 0;
    // 
    // chkOriginSwapHandedness
    // 
    this.chkOriginSwapHandedness.AutoSize = true;
    this.chkOriginSwapHandedness.Location = new System.Drawing.Point(7, 102);
    this.chkOriginSwapHandedness.Name = "chkOriginSwapHandedness";
    this.mPropertyProvider.SetPath(this.chkOriginSwapHandedness, "Calibration.SwapCalibratedHandedness");
    this.chkOriginSwapHandedness.Size = new System.Drawing.Size(123, 17);
    this.chkOriginSwapHandedness.TabIndex = 0;
    this.chkOriginSwapHandedness.Text = "~Swap Handedness";
    this.chkOriginSwapHandedness.UseVisualStyleBackColor = true;
    // 
    // btnOriginRotation
    // 
    this.btnOriginRotation.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.btnOriginRotation.Location = new System.Drawing.Point(111, 76);
    this.btnOriginRotation.Name = "btnOriginRotation";
    this.btnOriginRotation.Size = new System.Drawing.Size(28, 20);
    this.btnOriginRotation.TabIndex = 0;
    this.btnOriginRotation.UseVisualStyleBackColor = true;
    // 
    // numOriginRotation
    // 
    this.numOriginRotation.Location = new System.Drawing.Point(7, 76);
    this.numOriginRotation.Name = "numOriginRotation";
    this.mPropertyProvider.SetPath(this.numOriginRotation, "Calibration.CalibratedXAxisRotation");
    this.numOriginRotation.Size = new System.Drawing.Size(103, 20);
    this.numOriginRotation.TabIndex = 0;
    // 
    // lblOriginSpace
    // 
    this.lblOriginSpace.Location = new System.Drawing.Point(225, 22);
    this.lblOriginSpace.Name = "lblOriginSpace";
    this.lblOriginSpace.Size = new System.Drawing.Size(227, 13);
    this.lblOriginSpace.TabIndex = 0;
    this.lblOriginSpace.Text = "~Origin Space:";
    // 
    // cboOriginSpace
    // 
    this.cboOriginSpace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.cboOriginSpace.FormattingEnabled = true;
    this.cboOriginSpace.Location = new System.Drawing.Point(228, 36);
    this.cboOriginSpace.Name = "cboOriginSpace";
    this.mPropertyProvider.SetPath(this.cboOriginSpace, "Calibration.CalibratedOriginSpace");
    this.cboOriginSpace.Size = new System.Drawing.Size(223, 21);
    this.cboOriginSpace.TabIndex = 0;
    // 
    // lblOriginRotationSpace
    // 
    this.lblOriginRotationSpace.Location = new System.Drawing.Point(225, 62);
    this.lblOriginRotationSpace.Name = "lblOriginRotationSpace";
    this.lblOriginRotationSpace.Size = new System.Drawing.Size(227, 13);
    this.lblOriginRotationSpace.TabIndex = 0;
    this.lblOriginRotationSpace.Text = "~X Axis Rotation Space:";
    // 
    // cboOriginRotationSpace
    // 
    this.cboOriginRotationSpace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.cboOriginRotationSpace.FormattingEnabled = true;
    this.cboOriginRotationSpace.Location = new System.Drawing.Point(228, 76);
    this.cboOriginRotationSpace.Name = "cboOriginRotationSpace";
    this.mPropertyProvider.SetPath(this.cboOriginRotationSpace, "Calibration.CalibratedXAxisRotationSpace");
    this.cboOriginRotationSpace.Size = new System.Drawing.Size(223, 21);
    this.cboOriginRotationSpace.TabIndex = 0;
    // 
    // tpgWarping
    // 
    this.tpgWarping.Controls.Add(this.pnlWarping);
    this.tpgWarping.Location = new System.Drawing.Point(4, 22);
    this.tpgWarping.Name = "tpgWarping";
    this.tpgWarping.Size = new System.Drawing.Size(481, 325);
    this.tpgWarping.TabIndex = 1;
    this.tpgWarping.Text = "Warping";
    // 
    // pnlWarping
    // 
    this.pnlWarping.Controls.Add(this.grpWarpDestinationRectangle);
    this.pnlWarping.Controls.Add(this.btnComputeCalibration2);
    this.pnlWarping.Controls.Add(this.grpWarpImageProcessing);
    this.pnlWarping.Controls.Add(this.lblWarpMaxError);
    this.pnlWarping.Controls.Add(this.numWarpMaxError);
    this.pnlWarping.Location = new System.Drawing.Point(0, 0);
    this.pnlWarping.Name = "pnlWarping";
    this.pnlWarping.Size = new System.Drawing.Size(480, 290);
    this.pnlWarping.TabIndex = 5;
    // 
    // grpWarpDestinationRectangle
    // 
    this.grpWarpDestinationRectangle.Controls.Add(this.rectWarpDestinationRectangle);
    this.grpWarpDestinationRectangle.Controls.Add(this.chkWarpDestinationRectangleEnabled);
    this.grpWarpDestinationRectangle.Location = new System.Drawing.Point(8, 14);
    this.grpWarpDestinationRectangle.Name = "grpWarpDestinationRectangle";
    this.grpWarpDestinationRectangle.Size = new System.Drawing.Size(225, 158);
    this.grpWarpDestinationRectangle.TabIndex = 1;
    this.grpWarpDestinationRectangle.TabStop = false;
    this.grpWarpDestinationRectangle.Text = " ";
    // 
    // rectWarpDestinationRectangle
    // 
    this.rectWarpDestinationRectangle.HideFitInImage = true;
    this.rectWarpDestinationRectangle.HideSelectedSpaceName = true;
    this.rectWarpDestinationRectangle.Location = new System.Drawing.Point(17, 23);
    this.rectWarpDestinationRectangle.Name = "rectWarpDestinationRectangle";
    this.rectWarpDestinationRectangle.ReadOnly = false;
    this.rectWarpDestinationRectangle.Size = new System.Drawing.Size(192, 129);
    this.rectWarpDestinationRectangle.TabIndex = 1;
    // 
    // chkWarpDestinationRectangleEnabled
    // 
    this.chkWarpDestinationRectangleEnabled.AutoSize = true;
    this.chkWarpDestinationRectangleEnabled.Location = new System.Drawing.Point(11, 0);
    this.chkWarpDestinationRectangleEnabled.Name = "chkWarpDestinationRectangleEnabled";
    this.mPropertyProvider.SetPath(this.chkWarpDestinationRectangleEnabled, "Calibration.OwnedWarpParams.WarpDestinationRectangle");
    this.chkWarpDestinationRectangleEnabled.Size = new System.Drawing.Size(138, 17);
    this.chkWarpDestinationRectangleEnabled.TabIndex = 0;
    this.chkWarpDestinationRectangleEnabled.Text = "~Destination Rectangle";
    this.chkWarpDestinationRectangleEnabled.UseVisualStyleBackColor = true;
    // 
    // btnComputeCalibration2
    // 
    this.btnComputeCalibration2.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.btnComputeCalibration2.Location = new System.Drawing.Point(238, 147);
    this.btnComputeCalibration2.Margin = new System.Windows.Forms.Padding(2);
    this.btnComputeCalibration2.Name = "btnComputeCalibration2";
    this.btnComputeCalibration2.Size = new System.Drawing.Size(234, 25);
    this.btnComputeCalibration2.TabIndex = 4;
    this.btnComputeCalibration2.Text = "~Compute Calibration";
    this.btnComputeCalibration2.UseCompatibleTextRendering = true;
    this.btnComputeCalibration2.UseVisualStyleBackColor = false;
    // 
    // grpWarpImageProcessing
    // 
    this.grpWarpImageProcessing.Controls.Add(this.lblWarpRotation);
    this.grpWarpImageProcessing.Controls.Add(this.lblWarpScale);
    this.grpWarpImageProcessing.Controls.Add(this.numWarpScale);
    this.grpWarpImageProcessing.Controls.Add(this.btnWarpRotation);
    this.grpWarpImageProcessing.Controls.Add(this.numWarpRotation);
    this.grpWarpImageProcessing.Location = new System.Drawing.Point(240, 14);
    this.grpWarpImageProcessing.Name = "grpWarpImageProcessing";
    this.grpWarpImageProcessing.Size = new System.Drawing.Size(232, 125);
    this.grpWarpImageProcessing.TabIndex = 2;
    this.grpWarpImageProcessing.TabStop = false;
    this.grpWarpImageProcessing.Text = "~Image Processing";
    // 
    // lblWarpRotation
    // 
    this.lblWarpRotation.Location = new System.Drawing.Point(9, 72);
    this.lblWarpRotation.Name = "lblWarpRotation";
    this.lblWarpRotation.Size = new System.Drawing.Size(100, 13);
    this.lblWarpRotation.TabIndex = 0;
    this.lblWarpRotation.Text = "~Rotation:";
    // 
    // lblWarpScale
    // 
    this.lblWarpScale.Location = new System.Drawing.Point(9, 24);
    this.lblWarpScale.Name = "lblWarpScale";
    this.lblWarpScale.Size = new System.Drawing.Size(100, 13);
    this.lblWarpScale.TabIndex = 0;
    this.lblWarpScale.Text = "~Scale:";
    // 
    // numWarpScale
    // 
    this.numWarpScale.Increment = 0.1;
    this.numWarpScale.Location = new System.Drawing.Point(12, 38);
    this.numWarpScale.Minimum = 0D;
    this.numWarpScale.MinimumInclusive = false;
    this.numWarpScale.Name = "numWarpScale";
    this.mPropertyProvider.SetPath(this.numWarpScale, "Calibration.OwnedWarpParams.WarpScaling");
    this.numWarpScale.Size = new System.Drawing.Size(100, 20);
    this.numWarpScale.TabIndex = 0;
    this.numWarpScale.Value = 1E-16D;
    // 
    // btnWarpRotation
    // 
    this.btnWarpRotation.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.btnWarpRotation.Location = new System.Drawing.Point(114, 86);
    this.btnWarpRotation.Name = "btnWarpRotation";
    this.btnWarpRotation.Size = new System.Drawing.Size(28, 20);
    this.btnWarpRotation.TabIndex = 0;
    this.btnWarpRotation.UseVisualStyleBackColor = true;
    // 
    // numWarpRotation
    // 
    this.numWarpRotation.Location = new System.Drawing.Point(12, 86);
    this.numWarpRotation.Name = "numWarpRotation";
    this.mPropertyProvider.SetPath(this.numWarpRotation, "Calibration.OwnedWarpParams.WarpRotation");
    this.numWarpRotation.Size = new System.Drawing.Size(100, 20);
    this.numWarpRotation.TabIndex = 0;
    // 
    // lblWarpMaxError
    // 
    this.lblWarpMaxError.AutoSize = true;
    this.lblWarpMaxError.Location = new System.Drawing.Point(8, 183);
    this.lblWarpMaxError.Name = "lblWarpMaxError";
    this.lblWarpMaxError.Size = new System.Drawing.Size(106, 13);
    this.lblWarpMaxError.TabIndex = 0;
    this.lblWarpMaxError.Text = "~Max Mapping Error:";
    // 
    // numWarpMaxError
    // 
    this.numWarpMaxError.Increment = 0.01;
    this.numWarpMaxError.Location = new System.Drawing.Point(143, 178);
    this.numWarpMaxError.Minimum = 0D;
    this.numWarpMaxError.MinimumInclusive = false;
    this.numWarpMaxError.Name = "numWarpMaxError";
    this.mPropertyProvider.SetPath(this.numWarpMaxError, "Calibration.OwnedWarpParams.WarpMaxErrorInPixels");
    this.numWarpMaxError.Size = new System.Drawing.Size(90, 20);
    this.numWarpMaxError.TabIndex = 0;
    this.numWarpMaxError.Value = 1E-16D;
    // 
    // tpgRunParams
    // 
    this.tpgRunParams.Controls.Add(this.lblSpaceName);
    this.tpgRunParams.Controls.Add(this.grpUnfilledPixels);
    this.tpgRunParams.Controls.Add(this.lblSpaceToOutput);
    this.tpgRunParams.Controls.Add(this.cboSpaceToOutput);
    this.tpgRunParams.Controls.Add(this.txtSpaceName);
    this.tpgRunParams.Location = new System.Drawing.Point(4, 22);
    this.tpgRunParams.Name = "tpgRunParams";
    this.tpgRunParams.Size = new System.Drawing.Size(481, 325);
    this.tpgRunParams.TabIndex = 1;
    this.tpgRunParams.Text = "Run Params";
    // 
    // lblSpaceName
    // 
    this.lblSpaceName.Location = new System.Drawing.Point(5, 22);
    this.lblSpaceName.Name = "lblSpaceName";
    this.lblSpaceName.Size = new System.Drawing.Size(258, 13);
    this.lblSpaceName.TabIndex = 0;
    this.lblSpaceName.Text = "~Calibrated Space Name:";
    // 
    // grpUnfilledPixels
    // 
    this.grpUnfilledPixels.Controls.Add(this.lblUnfilledColorPelValue);
    this.grpUnfilledPixels.Controls.Add(this.lblUnfilledPlane2PelValue);
    this.grpUnfilledPixels.Controls.Add(this.numUnfilledPlane2PelValue);
    this.grpUnfilledPixels.Controls.Add(this.lblUnfilledPlane1PelValue);
    this.grpUnfilledPixels.Controls.Add(this.numUnfilledPlane1PelValue);
    this.grpUnfilledPixels.Controls.Add(this.lblUnfilledPlane0PelValue);
    this.grpUnfilledPixels.Controls.Add(this.numUnfilledPlane0PelValue);
    this.grpUnfilledPixels.Controls.Add(this.lblUnfilledGreyPelValue);
    this.grpUnfilledPixels.Controls.Add(this.numUnfilledGreyPelValue);
    this.grpUnfilledPixels.Controls.Add(this.chkUnfilledPelValueEnabled);
    this.grpUnfilledPixels.Location = new System.Drawing.Point(8, 110);
    this.grpUnfilledPixels.Name = "grpUnfilledPixels";
    this.grpUnfilledPixels.Size = new System.Drawing.Size(464, 105);
    this.grpUnfilledPixels.TabIndex = 1;
    this.grpUnfilledPixels.TabStop = false;
    // 
    // lblUnfilledColorPelValue
    // 
    this.lblUnfilledColorPelValue.AutoSize = true;
    this.lblUnfilledColorPelValue.Location = new System.Drawing.Point(208, 48);
    this.lblUnfilledColorPelValue.Name = "lblUnfilledColorPelValue";
    this.lblUnfilledColorPelValue.Size = new System.Drawing.Size(85, 13);
    this.lblUnfilledColorPelValue.TabIndex = 0;
    this.lblUnfilledColorPelValue.Text = "~Or Color Value:";
    // 
    // lblUnfilledPlane2PelValue
    // 
    this.lblUnfilledPlane2PelValue.AutoSize = true;
    this.lblUnfilledPlane2PelValue.Location = new System.Drawing.Point(328, 72);
    this.lblUnfilledPlane2PelValue.Name = "lblUnfilledPlane2PelValue";
    this.lblUnfilledPlane2PelValue.Size = new System.Drawing.Size(53, 13);
    this.lblUnfilledPlane2PelValue.TabIndex = 0;
    this.lblUnfilledPlane2PelValue.Text = "~Plane 2:";
    // 
    // numUnfilledPlane2PelValue
    // 
    this.mElectricProvider.SetElectric(this.numUnfilledPlane2PelValue, true);
    this.numUnfilledPlane2PelValue.Location = new System.Drawing.Point(402, 70);
    this.numUnfilledPlane2PelValue.Maximum = 255D;
    this.numUnfilledPlane2PelValue.Minimum = 0D;
    this.numUnfilledPlane2PelValue.Name = "numUnfilledPlane2PelValue";
    this.mPropertyProvider.SetPath(this.numUnfilledPlane2PelValue, "RunParams.UnfilledPelPlane2Value");
    this.numUnfilledPlane2PelValue.Size = new System.Drawing.Size(49, 20);
    this.mPropertyProvider.SetSubjectInUseMode(this.numUnfilledPlane2PelValue, Cognex.VisionPro.CogSubjectInUseModeConstants.InspectionEnabled);
    this.numUnfilledPlane2PelValue.TabIndex = 0;
    // 
    // lblUnfilledPlane1PelValue
    // 
    this.lblUnfilledPlane1PelValue.AutoSize = true;
    this.lblUnfilledPlane1PelValue.Location = new System.Drawing.Point(328, 48);
    this.lblUnfilledPlane1PelValue.Name = "lblUnfilledPlane1PelValue";
    this.lblUnfilledPlane1PelValue.Size = new System.Drawing.Size(53, 13);
    this.lblUnfilledPlane1PelValue.TabIndex = 0;
    this.lblUnfilledPlane1PelValue.Text = "~Plane 1:";
    // 
    // numUnfilledPlane1PelValue
    // 
    this.mElectricProvider.SetElectric(this.numUnfilledPlane1PelValue, true);
    this.numUnfilledPlane1PelValue.Location = new System.Drawing.Point(402, 46);
    this.numUnfilledPlane1PelValue.Maximum = 255D;
    this.numUnfilledPlane1PelValue.Minimum = 0D;
    this.numUnfilledPlane1PelValue.Name = "numUnfilledPlane1PelValue";
    this.mPropertyProvider.SetPath(this.numUnfilledPlane1PelValue, "RunParams.UnfilledPelPlane1Value");
    this.numUnfilledPlane1PelValue.Size = new System.Drawing.Size(49, 20);
    this.mPropertyProvider.SetSubjectInUseMode(this.numUnfilledPlane1PelValue, Cognex.VisionPro.CogSubjectInUseModeConstants.InspectionEnabled);
    this.numUnfilledPlane1PelValue.TabIndex = 0;
    // 
    // lblUnfilledPlane0PelValue
    // 
    this.lblUnfilledPlane0PelValue.AutoSize = true;
    this.lblUnfilledPlane0PelValue.Location = new System.Drawing.Point(328, 24);
    this.lblUnfilledPlane0PelValue.Name = "lblUnfilledPlane0PelValue";
    this.lblUnfilledPlane0PelValue.Size = new System.Drawing.Size(53, 13);
    this.lblUnfilledPlane0PelValue.TabIndex = 0;
    this.lblUnfilledPlane0PelValue.Text = "~Plane 0:";
    // 
    // numUnfilledPlane0PelValue
    // 
    this.mElectricProvider.SetElectric(this.numUnfilledPlane0PelValue, true);
    this.numUnfilledPlane0PelValue.Location = new System.Drawing.Point(402, 22);
    this.numUnfilledPlane0PelValue.Maximum = 255D;
    this.numUnfilledPlane0PelValue.Minimum = 0D;
    this.numUnfilledPlane0PelValue.Name = "numUnfilledPlane0PelValue";
    this.mPropertyProvider.SetPath(this.numUnfilledPlane0PelValue, "RunParams.UnfilledPelPlane0Value");
    this.numUnfilledPlane0PelValue.Size = new System.Drawing.Size(49, 20);
    this.mPropertyProvider.SetSubjectInUseMode(this.numUnfilledPlane0PelValue, Cognex.VisionPro.CogSubjectInUseModeConstants.InspectionEnabled);
    this.numUnfilledPlane0PelValue.TabIndex = 0;
    // 
    // lblUnfilledGreyPelValue
    // 
    this.lblUnfilledGreyPelValue.AutoSize = true;
    this.lblUnfilledGreyPelValue.Location = new System.Drawing.Point(8, 48);
    this.lblUnfilledGreyPelValue.Name = "lblUnfilledGreyPelValue";
    this.lblUnfilledGreyPelValue.Size = new System.Drawing.Size(97, 13);
    this.lblUnfilledGreyPelValue.TabIndex = 0;
    this.lblUnfilledGreyPelValue.Text = "~Greyscale Value: ";
    // 
    // numUnfilledGreyPelValue
    // 
    this.mElectricProvider.SetElectric(this.numUnfilledGreyPelValue, true);
    this.numUnfilledGreyPelValue.Location = new System.Drawing.Point(130, 46);
    this.numUnfilledGreyPelValue.Maximum = 65535D;
    this.numUnfilledGreyPelValue.Minimum = 0D;
    this.numUnfilledGreyPelValue.Name = "numUnfilledGreyPelValue";
    this.mPropertyProvider.SetPath(this.numUnfilledGreyPelValue, "RunParams.UnfilledPelValue");
    this.numUnfilledGreyPelValue.Size = new System.Drawing.Size(49, 20);
    this.mPropertyProvider.SetSubjectInUseMode(this.numUnfilledGreyPelValue, Cognex.VisionPro.CogSubjectInUseModeConstants.InspectionEnabled);
    this.numUnfilledGreyPelValue.TabIndex = 0;
    // 
    // chkUnfilledPelValueEnabled
    // 
    this.chkUnfilledPelValueEnabled.AutoSize = true;
    this.mElectricProvider.SetElectric(this.chkUnfilledPelValueEnabled, true);
    this.chkUnfilledPelValueEnabled.Location = new System.Drawing.Point(11, 19);
    this.chkUnfilledPelValueEnabled.Name = "chkUnfilledPelValueEnabled";
    this.mPropertyProvider.SetPath(this.chkUnfilledPelValueEnabled, "RunParams.UnfilledPelValueEnabled");
    this.chkUnfilledPelValueEnabled.Size = new System.Drawing.Size(141, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkUnfilledPelValueEnabled, Cognex.VisionPro.CogSubjectInUseModeConstants.InspectionEnabled);
    this.chkUnfilledPelValueEnabled.TabIndex = 0;
    this.chkUnfilledPelValueEnabled.Text = "~Initialize Unfilled Pixels:";
    this.chkUnfilledPelValueEnabled.UseVisualStyleBackColor = true;
    // 
    // lblSpaceToOutput
    // 
    this.lblSpaceToOutput.Location = new System.Drawing.Point(5, 67);
    this.lblSpaceToOutput.Name = "lblSpaceToOutput";
    this.lblSpaceToOutput.Size = new System.Drawing.Size(268, 13);
    this.lblSpaceToOutput.TabIndex = 0;
    this.lblSpaceToOutput.Text = "~Space to Output:";
    // 
    // cboSpaceToOutput
    // 
    this.cboSpaceToOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.mElectricProvider.SetElectric(this.cboSpaceToOutput, true);
    this.cboSpaceToOutput.FormattingEnabled = true;
    this.cboSpaceToOutput.Location = new System.Drawing.Point(8, 83);
    this.cboSpaceToOutput.Name = "cboSpaceToOutput";
    this.mPropertyProvider.SetPath(this.cboSpaceToOutput, "RunParams.SpaceToOutput");
    this.cboSpaceToOutput.Size = new System.Drawing.Size(265, 21);
    this.mPropertyProvider.SetSubjectInUseMode(this.cboSpaceToOutput, Cognex.VisionPro.CogSubjectInUseModeConstants.InspectionEnabled);
    this.cboSpaceToOutput.TabIndex = 0;
    // 
    // txtSpaceName
    // 
    this.mElectricProvider.SetElectric(this.txtSpaceName, true);
    this.txtSpaceName.Location = new System.Drawing.Point(8, 38);
    this.txtSpaceName.Name = "txtSpaceName";
    this.mPropertyProvider.SetPath(this.txtSpaceName, "RunParams.CalibratedSpaceName");
    this.txtSpaceName.Size = new System.Drawing.Size(265, 20);
    this.mPropertyProvider.SetSubjectInUseMode(this.txtSpaceName, Cognex.VisionPro.CogSubjectInUseModeConstants.InspectionEnabled);
    this.txtSpaceName.TabIndex = 0;
    // 
    // tpgGraphics
    // 
    this.tpgGraphics.Controls.Add(this.grpCalibrationGraphics);
    this.tpgGraphics.Controls.Add(this.grpLastRunGraphics);
    this.tpgGraphics.Controls.Add(this.grpInputGraphics);
    this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
    this.tpgGraphics.Name = "tpgGraphics";
    this.tpgGraphics.Size = new System.Drawing.Size(481, 325);
    this.tpgGraphics.TabIndex = 1;
    this.tpgGraphics.Text = "Graphics";
    // 
    // grpCalibrationGraphics
    // 
    this.grpCalibrationGraphics.Controls.Add(this.chkCalibrationImageMask);
    this.grpCalibrationGraphics.Controls.Add(this.chkCalibrationDestinationRectangle);
    this.grpCalibrationGraphics.Controls.Add(this.chkCalibrationCalibratedAxes);
    this.grpCalibrationGraphics.Controls.Add(this.chkCalibrationRawCalibratedPoints);
    this.grpCalibrationGraphics.Controls.Add(this.chkCalibrationRawCalibratedAxes);
    this.grpCalibrationGraphics.Controls.Add(this.chkCalibrationUncalibratedPoints);
    this.grpCalibrationGraphics.Controls.Add(this.chkCalibrationUncalibratedAxes);
    this.grpCalibrationGraphics.Location = new System.Drawing.Point(8, 14);
    this.grpCalibrationGraphics.Name = "grpCalibrationGraphics";
    this.grpCalibrationGraphics.Size = new System.Drawing.Size(464, 125);
    this.grpCalibrationGraphics.TabIndex = 0;
    this.grpCalibrationGraphics.TabStop = false;
    this.grpCalibrationGraphics.Text = "~Calibration (calibrated graphics may not appear if the tool is not calibrated)";
    // 
    // chkCalibrationImageMask
    // 
    this.chkCalibrationImageMask.AutoSize = true;
    this.chkCalibrationImageMask.Location = new System.Drawing.Point(240, 70);
    this.mPropertyProvider.SetMask(this.chkCalibrationImageMask, 16384);
    this.mPropertyProvider.SetMaskEnabled(this.chkCalibrationImageMask, true);
    this.chkCalibrationImageMask.Name = "chkCalibrationImageMask";
    this.mPropertyProvider.SetPath(this.chkCalibrationImageMask, "CurrentRecordEnable");
    this.chkCalibrationImageMask.Size = new System.Drawing.Size(178, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkCalibrationImageMask, Cognex.VisionPro.CogSubjectInUseModeConstants.InspectionEnabled);
    this.chkCalibrationImageMask.TabIndex = 0;
    this.chkCalibrationImageMask.Text = "~Show Undistorted Image Mask";
    this.chkCalibrationImageMask.UseVisualStyleBackColor = true;
    // 
    // chkCalibrationDestinationRectangle
    // 
    this.chkCalibrationDestinationRectangle.AutoSize = true;
    this.chkCalibrationDestinationRectangle.Location = new System.Drawing.Point(10, 93);
    this.mPropertyProvider.SetMask(this.chkCalibrationDestinationRectangle, 8192);
    this.mPropertyProvider.SetMaskEnabled(this.chkCalibrationDestinationRectangle, true);
    this.chkCalibrationDestinationRectangle.Name = "chkCalibrationDestinationRectangle";
    this.mPropertyProvider.SetPath(this.chkCalibrationDestinationRectangle, "CurrentRecordEnable");
    this.chkCalibrationDestinationRectangle.Size = new System.Drawing.Size(168, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkCalibrationDestinationRectangle, Cognex.VisionPro.CogSubjectInUseModeConstants.InspectionEnabled);
    this.chkCalibrationDestinationRectangle.TabIndex = 0;
    this.chkCalibrationDestinationRectangle.Text = "~Show Destination Rectangle";
    this.chkCalibrationDestinationRectangle.UseVisualStyleBackColor = true;
    // 
    // chkCalibrationCalibratedAxes
    // 
    this.chkCalibrationCalibratedAxes.AutoSize = true;
    this.chkCalibrationCalibratedAxes.Location = new System.Drawing.Point(10, 70);
    this.mPropertyProvider.SetMask(this.chkCalibrationCalibratedAxes, 128);
    this.mPropertyProvider.SetMaskEnabled(this.chkCalibrationCalibratedAxes, true);
    this.chkCalibrationCalibratedAxes.Name = "chkCalibrationCalibratedAxes";
    this.mPropertyProvider.SetPath(this.chkCalibrationCalibratedAxes, "CurrentRecordEnable");
    this.chkCalibrationCalibratedAxes.Size = new System.Drawing.Size(136, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkCalibrationCalibratedAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.InspectionEnabled);
    this.chkCalibrationCalibratedAxes.TabIndex = 0;
    this.chkCalibrationCalibratedAxes.Text = "~Show Calibrated Axes";
    this.chkCalibrationCalibratedAxes.UseVisualStyleBackColor = true;
    // 
    // chkCalibrationRawCalibratedPoints
    // 
    this.chkCalibrationRawCalibratedPoints.AutoSize = true;
    this.chkCalibrationRawCalibratedPoints.Location = new System.Drawing.Point(240, 47);
    this.mPropertyProvider.SetMask(this.chkCalibrationRawCalibratedPoints, 512);
    this.mPropertyProvider.SetMaskEnabled(this.chkCalibrationRawCalibratedPoints, true);
    this.chkCalibrationRawCalibratedPoints.Name = "chkCalibrationRawCalibratedPoints";
    this.mPropertyProvider.SetPath(this.chkCalibrationRawCalibratedPoints, "CurrentRecordEnable");
    this.chkCalibrationRawCalibratedPoints.Size = new System.Drawing.Size(167, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkCalibrationRawCalibratedPoints, Cognex.VisionPro.CogSubjectInUseModeConstants.InspectionEnabled);
    this.chkCalibrationRawCalibratedPoints.TabIndex = 0;
    this.chkCalibrationRawCalibratedPoints.Text = "~Show Raw Calibrated Points";
    this.chkCalibrationRawCalibratedPoints.UseVisualStyleBackColor = true;
    // 
    // chkCalibrationRawCalibratedAxes
    // 
    this.chkCalibrationRawCalibratedAxes.AutoSize = true;
    this.chkCalibrationRawCalibratedAxes.Location = new System.Drawing.Point(10, 47);
    this.mPropertyProvider.SetMask(this.chkCalibrationRawCalibratedAxes, 256);
    this.mPropertyProvider.SetMaskEnabled(this.chkCalibrationRawCalibratedAxes, true);
    this.chkCalibrationRawCalibratedAxes.Name = "chkCalibrationRawCalibratedAxes";
    this.mPropertyProvider.SetPath(this.chkCalibrationRawCalibratedAxes, "CurrentRecordEnable");
    this.chkCalibrationRawCalibratedAxes.Size = new System.Drawing.Size(161, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkCalibrationRawCalibratedAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.InspectionEnabled);
    this.chkCalibrationRawCalibratedAxes.TabIndex = 0;
    this.chkCalibrationRawCalibratedAxes.Text = "~Show Raw Calibrated Axes";
    this.chkCalibrationRawCalibratedAxes.UseVisualStyleBackColor = true;
    // 
    // chkCalibrationUncalibratedPoints
    // 
    this.chkCalibrationUncalibratedPoints.AutoSize = true;
    this.chkCalibrationUncalibratedPoints.Location = new System.Drawing.Point(240, 24);
    this.mPropertyProvider.SetMask(this.chkCalibrationUncalibratedPoints, 64);
    this.mPropertyProvider.SetMaskEnabled(this.chkCalibrationUncalibratedPoints, true);
    this.chkCalibrationUncalibratedPoints.Name = "chkCalibrationUncalibratedPoints";
    this.mPropertyProvider.SetPath(this.chkCalibrationUncalibratedPoints, "CurrentRecordEnable");
    this.chkCalibrationUncalibratedPoints.Size = new System.Drawing.Size(155, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkCalibrationUncalibratedPoints, Cognex.VisionPro.CogSubjectInUseModeConstants.InspectionEnabled);
    this.chkCalibrationUncalibratedPoints.TabIndex = 0;
    this.chkCalibrationUncalibratedPoints.Text = "~Show Uncalibrated Points";
    this.chkCalibrationUncalibratedPoints.UseVisualStyleBackColor = true;
    // 
    // chkCalibrationUncalibratedAxes
    // 
    this.chkCalibrationUncalibratedAxes.AutoSize = true;
    this.chkCalibrationUncalibratedAxes.Location = new System.Drawing.Point(10, 24);
    this.mPropertyProvider.SetMask(this.chkCalibrationUncalibratedAxes, 32);
    this.mPropertyProvider.SetMaskEnabled(this.chkCalibrationUncalibratedAxes, true);
    this.chkCalibrationUncalibratedAxes.Name = "chkCalibrationUncalibratedAxes";
    this.mPropertyProvider.SetPath(this.chkCalibrationUncalibratedAxes, "CurrentRecordEnable");
    this.chkCalibrationUncalibratedAxes.Size = new System.Drawing.Size(149, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkCalibrationUncalibratedAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.InspectionEnabled);
    this.chkCalibrationUncalibratedAxes.TabIndex = 0;
    this.chkCalibrationUncalibratedAxes.Text = "~Show Uncalibrated Axes";
    this.chkCalibrationUncalibratedAxes.UseVisualStyleBackColor = true;
    // 
    // grpLastRunGraphics
    // 
    this.grpLastRunGraphics.Controls.Add(this.lblShowInputImg);
    this.grpLastRunGraphics.Controls.Add(this.radShowInputImage2);
    this.grpLastRunGraphics.Controls.Add(this.radShowInputImage1);
    this.grpLastRunGraphics.Controls.Add(this.radShowInputImage);
    this.grpLastRunGraphics.Controls.Add(this.chkLastRunDiagImageMask);
    this.grpLastRunGraphics.Controls.Add(this.chkLastRunDiagUncalibratedAxes);
    this.grpLastRunGraphics.Controls.Add(this.chkLastRunDiagCalibratedAxes);
    this.grpLastRunGraphics.Location = new System.Drawing.Point(8, 198);
    this.grpLastRunGraphics.Name = "grpLastRunGraphics";
    this.grpLastRunGraphics.Size = new System.Drawing.Size(464, 103);
    this.grpLastRunGraphics.TabIndex = 1;
    this.grpLastRunGraphics.TabStop = false;
    this.grpLastRunGraphics.Text = "~Diagnostics (re-run the tool to see the effect)";
    // 
    // lblShowInputImg
    // 
    this.lblShowInputImg.AutoSize = true;
    this.lblShowInputImg.Location = new System.Drawing.Point(7, 20);
    this.lblShowInputImg.Name = "lblShowInputImg";
    this.lblShowInputImg.Size = new System.Drawing.Size(103, 13);
    this.lblShowInputImg.TabIndex = 0;
    this.lblShowInputImg.Text = "~Show Input Image:";
    // 
    // radShowInputImage2
    // 
    this.radShowInputImage2.AutoSize = true;
    this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage2, 1);
    this.mElectricProvider.SetElectric(this.radShowInputImage2, true);
    this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage2, true);
    this.radShowInputImage2.Location = new System.Drawing.Point(387, 20);
    this.radShowInputImage2.Name = "radShowInputImage2";
    this.mPropertyProvider.SetPath(this.radShowInputImage2, "LastRunRecordDiagEnable");
    this.radShowInputImage2.Size = new System.Drawing.Size(58, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage2, Cognex.VisionPro.CogSubjectInUseModeConstants.InspectionEnabled);
    this.radShowInputImage2.TabIndex = 0;
    this.radShowInputImage2.Text = "~None";
    this.radShowInputImage2.UseVisualStyleBackColor = true;
    // 
    // radShowInputImage1
    // 
    this.radShowInputImage1.AutoSize = true;
    this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage1, 1);
    this.mElectricProvider.SetElectric(this.radShowInputImage1, true);
    this.radShowInputImage1.Location = new System.Drawing.Point(152, 20);
    this.radShowInputImage1.Name = "radShowInputImage1";
    this.mPropertyProvider.SetPath(this.radShowInputImage1, "LastRunRecordDiagEnable");
    this.radShowInputImage1.Size = new System.Drawing.Size(96, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage1, Cognex.VisionPro.CogSubjectInUseModeConstants.InspectionEnabled);
    this.radShowInputImage1.TabIndex = 0;
    this.radShowInputImage1.Text = "~Without Copy";
    this.radShowInputImage1.UseVisualStyleBackColor = true;
    // 
    // radShowInputImage
    // 
    this.radShowInputImage.AutoSize = true;
    this.mElectricProvider.SetElectric(this.radShowInputImage, true);
    this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage, true);
    this.mPropertyProvider.SetForceDisabled(this.radShowInputImage, true);
    this.radShowInputImage.Location = new System.Drawing.Point(280, 20);
    this.radShowInputImage.Name = "radShowInputImage";
    this.mPropertyProvider.SetPath(this.radShowInputImage, "LastRunRecordDiagEnable");
    this.radShowInputImage.Size = new System.Drawing.Size(81, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage, Cognex.VisionPro.CogSubjectInUseModeConstants.InspectionEnabled);
    this.radShowInputImage.TabIndex = 0;
    this.radShowInputImage.Text = "~With Copy";
    this.radShowInputImage.UseVisualStyleBackColor = true;
    // 
    // chkLastRunDiagImageMask
    // 
    this.chkLastRunDiagImageMask.AutoSize = true;
    this.mElectricProvider.SetElectric(this.chkLastRunDiagImageMask, true);
    this.chkLastRunDiagImageMask.Location = new System.Drawing.Point(10, 71);
    this.mPropertyProvider.SetMask(this.chkLastRunDiagImageMask, 64);
    this.mPropertyProvider.SetMaskEnabled(this.chkLastRunDiagImageMask, true);
    this.chkLastRunDiagImageMask.Name = "chkLastRunDiagImageMask";
    this.mPropertyProvider.SetPath(this.chkLastRunDiagImageMask, "LastRunRecordDiagEnable");
    this.chkLastRunDiagImageMask.Size = new System.Drawing.Size(156, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunDiagImageMask, Cognex.VisionPro.CogSubjectInUseModeConstants.InspectionEnabled);
    this.chkLastRunDiagImageMask.TabIndex = 0;
    this.chkLastRunDiagImageMask.Text = "~Show Output Image Mask";
    this.chkLastRunDiagImageMask.UseVisualStyleBackColor = true;
    // 
    // chkLastRunDiagUncalibratedAxes
    // 
    this.chkLastRunDiagUncalibratedAxes.AutoSize = true;
    this.mElectricProvider.SetElectric(this.chkLastRunDiagUncalibratedAxes, true);
    this.chkLastRunDiagUncalibratedAxes.Location = new System.Drawing.Point(10, 48);
    this.mPropertyProvider.SetMask(this.chkLastRunDiagUncalibratedAxes, 16);
    this.mPropertyProvider.SetMaskEnabled(this.chkLastRunDiagUncalibratedAxes, true);
    this.chkLastRunDiagUncalibratedAxes.Name = "chkLastRunDiagUncalibratedAxes";
    this.mPropertyProvider.SetPath(this.chkLastRunDiagUncalibratedAxes, "LastRunRecordDiagEnable");
    this.chkLastRunDiagUncalibratedAxes.Size = new System.Drawing.Size(149, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunDiagUncalibratedAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.InspectionEnabled);
    this.chkLastRunDiagUncalibratedAxes.TabIndex = 0;
    this.chkLastRunDiagUncalibratedAxes.Text = "~Show Uncalibrated Axes";
    this.chkLastRunDiagUncalibratedAxes.UseVisualStyleBackColor = true;
    // 
    // chkLastRunDiagCalibratedAxes
    // 
    this.chkLastRunDiagCalibratedAxes.AutoSize = true;
    this.mElectricProvider.SetElectric(this.chkLastRunDiagCalibratedAxes, true);
    this.chkLastRunDiagCalibratedAxes.Location = new System.Drawing.Point(240, 48);
    this.mPropertyProvider.SetMask(this.chkLastRunDiagCalibratedAxes, 32);
    this.mPropertyProvider.SetMaskEnabled(this.chkLastRunDiagCalibratedAxes, true);
    this.chkLastRunDiagCalibratedAxes.Name = "chkLastRunDiagCalibratedAxes";
    this.mPropertyProvider.SetPath(this.chkLastRunDiagCalibratedAxes, "LastRunRecordDiagEnable");
    this.chkLastRunDiagCalibratedAxes.Size = new System.Drawing.Size(136, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunDiagCalibratedAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.InspectionEnabled);
    this.chkLastRunDiagCalibratedAxes.TabIndex = 0;
    this.chkLastRunDiagCalibratedAxes.Text = "~Show Calibrated Axes";
    this.chkLastRunDiagCalibratedAxes.UseVisualStyleBackColor = true;
    // 
    // grpInputGraphics
    // 
    this.grpInputGraphics.Controls.Add(this.chkCurrentCalibratedAxes);
    this.grpInputGraphics.Controls.Add(this.chkCurrentUncalibratedAxes);
    this.grpInputGraphics.Location = new System.Drawing.Point(8, 142);
    this.grpInputGraphics.Name = "grpInputGraphics";
    this.grpInputGraphics.Size = new System.Drawing.Size(464, 53);
    this.grpInputGraphics.TabIndex = 2;
    this.grpInputGraphics.TabStop = false;
    this.grpInputGraphics.Text = "~Inputs (calibrated axes will not appear if the tool is not calibrated)";
    // 
    // chkCurrentCalibratedAxes
    // 
    this.chkCurrentCalibratedAxes.AutoSize = true;
    this.chkCurrentCalibratedAxes.Location = new System.Drawing.Point(240, 24);
    this.mPropertyProvider.SetMask(this.chkCurrentCalibratedAxes, 4);
    this.mPropertyProvider.SetMaskEnabled(this.chkCurrentCalibratedAxes, true);
    this.chkCurrentCalibratedAxes.Name = "chkCurrentCalibratedAxes";
    this.mPropertyProvider.SetPath(this.chkCurrentCalibratedAxes, "CurrentRecordEnable");
    this.chkCurrentCalibratedAxes.Size = new System.Drawing.Size(136, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkCurrentCalibratedAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.InspectionEnabled);
    this.chkCurrentCalibratedAxes.TabIndex = 0;
    this.chkCurrentCalibratedAxes.Text = "~Show Calibrated Axes";
    this.chkCurrentCalibratedAxes.UseVisualStyleBackColor = true;
    // 
    // chkCurrentUncalibratedAxes
    // 
    this.chkCurrentUncalibratedAxes.AutoSize = true;
    this.chkCurrentUncalibratedAxes.Location = new System.Drawing.Point(10, 24);
    this.mPropertyProvider.SetMask(this.chkCurrentUncalibratedAxes, 2);
    this.mPropertyProvider.SetMaskEnabled(this.chkCurrentUncalibratedAxes, true);
    this.chkCurrentUncalibratedAxes.Name = "chkCurrentUncalibratedAxes";
    this.mPropertyProvider.SetPath(this.chkCurrentUncalibratedAxes, "CurrentRecordEnable");
    this.chkCurrentUncalibratedAxes.Size = new System.Drawing.Size(149, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkCurrentUncalibratedAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.InspectionEnabled);
    this.chkCurrentUncalibratedAxes.TabIndex = 0;
    this.chkCurrentUncalibratedAxes.Text = "~Show Uncalibrated Axes";
    this.chkCurrentUncalibratedAxes.UseVisualStyleBackColor = true;
    // 
    // tpgPointResults
    // 
    this.tpgPointResults.Controls.Add(this.custPointResults);
    this.tpgPointResults.Location = new System.Drawing.Point(4, 22);
    this.tpgPointResults.Name = "tpgPointResults";
    this.tpgPointResults.Size = new System.Drawing.Size(481, 325);
    this.tpgPointResults.TabIndex = 1;
    this.tpgPointResults.Text = "Point Results";
    // 
    // custPointResults
    // 
    this.custPointResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
    this.custPointResults.Location = new System.Drawing.Point(9, 10);
    this.custPointResults.Name = "custPointResults";
    this.custPointResults.Size = new System.Drawing.Size(462, 253);
    this.custPointResults.TabIndex = 0;
    // 
    // tpgTransformResults
    // 
    this.tpgTransformResults.Controls.Add(this.custTransformResults);
    this.tpgTransformResults.Location = new System.Drawing.Point(4, 22);
    this.tpgTransformResults.Name = "tpgTransformResults";
    this.tpgTransformResults.Size = new System.Drawing.Size(481, 325);
    this.tpgTransformResults.TabIndex = 1;
    this.tpgTransformResults.Text = "Transform Results";
    // 
    // custTransformResults
    // 
    this.custTransformResults.Location = new System.Drawing.Point(9, 11);
    this.custTransformResults.Name = "custTransformResults";
    this.custTransformResults.Size = new System.Drawing.Size(462, 297);
    this.custTransformResults.TabIndex = 0;
    // 
    // grpCalibrationMode
    // 
    this.grpCalibrationMode.Controls.Add(this.pnlCalibrationModeLinear);
    this.grpCalibrationMode.Controls.Add(this.pnlCalibrationModeLinescan);
    this.grpCalibrationMode.Controls.Add(this.cboCalibrationMode);
    this.grpCalibrationMode.Location = new System.Drawing.Point(8, 12);
    this.grpCalibrationMode.Name = "grpCalibrationMode";
    this.grpCalibrationMode.Size = new System.Drawing.Size(464, 110);
    this.grpCalibrationMode.TabIndex = 1;
    this.grpCalibrationMode.TabStop = false;
    this.grpCalibrationMode.Text = "~Calibration Mode";
    // 
    // pnlCalibrationModeLinear
    // 
    this.pnlCalibrationModeLinear.Controls.Add(this.cboCalibrationDOFs);
    this.pnlCalibrationModeLinear.Controls.Add(this.lblCalibrationDOFs);
    this.pnlCalibrationModeLinear.Location = new System.Drawing.Point(6, 46);
    this.pnlCalibrationModeLinear.Name = "pnlCalibrationModeLinear";
    this.pnlCalibrationModeLinear.Size = new System.Drawing.Size(452, 61);
    this.pnlCalibrationModeLinear.TabIndex = 5;
    // 
    // cboCalibrationDOFs
    // 
    this.cboCalibrationDOFs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.cboCalibrationDOFs.FormattingEnabled = true;
    this.cboCalibrationDOFs.Location = new System.Drawing.Point(13, 23);
    this.cboCalibrationDOFs.Name = "cboCalibrationDOFs";
    this.cboCalibrationDOFs.Size = new System.Drawing.Size(429, 21);
    this.cboCalibrationDOFs.TabIndex = 0;
    // 
    // lblCalibrationDOFs
    // 
    this.lblCalibrationDOFs.Location = new System.Drawing.Point(10, 5);
    this.lblCalibrationDOFs.Name = "lblCalibrationDOFs";
    this.lblCalibrationDOFs.Size = new System.Drawing.Size(405, 13);
    this.lblCalibrationDOFs.TabIndex = 0;
    this.lblCalibrationDOFs.Text = "~Degrees of Freedom to Compute:";
    // 
    // pnlCalibrationModeLinescan
    // 
    this.pnlCalibrationModeLinescan.Controls.Add(this.chkLinescanDistanceToTarget);
    this.pnlCalibrationModeLinescan.Controls.Add(this.numLinescanDistanceToTarget);
    this.pnlCalibrationModeLinescan.Location = new System.Drawing.Point(6, 46);
    this.pnlCalibrationModeLinescan.Name = "pnlCalibrationModeLinescan";
    this.pnlCalibrationModeLinescan.Size = new System.Drawing.Size(452, 61);
    this.pnlCalibrationModeLinescan.TabIndex = 3;
    // 
    // chkLinescanDistanceToTarget
    // 
    this.chkLinescanDistanceToTarget.AutoSize = true;
    this.chkLinescanDistanceToTarget.Location = new System.Drawing.Point(13, 16);
    this.chkLinescanDistanceToTarget.Name = "chkLinescanDistanceToTarget";
    this.mPropertyProvider.SetPath(this.chkLinescanDistanceToTarget, "Calibration.LinescanDistanceToTargetEnabled");
    this.chkLinescanDistanceToTarget.Size = new System.Drawing.Size(174, 17);
    this.chkLinescanDistanceToTarget.TabIndex = 2;
    this.chkLinescanDistanceToTarget.Text = "~Linescan Distance To Target:";
    this.chkLinescanDistanceToTarget.UseVisualStyleBackColor = true;
    // 
    // numLinescanDistanceToTarget
    // 
    this.numLinescanDistanceToTarget.Location = new System.Drawing.Point(224, 13);
    this.numLinescanDistanceToTarget.Minimum = 0D;
    this.numLinescanDistanceToTarget.MinimumInclusive = false;
    this.numLinescanDistanceToTarget.Name = "numLinescanDistanceToTarget";
    this.mPropertyProvider.SetPath(this.numLinescanDistanceToTarget, "Calibration.LinescanDistanceToTarget");
    this.numLinescanDistanceToTarget.Size = new System.Drawing.Size(98, 20);
    this.numLinescanDistanceToTarget.TabIndex = 3;
    this.numLinescanDistanceToTarget.Value = 1D;
    // 
    // cboCalibrationMode
    // 
    this.cboCalibrationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.cboCalibrationMode.FormattingEnabled = true;
    this.cboCalibrationMode.Location = new System.Drawing.Point(19, 19);
    this.cboCalibrationMode.Name = "cboCalibrationMode";
    this.mPropertyProvider.SetPath(this.cboCalibrationMode, "Calibration.ComputationMode");
    this.cboCalibrationMode.Size = new System.Drawing.Size(429, 21);
    this.cboCalibrationMode.TabIndex = 4;
    this.cboCalibrationMode.SelectedIndexChanged += new System.EventHandler(this.cboCalibrationMode_SelectedIndexChanged);
    // 
    // grpCalibrationPlate
    // 
    this.grpCalibrationPlate.Controls.Add(this.lblDataMatrixTimeoutUnits);
    this.grpCalibrationPlate.Controls.Add(this.numDataMatrixTimeout);
    this.grpCalibrationPlate.Controls.Add(this.ckDataMatrixTimeoutEnabled);
    this.grpCalibrationPlate.Controls.Add(this.cboFiducialMark);
    this.grpCalibrationPlate.Controls.Add(this.lblFiducialMark);
    this.grpCalibrationPlate.Controls.Add(this.lblFeatureFinder);
    this.grpCalibrationPlate.Controls.Add(this.cboFeatureFinder);
    this.grpCalibrationPlate.Controls.Add(this.lblPhysicalTileSizeX);
    this.grpCalibrationPlate.Controls.Add(this.numPhysicalTileSizeX);
    this.grpCalibrationPlate.Controls.Add(this.lblPhysicalTileSizeY);
    this.grpCalibrationPlate.Controls.Add(this.numPhysicalTileSizeY);
    this.grpCalibrationPlate.Location = new System.Drawing.Point(8, 125);
    this.grpCalibrationPlate.Name = "grpCalibrationPlate";
    this.grpCalibrationPlate.Size = new System.Drawing.Size(464, 145);
    this.grpCalibrationPlate.TabIndex = 0;
    this.grpCalibrationPlate.TabStop = false;
    this.grpCalibrationPlate.Text = "~Calibration Plate";
    // 
    // lblDataMatrixTimeoutUnits
    // 
    this.lblDataMatrixTimeoutUnits.Location = new System.Drawing.Point(253, 113);
    this.lblDataMatrixTimeoutUnits.Name = "lblDataMatrixTimeoutUnits";
    this.lblDataMatrixTimeoutUnits.Size = new System.Drawing.Size(50, 16);
    this.lblDataMatrixTimeoutUnits.TabIndex = 5;
    this.lblDataMatrixTimeoutUnits.Text = "~ms";
    // 
    // numDataMatrixTimeout
    // 
    this.numDataMatrixTimeout.Location = new System.Drawing.Point(172, 110);
    this.numDataMatrixTimeout.Minimum = 0D;
    this.numDataMatrixTimeout.MinimumInclusive = false;
    this.numDataMatrixTimeout.Name = "numDataMatrixTimeout";
    this.mPropertyProvider.SetPath(this.numDataMatrixTimeout, "Calibration.DataMatrixTimeout");
    this.numDataMatrixTimeout.Size = new System.Drawing.Size(75, 20);
    this.numDataMatrixTimeout.TabIndex = 4;
    this.numDataMatrixTimeout.Value = 30000D;
    // 
    // ckDataMatrixTimeoutEnabled
    // 
    this.ckDataMatrixTimeoutEnabled.AutoSize = true;
    this.ckDataMatrixTimeoutEnabled.Location = new System.Drawing.Point(19, 112);
    this.ckDataMatrixTimeoutEnabled.Name = "ckDataMatrixTimeoutEnabled";
    this.mPropertyProvider.SetPath(this.ckDataMatrixTimeoutEnabled, "Calibration.DataMatrixTimeoutEnabled");
    this.ckDataMatrixTimeoutEnabled.Size = new System.Drawing.Size(125, 17);
    this.ckDataMatrixTimeoutEnabled.TabIndex = 3;
    this.ckDataMatrixTimeoutEnabled.Text = "~DataMatrix Timeout";
    this.ckDataMatrixTimeoutEnabled.UseVisualStyleBackColor = true;
    // 
    // cboFiducialMark
    // 
    this.cboFiducialMark.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.cboFiducialMark.FormattingEnabled = true;
    this.cboFiducialMark.Location = new System.Drawing.Point(19, 76);
    this.cboFiducialMark.Name = "cboFiducialMark";
    this.cboFiducialMark.Size = new System.Drawing.Size(228, 21);
    this.cboFiducialMark.TabIndex = 2;
    // 
    // lblFiducialMark
    // 
    this.lblFiducialMark.Location = new System.Drawing.Point(19, 61);
    this.lblFiducialMark.Name = "lblFiducialMark";
    this.lblFiducialMark.Size = new System.Drawing.Size(193, 13);
    this.lblFiducialMark.TabIndex = 1;
    this.lblFiducialMark.Text = "~Fiducial Mark:";
    // 
    // lblFeatureFinder
    // 
    this.lblFeatureFinder.Location = new System.Drawing.Point(19, 19);
    this.lblFeatureFinder.Name = "lblFeatureFinder";
    this.lblFeatureFinder.Size = new System.Drawing.Size(193, 13);
    this.lblFeatureFinder.TabIndex = 0;
    this.lblFeatureFinder.Text = "~Feature Finder:";
    // 
    // cboFeatureFinder
    // 
    this.cboFeatureFinder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.cboFeatureFinder.FormattingEnabled = true;
    this.cboFeatureFinder.Location = new System.Drawing.Point(19, 33);
    this.cboFeatureFinder.Name = "cboFeatureFinder";
    this.cboFeatureFinder.Size = new System.Drawing.Size(228, 21);
    this.cboFeatureFinder.TabIndex = 0;
    // 
    // lblPhysicalTileSizeX
    // 
    this.lblPhysicalTileSizeX.AutoSize = true;
    this.lblPhysicalTileSizeX.Location = new System.Drawing.Point(288, 23);
    this.lblPhysicalTileSizeX.Name = "lblPhysicalTileSizeX";
    this.lblPhysicalTileSizeX.Size = new System.Drawing.Size(67, 13);
    this.lblPhysicalTileSizeX.TabIndex = 0;
    this.lblPhysicalTileSizeX.Text = "~Tile Size X:";
    // 
    // numPhysicalTileSizeX
    // 
    this.numPhysicalTileSizeX.Location = new System.Drawing.Point(373, 19);
    this.numPhysicalTileSizeX.Minimum = 0D;
    this.numPhysicalTileSizeX.MinimumInclusive = false;
    this.numPhysicalTileSizeX.Name = "numPhysicalTileSizeX";
    this.mPropertyProvider.SetPath(this.numPhysicalTileSizeX, "Calibration.PhysicalTileSizeX");
    this.numPhysicalTileSizeX.Size = new System.Drawing.Size(75, 20);
    this.numPhysicalTileSizeX.TabIndex = 0;
    this.numPhysicalTileSizeX.Value = 1D;
    // 
    // lblPhysicalTileSizeY
    // 
    this.lblPhysicalTileSizeY.AutoSize = true;
    this.lblPhysicalTileSizeY.Location = new System.Drawing.Point(288, 58);
    this.lblPhysicalTileSizeY.Name = "lblPhysicalTileSizeY";
    this.lblPhysicalTileSizeY.Size = new System.Drawing.Size(67, 13);
    this.lblPhysicalTileSizeY.TabIndex = 0;
    this.lblPhysicalTileSizeY.Text = "~Tile Size Y:";
    // 
    // numPhysicalTileSizeY
    // 
    this.numPhysicalTileSizeY.Location = new System.Drawing.Point(373, 54);
    this.numPhysicalTileSizeY.Minimum = 0D;
    this.numPhysicalTileSizeY.MinimumInclusive = false;
    this.numPhysicalTileSizeY.Name = "numPhysicalTileSizeY";
    this.mPropertyProvider.SetPath(this.numPhysicalTileSizeY, "Calibration.PhysicalTileSizeY");
    this.numPhysicalTileSizeY.Size = new System.Drawing.Size(75, 20);
    this.numPhysicalTileSizeY.TabIndex = 0;
    this.numPhysicalTileSizeY.Value = 1D;
    // 
    // btnGrabCalibrationImage
    // 
    this.btnGrabCalibrationImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.btnGrabCalibrationImage.Location = new System.Drawing.Point(8, 275);
    this.btnGrabCalibrationImage.Margin = new System.Windows.Forms.Padding(2);
    this.btnGrabCalibrationImage.Name = "btnGrabCalibrationImage";
    this.btnGrabCalibrationImage.Size = new System.Drawing.Size(210, 25);
    this.btnGrabCalibrationImage.TabIndex = 0;
    this.btnGrabCalibrationImage.Text = "~Grab Calibration Image";
    this.btnGrabCalibrationImage.UseCompatibleTextRendering = true;
    this.btnGrabCalibrationImage.UseVisualStyleBackColor = false;
    // 
    // pnlCalibrationInfo
    // 
    this.pnlCalibrationInfo.Controls.Add(this.infoCalibrationInfo);
    this.pnlCalibrationInfo.Controls.Add(this.lblCalibrationInfo);
    this.pnlCalibrationInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
    this.pnlCalibrationInfo.Location = new System.Drawing.Point(0, 335);
    this.pnlCalibrationInfo.Name = "pnlCalibrationInfo";
    this.pnlCalibrationInfo.Size = new System.Drawing.Size(489, 69);
    this.pnlCalibrationInfo.TabIndex = 5;
    // 
    // infoCalibrationInfo
    // 
    this.infoCalibrationInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.infoCalibrationInfo.Dock = System.Windows.Forms.DockStyle.Top;
    this.infoCalibrationInfo.Location = new System.Drawing.Point(0, 13);
    this.infoCalibrationInfo.Name = "infoCalibrationInfo";
    this.infoCalibrationInfo.Size = new System.Drawing.Size(489, 21);
    this.infoCalibrationInfo.TabIndex = 6;
    // 
    // lblCalibrationInfo
    // 
    this.lblCalibrationInfo.AutoSize = true;
    this.lblCalibrationInfo.Dock = System.Windows.Forms.DockStyle.Top;
    this.lblCalibrationInfo.Location = new System.Drawing.Point(0, 0);
    this.lblCalibrationInfo.Name = "lblCalibrationInfo";
    this.lblCalibrationInfo.Size = new System.Drawing.Size(87, 13);
    this.lblCalibrationInfo.TabIndex = 5;
    this.lblCalibrationInfo.Text = "~Calibration Info:";
    // 
    // btnComputeCalibration
    // 
    this.btnComputeCalibration.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.btnComputeCalibration.Location = new System.Drawing.Point(262, 275);
    this.btnComputeCalibration.Margin = new System.Windows.Forms.Padding(2);
    this.btnComputeCalibration.Name = "btnComputeCalibration";
    this.btnComputeCalibration.Size = new System.Drawing.Size(210, 25);
    this.btnComputeCalibration.TabIndex = 2;
    this.btnComputeCalibration.Text = "~Compute Calibration";
    this.btnComputeCalibration.UseCompatibleTextRendering = true;
    this.btnComputeCalibration.UseVisualStyleBackColor = false;
    // 
    // CogCalibCheckerboardEditV2
    // 
    this.Name = "CogCalibCheckerboardEditV2";
    this.Size = new System.Drawing.Size(748, 449);
    ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
    this.tabControl.ResumeLayout(false);
    this.tpgSettings.ResumeLayout(false);
    this.mainSplitContainer.Panel1.ResumeLayout(false);
    this.mainSplitContainer.Panel2.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
    this.mainSplitContainer.ResumeLayout(false);
    this.tpgOrigin.ResumeLayout(false);
    this.grpCalibrationOrigin.ResumeLayout(false);
    this.grpCalibrationOrigin.PerformLayout();
    this.tpgWarping.ResumeLayout(false);
    this.pnlWarping.ResumeLayout(false);
    this.pnlWarping.PerformLayout();
    this.grpWarpDestinationRectangle.ResumeLayout(false);
    this.grpWarpDestinationRectangle.PerformLayout();
    this.grpWarpImageProcessing.ResumeLayout(false);
    this.tpgRunParams.ResumeLayout(false);
    this.tpgRunParams.PerformLayout();
    this.grpUnfilledPixels.ResumeLayout(false);
    this.grpUnfilledPixels.PerformLayout();
    this.tpgGraphics.ResumeLayout(false);
    this.grpCalibrationGraphics.ResumeLayout(false);
    this.grpCalibrationGraphics.PerformLayout();
    this.grpLastRunGraphics.ResumeLayout(false);
    this.grpLastRunGraphics.PerformLayout();
    this.grpInputGraphics.ResumeLayout(false);
    this.grpInputGraphics.PerformLayout();
    this.tpgPointResults.ResumeLayout(false);
    this.tpgTransformResults.ResumeLayout(false);
    this.grpCalibrationMode.ResumeLayout(false);
    this.pnlCalibrationModeLinear.ResumeLayout(false);
    this.pnlCalibrationModeLinescan.ResumeLayout(false);
    this.pnlCalibrationModeLinescan.PerformLayout();
    this.grpCalibrationPlate.ResumeLayout(false);
    this.grpCalibrationPlate.PerformLayout();
    this.pnlCalibrationInfo.ResumeLayout(false);
    this.pnlCalibrationInfo.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
    this.ResumeLayout(false);
    this.PerformLayout();

}
#endregion Initialization

#region Fields

/// <summary>
/// Every gate made by CreateGate, one entry per call. InitializeFromSubject retargets them all to
/// the current Subject and Dispose disposes them. The list only grows.
/// </summary>
private readonly List<ICogGate> mGates=new List<ICogGate>();
/// <summary>
/// These four bindings each link one graphic collection of the current record to
/// custPointResults.ResultSelector. They are created once in InitializeCustPointResults and held
/// for the life of the control.
/// </summary>
private CogSelectorBinding mRawCalibratedPointsSelectorBinding;
private CogSelectorBinding mUncalibratedPointsSelectorBinding;
private CogSelectorBinding mUndistortedImageRawCalibratedPointsSelectorBinding;
private CogSelectorBinding mUndistortedImageUncalibratedPointsSelectorBinding;
/// <summary>
/// Exists only while the floating results window is open: it is set in OnFloatingResultsOpened,
/// then disposed and cleared in OnFloatingResultsClosed.
/// </summary>
private CogSelectorBinding mFloatingResultSelectorBinding;
/// <summary>
/// Multicast delegate that collects the enabled and visible handlers whose outcome depends on
/// SubjectInUse; SubjectInUseChanged invokes it. Handlers that read only ComputationMode or
/// RunParams are not added, so they refresh only when their own gate fires.
/// </summary>
private CogChangedEventHandler mSubjectInUseChangedDelegate;
#endregion Fields

#region Constructors / Destructor
public CogCalibCheckerboardEditV2()
  : base(true)
{
    // InitializeComponent must run first, because every Initialize call below touches controls it
    // creates, and those fields would still be null.
    InitializeComponent();
    // Each Initialize call creates gates through CreateGate before a caller has assigned a
    // Subject; the gates receive the real tool later, in InitializeFromSubject.
    InitializeLblControlState();
    InitializeCboCalibrationDOFs();
    InitializeChkLinescanDistanceToTarget();
    InitializeNumLinescanDistanceToTarget();
    InitializePnlCalibrationModeLinear();
    InitializePnlCalibrationModeLinescan();
    InitializeDataMatrixTimeout();
    InitializeBtnGrabCalibrationImage();
    InitializeCboFeatureFinder();
    InitializeCboFiducialMark();
    InitializeBtnComputeCalibration();
    InitializeInfoCalibrationInfo();
    InitializeBtnOriginRotation();
    InitializeCboOriginSpace();
    InitializeCboOriginRotationSpace();
    InitializePnlWarping();
    InitializeChkWarpDestinationRectangleEnabled();
    InitializeRectWarpDestinationRectangle();
    InitializeBtnWarpRotation();
    InitializeCboSpaceToOutput();
    InitializeGrpUnfilledPixels();
    InitializeUnfilledPelValueControls();
    InitializeChkCalibrationDestinationRectangle();
    InitializeChkCalibrationImageMask();
    InitializeChkLastRunDiagImageMask();
    InitializeCustPointResults();
    InitializeCustTransformResults();
    // Runs after the combo-box initializers, which fill their own items with localized text, and
    // replaces the tilde placeholders left by InitializeComponent.
    LocalizeStrings();
    // Sets the first calibration-mode tip; when no mode is selected yet, this gives the generic
    // tip.
    SetCboCalibrationModeToolTip();
}
#endregion Constructors / Destructor

#region Public Properties

/// <summary>Gets or sets the object being manipulated by this control.</summary>
/// <value>Object of type <see cref="CogCalibCheckerboardTool"></see> being manipulated by this control.  The default is null.</value>
/// <remarks>The object being manipulated must not be disposed until after this control has been disposed.</remarks>
[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public new CogCalibCheckerboardTool Subject
{
  // Casts the base subject to the checkerboard tool. A subject of any other type would throw
  // InvalidCastException here.
  get
  {
    return (CogCalibCheckerboardTool)base.GetSubject();
  }
  set
  {
    // Delegates entirely to the base SetSubject; no gate is touched directly in this setter.
    base.SetSubject(value);
  }
}
#endregion Public Properties

#region Private Properties

/// <summary>
/// These shortcut properties return null when no tool is attached, so each handler can test one
/// value instead of chaining Subject checks.
/// </summary>
private ICogImage InputImage
{
  get
  {
    AssertSafe();

    if(Subject==null)
    {
      return null;
    }
    return Subject.InputImage;
  }
}

private CogCalibCheckerboard Calibration
{
  get
  {
    AssertSafe();

    if(Subject==null)
    {
      return null;
    }
    return Subject.Calibration;
  }
}

private CogCalibCheckerboardRunParams RunParams
{
  get
  {
    AssertSafe();

    if(Subject==null)
    {
      return null;
    }
    return Subject.RunParams;
  }
}
#endregion Private Properties

#region Protected Methods

/// <summary>Called after the Subject property has changed and after the state of the Subject has been checked.</summary>
protected override void InitializeFromSubject()
{
  // The base work runs first, so Subject already reports the new tool when the gates are
  // retargeted.
  base.InitializeFromSubject();

  // Set the subject on all of the gates
  foreach(ICogGate cogGate in mGates)
  {
    // The gates were built with whatever Subject existed at construction; reassigning it here
    // makes their Changed handlers follow the current tool.
    cogGate.Subject = Subject;
  }
}

/// <summary>Called when Subject.SubjectInUse changes</summary>
protected override void SubjectInUseChanged()
{
  base.SubjectInUseChanged ();

  // Notify gates that are interested in the Subject SubjectInUse
  if(mSubjectInUseChangedDelegate!=null)
  {
    // No handler reads its event arguments, so the value passed to CogChangedEventArgs only
    // satisfies the constructor.
    mSubjectInUseChangedDelegate(this, new CogChangedEventArgs(-1L));
  }
}

/// <summary>Called when the floating results display is opened by the user.</summary>
/// <remarks>The subclass should create the control to be displayed.  The Subject and the SubjectInUse
/// should be set before returning.</remarks>
protected override Control CreateFloatingResultsControl()
{
  // The floating editor starts with this control's current SubjectInUse state; its path to the
  // tool is attached afterwards in OnFloatingResultsOpened.
  CogCalibCheckerboardFloatingResultsEditV2 editControl = new CogCalibCheckerboardFloatingResultsEditV2(SubjectInUse,false);
  // Registered with the base class like the other subcomponents, passing false for both flags.
  RegisterComponent(editControl,false,false);
  return editControl;
}

/// <summary>Called after the floating results display is opened.</summary>
/// <remarks>Most implementations should not override this method.  A control should only override
/// this method if it is controlling floating results, by setting the value of the
/// FloatingResultsOpenedProperty.</remarks>
protected override void OnFloatingResultsOpened(Control resultsControl)
{
  // Points the floating editor at the tool's Calibration, the same path that custPointResults
  // uses, so both edit the same results.
  RegisterSubcontrolPath(resultsControl, "Calibration");
  // Links the embedded point-results selector with the floating one. The cast assumes the control
  // came from CreateFloatingResultsControl.
  mFloatingResultSelectorBinding = new CogSelectorBinding(custPointResults.ResultSelector, ((CogCalibCheckerboardFloatingResultsEditV2)resultsControl).ResultSelector);
  base.OnFloatingResultsOpened(resultsControl);
}

/// <summary>Called after the floating results display is closed.</summary>
/// <remarks>Most implementations should not override this method.  A control should only override
/// this method if it is controlling floating results, by setting the value of the
/// FloatingResultsOpenedProperty.</remarks>
protected override void OnFloatingResultsClosed(Control resultsControl)
{
  // Undoes OnFloatingResultsOpened in reverse order: unregister, drop the path, then dispose the
  // selector binding. The binding must exist, so this relies on the open step having run first.
  UnregisterComponent(resultsControl);
  UnregisterSubcontrolPath(resultsControl);
  mFloatingResultSelectorBinding.Dispose(false,false);
  // Cleared so that a later open creates a fresh binding and a disposed binding is never reused.
  mFloatingResultSelectorBinding = null;
  base.OnFloatingResultsClosed(resultsControl);
}

/// <summary>Called when the Help button is clicked by the user.</summary>
/// <remarks>If this method is not overridden the parent is checked for a subclass of
/// <see cref="CogToolOrEditControlBase">CogToolOrEditControlBase</see>.  If one is found, its OnHelpClick method is called.
/// Subclasses that override this method may display its own help UI and may call the base class method to
/// defer implementation to the parent.</remarks>
protected override void OnHelpClick()
{
  // The resource key supplies the localized title for the help viewer, and the file and topic
  // names select the page. The base help lookup is never called, so parent controls are not
  // consulted.
  string strResourceKey="RkBrowsigatorCogCalibCheckerboardEditV2";
  string strHtmlFileName="ControlReference.chm";
  string strHtmlTopicFile="Cognex.CalibCheckerboard.html";

  ShowBrowsigatorHelp("CogCalibCheckerboardEditV2", LocalizeString(strResourceKey),strHtmlFileName,strHtmlTopicFile);
}
#endregion

#region Private Methods and Event Handlers

#region Localization

/// <summary>
/// Static because it uses no instance state; every key is looked up in the same resource-key type.
/// </summary>
private static string LocalizeString(string key)
{
  return CogLocalizer.GetString(typeof(Cognex.VisionPro.CalibFix.Implementation.Resources.CogResourceKeys),key);
}

/// <summary>
/// Assigns display text to every group, label, check box, button and tab page, then sets the tool
/// tips. Some keys are shared on purpose: the uncalibrated-axes and calibrated-axes check boxes in
/// the input, diagnostics and calibration groups each reuse one key.
/// </summary>
private void LocalizeStrings()
{
  // Texts of groups, labels, check boxes, buttons and tab pages
  grpInputGraphics.Text=LocalizeString("RkCalibNPoint1032");
  chkCurrentUncalibratedAxes.Text=LocalizeString("RkCalibNPoint1024");
  chkCurrentCalibratedAxes.Text=LocalizeString("RkCalibNPoint1028");
  grpLastRunGraphics.Text=LocalizeString("RkGrTabDiagnostic");
  chkLastRunDiagCalibratedAxes.Text=LocalizeString("RkCalibNPoint1028");
  chkLastRunDiagUncalibratedAxes.Text=LocalizeString("RkCalibNPoint1024");
  chkLastRunDiagImageMask.Text=LocalizeString("RkCalibChecker1019");
  radShowInputImage.Text=LocalizeString("RkCalibChecker1021");
  radShowInputImage1.Text=LocalizeString("RkCalibChecker1023");
  radShowInputImage2.Text=LocalizeString("RkCalibNPoint1085");
  lblShowInputImg.Text=LocalizeString("RkCalibChecker1027");
  grpCalibrationGraphics.Text=LocalizeString("RkCalibNPoint1023");
  chkCalibrationUncalibratedAxes.Text=LocalizeString("RkCalibNPoint1024");
  chkCalibrationUncalibratedPoints.Text=LocalizeString("RkCalibNPoint1025");
  chkCalibrationRawCalibratedAxes.Text=LocalizeString("RkCalibNPoint1026");
  chkCalibrationRawCalibratedPoints.Text=LocalizeString("RkCalibNPoint1027");
  chkCalibrationCalibratedAxes.Text=LocalizeString("RkCalibNPoint1028");
  chkCalibrationDestinationRectangle.Text=LocalizeString("RkCalibChecker1039");
  chkCalibrationImageMask.Text=LocalizeString("RkCalibChecker1041");
  grpWarpImageProcessing.Text=LocalizeString("RkCalibChecker1046");
  lblWarpScale.Text=LocalizeString("RkCalibChecker1051");
  lblWarpRotation.Text=LocalizeString("RkRotation");
  chkWarpDestinationRectangleEnabled.Text=LocalizeString("RkCalibChecker1055");
  grpCalibrationMode.Text=LocalizeString("RkCalibChecker1059");
  lblCalibrationDOFs.Text=LocalizeString("RkCalibChecker1060");
  chkLinescanDistanceToTarget.Text=LocalizeString("RkCalibCheckerLinescanDistanceToTarget");
  grpCalibrationPlate.Text=LocalizeString("RkCalibChecker1068");
  btnGrabCalibrationImage.Text=LocalizeString("RkCalibChecker1069");
  lblPhysicalTileSizeY.Text=LocalizeString("RkCalibChecker1071");
  lblPhysicalTileSizeX.Text=LocalizeString("RkCalibChecker1073");
  lblFeatureFinder.Text=LocalizeString("RkCalibChecker1178");
  lblFiducialMark.Text=LocalizeString("RkFiducialMark");
  ckDataMatrixTimeoutEnabled.Text=LocalizeString("RkCalibCheckerDataMatrixTimeout");
  lblDataMatrixTimeoutUnits.Text=LocalizeString("RkCalibCheckerDataMatrixTimeoutUnits");
  // Looked up once and reused, so the compute buttons on the Calibrate, Origin and Warping tabs
  // always read the same.
  string strComputeCalibration=LocalizeString("RkCalibNPoint1009");
  btnComputeCalibration.Text=strComputeCalibration;
  btnComputeCalibration1.Text=strComputeCalibration;
  btnComputeCalibration2.Text=strComputeCalibration;
  grpCalibrationOrigin.Text=LocalizeString("RkCalibNPoint1011");
  lblOriginRotationSpace.Text=LocalizeString("RkCalibNPoint1012");
  lblOriginSpace.Text=LocalizeString("RkCalibNPoint1013");
  chkOriginSwapHandedness.Text=LocalizeString("RkCalibChecker1083");
  lblOriginRotation.Text=LocalizeString("RkCalibNPoint1015");
  lblOriginY.Text=LocalizeString("RkCalibNPoint1017");
  lblOriginX.Text=LocalizeString("RkCalibNPoint1019");
  lblSpaceToOutput.Text=LocalizeString("RkCalibChecker1093");
  chkUnfilledPelValueEnabled.Text=LocalizeString("RkCalibChecker1096");
  lblUnfilledGreyPelValue.Text=LocalizeString("RkCalibChecker1177");
  lblUnfilledPlane0PelValue.Text=LocalizeString("RkCalibChecker1171");
  lblUnfilledPlane1PelValue.Text=LocalizeString("RkCalibChecker1173");
  lblUnfilledPlane2PelValue.Text=LocalizeString("RkCalibChecker1175");
  lblUnfilledColorPelValue.Text=LocalizeString("RkCalibChecker1170");
  lblWarpMaxError.Text=LocalizeString("RkCalibChecker1098");
  lblSpaceName.Text=LocalizeString("RkCalibNPoint1051");
  lblCalibrationInfo.Text=LocalizeString("RkCalibNPoint1090");
  tpgSettings.Text=LocalizeString("RkCalibNPoint1001");
  tpgGraphics.Text=LocalizeString("RkGraphicsTab");
  tpgOrigin.Text=LocalizeString("RkCalibNPoint1089");
  tpgPointResults.Text=LocalizeString("RkCalibChecker1008");
  tpgRunParams.Text=LocalizeString("RkCalibChecker1006");
  tpgTransformResults.Text=LocalizeString("RkCalibChecker1128");
  tpgWarping.Text=LocalizeString("RkCalibChecker1005");

  // Tool tips
  string strComputeCalibrationTip=LocalizeString("RkCalibChecker1045");
  // The three compute buttons also share one tip string.
  mToolTips.SetToolTip(btnComputeCalibration,strComputeCalibrationTip);
  mToolTips.SetToolTip(btnComputeCalibration1,strComputeCalibrationTip);
  mToolTips.SetToolTip(btnComputeCalibration2,strComputeCalibrationTip);
  // SetToolTips gives a label and its input control the same tip, so hovering over either shows
  // it.
  SetToolTips(LocalizeString("RkCalibNPoint1091"),lblCalibrationInfo,infoCalibrationInfo);
  mToolTips.SetToolTip(chkLinescanDistanceToTarget,LocalizeString("RkCalibCheckerLinescanDistanceEnabledTip"));
  mToolTips.SetToolTip(numLinescanDistanceToTarget,LocalizeString("RkCalibCheckerLinescanDistanceTip"));
  SetToolTips(LocalizeString("RkCalibNPoint1071"),lblCalibrationDOFs,cboCalibrationDOFs);
  mToolTips.SetToolTip(btnGrabCalibrationImage,LocalizeString("RkCalibChecker1070"));
  SetToolTips(LocalizeString("RkCalibChecker1074"),lblPhysicalTileSizeX,numPhysicalTileSizeX);
  SetToolTips(LocalizeString("RkCalibChecker1072"),lblPhysicalTileSizeY,numPhysicalTileSizeY);
  SetToolTips(LocalizeString("RkCalibChecker1179"),lblFeatureFinder,cboFeatureFinder);
  SetToolTips(LocalizeString("RkFiducialMarkTip"),lblFiducialMark,cboFiducialMark);
  // The DataMatrix timeout tip covers three controls (check box, number box and units label), the
  // same trio that dataMatrixTimeout_VisibleCriteriaChanged shows or hides together.
  SetToolTips(LocalizeString("RkCalibCheckerDataMatrixTimeoutTip"),ckDataMatrixTimeoutEnabled,numDataMatrixTimeout,lblDataMatrixTimeoutUnits);
  SetToolTips(LocalizeString("RkCalibChecker1086"),lblOriginX,numOriginX);
  SetToolTips(LocalizeString("RkCalibChecker1085"),lblOriginY,numOriginY);
  SetToolTips(LocalizeString("RkCalibChecker1082"),lblOriginRotation,numOriginRotation);
  mToolTips.SetToolTip(chkOriginSwapHandedness,LocalizeString("RkCalibNPoint1060"));
  SetToolTips(LocalizeString("RkCalibNPoint1058"),lblOriginSpace,cboOriginSpace);
  SetToolTips(LocalizeString("RkCalibNPoint1059"),lblOriginRotationSpace,cboOriginRotationSpace);
  mToolTips.SetToolTip(chkWarpDestinationRectangleEnabled,LocalizeString("RkCalibChecker1165"));
  SetToolTips(LocalizeString("RkCalibChecker1050"),lblWarpScale,numWarpScale);
  SetToolTips(LocalizeString("RkCalibChecker1049"),lblWarpRotation,numWarpRotation);
  SetToolTips(LocalizeString("RkCalibChecker1099"),lblWarpMaxError,numWarpMaxError);
  SetToolTips(LocalizeString("RkCalibChecker1043"),lblSpaceName,txtSpaceName);
  SetToolTips(LocalizeString("RkCalibNPoint1061"),lblSpaceToOutput,cboSpaceToOutput);
  mToolTips.SetToolTip(chkUnfilledPelValueEnabled,LocalizeString("RkCalibChecker1097"));
  SetToolTips(LocalizeString("RkCalibChecker1095"),lblUnfilledGreyPelValue,numUnfilledGreyPelValue);
  SetToolTips(LocalizeString("RkCalibChecker1172"),lblUnfilledPlane0PelValue,numUnfilledPlane0PelValue);
  SetToolTips(LocalizeString("RkCalibChecker1174"),lblUnfilledPlane1PelValue,numUnfilledPlane1PelValue);
  SetToolTips(LocalizeString("RkCalibChecker1176"),lblUnfilledPlane2PelValue,numUnfilledPlane2PelValue);
  mToolTips.SetToolTip(chkCalibrationUncalibratedAxes,LocalizeString("RkCalibChecker1030"));
  mToolTips.SetToolTip(chkCalibrationRawCalibratedAxes,LocalizeString("RkCalibChecker1034"));
  mToolTips.SetToolTip(chkCalibrationCalibratedAxes,LocalizeString("RkCalibChecker1038"));
  mToolTips.SetToolTip(chkCalibrationDestinationRectangle,LocalizeString("RkCalibChecker1040"));
  mToolTips.SetToolTip(chkCalibrationUncalibratedPoints,LocalizeString("RkCalibNPoint1063"));
  mToolTips.SetToolTip(chkCalibrationRawCalibratedPoints,LocalizeString("RkCalibNPoint1065"));
  mToolTips.SetToolTip(chkCalibrationImageMask,LocalizeString("RkCalibChecker1042"));
  mToolTips.SetToolTip(chkCurrentUncalibratedAxes,LocalizeString("RkCalibChecker1011"));
  mToolTips.SetToolTip(chkCurrentCalibratedAxes,LocalizeString("RkCalibChecker1013"));
  mToolTips.SetToolTip(lblShowInputImg,LocalizeString("RkTipShowInputImage"));
  mToolTips.SetToolTip(radShowInputImage,LocalizeString("RkCalibChecker1022"));
  mToolTips.SetToolTip(radShowInputImage1,LocalizeString("RkCalibChecker1024"));
  mToolTips.SetToolTip(radShowInputImage2,LocalizeString("RkCalibChecker1026"));
  mToolTips.SetToolTip(chkLastRunDiagUncalibratedAxes,LocalizeString("RkCalibChecker1018"));
  mToolTips.SetToolTip(chkLastRunDiagImageMask,LocalizeString("RkCalibChecker1020"));
  mToolTips.SetToolTip(chkLastRunDiagCalibratedAxes,LocalizeString("RkCalibChecker1016"));
}

/// <summary>
/// With params, callers can list any number of controls; an empty list does nothing.
/// </summary>
private void SetToolTips(string strTip,params Control[] controls)
{
  foreach(Control control in controls)
  {
    mToolTips.SetToolTip(control,strTip);
  }
}
#endregion Localization

#region CboCalibrationMode ToolTip

/// <summary>
/// Chooses the mode tip from the selected item's text rather than from Calibration, so it also
/// works with no Subject. Matching is exact and case-sensitive. A selected item whose text matches
/// none of the seven names leaves strTip empty, which clears the tip. For example, selecting the
/// item LinescanWarp yields the LinescanWarp tip text.
/// </summary>
private void SetCboCalibrationModeToolTip()
{
    string strTip="";
    // No selection, as before a tool is attached, gets the generic calibration-mode tip.
    if(cboCalibrationMode.SelectedIndex<0)
    {
        strTip = LocalizeString("RkCalibrationModeTip");
    }
    else
    {
        string selectedModeString = cboCalibrationMode.SelectedItem.ToString();
        if (selectedModeString=="Linear")
        {
            strTip = LocalizeString("RkCalibrationModeLinearTip");
        }
        else if (selectedModeString=="PerspectiveAndRadialWarp")
        {
            strTip = LocalizeString("RkCalibrationModePerspectiveAndRadialWarpTip");
        }
        else if (selectedModeString=="LinescanWarp")
        {
            strTip = LocalizeString("RkCalibrationModeLinescanWarpTip");
        }
        else if (selectedModeString=="Linescan2DWarp")
        {
            strTip = LocalizeString("RkCalibrationModeLinescan2DWarpTip");
        }
        else if (selectedModeString=="SineTanLawProjectionWarp")
        {
            strTip = LocalizeString("RkCalibrationModeSineTanLawProjectionWarpTip");
        }
        else if (selectedModeString=="ThreeParamRadialWarp")
        {
            strTip = LocalizeString("RkCalibrationModeThreeParamRadialWarpTip");
        }
        else if (selectedModeString=="NoDistortionWarp")
        {
            strTip = LocalizeString("RkCalibrationModeNoDistortionWarpTip");
        }
    }
    mToolTips.SetToolTip(cboCalibrationMode,strTip);
}
#endregion

#region CalibrationMode

/// <summary>
/// Writes the mode only when a Calibration exists; otherwise it does nothing.
/// </summary>
private void SetComputationMode(CogCalibFixComputationModeConstants eVal)
{
  AssertSafe();

  if(Calibration!=null)
  {
    Calibration.ComputationMode=eVal;
  }
}
#endregion CalibrationMode

#region CboCalibrationDOFs

/// <summary>
/// Adds the eight DOF choices in a fixed order. Both handlers below treat an item's index as the
/// integer value of CogCalibCheckerboardDOFConstants, so the order of the Add calls must match that
/// numbering, 0 through 7. These items are not bound by a property path; the mapping is done by
/// hand.
/// </summary>
private void InitializeCboCalibrationDOFs()
{
  cboCalibrationDOFs.Items.Clear();
  cboCalibrationDOFs.Items.Add(LocalizeString("RkCalibNPoint1085"));
  cboCalibrationDOFs.Items.Add(LocalizeString("RkCalibNPoint1086"));
  cboCalibrationDOFs.Items.Add(LocalizeString("RkCalibNPoint1087"));
  cboCalibrationDOFs.Items.Add(LocalizeString("RkCalibNPoint1088"));
  cboCalibrationDOFs.Items.Add(LocalizeString("RkCalibNPoint1076"));
  cboCalibrationDOFs.Items.Add(LocalizeString("RkCalibNPoint1077"));
  cboCalibrationDOFs.Items.Add(LocalizeString("RkCalibNPoint1078"));
  cboCalibrationDOFs.Items.Add(LocalizeString("RkCalibNPoint1079"));

  // Starts with no selection until the DOFsToCompute gate reports a value.
  cboCalibrationDOFs.SelectedIndex=-1;

  CogChangedEventHandler cboCalibrationDOFs_EnabledCriteriaChangedDelegate=new CogChangedEventHandler(cboCalibrationDOFs_EnabledCriteriaChanged);
  // The enabled rule reads both the Calibration object and its ComputationMode, so one gate
  // watches both paths, and the same handler also joins the SubjectInUse delegate.
  CreateGate("Calibration","Calibration.ComputationMode").Changed += cboCalibrationDOFs_EnabledCriteriaChangedDelegate;
  mSubjectInUseChangedDelegate += cboCalibrationDOFs_EnabledCriteriaChangedDelegate;

  // Data flows both ways. A DOFsToCompute change from the tool moves the selection, and
  // SelectedIndexChanged writes the user's choice back.
  CreateGate("Calibration.DOFsToCompute").Changed+=new CogChangedEventHandler(cboCalibrationDOFs_SelectedIndexCriteriaChanged);
  cboCalibrationDOFs.SelectedIndexChanged += new EventHandler(cboCalibrationDOFs_SelectedIndexChanged);
}

private void cboCalibrationDOFs_EnabledCriteriaChanged(object sender,CogChangedEventArgs e)
{
  // Degrees of freedom apply only in Linear mode. The box is also disabled while the tool is in
  // use or has no Calibration.
  cboCalibrationDOFs.Enabled=(!SubjectInUse)&&(Calibration!=null)&&(Calibration.ComputationMode==CogCalibFixComputationModeConstants.Linear);
}

private void cboCalibrationDOFs_SelectedIndexCriteriaChanged(object sender,CogChangedEventArgs e)
{
  int nSelectedIndex=-1;
  if(Calibration!=null)
  {
    // Cast example: a DOFsToCompute whose integer value is 3 selects the fourth item. A value
    // outside 0 to Items.Count − 1 leaves no selection.
    int nDOFsToCompute=(int)Calibration.DOFsToCompute;
    if((nDOFsToCompute)>=0&&(nDOFsToCompute<cboCalibrationDOFs.Items.Count))
    {
      nSelectedIndex=nDOFsToCompute;
    }
  }
  // When the index actually changes, this raises SelectedIndexChanged, which writes the same value
  // back to the tool; for −1 that write is skipped by the range check.
  cboCalibrationDOFs.SelectedIndex=nSelectedIndex;
}

private void cboCalibrationDOFs_SelectedIndexChanged(object sender,EventArgs e)
{
  if(Calibration!=null)
  {
    int nSelectedIndex=cboCalibrationDOFs.SelectedIndex;
    // The upper bound of 7 matches the eight items added at initialization, so both must change
    // together.
    if((nSelectedIndex>=0)&&(nSelectedIndex<=7))
    {
      Calibration.DOFsToCompute=(CogCalibCheckerboardDOFConstants)nSelectedIndex;
    }
  }
}
#endregion

#region PnlCalibrationModeLinear

private void InitializePnlCalibrationModeLinear()
{
  // Visibility is computed from the mode combo box's text, but it is refreshed when Calibration,
  // its ComputationMode or SubjectInUse changes.
  CogChangedEventHandler pnlCalibrationModeLinear_VisibleCriteriaChangedDelegate=new CogChangedEventHandler(pnlCalibrationModeLinear_VisibleCriteriaChanged);
  CreateGate("Calibration","Calibration.ComputationMode").Changed += pnlCalibrationModeLinear_VisibleCriteriaChangedDelegate;
  mSubjectInUseChangedDelegate += pnlCalibrationModeLinear_VisibleCriteriaChangedDelegate;
}

private void pnlCalibrationModeLinear_VisibleCriteriaChanged(object sender,CogChangedEventArgs e)
{
    // An empty selection counts as Linear, so the DOF panel shows before a tool is attached;
    // otherwise only an item whose text is exactly Linear shows it.
    bool bIsLinear = false;
    if (cboCalibrationMode.SelectedIndex < 0)
    {
        bIsLinear = true;
    }
    else if (cboCalibrationMode.SelectedItem.ToString() == "Linear")
    {
        bIsLinear = true;
    }
    pnlCalibrationModeLinear.Visible = bIsLinear;
}
#endregion

#region PnlCalibrationModeLinescan

private void InitializePnlCalibrationModeLinescan()
{
    CogChangedEventHandler pnlCalibrationModeLinescan_VisibleCriteriaChangedDelegate = new CogChangedEventHandler(pnlCalibrationModeLinescan_VisibleCriteriaChanged);
    CreateGate("Calibration", "Calibration.ComputationMode").Changed += pnlCalibrationModeLinescan_VisibleCriteriaChangedDelegate;
    mSubjectInUseChangedDelegate += pnlCalibrationModeLinescan_VisibleCriteriaChangedDelegate;
}

private void pnlCalibrationModeLinescan_VisibleCriteriaChanged(object sender,CogChangedEventArgs e)
{
    // Only the two linescan mode names show this panel, and an empty selection hides it. This
    // panel occupies the same position and size as the Linear panel, and the two rules never show
    // both at once.
    bool bIsLinescan = false;
    if (cboCalibrationMode.SelectedIndex >= 0)
    {
        string selectedModeString = cboCalibrationMode.SelectedItem.ToString();
        if (selectedModeString == "LinescanWarp")
        {
            bIsLinescan = true;
        }
        else if (selectedModeString == "Linescan2DWarp")
        {
            bIsLinescan = true;
        }
    }
    pnlCalibrationModeLinescan.Visible = bIsLinescan;
}
#endregion



#region DataMatrixTimeout

private void InitializeDataMatrixTimeout()
{
  // Watches FiducialMark, so the timeout controls appear or disappear as the fiducial choice
  // changes, including on SubjectInUse changes.
  CogChangedEventHandler dataMatrixTimeout_VisibleCriteriaChangedDelegate=new CogChangedEventHandler(dataMatrixTimeout_VisibleCriteriaChanged);
  CreateGate("Calibration","Calibration.FiducialMark").Changed += dataMatrixTimeout_VisibleCriteriaChangedDelegate;
  mSubjectInUseChangedDelegate += dataMatrixTimeout_VisibleCriteriaChangedDelegate;
}

private void dataMatrixTimeout_VisibleCriteriaChanged(object sender,CogChangedEventArgs e)
{
    bool bIsDataMatrixSelected = false;
    if (Calibration!=null)
    {
        CogCalibCheckerboardFiducialConstants eFiducialMark = Calibration.FiducialMark;
        // Only PatMaxDataMatrix and PatMaxGeometry make the timeout controls visible; every other
        // value, or having no Calibration, hides all three.
        bIsDataMatrixSelected = (eFiducialMark == CogCalibCheckerboardFiducialConstants.PatMaxDataMatrix) || (eFiducialMark == CogCalibCheckerboardFiducialConstants.PatMaxGeometry);
    }
    ckDataMatrixTimeoutEnabled.Visible = bIsDataMatrixSelected;
    numDataMatrixTimeout.Visible = bIsDataMatrixSelected;
    lblDataMatrixTimeoutUnits.Visible = bIsDataMatrixSelected;
}
#endregion
#region CboCalibrationMode

/// <summary>
/// Only the tool tip is handled here; the mode value itself travels through the property path set
/// on this combo box.
/// </summary>
private void cboCalibrationMode_SelectedIndexChanged(object sender, EventArgs e)
{
    SetCboCalibrationModeToolTip();
}
#endregion

#region ChkLinescanDistanceToTarget

private void InitializeChkLinescanDistanceToTarget()
{
    // Enabled depends on the mode and also on SubjectInUse, so the handler joins both the gate and
    // the shared delegate.
    CogChangedEventHandler chkLinescanDistanceToTarget_EnabledCriteriaChangedDelegate = new CogChangedEventHandler(chkLinescanDistanceToTarget_EnabledCriteriaChanged);
    CreateGate("Calibration", "Calibration.ComputationMode").Changed += chkLinescanDistanceToTarget_EnabledCriteriaChangedDelegate;
    mSubjectInUseChangedDelegate += chkLinescanDistanceToTarget_EnabledCriteriaChangedDelegate;

    CreateGate("Calibration.LinescanDistanceToTargetEnabled").Changed += new CogChangedEventHandler(chkLinescanDistanceToTarget_CheckedCriteriaChanged);
    chkLinescanDistanceToTarget.Click += new EventHandler(chkLinescanDistanceToTarget_Click);
 }

private void chkLinescanDistanceToTarget_EnabledCriteriaChanged(object sender,CogChangedEventArgs e)
{
  // Enabled only in LinescanWarp or Linescan2DWarp mode, with a Calibration present and the tool
  // not in use.
  chkLinescanDistanceToTarget.Enabled = (!SubjectInUse) && 
      (Calibration != null) &&
      ((Calibration.ComputationMode == CogCalibFixComputationModeConstants.LinescanWarp) ||
      (Calibration.ComputationMode == CogCalibFixComputationModeConstants.Linescan2DWarp));
}

private void chkLinescanDistanceToTarget_CheckedCriteriaChanged(object sender,CogChangedEventArgs e)
{
  // Having no Calibration unchecks the box.
  chkLinescanDistanceToTarget.Checked=(Calibration!=null)&&(Calibration.LinescanDistanceToTargetEnabled);
}

/// <summary>
/// Click fires only on user action, not when the criteria handler sets Checked, so refreshing from
/// the tool does not write the value back.
/// </summary>
private void chkLinescanDistanceToTarget_Click(object sender, EventArgs e)
{
    if (Calibration != null)
    {
        Calibration.LinescanDistanceToTargetEnabled = chkLinescanDistanceToTarget.Checked;
    }
}
#endregion

#region NumLinescanDistanceToTarget

private void InitializeNumLinescanDistanceToTarget()
{
    CogChangedEventHandler numLinescanDistanceToTarget_EnabledCriteriaChangedDelegate = new CogChangedEventHandler(numLinescanDistanceToTarget_EnabledCriteriaChanged);
    // Three paths are watched because the number box also needs the distance option switched on.
    // Its rule is the check-box rule plus LinescanDistanceToTargetEnabled.
    CreateGate("Calibration", "Calibration.ComputationMode", "Calibration.LinescanDistanceToTargetEnabled").Changed += numLinescanDistanceToTarget_EnabledCriteriaChangedDelegate;
    mSubjectInUseChangedDelegate += numLinescanDistanceToTarget_EnabledCriteriaChangedDelegate;

    CreateGate("Calibration.LinescanDistanceToTarget").Changed += new CogChangedEventHandler(numLinescanDistanceToTarget_ValueCriteriaChanged);
    numLinescanDistanceToTarget.ValueChanged += new EventHandler(numLinescanDistanceToTarget_ValueChanged);
}

private void numLinescanDistanceToTarget_EnabledCriteriaChanged(object sender, CogChangedEventArgs e)
{
    numLinescanDistanceToTarget.Enabled = (!SubjectInUse) &&
        (Calibration != null) &&
        ((Calibration.ComputationMode == CogCalibFixComputationModeConstants.LinescanWarp) ||
        (Calibration.ComputationMode == CogCalibFixComputationModeConstants.Linescan2DWarp)) &&
        Calibration.LinescanDistanceToTargetEnabled;
}

private void numLinescanDistanceToTarget_ValueCriteriaChanged(object sender, CogChangedEventArgs e)
{
    // With no Calibration, the box shows 0.0.
    numLinescanDistanceToTarget.Value = (Calibration == null) ? 0.0d : Calibration.LinescanDistanceToTarget;
}

private void numLinescanDistanceToTarget_ValueChanged(object sender, EventArgs e)
{
    if (Calibration != null)
    {
        // Writes the box value to the tool whenever a Calibration exists.
        Calibration.LinescanDistanceToTarget = numLinescanDistanceToTarget.Value;
    }
}
#endregion

#region btnGrabCalibrationImage

private void InitializeBtnGrabCalibrationImage()
{
  CogChangedEventHandler btnGrabCalibrationImageSubject_EnabledCriteriaChangedDelegate=new CogChangedEventHandler(btnGrabCalibrationImageSubject_EnabledCriteriaChanged);
  // The button needs both an input image and a Calibration, so its gate follows both paths.
  CreateGate("InputImage","Calibration").Changed += btnGrabCalibrationImageSubject_EnabledCriteriaChangedDelegate;
  mSubjectInUseChangedDelegate += btnGrabCalibrationImageSubject_EnabledCriteriaChangedDelegate;
  btnGrabCalibrationImage.Click+=new EventHandler(btnGrabCalibrationImage_Click);
}

private void btnGrabCalibrationImageSubject_EnabledCriteriaChanged(object sender,CogChangedEventArgs e)
{
  btnGrabCalibrationImage.Enabled=((!SubjectInUse)&&(InputImage!=null)&&(Calibration!=null));
}

/// <summary>
/// Copies the tool's current input image into Calibration.CalibrationImage. Any exception from that
/// assignment is shown in an error box with a localized title instead of propagating. The Enabled
/// rule above is what keeps InputImage and Calibration present when the button can be pressed.
/// </summary>
private void btnGrabCalibrationImage_Click(object sender,EventArgs e)
{
  try
  {
    // The using block restores the cursor as soon as the assignment returns or throws, before the
    // catch shows the message.
    using(new CogWaitCursor())
    {
      Calibration.CalibrationImage = InputImage;
    }
  }
  catch(Exception ex)
  {
    MessageBox.Show(ex.Message, LocalizeString("RkCalibNPointCalibrationError"),MessageBoxButtons.OK,MessageBoxIcon.Error);
  }
}

#endregion

#region CboFeatureFinder

/// <summary>
/// The order of these six items defines the index mapping used by both handlers: 0 Pep, 1
/// SearchRegion, 2 ExhaustiveMultiRegion, 3 Efficient, 4 EfficientMultiRegion, 5 GrabIndex.
/// </summary>
private void InitializeCboFeatureFinder()
{
  cboFeatureFinder.Items.Clear();
  cboFeatureFinder.Items.Add(LocalizeString("RkCalibChecker1180"));
  cboFeatureFinder.Items.Add(LocalizeString("RkCalibChecker1181"));
  cboFeatureFinder.Items.Add(LocalizeString("RkCalibCheckerExhaustiveMultiRegion"));
  cboFeatureFinder.Items.Add(LocalizeString("RkCalibCheckerEfficient"));
  cboFeatureFinder.Items.Add(LocalizeString("RkCalibCheckerEfficientMultiRegion"));
  cboFeatureFinder.Items.Add(LocalizeString("RkCalibChecker1182"));

  cboFeatureFinder.SelectedIndex=-1;

  CogChangedEventHandler cboFeatureFinder_EnabledCriteriaChangedDelegate=new CogChangedEventHandler(cboFeatureFinder_EnabledCriteriaChanged);
  // Enabled requires only that a Calibration exists and that the tool is not in use.
  CreateGate("Calibration").Changed += cboFeatureFinder_EnabledCriteriaChangedDelegate;
  mSubjectInUseChangedDelegate += cboFeatureFinder_EnabledCriteriaChangedDelegate;

  CreateGate("Calibration.FeatureFinder").Changed+=new CogChangedEventHandler(cboFeatureFinder_SelectedIndexCriteriaChanged);
  cboFeatureFinder.SelectedIndexChanged += new EventHandler(cboFeatureFinder_SelectedIndexChanged);
}

private void cboFeatureFinder_EnabledCriteriaChanged(object sender,CogChangedEventArgs e)
{
  cboFeatureFinder.Enabled=(!SubjectInUse)&&(Calibration!=null);
}

private void cboFeatureFinder_SelectedIndexCriteriaChanged(object sender,CogChangedEventArgs e)
{
    int nIndex = -1;
    if (Calibration != null)
    {
        // Any FeatureFinder value outside the six listed leaves the box with no selection.
        switch (Calibration.FeatureFinder)
        {
            case CogCalibCheckerboardFeatureFinderConstants.Pep:
                nIndex = 0;
                break;
            case CogCalibCheckerboardFeatureFinderConstants.SearchRegion:
                nIndex = 1;
                break;
            case CogCalibCheckerboardFeatureFinderConstants.ExhaustiveMultiRegion:
                nIndex = 2;
                break;
            case CogCalibCheckerboardFeatureFinderConstants.Efficient:
                nIndex = 3;
                break;
            case CogCalibCheckerboardFeatureFinderConstants.EfficientMultiRegion:
                nIndex = 4;
                break;
            case CogCalibCheckerboardFeatureFinderConstants.GrabIndex:
                nIndex = 5;
                break;
            default:
                nIndex = -1;
                break;
        }
    }
    cboFeatureFinder.SelectedIndex = nIndex;
}

private void cboFeatureFinder_SelectedIndexChanged(object sender,EventArgs e)
{
    if (Calibration != null)
    {
        int nIndex = cboFeatureFinder.SelectedIndex;
        // Indices outside 0 to 5, including −1 after the criteria handler cleared the selection,
        // leave the tool unchanged.
        if (nIndex < 0 || nIndex > 5)
        {
            return;
        }
        CogCalibCheckerboardFeatureFinderConstants eArgNewVal = CogCalibCheckerboardFeatureFinderConstants.SearchRegion;
        switch (nIndex)
        {
            case 0:
                eArgNewVal = CogCalibCheckerboardFeatureFinderConstants.Pep;
                break;
            case 1:
                eArgNewVal = CogCalibCheckerboardFeatureFinderConstants.SearchRegion;
                break;
            case 2:
                eArgNewVal = CogCalibCheckerboardFeatureFinderConstants.ExhaustiveMultiRegion;
                break;
            case 3:
                eArgNewVal = CogCalibCheckerboardFeatureFinderConstants.Efficient;
                break;
            case 4:
                eArgNewVal = CogCalibCheckerboardFeatureFinderConstants.EfficientMultiRegion;
                break;
            case 5:
                eArgNewVal = CogCalibCheckerboardFeatureFinderConstants.GrabIndex;
                break;
            default:
                eArgNewVal = CogCalibCheckerboardFeatureFinderConstants.SearchRegion;
                break;
        }
        Calibration.FeatureFinder = eArgNewVal;
    }
}
#endregion

#region CboFiducialMark

/// <summary>
/// The items are the enum names themselves, not localized text, in the order None, Pepper,
/// PatMaxDataMatrix, PatMaxGeometry, DataMatrix; that order is the index mapping in both handlers.
/// </summary>
private void InitializeCboFiducialMark()
{
  cboFiducialMark.Items.Clear();
  cboFiducialMark.Items.Add(CogCalibCheckerboardFiducialConstants.None.ToString());
  cboFiducialMark.Items.Add(CogCalibCheckerboardFiducialConstants.Pepper.ToString());
  cboFiducialMark.Items.Add(CogCalibCheckerboardFiducialConstants.PatMaxDataMatrix.ToString());
  cboFiducialMark.Items.Add(CogCalibCheckerboardFiducialConstants.PatMaxGeometry.ToString());
  cboFiducialMark.Items.Add(CogCalibCheckerboardFiducialConstants.DataMatrix.ToString());

  cboFiducialMark.SelectedIndex=-1;

  CogChangedEventHandler cboFiducialMark_EnabledCriteriaChangedDelegate=new CogChangedEventHandler(cboFiducialMark_EnabledCriteriaChanged);
  CreateGate("Calibration").Changed += cboFiducialMark_EnabledCriteriaChangedDelegate;
  mSubjectInUseChangedDelegate += cboFiducialMark_EnabledCriteriaChangedDelegate;

  // This is a second gate on FiducialMark; InitializeDataMatrixTimeout has its own, and each
  // drives its own handler.
  CreateGate("Calibration.FiducialMark").Changed+=new CogChangedEventHandler(cboFiducialMark_SelectedIndexCriteriaChanged);
  cboFiducialMark.SelectedIndexChanged += new EventHandler(cboFiducialMark_SelectedIndexChanged);
}

private void cboFiducialMark_EnabledCriteriaChanged(object sender,CogChangedEventArgs e)
{
  cboFiducialMark.Enabled=(!SubjectInUse)&&(Calibration!=null);
}

private void cboFiducialMark_SelectedIndexCriteriaChanged(object sender,CogChangedEventArgs e)
{
  // Example: a FiducialMark of PatMaxGeometry selects index 3, and any value not listed clears the
  // selection.
  int nSelectedIndex=-1;
  if(Calibration!=null)
  {
    switch(Calibration.FiducialMark)
    {
      case CogCalibCheckerboardFiducialConstants.None:
        nSelectedIndex=0;
        break;
      case CogCalibCheckerboardFiducialConstants.Pepper:
        nSelectedIndex=1;
        break;
      case CogCalibCheckerboardFiducialConstants.PatMaxDataMatrix:
        nSelectedIndex=2;
        break;
      case CogCalibCheckerboardFiducialConstants.PatMaxGeometry:
        nSelectedIndex=3;
        break;
      case CogCalibCheckerboardFiducialConstants.DataMatrix:
        nSelectedIndex=4;
        break;
      default:
        nSelectedIndex=-1;
        break;
    }
  }
  cboFiducialMark.SelectedIndex=nSelectedIndex;
}

private void cboFiducialMark_SelectedIndexChanged(object sender,EventArgs e)
{
  if(Calibration==null)
  {
    return ;
  }
  // Returns without writing when no tool is attached or the index lies outside 0 to 4, as after
  // the selection is cleared.
  int nSelectedIndex=cboFiducialMark.SelectedIndex;
  if((nSelectedIndex<0)||(nSelectedIndex>4))
  {
    return ;
  }
  CogCalibCheckerboardFiducialConstants eArgNewVal=CogCalibCheckerboardFiducialConstants.None;
  switch(nSelectedIndex)
  {
    case 0:
      eArgNewVal=CogCalibCheckerboardFiducialConstants.None;
      break;
    case 1:
      eArgNewVal=CogCalibCheckerboardFiducialConstants.Pepper;
      break;
    case 2:
      eArgNewVal=CogCalibCheckerboardFiducialConstants.PatMaxDataMatrix;
      break;
    case 3:
      eArgNewVal=CogCalibCheckerboardFiducialConstants.PatMaxGeometry;
      break;
    case 4:
      eArgNewVal=CogCalibCheckerboardFiducialConstants.DataMatrix;
      break;
    default:
      eArgNewVal=CogCalibCheckerboardFiducialConstants.Pepper;
      break;
  }
  Calibration.FiducialMark=eArgNewVal;
}
#endregion

#region BtnComputeCalibration

private void InitializeBtnComputeCalibration()
{
  CogChangedEventHandler btnComputeCalibrationSubject_EnabledCriteriaChangedDelegate=new CogChangedEventHandler(btnComputeCalibrationSubject_EnabledCriteriaChanged);
  // One gate on CalibrationImage drives all three buttons, and one Click handler serves them, so
  // the buttons on the Calibrate, Origin and Warping tabs behave identically.
  CreateGate("Calibration.CalibrationImage").Changed += btnComputeCalibrationSubject_EnabledCriteriaChangedDelegate;
  mSubjectInUseChangedDelegate += btnComputeCalibrationSubject_EnabledCriteriaChangedDelegate;

  btnComputeCalibration.Click+=new EventHandler(btnComputeCalibration_Click);
  btnComputeCalibration1.Click+=new EventHandler(btnComputeCalibration_Click);
  btnComputeCalibration2.Click+=new EventHandler(btnComputeCalibration_Click);
}

private void btnComputeCalibrationSubject_EnabledCriteriaChanged(object sender,CogChangedEventArgs e)
{
  // A calibration image is required. For example, once Grab Calibration Image stores the input
  // image and the gate reports it, the buttons enable if the tool is idle.
  bool bEnabled=((!SubjectInUse)&&(Calibration!=null)&&(Calibration.CalibrationImage!=null));
  btnComputeCalibration.Enabled=bEnabled;
  btnComputeCalibration1.Enabled=bEnabled;
  btnComputeCalibration2.Enabled=bEnabled;
}

/// <summary>
/// Calls Calibrate; a failure is shown with the localized error title, without the icon that the
/// grab handler passes.
/// </summary>
private void btnComputeCalibration_Click(object sender,EventArgs e)
{
  AssertSafe();

  if(Calibration!=null)
  {
    // The try sits inside the using block, so the error box appears while the wait cursor is still
    // active.
    using(CogWaitCursor cursor=new CogWaitCursor())
    {
      try
      {
        Calibration.Calibrate();
      }
      catch(Exception ex)
      {
        MessageBox.Show(ex.Message, LocalizeString("RkCalibNPointCalibrationError"));
      }
    }
  }
}
#endregion BtnComputeCalibration

#region InfoCalibrationInfo

private void InitializeInfoCalibrationInfo()
{
  // The info text refreshes whenever the Calibrated flag changes.
  CreateGate("Calibration.Calibrated").Changed+=new CogChangedEventHandler(infoCalibrationInfo_CalibratedChanged);
}

private void infoCalibrationInfo_CalibratedChanged(object sender,CogChangedEventArgs e)
{
  AssertSafe();

  string strText="";
  if(Calibration!=null)
  {
    // Flattens the tool's info strings into one multi-line text; with no Calibration the box is
    // emptied.
    strText=ConsolidateStringCollection(Calibration.GetInfoStrings());
  }
  infoCalibrationInfo.Text=strText;
}

/// <summary>A method to take a <see cref="CogStringCollection"/> and copy all of the strings
/// from the collection into a single multi-lined string</summary>
/// <param name="cogStringCollection">
/// The <see cref="CogStringCollection"/> to be flattened.
/// </param>
/// <returns>A String containing all strings in the collection, separated by
/// newline characters ("\r\n")</returns>
private static string ConsolidateStringCollection(CogStringCollection cogStringCollection)
{
  // Example: the strings a, b and c give a, NewLine, b, NewLine, c, with two separators; a single
  // string is returned unchanged and an empty collection gives an empty string. The collection
  // must not be null, because Count is read first.
  if(cogStringCollection.Count>0)
  {
    string strRV=cogStringCollection[0];
    for(int i=1;i<cogStringCollection.Count;i++)
    {
      strRV=strRV+Environment.NewLine+cogStringCollection[i];
    }
    return strRV;
  }
  else
  {
    return "";
  }
}
#endregion

#region LblControlState

private void InitializeLblControlState()
{
  // Watches the same Calibrated path as the info box, but through its own gate.
  CreateGate("Calibration.Calibrated").Changed += new CogChangedEventHandler(controlStateSubject_CalibratedChanged);
}

private void controlStateSubject_CalibratedChanged(object sender, CogChangedEventArgs e)
{
  AssertSafe();

  // With no tool, only the color is reset; the label keeps whatever text it already had.
  if(Subject==null)
  {
    lblControlState.ForeColor=System.Drawing.Color.Black;
  }
  else
  {
    // Having no Calibration and being uncalibrated show the same red text; only a calibrated tool
    // turns the label dark green.
    if(Calibration==null)
    {
      lblControlState.Text=LocalizeString("RkCalibNPoint1084");
      lblControlState.ForeColor=System.Drawing.Color.Red;
    }
    else
    {
      if(Calibration.Calibrated)
      {
        lblControlState.Text=LocalizeString("RkCalibNPoint1083");
        lblControlState.ForeColor=System.Drawing.Color.DarkGreen;
      }
      else
      {
        lblControlState.Text=LocalizeString("RkCalibNPoint1084");
        lblControlState.ForeColor=System.Drawing.Color.Red;
      }
    }
  }
}
#endregion

#region BtnOriginRotation

private void InitializeBtnOriginRotation()
{
  // Links the button to numOriginRotation; btnWarpRotation is linked the same way to
  // numWarpRotation.
  btnOriginRotation.NumericControl=numOriginRotation;
}
#endregion

#region CboOriginSpace

private void InitializeCboOriginSpace()
{
  // The Tag holds a map from each adjustment-space value to its localized name, with two entries.
  // The combo box is bound to CalibratedOriginSpace by its property path, and nothing in this
  // class reads the Tag back.
  Hashtable hashtable=new Hashtable();
  hashtable[CogCalibCheckerboardAdjustmentSpaceConstants.CalibratedSpace]=LocalizeString("RkCalibNPoint1075");
  hashtable[CogCalibCheckerboardAdjustmentSpaceConstants.RootSpace]=LocalizeString("RkCalibNPoint1081");
  cboOriginSpace.Tag=hashtable;
}
#endregion

#region CboOriginRotationSpace

private void InitializeCboOriginRotationSpace()
{
  // Same two entries and keys as the origin-space map, but built as a separate Hashtable so each
  // combo box owns its own.
  Hashtable hashtable=new Hashtable();
  hashtable[CogCalibCheckerboardAdjustmentSpaceConstants.CalibratedSpace]=LocalizeString("RkCalibNPoint1075");
  hashtable[CogCalibCheckerboardAdjustmentSpaceConstants.RootSpace]=LocalizeString("RkCalibNPoint1081");
  cboOriginRotationSpace.Tag=hashtable;
}
#endregion

#region PnlWarping

private void InitializePnlWarping()
{
  // Only ComputationMode is watched, not SubjectInUse, so the panel's Enabled state reflects the
  // mode alone.
  CreateGate("Calibration.ComputationMode").Changed += new CogChangedEventHandler(pnlWarpingSubject_ComputationModeChanged);
}

private void pnlWarpingSubject_ComputationModeChanged(object sender, CogChangedEventArgs e)
{
  // Warping settings apply to every mode except Linear; with no Calibration, the panel is
  // disabled.
  pnlWarping.Enabled=(Calibration!=null) ? (Calibration.ComputationMode!=CogCalibFixComputationModeConstants.Linear) : false;
}
#endregion

#region ChkWarpDestinationRectangleEnabled

private void InitializeChkWarpDestinationRectangleEnabled()
{
  // The check box's bound value is the destination rectangle, which is either a rectangle or null;
  // the converter turns it into a check state and back.
  mPropertyProvider.SetControlValueConverter(chkWarpDestinationRectangleEnabled, new CogWarpDestinationRectangleToBoolConverter());
}

/// <summary>
/// Converts between the warp destination rectangle (the raw side) and a bool check state (the
/// control side).
/// </summary>
private class CogWarpDestinationRectangleToBoolConverter : ICogControlValueConverter
{
  #region ICogControlValueConverter members

  public object Convert(object rawValue)
  {
    // Any non-null rectangle reads as checked, and null reads as unchecked.
    int nRV=(rawValue==null)?0:1;
    return nRV!=0;
  }

  public object ConvertBack(object cookedValue)
  {
    object objRV=null;
    // Checking creates a fresh interactive rectangle with every graphic DOF bit set, since ~0 has
    // all bits on. Unchecking, or any value other than true, yields null. Because of this,
    // re-checking never brings back an earlier rectangle's geometry.
    if(object.Equals(cookedValue,true))
    {
      CogRectangle rightAngleRectangle=new CogRectangle();
      rightAngleRectangle.Interactive=true;
      rightAngleRectangle.GraphicDOFEnableBase=(CogGraphicDOFConstants)(~0);
      objRV=rightAngleRectangle;
    }
    return objRV;
  }

  public Type UnadaptedType
  {
    get
    {
      return typeof(CogRectangle);
    }
  }

  public Type AdaptedType
  {
    get
    {
      return typeof(bool);
    }
  }
  #endregion
}
#endregion

#region RectWarpDestinationRectangle

private void InitializeRectWarpDestinationRectangle()
{
  // The embedded rectangle editor is pointed at the same destination-rectangle path that the check
  // box toggles, so it edits the rectangle the check box creates.
  RegisterComponent(rectWarpDestinationRectangle,false,false);
  RegisterSubcontrolPath(rectWarpDestinationRectangle,"Calibration.OwnedWarpParams.WarpDestinationRectangle");
}
#endregion

#region BtnWarpRotation

private void InitializeBtnWarpRotation()
{
  btnWarpRotation.NumericControl=numWarpRotation;
}
#endregion

#region CboSpaceToOutput

private void InitializeCboSpaceToOutput()
{
  // Display names for the two output spaces. The calibrated-space entry shares its key with the
  // origin maps, while root space uses a key of its own.
  Hashtable hashtable=new Hashtable();
  hashtable[CogCalibSpaceToOutputConstants.RootSpace]=LocalizeString("RkCalibNPoint1074");
  hashtable[CogCalibSpaceToOutputConstants.CalibratedSpace]=LocalizeString("RkCalibNPoint1075");
  cboSpaceToOutput.Tag=hashtable;
}
#endregion

#region GrpUnfilledPixels

private void InitializeGrpUnfilledPixels()
{
  // Like the warping panel, this group is disabled in Linear mode or with no Calibration,
  // independent of SubjectInUse.
  CreateGate("Calibration.ComputationMode").Changed += new CogChangedEventHandler(grpUnfilledPixelsSubject_ComputationModeChanged);
}

private void grpUnfilledPixelsSubject_ComputationModeChanged(object sender, CogChangedEventArgs e)
{
  grpUnfilledPixels.Enabled=(Calibration!=null) ? (Calibration.ComputationMode!=CogCalibFixComputationModeConstants.Linear) : false;
}
#endregion

#region UnfilledPelValueControls

private void InitializeUnfilledPelValueControls()
{
  CreateGate("RunParams.UnfilledPelValueEnabled").Changed += new CogChangedEventHandler(UnfilledPelValueControlsSubject_UnfilledPelValueEnabledChanged);
}

private void UnfilledPelValueControlsSubject_UnfilledPelValueEnabledChanged(object sender, CogChangedEventArgs e)
{
  // Unfilled-pixel values apply only when UnfilledPelValueEnabled is set; having no RunParams
  // counts as off.
  bool bEnabled=(RunParams!=null) ? RunParams.UnfilledPelValueEnabled : false;
  lblUnfilledGreyPelValue.Enabled=bEnabled;
  // The number boxes are bound through mPropertyProvider, so they are disabled by its
  // force-disabled flag, while the plain labels set Enabled directly.
  mPropertyProvider.SetForceDisabled(numUnfilledGreyPelValue,!bEnabled);
  lblUnfilledColorPelValue.Enabled=bEnabled;
  lblUnfilledPlane0PelValue.Enabled=bEnabled;
  mPropertyProvider.SetForceDisabled(numUnfilledPlane0PelValue,!bEnabled);
  lblUnfilledPlane1PelValue.Enabled=bEnabled;
  mPropertyProvider.SetForceDisabled(numUnfilledPlane1PelValue,!bEnabled);
  lblUnfilledPlane2PelValue.Enabled=bEnabled;
  mPropertyProvider.SetForceDisabled(numUnfilledPlane2PelValue,!bEnabled);
}
#endregion

#region ChkCalibrationDestinationRectangle

private void InitializeChkCalibrationDestinationRectangle()
{
  CreateGate("Calibration.ComputationMode").Changed += new CogChangedEventHandler(chkCalibrationDestinationRectangleSubject_ComputationModeChanged);
}

private void chkCalibrationDestinationRectangleSubject_ComputationModeChanged(object sender, CogChangedEventArgs e)
{
  // Force-disabled in Linear mode or with no Calibration; the image-mask and diagnostic-mask check
  // boxes below follow the same rule.
  mPropertyProvider.SetForceDisabled(chkCalibrationDestinationRectangle,(Calibration!=null) ? Calibration.ComputationMode==CogCalibFixComputationModeConstants.Linear : true);
}
#endregion

#region ChkCalibrationImageMask

private void InitializeChkCalibrationImageMask()
{
  CreateGate("Calibration.ComputationMode").Changed += new CogChangedEventHandler(chkCalibrationImageMaskSubject_ComputationModeChanged);
}

private void chkCalibrationImageMaskSubject_ComputationModeChanged(object sender, CogChangedEventArgs e)
{
  mPropertyProvider.SetForceDisabled(chkCalibrationImageMask,(Calibration!=null) ? Calibration.ComputationMode==CogCalibFixComputationModeConstants.Linear : true);
}
#endregion

#region ChkLastRunDiagImageMask

private void InitializeChkLastRunDiagImageMask()
{
  CreateGate("Calibration.ComputationMode").Changed += new CogChangedEventHandler(chkLastRunDiagImageMaskSubject_ComputationModeChanged);
}

private void chkLastRunDiagImageMaskSubject_ComputationModeChanged(object sender, CogChangedEventArgs e)
{
  // The last-run mask in the diagnostics group applies the same Linear-or-no-Calibration rule.
  mPropertyProvider.SetForceDisabled(chkLastRunDiagImageMask,(Calibration!=null) ? Calibration.ComputationMode==CogCalibFixComputationModeConstants.Linear : true);
}
#endregion

#region CustPointResults

private void InitializeCustPointResults()
{
  // Registered with the default arguments, unlike the rectangle editor and the floating control,
  // which pass false, false.
  RegisterComponent(custPointResults);
  RegisterSubcontrolPath(custPointResults,"Calibration");

  // Each binding adapts one graphic collection of the current record into an ID selector and links
  // it to the point-results selector. Two paths read from the calibration image and two from the
  // undistorted calibration image, covering raw calibrated points and uncalibrated points in each.
  mRawCalibratedPointsSelectorBinding=new CogSelectorBinding(new CogGraphicCollectionToIDSelectorAdapter(this,"Current.CalibrationImage.RawCalibratedPoints"),custPointResults.ResultSelector);
  mUncalibratedPointsSelectorBinding=new CogSelectorBinding(new CogGraphicCollectionToIDSelectorAdapter(this,"Current.CalibrationImage.UncalibratedPoints"),custPointResults.ResultSelector);
  mUndistortedImageRawCalibratedPointsSelectorBinding=new CogSelectorBinding(new CogGraphicCollectionToIDSelectorAdapter(this,"Current.UndistortedCalibrationImage.RawCalibratedPoints"),custPointResults.ResultSelector);
  mUndistortedImageUncalibratedPointsSelectorBinding=new CogSelectorBinding(new CogGraphicCollectionToIDSelectorAdapter(this,"Current.UndistortedCalibrationImage.UncalibratedPoints"),custPointResults.ResultSelector);
}
#endregion

#region CustTransformResults

private void InitializeCustTransformResults()
{
  // Registered like the point results and given the Calibration path, but without selector
  // bindings.
  RegisterComponent(custTransformResults);
  RegisterSubcontrolPath(custTransformResults,"Calibration");
}
#endregion

#region Component Management
/// <summary>
/// Add a <see cref="CogGate"/> to the component list. Any properties that
/// are required during design time, or need to have their events
/// handled in the control should have <see cref="CogGate">CogGates</see>.
/// </summary>
private ICogGate CreateGate(params string[] path)
{
  // Builds a gate on the Subject present at call time, usually none during construction, and
  // records it so that InitializeFromSubject can retarget it and Dispose can release it. Several
  // paths passed together go into one gate.
  AssertSafe();

  ICogGate result=new CogGate(this,Subject,path);
  mGates.Add(result);
  return result;
}
#endregion Component Management
#endregion
#region Helpers

protected override void Dispose(bool disposing)
{
  // Gates and components are released only on explicit disposal; the finalizer path goes straight
  // to the base class.
  if(disposing)
  {
    foreach(ICogGate cogGate in mGates)
    {
      cogGate.Dispose();
    }
    if(components!=null)
    {
      components.Dispose();
    }
  }
  base.Dispose(disposing);
}

/// <summary>
/// InitializeComponent never assigns this container, so the null check in Dispose is what keeps
/// disposal from throwing.
/// </summary>
private IContainer components;
/// <summary>
/// Child control fields, all assigned in InitializeComponent before any handler can run.
/// </summary>
private CheckBox chkCalibrationImageMask=null;
private CheckBox chkCalibrationDestinationRectangle=null;
private CheckBox chkCalibrationCalibratedAxes=null;
private CheckBox chkCalibrationRawCalibratedPoints=null;
private CheckBox chkCalibrationRawCalibratedAxes=null;
private CheckBox chkCalibrationUncalibratedPoints=null;
private CheckBox chkCalibrationUncalibratedAxes=null;
private GroupBox grpCalibrationGraphics=null;
private Label lblShowInputImg=null;
private RadioButton radShowInputImage2=null;
private RadioButton radShowInputImage1=null;
private RadioButton radShowInputImage=null;
private CheckBox chkLastRunDiagImageMask=null;
private CheckBox chkLastRunDiagUncalibratedAxes=null;
private CheckBox chkLastRunDiagCalibratedAxes=null;
private GroupBox grpLastRunGraphics=null;
private CheckBox chkCurrentCalibratedAxes=null;
private CheckBox chkCurrentUncalibratedAxes=null;
private GroupBox grpInputGraphics=null;
private Label lblSpaceName=null;
private Label lblUnfilledColorPelValue=null;
private CogNumericUpDown numUnfilledPlane2PelValue=null;
private Label lblUnfilledPlane2PelValue=null;
private CogNumericUpDown numUnfilledPlane1PelValue=null;
private Label lblUnfilledPlane1PelValue=null;
private CogNumericUpDown numUnfilledPlane0PelValue=null;
private Label lblUnfilledPlane0PelValue=null;
private CogNumericUpDown numUnfilledGreyPelValue=null;
private Label lblUnfilledGreyPelValue=null;
private CheckBox chkUnfilledPelValueEnabled=null;
private GroupBox grpUnfilledPixels=null;
private ComboBox cboSpaceToOutput=null;
private Label lblSpaceToOutput=null;
private TextBox txtSpaceName=null;
private CogNumericUpDown numWarpMaxError=null;
private Label lblWarpMaxError=null;
private CheckBox chkWarpDestinationRectangleEnabled=null;
private GroupBox grpWarpDestinationRectangle=null;
private Label lblWarpRotation=null;
private Label lblWarpScale=null;
private CogNumericUpDown numWarpScale=null;
private CogNumericUpDown numWarpRotation=null;
private CogDegRadButton btnWarpRotation=null;
private GroupBox grpWarpImageProcessing=null;
private Label lblOriginX=null;
private Label lblOriginY=null;
private Label lblOriginRotation=null;
private CogNumericUpDown numOriginX=null;
private CogNumericUpDown numOriginY=null;
private CheckBox chkOriginSwapHandedness=null;
private CogNumericUpDown numOriginRotation=null;
private CogDegRadButton btnOriginRotation=null;
private ComboBox cboOriginSpace=null;
private Label lblOriginSpace=null;
private ComboBox cboOriginRotationSpace=null;
private Label lblOriginRotationSpace=null;
private GroupBox grpCalibrationOrigin=null;
private ComboBox cboFeatureFinder=null;
private Label lblFeatureFinder=null;
private CogNumericUpDown numPhysicalTileSizeX=null;
private Label lblPhysicalTileSizeX=null;
private CogNumericUpDown numPhysicalTileSizeY=null;
private Label lblPhysicalTileSizeY=null;
private Button btnGrabCalibrationImage=null;
private GroupBox grpCalibrationPlate=null;
private ComboBox cboCalibrationDOFs=null;
private Label lblCalibrationDOFs=null;
private GroupBox grpCalibrationMode=null;
private TabPage tpgOrigin;
private TabPage tpgWarping;
private TabPage tpgRunParams;
private TabPage tpgGraphics;
private TabPage tpgPointResults;
private TabPage tpgTransformResults;
private Panel pnlCalibrationInfo;
private CogInfoBox infoCalibrationInfo;
private Label lblCalibrationInfo;
private Button btnComputeCalibration;
private Button btnComputeCalibration1;
private Button btnComputeCalibration2;
private CogRectangleEditV2 rectWarpDestinationRectangle;
private Panel pnlWarping;
private CogCalibCheckerboardPointResultsEditV2 custPointResults;
private CogCalibCheckerboardTransformResultsEditV2 custTransformResults;
private CheckBox chkLinescanDistanceToTarget;
private CogNumericUpDown numLinescanDistanceToTarget;
private Panel pnlCalibrationModeLinear;
private Panel pnlCalibrationModeLinescan;
private ComboBox cboCalibrationMode;
private ComboBox cboFiducialMark;
private Label lblFiducialMark;
private CogNumericUpDown numDataMatrixTimeout;
private CheckBox ckDataMatrixTimeoutEnabled;
private Label lblDataMatrixTimeoutUnits;
#endregion Helpers
}
}
