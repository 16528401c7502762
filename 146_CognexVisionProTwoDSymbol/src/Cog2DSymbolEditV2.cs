/*
 * A tabbed editor for a Cog2DSymbolTool, built on the VisionPro tool edit base control, that binds
 * each child control to a property path on the tool. The constructor builds and localizes the UI,
 * registers the pattern, train result, result, region and nominal grid editors, and creates two
 * gates that watch groups of subject properties. InitializeFromSubject, SubjectValuesChanged and
 * the gate handlers all call the same Refresh methods, which push the current input and train
 * images, symbology-dependent visibility and a status message into the controls. The gates only
 * get their subject in InitializeFromSubject, so no gate event fires before a subject is set. The
 * pattern editor's grab and load buttons replace the pattern's train image or the whole pattern.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.TwoDSymbol;
using Cognex.VisionPro.TwoDSymbol.Implementation.Resources;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.TwoDSymbol
{
//===============================================================================================
/// <summary>
/// ~ToolEditControlBrowsigatorHeader(Cognex.VisionPro.TwoDSymbol.Cog2DSymbolTool)
/// </summary>
//===============================================================================================
[ToolboxItem (true)]
[ToolboxBitmap(typeof (Cog2DSymbolEditV2))]
[Obsolete("Please use CogIDEditV2 instead.")]
public class Cog2DSymbolEditV2 :
  Cognex.VisionPro.CogToolEditControlBaseV2
{
  /// <summary>
  /// Designer component container; Dispose releases it only when it is non-null.
  /// </summary>
  private System.ComponentModel.IContainer components;
  private System.Windows.Forms.Label lblGraphicsTabWarning;
  /// <summary>
  /// Bound to bit 2 of LastRunRecordEnable; chkShowLocatedCenter uses bit 4 of the same property.
  /// </summary>
  private System.Windows.Forms.CheckBox chkShowResultGrid;
  private System.Windows.Forms.CheckBox chkShowLocatedCenter;
  private System.Windows.Forms.GroupBox grpGraphicResults;
  private System.Windows.Forms.Label lblShowInputImage;
  private System.Windows.Forms.CheckBox chkShowCenterOnTransformedTrainRegionImage;
  /// <summary>
  /// The diagnostic check boxes from here down each toggle a different single bit of
  /// LastRunRecordDiagEnable, set through the property provider's mask in InitializeComponent.
  /// </summary>
  private System.Windows.Forms.CheckBox chkShowGridOnTransformedTrainRegionImage;
  private System.Windows.Forms.CheckBox chkShowCenterOnTransformedSearchRegionImage;
  private System.Windows.Forms.CheckBox chkShowGridOnTransformedSearchRegionImage;
  private System.Windows.Forms.CheckBox chkShowTrainedLocatedCenter;
  private System.Windows.Forms.CheckBox chkShowTrainRegion;
  private System.Windows.Forms.CheckBox chkShowTrainedNominalGrid;
  private System.Windows.Forms.CheckBox chkShowLastRunTrainImage;
  private System.Windows.Forms.CheckBox chkShowTransformedTrainRegionImage;
  /// <summary>
  /// The three input-image radio buttons edit bits 1 and 4 of LastRunRecordDiagEnable: this one
  /// clears 5, which is 1 | 4, so it turns off whatever either of the other two turned on.
  /// </summary>
  private System.Windows.Forms.RadioButton radShowInputImage2;
  /// <summary>
  /// Sets bit 1 and clears bit 4; radShowInputImage does the reverse, so at most one of the two
  /// bits is left set.
  /// </summary>
  private System.Windows.Forms.RadioButton radShowInputImage1;
  private System.Windows.Forms.RadioButton radShowInputImage;
  private System.Windows.Forms.CheckBox chkShowSearchRegion;
  private System.Windows.Forms.CheckBox chkShowTransformedSearchRegionImage;
  private System.Windows.Forms.GroupBox grpDiagnostics;
  /// <summary>
  /// The three train-feature check boxes toggle bits 64, 128 and 256 of CurrentRecordEnable. Bit
  /// 256 here is a separate property from bit 256 of LastRunRecordDiagEnable used by
  /// chkShowSearchRegion.
  /// </summary>
  private System.Windows.Forms.CheckBox chkshowNominalGridOnCurrentTrainImage;
  private System.Windows.Forms.CheckBox chkshowTrainedCenterOnCurrentTrainImage;
  private System.Windows.Forms.CheckBox chkshowTrainedResultGridOnCurrentTrainImage;
  private System.Windows.Forms.GroupBox grpGraphicsTrainFeatures;
  private System.Windows.Forms.CheckBox chkRunTimeout;
  private System.Windows.Forms.Label lblRightRunTimeout;
  private System.Windows.Forms.CheckBox chkTrainBeforeEachRun;
  private System.Windows.Forms.GroupBox grpRunParams;
  /// <summary>
  /// Bound to RunParams.SearchRegionMode; LocalizeStrings stores its value-to-caption map in Tag.
  /// </summary>
  private System.Windows.Forms.ComboBox cboSearchRegionMode;
  private System.Windows.Forms.Label lblTopSearchRegionMode;
  private System.Windows.Forms.GroupBox grpSearchRegion;
  /// <summary>
  /// Bound to RunParams.PerspectiveMode; disabled while the subject is in use.
  /// </summary>
  private System.Windows.Forms.ComboBox cboPerspectiveMode;
  private System.Windows.Forms.Label lblTopPerspectiveMode;
  /// <summary>
  /// Bound to RunParams.NonConformantModulesMode; RefreshRunParamsTab hides it and its label unless
  /// the symbology is DataMatrix.
  /// </summary>
  private System.Windows.Forms.ComboBox cboNonConformantModulesMode;
  private System.Windows.Forms.Label lblTopNonConformantModulesMode;
  private System.Windows.Forms.GroupBox grpRunParamsAdvancedOptions;
  private System.Windows.Forms.Label lblNominalGridHelper;
  /// <summary>
  /// Bound to Pattern.TrainRegionMode, offering the same two region modes as the search region
  /// combo.
  /// </summary>
  private System.Windows.Forms.ComboBox cboTrainRegionMode;
  private System.Windows.Forms.Label lblTopTrainRegionMode;
  private System.Windows.Forms.GroupBox grpTrainRegion;
  private System.Windows.Forms.GroupBox grpNominalGrid;
  private System.Windows.Forms.TabPage tpgTrainRegion;
  private System.Windows.Forms.TabPage tpgTrainResults;
  private System.Windows.Forms.TabPage tpgRunParamsRegion;
  private System.Windows.Forms.TabPage tpgGraphics;
  private System.Windows.Forms.TabPage tpgResults;
  /// <summary>
  /// Pattern editor on the Train Params tab; it raises the grab-train-image and load-pattern events
  /// handled at the end of this class.
  /// </summary>
  private Cog2DSymbolPatternEditV2 cog2DSymbolPatternEditV21;
  /// <summary>
  /// Shows a reference grid picture chosen by RefreshTrainRegionTab from the pattern's symbology.
  /// </summary>
  private System.Windows.Forms.PictureBox pictureBox1;
  /// <summary>
  /// Edits Pattern.NominalGrid drawn over the pattern's train image.
  /// </summary>
  private Cognex.VisionPro.CogRectangleAffineEditV2 shpRectangleAffineNom;
  /// <summary>
  /// Edits Pattern.TrainRegion over the train image, not the input image.
  /// </summary>
  private Cognex.VisionPro.CogToolRegionEditV2 ctrlTrainRegion;
  /// <summary>
  /// Train result editor whose Mode is kept equal to Pattern.Symbology.
  /// </summary>
  private Cog2DSymbolTrainResultEditV2 cog2DSymbolTrainResultEditV21;
  private Cog2DSymbolResultEditV2 cog2DSymbolResultEditV21;
  /// <summary>
  /// Bound to RunParams.Timeout with a minimum of 0; chkRunTimeout edits RunParams.TimeoutEnabled.
  /// </summary>
  private Cognex.VisionPro.Implementation.CogNumericUpDown numRunTimeout;
  /// <summary>
  /// Edits SearchRegion over the tool's current input image.
  /// </summary>
  private Cognex.VisionPro.CogToolRegionEditV2 ctrlSearchRegion;
  /// <summary>
  /// Watches Pattern.TrainRegion, Pattern.TrainImage and Pattern.Symbology so one burst of changes
  /// leads to one refresh of the region, train result and run params views.
  /// </summary>
  private CogGate mPatternGate;
  /// <summary>
  /// Watches RunParams, Pattern.TrainImage and Pattern.Trained, the values the status label depends
  /// on.
  /// </summary>
  private CogGate mControlStateGate;

  public Cog2DSymbolEditV2 ()
  {
    // This call is required by the Windows Form Designer.
    InitializeComponent();
    // Runs after InitializeComponent because it overwrites the designer text and tooltips of
    // controls that must already exist.
    LocalizeStrings();

    // Don't display the graphics pane toolbar button for this edit control
    this.tbrButtons.Buttons.Remove (this.tbbFloatingResults);
    
    // Initialize the provider for this control
    this.RegisterComponent (this.cog2DSymbolPatternEditV21 as ICogMultithreadedComponent);
    // Pairs the pattern editor with the "Pattern" path; the train result editor below uses
    // "Pattern.TrainResult" and the result editor "Result".
    this.RegisterSubcontrolPath (this.cog2DSymbolPatternEditV21, "Pattern");

    this.RegisterComponent (this.cog2DSymbolTrainResultEditV21 as ICogMultithreadedComponent);
    this.RegisterSubcontrolPath (this.cog2DSymbolTrainResultEditV21, "Pattern.TrainResult");

    this.RegisterComponent (this.cog2DSymbolResultEditV21 as ICogMultithreadedComponent);
    this.RegisterSubcontrolPath (this.cog2DSymbolResultEditV21, "Result");

    // The train region editor and the nominal grid editor are registered with two false arguments,
    // while the search region editor uses the single-argument overload.
    this.RegisterComponent (this.ctrlTrainRegion, false, false);
    this.RegisterComponent (this.ctrlSearchRegion);
    this.RegisterComponent (this.shpRectangleAffineNom, false, false);
    this.RegisterSubcontrolPath (this.shpRectangleAffineNom, "Pattern.NominalGrid");

    // gates in case multiple properties change at once
    mPatternGate = new CogGate (this, null, "Pattern.TrainRegion", "Pattern.TrainImage", "Pattern.Symbology");
    // Both gates are created with no subject; InitializeFromSubject assigns it.
    mPatternGate.Changed += new CogChangedEventHandler(mPatternGate_Changed);

    mControlStateGate = new CogGate(this, null, "RunParams", "Pattern.TrainImage", "Pattern.Trained");
    mControlStateGate.Changed += new CogChangedEventHandler(mControlStateGate_Changed);

    // The pattern editor only raises these events; the grab and load work is done by the handlers
    // below.
    this.cog2DSymbolPatternEditV21.GrabTrainImageButtonClicked += new System.EventHandler(this.cog2DSymbolPatternEditV21_GrabTrainImageButtonClicked);
    this.cog2DSymbolPatternEditV21.LoadPatternButtonClicked += new System.EventHandler(this.cog2DSymbolPatternEditV21_LoadPatternButtonClicked);
  }

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    // Gates and designer components are released only on an explicit Dispose, not from a
    // finalizer.
    if (disposing)
    {
      mPatternGate.Dispose();
      mControlStateGate.Dispose();
      if (components != null)
      {
        components.Dispose();
      }
    }
    // Called in both paths so the base control always cleans up its own state.
    base.Dispose(disposing);
  }

  #region Component Designer generated code
  /// <summary>
  /// Required method for Designer support - do not modify 
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cog2DSymbolEditV2));
    this.tpgTrainRegion = new System.Windows.Forms.TabPage();
    this.pictureBox1 = new System.Windows.Forms.PictureBox();
    this.lblNominalGridHelper = new System.Windows.Forms.Label();
    this.grpTrainRegion = new System.Windows.Forms.GroupBox();
    this.ctrlTrainRegion = new Cognex.VisionPro.CogToolRegionEditV2();
    this.lblTopTrainRegionMode = new System.Windows.Forms.Label();
    this.cboTrainRegionMode = new System.Windows.Forms.ComboBox();
    this.grpNominalGrid = new System.Windows.Forms.GroupBox();
    this.shpRectangleAffineNom = new Cognex.VisionPro.CogRectangleAffineEditV2();
    this.tpgTrainResults = new System.Windows.Forms.TabPage();
    this.cog2DSymbolTrainResultEditV21 = new Cog2DSymbolTrainResultEditV2();
    this.tpgRunParamsRegion = new System.Windows.Forms.TabPage();
    this.grpRunParams = new System.Windows.Forms.GroupBox();
    this.numRunTimeout = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.chkRunTimeout = new System.Windows.Forms.CheckBox();
    this.lblRightRunTimeout = new System.Windows.Forms.Label();
    this.chkTrainBeforeEachRun = new System.Windows.Forms.CheckBox();
    this.grpSearchRegion = new System.Windows.Forms.GroupBox();
    this.ctrlSearchRegion = new Cognex.VisionPro.CogToolRegionEditV2();
    this.lblTopSearchRegionMode = new System.Windows.Forms.Label();
    this.cboSearchRegionMode = new System.Windows.Forms.ComboBox();
    this.grpRunParamsAdvancedOptions = new System.Windows.Forms.GroupBox();
    this.lblTopPerspectiveMode = new System.Windows.Forms.Label();
    this.cboPerspectiveMode = new System.Windows.Forms.ComboBox();
    this.lblTopNonConformantModulesMode = new System.Windows.Forms.Label();
    this.cboNonConformantModulesMode = new System.Windows.Forms.ComboBox();
    this.tpgGraphics = new System.Windows.Forms.TabPage();
    this.lblGraphicsTabWarning = new System.Windows.Forms.Label();
    this.grpGraphicResults = new System.Windows.Forms.GroupBox();
    this.chkShowResultGrid = new System.Windows.Forms.CheckBox();
    this.chkShowLocatedCenter = new System.Windows.Forms.CheckBox();
    this.grpDiagnostics = new System.Windows.Forms.GroupBox();
    this.lblShowInputImage = new System.Windows.Forms.Label();
    this.chkShowCenterOnTransformedTrainRegionImage = new System.Windows.Forms.CheckBox();
    this.chkShowGridOnTransformedTrainRegionImage = new System.Windows.Forms.CheckBox();
    this.chkShowCenterOnTransformedSearchRegionImage = new System.Windows.Forms.CheckBox();
    this.chkShowGridOnTransformedSearchRegionImage = new System.Windows.Forms.CheckBox();
    this.chkShowTrainedLocatedCenter = new System.Windows.Forms.CheckBox();
    this.chkShowTrainRegion = new System.Windows.Forms.CheckBox();
    this.chkShowTrainedNominalGrid = new System.Windows.Forms.CheckBox();
    this.chkShowLastRunTrainImage = new System.Windows.Forms.CheckBox();
    this.chkShowTransformedTrainRegionImage = new System.Windows.Forms.CheckBox();
    this.radShowInputImage2 = new System.Windows.Forms.RadioButton();
    this.radShowInputImage1 = new System.Windows.Forms.RadioButton();
    this.radShowInputImage = new System.Windows.Forms.RadioButton();
    this.chkShowSearchRegion = new System.Windows.Forms.CheckBox();
    this.chkShowTransformedSearchRegionImage = new System.Windows.Forms.CheckBox();
    this.grpGraphicsTrainFeatures = new System.Windows.Forms.GroupBox();
    this.chkshowNominalGridOnCurrentTrainImage = new System.Windows.Forms.CheckBox();
    this.chkshowTrainedCenterOnCurrentTrainImage = new System.Windows.Forms.CheckBox();
    this.chkshowTrainedResultGridOnCurrentTrainImage = new System.Windows.Forms.CheckBox();
    this.tpgResults = new System.Windows.Forms.TabPage();
    this.cog2DSymbolResultEditV21 = new Cog2DSymbolResultEditV2();
    this.cog2DSymbolPatternEditV21 = new Cog2DSymbolPatternEditV2();
    ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
    this.tabControl.SuspendLayout();
    this.tpgSettings.SuspendLayout();
    this.tpgTrainRegion.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
    this.grpTrainRegion.SuspendLayout();
    this.grpNominalGrid.SuspendLayout();
    this.tpgTrainResults.SuspendLayout();
    this.tpgRunParamsRegion.SuspendLayout();
    this.grpRunParams.SuspendLayout();
    this.grpSearchRegion.SuspendLayout();
    this.grpRunParamsAdvancedOptions.SuspendLayout();
    this.tpgGraphics.SuspendLayout();
    this.grpGraphicResults.SuspendLayout();
    this.grpDiagnostics.SuspendLayout();
    this.grpGraphicsTrainFeatures.SuspendLayout();
    this.tpgResults.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
    this.SuspendLayout();
    // 
    // sbrStatus
    // 
    this.sbrStatus.Location = new System.Drawing.Point(0, 480);
    this.sbrStatus.Size = new System.Drawing.Size(811, 17);
    // 
    // tbrButtons
    // 
    this.tbrButtons.Size = new System.Drawing.Size(811, 28);
    // 
    // sbpStatusMessage
    // 
    this.sbpStatusMessage.Width = 565;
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
    this.mCogRecordsDisplay.Size = new System.Drawing.Size(319, 452);
    // 
    // tabControl
    // 
    this.tabControl.Controls.Add(this.tpgTrainRegion);
    this.tabControl.Controls.Add(this.tpgTrainResults);
    this.tabControl.Controls.Add(this.tpgRunParamsRegion);
    this.tabControl.Controls.Add(this.tpgGraphics);
    this.tabControl.Controls.Add(this.tpgResults);
    this.tabControl.Size = new System.Drawing.Size(489, 452);
    this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
    this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
    this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
    this.tabControl.Controls.SetChildIndex(this.tpgRunParamsRegion, 0);
    this.tabControl.Controls.SetChildIndex(this.tpgTrainResults, 0);
    this.tabControl.Controls.SetChildIndex(this.tpgTrainRegion, 0);
    // 
    // tpgSettings
    // 
    this.tpgSettings.Controls.Add(this.cog2DSymbolPatternEditV21);
    this.tpgSettings.Size = new System.Drawing.Size(481, 426);
    this.tpgSettings.Text = "Train Params";
    // 
    // lblControlState
    // 
    this.lblControlState.Location = new System.Drawing.Point(9, 487);
    // 
    // tpgTrainRegion
    // 
    this.tpgTrainRegion.Controls.Add(this.pictureBox1);
    this.tpgTrainRegion.Controls.Add(this.lblNominalGridHelper);
    this.tpgTrainRegion.Controls.Add(this.grpTrainRegion);
    this.tpgTrainRegion.Controls.Add(this.grpNominalGrid);
    this.tpgTrainRegion.Location = new System.Drawing.Point(4, 22);
    this.tpgTrainRegion.Name = "tpgTrainRegion";
    this.tpgTrainRegion.Size = new System.Drawing.Size(481, 426);
    this.tpgTrainRegion.TabIndex = 1;
    this.tpgTrainRegion.Text = "Train Region";
    // 
    // pictureBox1
    // 
    this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
    this.pictureBox1.Location = new System.Drawing.Point(292, 284);
    this.pictureBox1.Name = "pictureBox1";
    this.pictureBox1.Size = new System.Drawing.Size(133, 55);
    this.pictureBox1.TabIndex = 3;
    this.pictureBox1.TabStop = false;
    // 
    // lblNominalGridHelper
    // 
    this.lblNominalGridHelper.Location = new System.Drawing.Point(248, 342);
    this.lblNominalGridHelper.Name = "lblNominalGridHelper";
    this.lblNominalGridHelper.Size = new System.Drawing.Size(224, 57);
    this.lblNominalGridHelper.TabIndex = 0;
    this.lblNominalGridHelper.Text = "~Position Nominal Grid on symbol as shown above. Note that the example symbol above is non-mirrored. ";
    // 
    // grpTrainRegion
    // 
    this.grpTrainRegion.Controls.Add(this.ctrlTrainRegion);
    this.grpTrainRegion.Controls.Add(this.lblTopTrainRegionMode);
    this.grpTrainRegion.Controls.Add(this.cboTrainRegionMode);
    this.grpTrainRegion.Location = new System.Drawing.Point(4, 14);
    this.grpTrainRegion.Name = "grpTrainRegion";
    this.grpTrainRegion.Size = new System.Drawing.Size(235, 369);
    this.grpTrainRegion.TabIndex = 1;
    this.grpTrainRegion.TabStop = false;
    this.grpTrainRegion.Text = "~Train Region";
    // 
    // ctrlTrainRegion
    // 
    this.ctrlTrainRegion.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Any;
    this.ctrlTrainRegion.Location = new System.Drawing.Point(3, 57);
    this.ctrlTrainRegion.Name = "ctrlTrainRegion";
    this.ctrlTrainRegion.Path = "Pattern.TrainRegion";
    this.ctrlTrainRegion.Size = new System.Drawing.Size(222, 306);
    this.ctrlTrainRegion.TabIndex = 1;
    // 
    // lblTopTrainRegionMode
    // 
    this.lblTopTrainRegionMode.AutoSize = true;
    this.lblTopTrainRegionMode.Location = new System.Drawing.Point(5, 16);
    this.lblTopTrainRegionMode.Name = "lblTopTrainRegionMode";
    this.lblTopTrainRegionMode.Size = new System.Drawing.Size(81, 13);
    this.lblTopTrainRegionMode.TabIndex = 0;
    this.lblTopTrainRegionMode.Text = "~Region Mode:";
    // 
    // cboTrainRegionMode
    // 
    this.cboTrainRegionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.cboTrainRegionMode.FormattingEnabled = true;
    this.cboTrainRegionMode.Location = new System.Drawing.Point(13, 32);
    this.cboTrainRegionMode.Name = "cboTrainRegionMode";
    this.mPropertyProvider.SetPath(this.cboTrainRegionMode, "Pattern.TrainRegionMode");
    this.cboTrainRegionMode.Size = new System.Drawing.Size(211, 21);
    this.cboTrainRegionMode.TabIndex = 0;
    // 
    // grpNominalGrid
    // 
    this.grpNominalGrid.Controls.Add(this.shpRectangleAffineNom);
    this.grpNominalGrid.Location = new System.Drawing.Point(243, 14);
    this.grpNominalGrid.Name = "grpNominalGrid";
    this.grpNominalGrid.Size = new System.Drawing.Size(231, 249);
    this.grpNominalGrid.TabIndex = 2;
    this.grpNominalGrid.TabStop = false;
    this.grpNominalGrid.Text = "~Nominal Grid";
    // 
    // shpRectangleAffineNom
    // 
    this.shpRectangleAffineNom.HideFitInImage = false;
    this.shpRectangleAffineNom.HideSelectedSpaceName = false;
    this.shpRectangleAffineNom.Location = new System.Drawing.Point(6, 19);
    this.shpRectangleAffineNom.Name = "shpRectangleAffineNom";
    this.shpRectangleAffineNom.ReadOnly = false;
    this.shpRectangleAffineNom.Size = new System.Drawing.Size(223, 213);
    this.shpRectangleAffineNom.TabIndex = 0;
    // 
    // tpgTrainResults
    // 
    this.tpgTrainResults.Controls.Add(this.cog2DSymbolTrainResultEditV21);
    this.tpgTrainResults.Location = new System.Drawing.Point(4, 22);
    this.tpgTrainResults.Name = "tpgTrainResults";
    this.tpgTrainResults.Size = new System.Drawing.Size(481, 426);
    this.tpgTrainResults.TabIndex = 1;
    this.tpgTrainResults.Text = "Train Results";
    // 
    // cog2DSymbolTrainResultEditV21
    // 
    this.cog2DSymbolTrainResultEditV21.Location = new System.Drawing.Point(-1, 0);
    this.cog2DSymbolTrainResultEditV21.Mode = Cog2DSymbolSymbologyConstants.DataMatrix;
    this.cog2DSymbolTrainResultEditV21.Name = "cog2DSymbolTrainResultEditV21";
    this.cog2DSymbolTrainResultEditV21.Size = new System.Drawing.Size(481, 413);
    this.cog2DSymbolTrainResultEditV21.Subject = null;
    this.cog2DSymbolTrainResultEditV21.TabIndex = 0;
    // 
    // tpgRunParamsRegion
    // 
    this.tpgRunParamsRegion.Controls.Add(this.grpRunParams);
    this.tpgRunParamsRegion.Controls.Add(this.grpSearchRegion);
    this.tpgRunParamsRegion.Controls.Add(this.grpRunParamsAdvancedOptions);
    this.tpgRunParamsRegion.Location = new System.Drawing.Point(4, 22);
    this.tpgRunParamsRegion.Name = "tpgRunParamsRegion";
    this.tpgRunParamsRegion.Size = new System.Drawing.Size(481, 426);
    this.tpgRunParamsRegion.TabIndex = 1;
    this.tpgRunParamsRegion.Text = "Run Params / Region";
    // 
    // grpRunParams
    // 
    this.grpRunParams.Controls.Add(this.numRunTimeout);
    this.grpRunParams.Controls.Add(this.chkRunTimeout);
    this.grpRunParams.Controls.Add(this.lblRightRunTimeout);
    this.grpRunParams.Controls.Add(this.chkTrainBeforeEachRun);
    this.grpRunParams.Location = new System.Drawing.Point(8, 331);
    this.grpRunParams.Name = "grpRunParams";
    this.grpRunParams.Size = new System.Drawing.Size(449, 61);
    this.grpRunParams.TabIndex = 0;
    this.grpRunParams.TabStop = false;
    this.grpRunParams.Text = "~Run Parameters";
    // 
    // numRunTimeout
    // 
    this.mElectricProvider.SetElectric(this.numRunTimeout, true);
    this.numRunTimeout.Location = new System.Drawing.Point(167, 37);
    this.numRunTimeout.Minimum = 0D;
    this.numRunTimeout.Name = "numRunTimeout";
    this.mPropertyProvider.SetPath(this.numRunTimeout, "RunParams.Timeout");
    this.numRunTimeout.Size = new System.Drawing.Size(85, 20);
    this.mPropertyProvider.SetSubjectInUseMode(this.numRunTimeout, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.numRunTimeout.TabIndex = 1;
    // 
    // chkRunTimeout
    // 
    this.chkRunTimeout.AutoSize = true;
    this.mElectricProvider.SetElectric(this.chkRunTimeout, true);
    this.chkRunTimeout.Location = new System.Drawing.Point(14, 40);
    this.chkRunTimeout.Name = "chkRunTimeout";
    this.mPropertyProvider.SetPath(this.chkRunTimeout, "RunParams.TimeoutEnabled");
    this.chkRunTimeout.Size = new System.Drawing.Size(74, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkRunTimeout, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.chkRunTimeout.TabIndex = 0;
    this.chkRunTimeout.Text = "~Timeout:";
    this.chkRunTimeout.UseVisualStyleBackColor = true;
    // 
    // lblRightRunTimeout
    // 
    this.lblRightRunTimeout.AutoSize = true;
    this.lblRightRunTimeout.Location = new System.Drawing.Point(258, 40);
    this.lblRightRunTimeout.Name = "lblRightRunTimeout";
    this.lblRightRunTimeout.Size = new System.Drawing.Size(27, 13);
    this.lblRightRunTimeout.TabIndex = 0;
    this.lblRightRunTimeout.Text = "~ms";
    // 
    // chkTrainBeforeEachRun
    // 
    this.chkTrainBeforeEachRun.AutoSize = true;
    this.mElectricProvider.SetElectric(this.chkTrainBeforeEachRun, true);
    this.chkTrainBeforeEachRun.Location = new System.Drawing.Point(14, 20);
    this.chkTrainBeforeEachRun.Name = "chkTrainBeforeEachRun";
    this.mPropertyProvider.SetPath(this.chkTrainBeforeEachRun, "RunParams.TrainAndDecodeEnabled");
    this.chkTrainBeforeEachRun.Size = new System.Drawing.Size(207, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkTrainBeforeEachRun, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.chkTrainBeforeEachRun.TabIndex = 0;
    this.chkTrainBeforeEachRun.Text = "~Automatically Train Before Each Run";
    this.chkTrainBeforeEachRun.UseVisualStyleBackColor = true;
    // 
    // grpSearchRegion
    // 
    this.grpSearchRegion.Controls.Add(this.ctrlSearchRegion);
    this.grpSearchRegion.Controls.Add(this.lblTopSearchRegionMode);
    this.grpSearchRegion.Controls.Add(this.cboSearchRegionMode);
    this.grpSearchRegion.Location = new System.Drawing.Point(8, 2);
    this.grpSearchRegion.Name = "grpSearchRegion";
    this.grpSearchRegion.Size = new System.Drawing.Size(246, 326);
    this.grpSearchRegion.TabIndex = 1;
    this.grpSearchRegion.TabStop = false;
    this.grpSearchRegion.Text = "~Search Region";
    // 
    // ctrlSearchRegion
    // 
    this.ctrlSearchRegion.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Any;
    this.ctrlSearchRegion.Location = new System.Drawing.Point(9, 54);
    this.ctrlSearchRegion.Name = "ctrlSearchRegion";
    this.ctrlSearchRegion.Path = "SearchRegion";
    this.ctrlSearchRegion.Size = new System.Drawing.Size(224, 266);
    this.ctrlSearchRegion.TabIndex = 2;
    // 
    // lblTopSearchRegionMode
    // 
    this.lblTopSearchRegionMode.AutoSize = true;
    this.lblTopSearchRegionMode.Location = new System.Drawing.Point(6, 14);
    this.lblTopSearchRegionMode.Name = "lblTopSearchRegionMode";
    this.lblTopSearchRegionMode.Size = new System.Drawing.Size(81, 13);
    this.lblTopSearchRegionMode.TabIndex = 0;
    this.lblTopSearchRegionMode.Text = "~Region Mode:";
    // 
    // cboSearchRegionMode
    // 
    this.cboSearchRegionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.mElectricProvider.SetElectric(this.cboSearchRegionMode, true);
    this.cboSearchRegionMode.FormattingEnabled = true;
    this.cboSearchRegionMode.Location = new System.Drawing.Point(16, 30);
    this.cboSearchRegionMode.Name = "cboSearchRegionMode";
    this.mPropertyProvider.SetPath(this.cboSearchRegionMode, "RunParams.SearchRegionMode");
    this.cboSearchRegionMode.Size = new System.Drawing.Size(217, 21);
    this.cboSearchRegionMode.TabIndex = 0;
    // 
    // grpRunParamsAdvancedOptions
    // 
    this.grpRunParamsAdvancedOptions.Controls.Add(this.lblTopPerspectiveMode);
    this.grpRunParamsAdvancedOptions.Controls.Add(this.cboPerspectiveMode);
    this.grpRunParamsAdvancedOptions.Controls.Add(this.lblTopNonConformantModulesMode);
    this.grpRunParamsAdvancedOptions.Controls.Add(this.cboNonConformantModulesMode);
    this.grpRunParamsAdvancedOptions.Location = new System.Drawing.Point(264, 2);
    this.grpRunParamsAdvancedOptions.Name = "grpRunParamsAdvancedOptions";
    this.grpRunParamsAdvancedOptions.Size = new System.Drawing.Size(217, 105);
    this.grpRunParamsAdvancedOptions.TabIndex = 2;
    this.grpRunParamsAdvancedOptions.TabStop = false;
    this.grpRunParamsAdvancedOptions.Text = "~Advanced Run-Time Options";
    // 
    // lblTopPerspectiveMode
    // 
    this.lblTopPerspectiveMode.AutoSize = true;
    this.lblTopPerspectiveMode.Location = new System.Drawing.Point(17, 17);
    this.lblTopPerspectiveMode.Name = "lblTopPerspectiveMode";
    this.lblTopPerspectiveMode.Size = new System.Drawing.Size(103, 13);
    this.lblTopPerspectiveMode.TabIndex = 0;
    this.lblTopPerspectiveMode.Text = "~Perspective Mode:";
    // 
    // cboPerspectiveMode
    // 
    this.cboPerspectiveMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.mElectricProvider.SetElectric(this.cboPerspectiveMode, true);
    this.cboPerspectiveMode.FormattingEnabled = true;
    this.cboPerspectiveMode.Location = new System.Drawing.Point(20, 34);
    this.cboPerspectiveMode.Name = "cboPerspectiveMode";
    this.mPropertyProvider.SetPath(this.cboPerspectiveMode, "RunParams.PerspectiveMode");
    this.cboPerspectiveMode.Size = new System.Drawing.Size(191, 21);
    this.mPropertyProvider.SetSubjectInUseMode(this.cboPerspectiveMode, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.cboPerspectiveMode.TabIndex = 0;
    // 
    // lblTopNonConformantModulesMode
    // 
    this.lblTopNonConformantModulesMode.AutoSize = true;
    this.lblTopNonConformantModulesMode.Location = new System.Drawing.Point(17, 60);
    this.lblTopNonConformantModulesMode.Name = "lblTopNonConformantModulesMode";
    this.lblTopNonConformantModulesMode.Size = new System.Drawing.Size(167, 13);
    this.lblTopNonConformantModulesMode.TabIndex = 0;
    this.lblTopNonConformantModulesMode.Text = "~Non-Conformant Modules Mode:";
    // 
    // cboNonConformantModulesMode
    // 
    this.cboNonConformantModulesMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.mElectricProvider.SetElectric(this.cboNonConformantModulesMode, true);
    this.cboNonConformantModulesMode.FormattingEnabled = true;
    this.cboNonConformantModulesMode.Location = new System.Drawing.Point(20, 77);
    this.cboNonConformantModulesMode.Name = "cboNonConformantModulesMode";
    this.mPropertyProvider.SetPath(this.cboNonConformantModulesMode, "RunParams.NonConformantModulesMode");
    this.cboNonConformantModulesMode.Size = new System.Drawing.Size(191, 21);
    this.mPropertyProvider.SetSubjectInUseMode(this.cboNonConformantModulesMode, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.cboNonConformantModulesMode.TabIndex = 0;
    // 
    // tpgGraphics
    // 
    this.tpgGraphics.Controls.Add(this.lblGraphicsTabWarning);
    this.tpgGraphics.Controls.Add(this.grpGraphicResults);
    this.tpgGraphics.Controls.Add(this.grpDiagnostics);
    this.tpgGraphics.Controls.Add(this.grpGraphicsTrainFeatures);
    this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
    this.tpgGraphics.Name = "tpgGraphics";
    this.tpgGraphics.Size = new System.Drawing.Size(481, 458);
    this.tpgGraphics.TabIndex = 1;
    this.tpgGraphics.Text = "Graphics";
    // 
    // lblGraphicsTabWarning
    // 
    this.lblGraphicsTabWarning.AutoSize = true;
    this.lblGraphicsTabWarning.Location = new System.Drawing.Point(16, 6);
    this.lblGraphicsTabWarning.Name = "lblGraphicsTabWarning";
    this.lblGraphicsTabWarning.Size = new System.Drawing.Size(277, 13);
    this.lblGraphicsTabWarning.TabIndex = 0;
    this.lblGraphicsTabWarning.Text = "~Some graphics may not appear depending on tool state.";
    // 
    // grpGraphicResults
    // 
    this.grpGraphicResults.Controls.Add(this.chkShowResultGrid);
    this.grpGraphicResults.Controls.Add(this.chkShowLocatedCenter);
    this.grpGraphicResults.Location = new System.Drawing.Point(8, 104);
    this.grpGraphicResults.Name = "grpGraphicResults";
    this.grpGraphicResults.Size = new System.Drawing.Size(461, 53);
    this.grpGraphicResults.TabIndex = 1;
    this.grpGraphicResults.TabStop = false;
    this.grpGraphicResults.Text = "~Results";
    // 
    // chkShowResultGrid
    // 
    this.chkShowResultGrid.AutoSize = true;
    this.chkShowResultGrid.Location = new System.Drawing.Point(26, 15);
    this.mPropertyProvider.SetMask(this.chkShowResultGrid, 2);
    this.mPropertyProvider.SetMaskEnabled(this.chkShowResultGrid, true);
    this.chkShowResultGrid.Name = "chkShowResultGrid";
    this.mPropertyProvider.SetPath(this.chkShowResultGrid, "LastRunRecordEnable");
    this.chkShowResultGrid.Size = new System.Drawing.Size(229, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkShowResultGrid, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.chkShowResultGrid.TabIndex = 0;
    this.chkShowResultGrid.Text = "~Show Result Grid on LastRun.InputImage";
    this.chkShowResultGrid.UseVisualStyleBackColor = true;
    // 
    // chkShowLocatedCenter
    // 
    this.chkShowLocatedCenter.AutoSize = true;
    this.chkShowLocatedCenter.Location = new System.Drawing.Point(26, 33);
    this.mPropertyProvider.SetMask(this.chkShowLocatedCenter, 4);
    this.mPropertyProvider.SetMaskEnabled(this.chkShowLocatedCenter, true);
    this.chkShowLocatedCenter.Name = "chkShowLocatedCenter";
    this.mPropertyProvider.SetPath(this.chkShowLocatedCenter, "LastRunRecordEnable");
    this.chkShowLocatedCenter.Size = new System.Drawing.Size(250, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkShowLocatedCenter, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.chkShowLocatedCenter.TabIndex = 0;
    this.chkShowLocatedCenter.Text = "~Show Located Center on LastRun.InputImage";
    this.chkShowLocatedCenter.UseVisualStyleBackColor = true;
    // 
    // grpDiagnostics
    // 
    this.grpDiagnostics.Controls.Add(this.lblShowInputImage);
    this.grpDiagnostics.Controls.Add(this.chkShowCenterOnTransformedTrainRegionImage);
    this.grpDiagnostics.Controls.Add(this.chkShowGridOnTransformedTrainRegionImage);
    this.grpDiagnostics.Controls.Add(this.chkShowCenterOnTransformedSearchRegionImage);
    this.grpDiagnostics.Controls.Add(this.chkShowGridOnTransformedSearchRegionImage);
    this.grpDiagnostics.Controls.Add(this.chkShowTrainedLocatedCenter);
    this.grpDiagnostics.Controls.Add(this.chkShowTrainRegion);
    this.grpDiagnostics.Controls.Add(this.chkShowTrainedNominalGrid);
    this.grpDiagnostics.Controls.Add(this.chkShowLastRunTrainImage);
    this.grpDiagnostics.Controls.Add(this.chkShowTransformedTrainRegionImage);
    this.grpDiagnostics.Controls.Add(this.radShowInputImage2);
    this.grpDiagnostics.Controls.Add(this.radShowInputImage1);
    this.grpDiagnostics.Controls.Add(this.radShowInputImage);
    this.grpDiagnostics.Controls.Add(this.chkShowSearchRegion);
    this.grpDiagnostics.Controls.Add(this.chkShowTransformedSearchRegionImage);
    this.grpDiagnostics.Location = new System.Drawing.Point(8, 162);
    this.grpDiagnostics.Name = "grpDiagnostics";
    this.grpDiagnostics.Size = new System.Drawing.Size(461, 235);
    this.grpDiagnostics.TabIndex = 2;
    this.grpDiagnostics.TabStop = false;
    this.grpDiagnostics.Text = "~Diagnostics (re-run the tool to see the effect)";
    // 
    // lblShowInputImage
    // 
    this.lblShowInputImage.AutoSize = true;
    this.lblShowInputImage.Location = new System.Drawing.Point(7, 19);
    this.lblShowInputImage.Name = "lblShowInputImage";
    this.lblShowInputImage.Size = new System.Drawing.Size(103, 13);
    this.lblShowInputImage.TabIndex = 0;
    this.lblShowInputImage.Text = "~Show Input Image:";
    // 
    // chkShowCenterOnTransformedTrainRegionImage
    // 
    this.chkShowCenterOnTransformedTrainRegionImage.AutoSize = true;
    this.mElectricProvider.SetElectric(this.chkShowCenterOnTransformedTrainRegionImage, true);
    this.chkShowCenterOnTransformedTrainRegionImage.Location = new System.Drawing.Point(26, 215);
    this.mPropertyProvider.SetMask(this.chkShowCenterOnTransformedTrainRegionImage, 262144);
    this.mPropertyProvider.SetMaskEnabled(this.chkShowCenterOnTransformedTrainRegionImage, true);
    this.chkShowCenterOnTransformedTrainRegionImage.Name = "chkShowCenterOnTransformedTrainRegionImage";
    this.mPropertyProvider.SetPath(this.chkShowCenterOnTransformedTrainRegionImage, "LastRunRecordDiagEnable");
    this.chkShowCenterOnTransformedTrainRegionImage.Size = new System.Drawing.Size(309, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkShowCenterOnTransformedTrainRegionImage, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.chkShowCenterOnTransformedTrainRegionImage.TabIndex = 0;
    this.chkShowCenterOnTransformedTrainRegionImage.Text = "~Show Located Center on Transformed Train Region Image";
    this.chkShowCenterOnTransformedTrainRegionImage.UseVisualStyleBackColor = true;
    // 
    // chkShowGridOnTransformedTrainRegionImage
    // 
    this.chkShowGridOnTransformedTrainRegionImage.AutoSize = true;
    this.mElectricProvider.SetElectric(this.chkShowGridOnTransformedTrainRegionImage, true);
    this.chkShowGridOnTransformedTrainRegionImage.Location = new System.Drawing.Point(26, 197);
    this.mPropertyProvider.SetMask(this.chkShowGridOnTransformedTrainRegionImage, 131072);
    this.mPropertyProvider.SetMaskEnabled(this.chkShowGridOnTransformedTrainRegionImage, true);
    this.chkShowGridOnTransformedTrainRegionImage.Name = "chkShowGridOnTransformedTrainRegionImage";
    this.mPropertyProvider.SetPath(this.chkShowGridOnTransformedTrainRegionImage, "LastRunRecordDiagEnable");
    this.chkShowGridOnTransformedTrainRegionImage.Size = new System.Drawing.Size(327, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkShowGridOnTransformedTrainRegionImage, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.chkShowGridOnTransformedTrainRegionImage.TabIndex = 0;
    this.chkShowGridOnTransformedTrainRegionImage.Text = "~Show Trained Result Grid on Transformed Train Region Image";
    this.chkShowGridOnTransformedTrainRegionImage.UseVisualStyleBackColor = true;
    // 
    // chkShowCenterOnTransformedSearchRegionImage
    // 
    this.chkShowCenterOnTransformedSearchRegionImage.AutoSize = true;
    this.mElectricProvider.SetElectric(this.chkShowCenterOnTransformedSearchRegionImage, true);
    this.chkShowCenterOnTransformedSearchRegionImage.Location = new System.Drawing.Point(26, 161);
    this.mPropertyProvider.SetMask(this.chkShowCenterOnTransformedSearchRegionImage, 16384);
    this.mPropertyProvider.SetMaskEnabled(this.chkShowCenterOnTransformedSearchRegionImage, true);
    this.chkShowCenterOnTransformedSearchRegionImage.Name = "chkShowCenterOnTransformedSearchRegionImage";
    this.mPropertyProvider.SetPath(this.chkShowCenterOnTransformedSearchRegionImage, "LastRunRecordDiagEnable");
    this.chkShowCenterOnTransformedSearchRegionImage.Size = new System.Drawing.Size(319, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkShowCenterOnTransformedSearchRegionImage, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.chkShowCenterOnTransformedSearchRegionImage.TabIndex = 0;
    this.chkShowCenterOnTransformedSearchRegionImage.Text = "~Show Located Center on Transformed Search Region Image";
    this.chkShowCenterOnTransformedSearchRegionImage.UseVisualStyleBackColor = true;
    // 
    // chkShowGridOnTransformedSearchRegionImage
    // 
    this.chkShowGridOnTransformedSearchRegionImage.AutoSize = true;
    this.mElectricProvider.SetElectric(this.chkShowGridOnTransformedSearchRegionImage, true);
    this.chkShowGridOnTransformedSearchRegionImage.Location = new System.Drawing.Point(26, 143);
    this.mPropertyProvider.SetMask(this.chkShowGridOnTransformedSearchRegionImage, 8192);
    this.mPropertyProvider.SetMaskEnabled(this.chkShowGridOnTransformedSearchRegionImage, true);
    this.chkShowGridOnTransformedSearchRegionImage.Name = "chkShowGridOnTransformedSearchRegionImage";
    this.mPropertyProvider.SetPath(this.chkShowGridOnTransformedSearchRegionImage, "LastRunRecordDiagEnable");
    this.chkShowGridOnTransformedSearchRegionImage.Size = new System.Drawing.Size(298, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkShowGridOnTransformedSearchRegionImage, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.chkShowGridOnTransformedSearchRegionImage.TabIndex = 0;
    this.chkShowGridOnTransformedSearchRegionImage.Text = "~Show Result Grid on Transformed Search Region Image";
    this.chkShowGridOnTransformedSearchRegionImage.UseVisualStyleBackColor = true;
    // 
    // chkShowTrainedLocatedCenter
    // 
    this.chkShowTrainedLocatedCenter.AutoSize = true;
    this.mElectricProvider.SetElectric(this.chkShowTrainedLocatedCenter, true);
    this.chkShowTrainedLocatedCenter.Location = new System.Drawing.Point(26, 89);
    this.mPropertyProvider.SetMask(this.chkShowTrainedLocatedCenter, 2048);
    this.mPropertyProvider.SetMaskEnabled(this.chkShowTrainedLocatedCenter, true);
    this.chkShowTrainedLocatedCenter.Name = "chkShowTrainedLocatedCenter";
    this.mPropertyProvider.SetPath(this.chkShowTrainedLocatedCenter, "LastRunRecordDiagEnable");
    this.chkShowTrainedLocatedCenter.Size = new System.Drawing.Size(250, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkShowTrainedLocatedCenter, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.chkShowTrainedLocatedCenter.TabIndex = 0;
    this.chkShowTrainedLocatedCenter.Text = "~Show Located Center on LastRun.TrainImage";
    this.chkShowTrainedLocatedCenter.UseVisualStyleBackColor = true;
    // 
    // chkShowTrainRegion
    // 
    this.chkShowTrainRegion.AutoSize = true;
    this.mElectricProvider.SetElectric(this.chkShowTrainRegion, true);
    this.chkShowTrainRegion.Location = new System.Drawing.Point(26, 107);
    this.mPropertyProvider.SetMask(this.chkShowTrainRegion, 512);
    this.mPropertyProvider.SetMaskEnabled(this.chkShowTrainRegion, true);
    this.chkShowTrainRegion.Name = "chkShowTrainRegion";
    this.mPropertyProvider.SetPath(this.chkShowTrainRegion, "LastRunRecordDiagEnable");
    this.chkShowTrainRegion.Size = new System.Drawing.Size(238, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkShowTrainRegion, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.chkShowTrainRegion.TabIndex = 0;
    this.chkShowTrainRegion.Text = "~Show Train Region on LastRun.TrainImage";
    this.chkShowTrainRegion.UseVisualStyleBackColor = true;
    // 
    // chkShowTrainedNominalGrid
    // 
    this.chkShowTrainedNominalGrid.AutoSize = true;
    this.mElectricProvider.SetElectric(this.chkShowTrainedNominalGrid, true);
    this.chkShowTrainedNominalGrid.Location = new System.Drawing.Point(26, 71);
    this.mPropertyProvider.SetMask(this.chkShowTrainedNominalGrid, 1024);
    this.mPropertyProvider.SetMaskEnabled(this.chkShowTrainedNominalGrid, true);
    this.chkShowTrainedNominalGrid.Name = "chkShowTrainedNominalGrid";
    this.mPropertyProvider.SetPath(this.chkShowTrainedNominalGrid, "LastRunRecordDiagEnable");
    this.chkShowTrainedNominalGrid.Size = new System.Drawing.Size(268, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkShowTrainedNominalGrid, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.chkShowTrainedNominalGrid.TabIndex = 0;
    this.chkShowTrainedNominalGrid.Text = "~Show Trained Result Grid on LastRun.TrainImage";
    this.chkShowTrainedNominalGrid.UseVisualStyleBackColor = true;
    // 
    // chkShowLastRunTrainImage
    // 
    this.chkShowLastRunTrainImage.AutoSize = true;
    this.mElectricProvider.SetElectric(this.chkShowLastRunTrainImage, true);
    this.chkShowLastRunTrainImage.Location = new System.Drawing.Point(26, 53);
    this.mPropertyProvider.SetMask(this.chkShowLastRunTrainImage, 16);
    this.mPropertyProvider.SetMaskEnabled(this.chkShowLastRunTrainImage, true);
    this.chkShowLastRunTrainImage.Name = "chkShowLastRunTrainImage";
    this.mPropertyProvider.SetPath(this.chkShowLastRunTrainImage, "LastRunRecordDiagEnable");
    this.chkShowLastRunTrainImage.Size = new System.Drawing.Size(159, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkShowLastRunTrainImage, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.chkShowLastRunTrainImage.TabIndex = 0;
    this.chkShowLastRunTrainImage.Text = "~Show LastRun.TrainImage";
    this.chkShowLastRunTrainImage.UseVisualStyleBackColor = true;
    // 
    // chkShowTransformedTrainRegionImage
    // 
    this.chkShowTransformedTrainRegionImage.AutoSize = true;
    this.mElectricProvider.SetElectric(this.chkShowTransformedTrainRegionImage, true);
    this.chkShowTransformedTrainRegionImage.Location = new System.Drawing.Point(26, 179);
    this.mPropertyProvider.SetMask(this.chkShowTransformedTrainRegionImage, 65536);
    this.mPropertyProvider.SetMaskEnabled(this.chkShowTransformedTrainRegionImage, true);
    this.chkShowTransformedTrainRegionImage.Name = "chkShowTransformedTrainRegionImage";
    this.mPropertyProvider.SetPath(this.chkShowTransformedTrainRegionImage, "LastRunRecordDiagEnable");
    this.chkShowTransformedTrainRegionImage.Size = new System.Drawing.Size(218, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkShowTransformedTrainRegionImage, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.chkShowTransformedTrainRegionImage.TabIndex = 0;
    this.chkShowTransformedTrainRegionImage.Text = "~Show Transformed Train Region Image";
    this.chkShowTransformedTrainRegionImage.UseVisualStyleBackColor = true;
    // 
    // radShowInputImage2
    // 
    this.radShowInputImage2.AutoSize = true;
    this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage2, 5);
    this.mElectricProvider.SetElectric(this.radShowInputImage2, true);
    this.radShowInputImage2.Location = new System.Drawing.Point(387, 19);
    this.radShowInputImage2.Name = "radShowInputImage2";
    this.mPropertyProvider.SetPath(this.radShowInputImage2, "LastRunRecordDiagEnable");
    this.radShowInputImage2.Size = new System.Drawing.Size(58, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage2, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.radShowInputImage2.TabIndex = 0;
    this.radShowInputImage2.Text = "~None";
    this.radShowInputImage2.UseVisualStyleBackColor = true;
    // 
    // radShowInputImage1
    // 
    this.radShowInputImage1.AutoSize = true;
    this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage1, 4);
    this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage1, 1);
    this.mElectricProvider.SetElectric(this.radShowInputImage1, true);
    this.radShowInputImage1.Location = new System.Drawing.Point(153, 19);
    this.radShowInputImage1.Name = "radShowInputImage1";
    this.mPropertyProvider.SetPath(this.radShowInputImage1, "LastRunRecordDiagEnable");
    this.radShowInputImage1.Size = new System.Drawing.Size(96, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage1, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.radShowInputImage1.TabIndex = 0;
    this.radShowInputImage1.Text = "~Without Copy";
    this.radShowInputImage1.UseVisualStyleBackColor = true;
    // 
    // radShowInputImage
    // 
    this.radShowInputImage.AutoSize = true;
    this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage, 1);
    this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage, 4);
    this.mElectricProvider.SetElectric(this.radShowInputImage, true);
    this.radShowInputImage.Location = new System.Drawing.Point(280, 19);
    this.radShowInputImage.Name = "radShowInputImage";
    this.mPropertyProvider.SetPath(this.radShowInputImage, "LastRunRecordDiagEnable");
    this.radShowInputImage.Size = new System.Drawing.Size(81, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.radShowInputImage.TabIndex = 0;
    this.radShowInputImage.Text = "~With Copy";
    this.radShowInputImage.UseVisualStyleBackColor = true;
    // 
    // chkShowSearchRegion
    // 
    this.chkShowSearchRegion.AutoSize = true;
    this.mElectricProvider.SetElectric(this.chkShowSearchRegion, true);
    this.chkShowSearchRegion.Location = new System.Drawing.Point(26, 35);
    this.mPropertyProvider.SetMask(this.chkShowSearchRegion, 256);
    this.mPropertyProvider.SetMaskEnabled(this.chkShowSearchRegion, true);
    this.chkShowSearchRegion.Name = "chkShowSearchRegion";
    this.mPropertyProvider.SetPath(this.chkShowSearchRegion, "LastRunRecordDiagEnable");
    this.chkShowSearchRegion.Size = new System.Drawing.Size(248, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkShowSearchRegion, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.chkShowSearchRegion.TabIndex = 0;
    this.chkShowSearchRegion.Text = "~Show Search Region on LastRun.InputImage";
    this.chkShowSearchRegion.UseVisualStyleBackColor = true;
    // 
    // chkShowTransformedSearchRegionImage
    // 
    this.chkShowTransformedSearchRegionImage.AutoSize = true;
    this.mElectricProvider.SetElectric(this.chkShowTransformedSearchRegionImage, true);
    this.chkShowTransformedSearchRegionImage.Location = new System.Drawing.Point(26, 125);
    this.mPropertyProvider.SetMask(this.chkShowTransformedSearchRegionImage, 4096);
    this.mPropertyProvider.SetMaskEnabled(this.chkShowTransformedSearchRegionImage, true);
    this.chkShowTransformedSearchRegionImage.Name = "chkShowTransformedSearchRegionImage";
    this.mPropertyProvider.SetPath(this.chkShowTransformedSearchRegionImage, "LastRunRecordDiagEnable");
    this.chkShowTransformedSearchRegionImage.Size = new System.Drawing.Size(228, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkShowTransformedSearchRegionImage, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.chkShowTransformedSearchRegionImage.TabIndex = 0;
    this.chkShowTransformedSearchRegionImage.Text = "~Show Transformed Search Region Image";
    this.chkShowTransformedSearchRegionImage.UseVisualStyleBackColor = true;
    // 
    // grpGraphicsTrainFeatures
    // 
    this.grpGraphicsTrainFeatures.Controls.Add(this.chkshowNominalGridOnCurrentTrainImage);
    this.grpGraphicsTrainFeatures.Controls.Add(this.chkshowTrainedCenterOnCurrentTrainImage);
    this.grpGraphicsTrainFeatures.Controls.Add(this.chkshowTrainedResultGridOnCurrentTrainImage);
    this.grpGraphicsTrainFeatures.Location = new System.Drawing.Point(8, 25);
    this.grpGraphicsTrainFeatures.Name = "grpGraphicsTrainFeatures";
    this.grpGraphicsTrainFeatures.Size = new System.Drawing.Size(461, 75);
    this.grpGraphicsTrainFeatures.TabIndex = 3;
    this.grpGraphicsTrainFeatures.TabStop = false;
    this.grpGraphicsTrainFeatures.Text = "~Train Features";
    // 
    // chkshowNominalGridOnCurrentTrainImage
    // 
    this.chkshowNominalGridOnCurrentTrainImage.AutoSize = true;
    this.chkshowNominalGridOnCurrentTrainImage.Location = new System.Drawing.Point(26, 19);
    this.mPropertyProvider.SetMask(this.chkshowNominalGridOnCurrentTrainImage, 64);
    this.mPropertyProvider.SetMaskEnabled(this.chkshowNominalGridOnCurrentTrainImage, true);
    this.chkshowNominalGridOnCurrentTrainImage.Name = "chkshowNominalGridOnCurrentTrainImage";
    this.mPropertyProvider.SetPath(this.chkshowNominalGridOnCurrentTrainImage, "CurrentRecordEnable");
    this.chkshowNominalGridOnCurrentTrainImage.Size = new System.Drawing.Size(126, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkshowNominalGridOnCurrentTrainImage, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.chkshowNominalGridOnCurrentTrainImage.TabIndex = 0;
    this.chkshowNominalGridOnCurrentTrainImage.Text = "~Show Nominal Grid ";
    this.chkshowNominalGridOnCurrentTrainImage.UseVisualStyleBackColor = true;
    // 
    // chkshowTrainedCenterOnCurrentTrainImage
    // 
    this.chkshowTrainedCenterOnCurrentTrainImage.AutoSize = true;
    this.chkshowTrainedCenterOnCurrentTrainImage.Location = new System.Drawing.Point(26, 55);
    this.mPropertyProvider.SetMask(this.chkshowTrainedCenterOnCurrentTrainImage, 256);
    this.mPropertyProvider.SetMaskEnabled(this.chkshowTrainedCenterOnCurrentTrainImage, true);
    this.chkshowTrainedCenterOnCurrentTrainImage.Name = "chkshowTrainedCenterOnCurrentTrainImage";
    this.mPropertyProvider.SetPath(this.chkshowTrainedCenterOnCurrentTrainImage, "CurrentRecordEnable");
    this.chkshowTrainedCenterOnCurrentTrainImage.Size = new System.Drawing.Size(121, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkshowTrainedCenterOnCurrentTrainImage, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.chkshowTrainedCenterOnCurrentTrainImage.TabIndex = 0;
    this.chkshowTrainedCenterOnCurrentTrainImage.Text = "~Show Train Center";
    this.chkshowTrainedCenterOnCurrentTrainImage.UseVisualStyleBackColor = true;
    // 
    // chkshowTrainedResultGridOnCurrentTrainImage
    // 
    this.chkshowTrainedResultGridOnCurrentTrainImage.AutoSize = true;
    this.chkshowTrainedResultGridOnCurrentTrainImage.Location = new System.Drawing.Point(26, 37);
    this.mPropertyProvider.SetMask(this.chkshowTrainedResultGridOnCurrentTrainImage, 128);
    this.mPropertyProvider.SetMaskEnabled(this.chkshowTrainedResultGridOnCurrentTrainImage, true);
    this.chkshowTrainedResultGridOnCurrentTrainImage.Name = "chkshowTrainedResultGridOnCurrentTrainImage";
    this.mPropertyProvider.SetPath(this.chkshowTrainedResultGridOnCurrentTrainImage, "CurrentRecordEnable");
    this.chkshowTrainedResultGridOnCurrentTrainImage.Size = new System.Drawing.Size(147, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkshowTrainedResultGridOnCurrentTrainImage, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableControl);
    this.chkshowTrainedResultGridOnCurrentTrainImage.TabIndex = 0;
    this.chkshowTrainedResultGridOnCurrentTrainImage.Text = "~Show Train Results Grid";
    this.chkshowTrainedResultGridOnCurrentTrainImage.UseVisualStyleBackColor = true;
    // 
    // tpgResults
    // 
    this.tpgResults.Controls.Add(this.cog2DSymbolResultEditV21);
    this.tpgResults.Location = new System.Drawing.Point(4, 22);
    this.tpgResults.Name = "tpgResults";
    this.tpgResults.Size = new System.Drawing.Size(481, 458);
    this.tpgResults.TabIndex = 1;
    this.tpgResults.Text = "Results";
    // 
    // cog2DSymbolResultEditV21
    // 
    this.cog2DSymbolResultEditV21.Location = new System.Drawing.Point(3, 3);
    this.cog2DSymbolResultEditV21.Name = "cog2DSymbolResultEditV21";
    this.cog2DSymbolResultEditV21.Size = new System.Drawing.Size(475, 375);
    this.cog2DSymbolResultEditV21.Subject = null;
    this.cog2DSymbolResultEditV21.TabIndex = 0;
    // 
    // cog2DSymbolPatternEditV21
    // 
    this.cog2DSymbolPatternEditV21.GrabTrainImageButtonEnabled = true;
    this.cog2DSymbolPatternEditV21.Location = new System.Drawing.Point(4, 3);
    this.cog2DSymbolPatternEditV21.Name = "cog2DSymbolPatternEditV21";
    this.cog2DSymbolPatternEditV21.Size = new System.Drawing.Size(474, 398);
    this.cog2DSymbolPatternEditV21.Subject = null;
    this.cog2DSymbolPatternEditV21.TabIndex = 0;
    // 
    // Cog2DSymbolEditV2
    // 
    this.Name = "Cog2DSymbolEditV2";
    this.Size = new System.Drawing.Size(811, 497);
    ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
    this.tabControl.ResumeLayout(false);
    this.tpgSettings.ResumeLayout(false);
    this.tpgTrainRegion.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
    this.grpTrainRegion.ResumeLayout(false);
    this.grpTrainRegion.PerformLayout();
    this.grpNominalGrid.ResumeLayout(false);
    this.tpgTrainResults.ResumeLayout(false);
    this.tpgRunParamsRegion.ResumeLayout(false);
    this.grpRunParams.ResumeLayout(false);
    this.grpRunParams.PerformLayout();
    this.grpSearchRegion.ResumeLayout(false);
    this.grpSearchRegion.PerformLayout();
    this.grpRunParamsAdvancedOptions.ResumeLayout(false);
    this.grpRunParamsAdvancedOptions.PerformLayout();
    this.tpgGraphics.ResumeLayout(false);
    this.tpgGraphics.PerformLayout();
    this.grpGraphicResults.ResumeLayout(false);
    this.grpGraphicResults.PerformLayout();
    this.grpDiagnostics.ResumeLayout(false);
    this.grpDiagnostics.PerformLayout();
    this.grpGraphicsTrainFeatures.ResumeLayout(false);
    this.grpGraphicsTrainFeatures.PerformLayout();
    this.tpgResults.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
    this.ResumeLayout(false);
    this.PerformLayout();
  }
  #endregion

  #region Localize string methods

  /// <summary>
  /// Every localized caption, tooltip, status message and dialog text in this control is looked up
  /// through this helper against the 2D symbol resource key type.
  /// </summary>
  private string GString(string key)
  {
    return(CogLocalizer.GetString(typeof(Cog2DSymbolResourceKeys), key));
  }

  /// <summary>
  /// Replaces the designer captions and tooltips with resource strings, builds the enum-to-caption
  /// maps for the four mode combos and sets the tab captions. Several keys are reused, for example
  /// the same key for both "Region Mode" labels and the same three keys for both advanced option
  /// combos.
  /// </summary>
  private void LocalizeStrings()
  {
    this.grpGraphicsTrainFeatures.Text = GString("Rk2011"); // ~Train Features
    this.chkshowNominalGridOnCurrentTrainImage.Text = GString("Rk2013"); // ~Show Train Nominal Grid
    this.mToolTips.SetToolTip(this.chkshowNominalGridOnCurrentTrainImage, GString("Rk2014")); // Shows graphics for the Train Nominal grid on top of the current train image.
    // This key and the other RkPDF417Edit keys are shared with another tool's resources through
    // the same resource type.
    this.grpRunParams.Text = GString("RkPDF417Edit1102"); // ~Run Parameters
    this.chkTrainBeforeEachRun.Text = GString("Rk2017"); // ~Automatically Train Before Each Run
    this.mToolTips.SetToolTip(this.chkTrainBeforeEachRun, GString("Rk2018")); // Automatically trains with the Nominal Grid and Train Region before trying to decode each input image.
    // The timeout box and its unit label get the same tooltip key.
    this.mToolTips.SetToolTip(this.numRunTimeout, GString("RkPDF417Edit1027")); // Maximum time to decode.
    this.chkRunTimeout.Text = GString("RkPDF417Edit1024"); // ~Timeout:
    this.mToolTips.SetToolTip(this.chkRunTimeout, GString("RkPDF417Edit1025")); // The maximum number of milliseconds to decode.
    this.lblRightRunTimeout.Text = GString("RkPDF417Edit1026"); // ~ms
    this.mToolTips.SetToolTip(this.lblRightRunTimeout, GString("RkPDF417Edit1027")); // Maximum time to decode.
    this.grpDiagnostics.Text = GString("Rk1058"); // ~Diagnostics (re-run the tool to see the effect)
    this.chkShowTransformedSearchRegionImage.Text = GString("Rk2050"); // ~Show Transformed Search Region Image
    this.mToolTips.SetToolTip(this.chkShowTransformedSearchRegionImage, GString("Rk2051")); // Save image inside LastRun of search region after affine transform.
    this.chkShowSearchRegion.Text = GString("Rk2052"); // ~Show Search Region on LastRun.InputImage
    this.mToolTips.SetToolTip(this.chkShowSearchRegion, GString("Rk2053")); // Save search region inside LastRun of input image.
    // The radio button captions are set separately from their tooltips, and the "None" button's
    // tooltip uses a different key family from the other two.
    this.radShowInputImage1.Text = GString("Rk1062"); // ~Without Copy
    this.mToolTips.SetToolTip(this.radShowInputImage1, GString("Rk1136")); // No copy of LastRunRecord.InputImage is made.
    this.radShowInputImage.Text = GString("Rk1061"); // ~With Copy
    this.mToolTips.SetToolTip(this.radShowInputImage, GString("Rk1137")); // Copy of LastRunRecord.InputImage is made.
    this.radShowInputImage2.Text = GString("Rk1063"); // ~None
    this.mToolTips.SetToolTip(this.radShowInputImage2, GString("RkPDF417Edit1019")); // Do not save input image.
    this.chkShowTransformedTrainRegionImage.Text = GString("Rk2060"); // ~Show Transformed Train Region Image
    this.mToolTips.SetToolTip(this.chkShowTransformedTrainRegionImage, GString("Rk2061")); // Save transformed train region image inside LastRun.
    this.chkShowLastRunTrainImage.Text = GString("Rk2062"); // ~Show LastRun.TrainImage
    this.mToolTips.SetToolTip(this.chkShowLastRunTrainImage, GString("Rk2063")); // Save LastRun.TrainImage
    this.chkShowTrainedNominalGrid.Text = GString("Rk2064"); // ~Show Trained Nominal Grid on LastRun.TrainImage
    this.mToolTips.SetToolTip(this.chkShowTrainedNominalGrid, GString("Rk2065")); // Save result grid to LastRun.TrainImage.
    this.chkShowTrainRegion.Text = GString("Rk2066"); // ~Show Train Region on LastRun.TrainImage
    this.mToolTips.SetToolTip(this.chkShowTrainRegion, GString("Rk2067")); // Save train region on LastRun.TrainImage.
    this.chkShowTrainedLocatedCenter.Text = GString("Rk2068"); // ~Show Located Center on LastRun.TrainImage
    this.mToolTips.SetToolTip(this.chkShowTrainedLocatedCenter, GString("Rk2069")); // Save trained located center on LastRun.TrainImage.
    this.chkShowGridOnTransformedSearchRegionImage.Text = GString("Rk2070"); // ~Show Result Grid on Transformed Search Region Image
    this.mToolTips.SetToolTip(this.chkShowGridOnTransformedSearchRegionImage, GString("Rk2071")); // Save Result Grid inside LastRun.TransformedSearchRegionImage.
    this.chkShowCenterOnTransformedSearchRegionImage.Text = GString("Rk2072"); // ~Show Located Center on Transformed Search Region Image
    this.mToolTips.SetToolTip(this.chkShowCenterOnTransformedSearchRegionImage, GString("Rk2073")); // Save Located Center inside LastRun.TransformedSearchRegionImage.
    this.chkShowGridOnTransformedTrainRegionImage.Text = GString("Rk2074"); // ~Show Trained Result Grid on Transformed Train Region Image
    this.mToolTips.SetToolTip(this.chkShowGridOnTransformedTrainRegionImage, GString("Rk2075")); // Save Result Grid inside LastRun.TransformedTrainRegionImage.
    this.chkShowCenterOnTransformedTrainRegionImage.Text = GString("Rk2076"); // ~Show Located Center on Transformed Train Region Image
    this.mToolTips.SetToolTip(this.chkShowCenterOnTransformedTrainRegionImage, GString("Rk2077")); // Save Located Center inside LastRun.TransformedTrainRegionImage.
    this.lblShowInputImage.Text = GString("Rk1067"); // ~Show Input Image:
    this.mToolTips.SetToolTip(this.lblShowInputImage, GString("RkPDF417Edit1021")); // The following two options apply to the Input Image as displayed as part of the result data.
    this.grpGraphicResults.Text = GString("Rk1109"); // ~Results
    this.chkShowLocatedCenter.Text = GString("Rk2082"); // ~Show Located Center on LastRun.InputImage
    this.mToolTips.SetToolTip(this.chkShowLocatedCenter, GString("Rk2083")); // Save located center inside LastRun.InputImage.
    this.chkShowResultGrid.Text = GString("Rk2084"); // ~Show Result Grid on LastRun.InputImage
    this.mToolTips.SetToolTip(this.chkShowResultGrid, GString("Rk2085")); // Save ResultGrid inside LastRun.InputImage
    // The group caption and the tooltip come from consecutive keys, and the tooltip is attached to
    // the whole group box.
    this.grpNominalGrid.Text = GString("Rk2144"); // ~Train Nominal Grid
    this.mToolTips.SetToolTip(this.grpNominalGrid, GString("Rk2145")); // Position the Train Nominal Grid as described above. Corners 1, 2, and 4 should line up with the corners of the code.
    this.grpTrainRegion.Text = GString("Rk2005"); // ~Train Region
    this.lblTopTrainRegionMode.Text = GString("RkPDF417Edit1037"); // ~Region Mode:
    // The combo and its label share a tooltip key, so hovering either shows the same text; the
    // search region pair below does the same.
    this.mToolTips.SetToolTip(this.cboTrainRegionMode, GString("Rk2151")); // Specify if Train Region is to be the same size and orientation as the Search Region or User defined.
    this.mToolTips.SetToolTip(this.lblTopTrainRegionMode, GString("Rk2151")); // Specify if Train Region is to be the same size and orientation as the Search Region or User defined.
    this.lblTopSearchRegionMode.Text = GString("RkPDF417Edit1037"); // ~Region Mode:
    this.mToolTips.SetToolTip(this.cboSearchRegionMode, GString("RkPDF417Edit1038")); // Specify if Search Region is to cover the entire image or be user defined.
    this.mToolTips.SetToolTip(this.lblTopSearchRegionMode, GString("RkPDF417Edit1038")); // Specify if Search Region is to cover the entire image or be user defined.
    this.lblGraphicsTabWarning.Text = GString("RkPDF417Edit1203"); // ~Some graphics may not appear depending on tool state.
    this.lblNominalGridHelper.Text = GString("Rk2205"); // ~Position Nominal Grid on symbol as shown above. Note that the example symbol above is non-mirrored. 
    this.grpRunParamsAdvancedOptions.Text = GString("Rk2252"); // ~Advanced Run-Time Options
    this.mToolTips.SetToolTip(this.grpRunParamsAdvancedOptions, GString("Rk2253")); // Affects all aspects of run time, including time required to run.
    this.lblTopNonConformantModulesMode.Text = GString("Rk2254"); // ~Non-Conformant Modules Mode:
    this.mToolTips.SetToolTip(this.lblTopNonConformantModulesMode, GString("Rk2255")); // If non-conformant modules are expected they should be set to either accurate or fast.
    this.lblTopPerspectiveMode.Text = GString("Rk2256"); // ~Perspective Mode:
    this.mToolTips.SetToolTip(this.lblTopPerspectiveMode, GString("Rk2257")); // Regardless of Perspective Mode, the tool can accomodate symbols that were photographed using a high quality camera. If expecting substantial perspective (keystone) effects, use Accurate or Fast.
    this.grpSearchRegion.Text = GString("Rk2300"); // ~Search Region
    this.chkshowTrainedResultGridOnCurrentTrainImage.Text = GString("Rk2000"); // ~Show Train Results Grid
    this.mToolTips.SetToolTip(this.chkshowTrainedResultGridOnCurrentTrainImage, GString("Rk2010")); // Shows graphics for the Train Result Grid on top of the current train image.
    this.chkshowTrainedCenterOnCurrentTrainImage.Text = GString("Rk2002"); // ~Show Train Center
    this.mToolTips.SetToolTip(this.chkshowTrainedCenterOnCurrentTrainImage, GString("Rk2012")); // Shows graphics for the Train Result Located Center on top of the current train image.
    this.mToolTips.SetToolTip(this.cboNonConformantModulesMode, GString("Rk2255")); // If non-conformant modules are expected they should be set to either accurate or fast.
    this.mToolTips.SetToolTip(this.cboPerspectiveMode, GString("Rk2257")); // Regardless of Perspective Mode, the tool can accomodate symbols that were photographed using a high quality camera. If expecting substantial perspective (keystone) effects, use Accurate or Fast.
    // Only an initial value; RefreshControlStateLabel replaces it as soon as InitializeFromSubject
    // runs.
    this.lblControlState.Text = GString("Rk2001"); // No train image. Use the Train Parameters tab below.

    // Combo box display strings
    Hashtable perspectiveModes = new Hashtable();
    // Each entry maps one perspective mode value to its caption; only the three values listed here
    // get a caption.
    perspectiveModes.Add(Cog2DSymbolPerspectiveModeConstants.None, GString("Rk2259"));
    perspectiveModes.Add(Cog2DSymbolPerspectiveModeConstants.Accurate, GString("Rk2258"));
    perspectiveModes.Add(Cog2DSymbolPerspectiveModeConstants.Fast, GString("Rk2260"));
    // The map is kept in the combo's Tag rather than in a field of this class.
    this.cboPerspectiveMode.Tag = perspectiveModes;

    Hashtable nonConformantModulesModes = new Hashtable();
    // Uses the same three caption keys as the perspective map, so both combos show identical
    // wording for None, Accurate and Fast.
    nonConformantModulesModes.Add(Cog2DSymbolNonConformantModulesModeConstants.None, GString("Rk2259"));
    nonConformantModulesModes.Add(Cog2DSymbolNonConformantModulesModeConstants.Accurate, GString("Rk2258"));
    nonConformantModulesModes.Add(Cog2DSymbolNonConformantModulesModeConstants.Fast, GString("Rk2260"));
    this.cboNonConformantModulesMode.Tag = nonConformantModulesModes;

    Hashtable trainRegionModes = new Hashtable();
    // The train region offers only the two pixel-aligned bounding box modes.
    trainRegionModes.Add(CogRegionModeConstants.PixelAlignedBoundingBox, GString("RkPDF417Edit1048"));
    trainRegionModes.Add(CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask, GString("RkPDF417Edit1049"));
    this.cboTrainRegionMode.Tag = trainRegionModes;

    // Built as a separate Hashtable with the same entries as the train region map, so each combo
    // owns its own Tag object.
    Hashtable searchRegionModes = new Hashtable();
    searchRegionModes.Add(CogRegionModeConstants.PixelAlignedBoundingBox, GString("RkPDF417Edit1048"));
    searchRegionModes.Add(CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask, GString("RkPDF417Edit1049"));
    this.cboSearchRegionMode.Tag = searchRegionModes;

    // Tab page captions
    this.tpgTrainRegion.Text = GString("Rk2005");
    // The Train Region tab reuses key Rk2005 from grpTrainRegion, and the Results tab below reuses
    // Rk1109 from grpGraphicResults.
    this.tpgTrainResults.Text = GString("Rk2006");
    this.tpgRunParamsRegion.Text = GString("Rk2007");
    this.tpgGraphics.Text = GString("Rk1038");
    this.tpgResults.Text = GString("Rk1109");
    // The settings tab inherited from the base control is captioned here because it hosts the
    // pattern editor.
    this.tpgSettings.Text = GString("Rk2004");
  }
  #endregion

  #region Public Properties

  /// <summary>
  /// ~Subject(Cognex.VisionPro.TwoDSymbol.Cog2DSymbolEditV2)
  /// </summary>
  [Browsable(false),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public new Cog2DSymbolTool Subject
  {
    get
    {
      // The as-cast yields null when the base subject is not a Cog2DSymbolTool, and every refresh
      // method treats null as "no subject".
      return (base.GetSubject() as Cog2DSymbolTool);
    }
    set
    {
      // Hands storage to the base control; this property only narrows the type.
      base.SetSubject(value);
    }
  }

  #endregion

  #region Handle changes in Subject

  /// <summary>
  /// This method handles the initial setting of the Subject and will be called
  /// again whenever the operator restarts the application and loads a new job.
  /// </summary>
  protected override void InitializeFromSubject()
  {
    // Base initialization runs first so the base control is set up before the refreshes read
    // Subject.
    base.InitializeFromSubject();

    // Runs before the gates are wired, so the grab button state is correct even before any change
    // event.
    RefreshTrainParamsTab();
    // From this point, changes to the watched pattern and run params paths raise the gate
    // handlers.
    mPatternGate.Subject = Subject;
    mControlStateGate.Subject = Subject; 
    // Each of these refreshes is also reached from a gate or from SubjectValuesChanged; calling
    // them here covers the initial state when no change event has fired yet.
    RefreshRunParamsTab();
    RefreshTrainRegionTab();
    RefreshTrainResultControlState();
    // Last, so the status text reflects the fully initialized subject.
    RefreshControlStateLabel();
  }

  /// <summary>
  /// We look for state flag changes from the subject and update all the controls that 
  /// depend on the changes.
  /// </summary>
  protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
  {
    // The base handler runs first, then only an input image change triggers extra work.
    base.SubjectValuesChanged(sender, e);

    // Update the graphics on the tool when the input image is copied. This will cause the displayed input 
    // image to change too.
    if ((e.StateFlags & Cog2DSymbolTool.SfInputImage) > 0)
    {
      // The grab button depends on InputImage being non-null, and the search region editor draws
      // over the input image, so both need refreshing when it changes.
      RefreshTrainParamsTab();
      RefreshRunParamsTab();
    }
  }


  protected override void OnHelpClick()
  {
      // Opens the help topic for this control, with a localized title, from the control reference
      // help file.
      ShowBrowsigatorHelp("Cog2DSymbolEditV2",
        CogLocalizer.GetString(typeof(Cognex.VisionPro.TwoDSymbol.Implementation.Resources.Cog2DSymbolResourceKeys), "RkBrowsigatorCog2DSymbolEditV2"),
          "ControlReference.chm",
          @"CognexTwoDSymbol.TwoDSymbol.html");
  }


  /// <summary>
  /// Rebinds the search region editor, updates its background image and shows the non-conformant
  /// modules controls only for DataMatrix. Like every refresh and button handler here, it starts
  /// with AssertSafe.
  /// </summary>
  private void RefreshRunParamsTab()
  {
    AssertSafe();

    // Passes the tool itself; the editor's own Path, set to SearchRegion in InitializeComponent,
    // selects the property.
    ctrlSearchRegion.SetSubjectAndInitialize(Subject);
    // Becomes null when there is no subject, which clears the editor's image.
    this.ctrlSearchRegion.Image = Subject != null ? Subject.InputImage : null;

    // Don't show the non-conformant modules mode controls if the symbology is set to QR.
    bool dm = ((Subject != null) && (Subject.Pattern != null)) ? (Subject.Pattern.Symbology == Cog2DSymbolSymbologyConstants.DataMatrix) : true;
    // dm is true when there is no subject or no pattern, so the controls stay visible by default;
    // it is false only for a present pattern with a symbology other than DataMatrix.
    this.cboNonConformantModulesMode.Visible = dm;
    this.lblTopNonConformantModulesMode.Visible = dm;
  }

  /// <summary>
  /// Points the train region and nominal grid editors at the pattern's train image and picks the
  /// reference grid picture by symbology.
  /// </summary>
  private void RefreshTrainRegionTab()
  {
    AssertSafe();
    // Null when the subject or its pattern is missing, which also clears both editors' images
    // below.
    ICogImage trainImage = ((Subject != null) && (Subject.Pattern != null)) ? Subject.Pattern.TrainImage : null;

    // Rebound on every call, since Pattern itself can be replaced by the load button.
    ctrlTrainRegion.SetSubjectAndInitialize(Subject);
    ctrlTrainRegion.Image = trainImage;

    // The nominal grid is placed over the same train image as the train region, so both editors
    // show the same picture.
    shpRectangleAffineNom.Image = trainImage;

    // Update the image displayed to the right of the grid
    if( (Subject != null) && (Subject.Pattern != null) )
    {
      // DataMatrix selects the DataMatrix grid picture; any other symbology selects the QR grid
      // picture. With no subject or pattern this branch is skipped and the previous picture stays.
      pictureBox1.Image = (Subject.Pattern.Symbology == Cog2DSymbolSymbologyConstants.DataMatrix)
        ? Cognex.VisionPro.TwoDSymbol.Properties.Resources.dmgrid
        : Cognex.VisionPro.TwoDSymbol.Properties.Resources.qrgrid;
    }
  }

  /// <summary>
  /// At present the train params tab has only the grab button state to refresh.
  /// </summary>
  private void RefreshTrainParamsTab()
  {
    RefreshGrabTrainImageButtonState();
  }

  private void RefreshGrabTrainImageButtonState()
  {
    AssertSafe();

    // Enabled only when subject, pattern and input image all exist, which are the same conditions
    // the grab handler checks before copying.
    cog2DSymbolPatternEditV21.GrabTrainImageButtonEnabled = (Subject != null) && (Subject.Pattern != null) && (Subject.InputImage != null);
  }

  private void RefreshTrainResultControlState()
  {
    AssertSafe();

    // With no pattern the editor keeps its last Mode, which starts as DataMatrix from
    // InitializeComponent.
    if ((Subject != null) && (Subject.Pattern != null))
    {
      cog2DSymbolTrainResultEditV21.Mode = Subject.Pattern.Symbology;
    }
  }

  private void RefreshControlStateLabel()
  {
      AssertSafe();

      // The checks run in order and the first failing one sets the message. For example, a subject
      // with a pattern and a train image that is not yet trained shows Rk2001 even if RunParams is
      // null. "Ready to run" needs every check to pass.
      if (Subject == null)
          lblControlState.Text = GString("Rk1036"); // No subject.
      else if (Subject.Pattern == null)
          lblControlState.Text = GString("Rk2220"); // "No pattern.";
      else if (Subject.Pattern.TrainImage == null)
          lblControlState.Text = GString("Rk2221"); // "No train image";
      else if (!Subject.Pattern.Trained)
          lblControlState.Text = GString("Rk2001"); // Use the Train Parameters tab below"
      else if (Subject.RunParams == null)
          lblControlState.Text = GString("Rk2223"); // "No run parameters."
      else 
          lblControlState.Text = GString("Rk2222"); // "Ready to run".
  }
  #endregion

  #region Subject property changed events

  /// <summary>
  /// Fires for train region, train image or symbology changes; the status label is left to the
  /// other gate.
  /// </summary>
  private void mPatternGate_Changed(object sender, CogChangedEventArgs e)
  {
    RefreshTrainRegionTab();
    RefreshTrainResultControlState();
    // A symbology change can show or hide the non-conformant modules controls.
    RefreshRunParamsTab();
  }

  private void mControlStateGate_Changed(object sender, CogChangedEventArgs e)
  {
    // Recomputed from scratch each time, so the order or number of changes in one burst does not
    // matter.
    RefreshControlStateLabel();
  }

  #endregion

  #region Train Image button
  /// <summary>
  /// Makes the tool's current input image the pattern's train image.
  /// </summary>
  private void cog2DSymbolPatternEditV21_GrabTrainImageButtonClicked(object sender, System.EventArgs e)
  {
    AssertSafe();
    // Checked again even though the button is disabled without these, because the subject can
    // change between the refresh and the click.
    if ((Subject != null) && (Subject.Pattern != null) && (Subject.InputImage != null))
    {
      // Pattern.TrainImage is watched by both gates, so this assignment is what leads to the train
      // region tab and status label being refreshed.
      Subject.Pattern.TrainImage = Subject.InputImage;
    }
  }
  #endregion

  #region Load Pattern button
  /// <summary>
  /// Lets the user pick a serialized pattern file and installs it as the tool's pattern, putting
  /// the previous pattern back if loading fails.
  /// </summary>
  private void cog2DSymbolPatternEditV21_LoadPatternButtonClicked(object sender, System.EventArgs e)
  {
    AssertSafe();
    // Without a subject there is nowhere to put a pattern, so the dialog is never shown.
    if (Subject == null)
    {
      return;
    }

    // Created outside the try and disposed in the finally, so it is released on every path,
    // including the early return inside.
    OpenFileDialog ofd = new OpenFileDialog();
    try
    {
    ofd.Title = GString("Rk2207"); // 2D Barcode Pattern Files
    // The filter string comes from resources, so the file types offered can change without
    // touching this code.
    ofd.Filter = GString("Rk2208"); // Vpp files (*.vpp)|*.vpp|Data files (*.cbp)|*.cbp
    ofd.CheckFileExists = true;
    ofd.CheckPathExists = true;
    // Captured before the modal dialog so the catch block can restore it.
    Cog2DSymbolPattern patternOrig = Subject.Pattern;
    if (ofd.ShowDialog() == DialogResult.OK)
    {
      // Checked again after the dialog closes, because the tool may have come into use or been
      // removed while the dialog was open.
      if (SubjectInUse || ( Subject == null))
      {
        MessageBox.Show(GString("Rk2400"));  // Cannot change pattern since subject is in use
        // Leaves Subject.Pattern untouched; the finally still disposes the dialog.
        return;
      }
      try
      {
        // Any load error, or an InvalidCastException from a file that holds some other object,
        // lands in the catch below.
        Cog2DSymbolPattern p = (Cog2DSymbolPattern)CogSerializer.LoadObjectFromFile(ofd.FileName);
        // A new Pattern object replaces the old one, which the pattern gate and the rebinding in
        // the refresh methods rely on.
        Subject.Pattern = p;
      }
      catch (Exception)
      {
        // Restores the pattern held before the dialog, so a failed load leaves the tool with its
        // previous pattern.
        Subject.Pattern = patternOrig;
        // The pattern could not be loaded. Display a message box explaining the situation.
        MessageBox.Show(ofd.FileName + " " + GString("Rk2209")); // Only 2D Barcode Pattern files saved from a 2D Barcode tool can be loaded.
      }
    }
    }
    finally
    {
    // Runs after both the success path and the early return for an in-use subject.
    ofd.Dispose();
    }
  }
  #endregion
}
}
