/*
 * Provides an editor control for a fixture tool: it binds its settings widgets to the tool's run
 * parameters and its graphics check boxes to record-enable masks through the inherited property
 * provider. The constructor builds the layout, links each degree/radian button to its numeric box,
 * and then fills every label, combo list and tooltip from localized resources. The base class
 * calls InitializeFromSubject and SubjectValuesChanged, which refresh which tabs and settings are
 * enabled. The Action combo gates the transform and output widgets, and the reset button replaces
 * the subject's transform with a new linear transform.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.CalibFix;
using Cognex.VisionPro.CalibFix.Implementation.Resources;

namespace Cognex.VisionPro.CalibFix
{

#region CogFixtureEditV2

/// <summary>
/// CogFixtureEditV2 is a control with a default interface to edit the parameters of a CogFixtureTool and visualize it's results.
/// </summary>
[ToolboxItem(true), ToolboxBitmap(typeof(CogFixtureEditV2))]
public class CogFixtureEditV2 : Cognex.VisionPro.CogToolEditControlBaseV2
{
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.TabPage tpgGraphics;
	private System.Windows.Forms.GroupBox grpDiagnostics;
	private System.Windows.Forms.CheckBox chkShowDiagUnfixtured;
	private System.Windows.Forms.GroupBox grpResults;
	private System.Windows.Forms.CheckBox chkShowInputFixtured;
	private System.Windows.Forms.CheckBox chkShowInputUnfixtured;
	private System.Windows.Forms.GroupBox groupBox1;
	private System.Windows.Forms.Label lblSkew;
	private System.Windows.Forms.Label lblRotation;
	private System.Windows.Forms.Label lblScale;
	private System.Windows.Forms.Label lblAspect;
	private System.Windows.Forms.Label lblTransY;
	private System.Windows.Forms.Label lblTransX;
	private System.Windows.Forms.Button btnResetTransform;
	private Cognex.VisionPro.Implementation.CogNumericUpDown numSkew;
	private Cognex.VisionPro.Implementation.CogNumericUpDown numRotate;
	private Cognex.VisionPro.Implementation.CogNumericUpDown numScale;
	private Cognex.VisionPro.Implementation.CogNumericUpDown numAspect;
	private Cognex.VisionPro.Implementation.CogNumericUpDown numTransY;
	private Cognex.VisionPro.Implementation.CogNumericUpDown numTransX;
	private System.Windows.Forms.Label lblSpaceToOutput;
	private System.Windows.Forms.Label lblFixturedSpaceName;
	private System.Windows.Forms.CheckBox chkShowDiagFixtured;
	private System.Windows.Forms.TextBox txtSpaceName;
	private System.Windows.Forms.ComboBox cboSpaceToOutput;
	private Cognex.VisionPro.Implementation.CogDegRadButton btnDegSkew;
	private Cognex.VisionPro.Implementation.CogDegRadButton btnDegRotation;
	private System.Windows.Forms.Label lblDuplicateHandling;
	private System.Windows.Forms.GroupBox grpFixturedSpace;
	private System.Windows.Forms.ComboBox cboDuplicateHandling;
	private System.Windows.Forms.ComboBox cboAction;
	private System.Windows.Forms.Label lblAction;
  /// <summary>
	/// Constructs this control.
	/// </summary>
	public CogFixtureEditV2() : base()
	{
		// This call is required by the Windows.Forms Designer.
		InitializeComponent();

    // bug-104626: Tie the degree/radian converter to the numeric up down it's placed next to.
    btnDegRotation.NumericControl = numRotate;
    // The unit button converts the value shown in the box it is linked to, so each pairing must
    // match its neighbour: rotation with rotation, skew with skew.
    btnDegSkew.NumericControl = numSkew;

		// Localize all of the extender provider strings.
		LocalizeStrings();
  }

  private string GetText(string sKey)
  {
    // Every localized string is looked up against the CogResourceKeys type, so each key passed in
    // must exist in that resource set.
    return CogLocalizer.GetString(typeof(CogResourceKeys), sKey);
  }
  private void SetText(Control aCtrl, string sKey)
  {
    aCtrl.Text = GetText(sKey);
  }
  private void SetTip(Control aCtrl, string sKey)
  {
    // mToolTips is inherited; setting the same key on a label and on its input gives both the same
    // hover text.
    mToolTips.SetToolTip(aCtrl, GetText(sKey));
  }

  /// <summary>
  /// Runs once from the constructor, before any subject is attached, so the combo selections made
  /// here are only starting values until the bound run parameters are shown.
  /// </summary>
  private void LocalizeStrings()
	{
		// Tab Page title
		SetText(tpgSettings, "RkSettingsTab");

    // Space To Output combo box
    cboSpaceToOutput.Items.Clear();
    // Items are cleared first so that a repeated call does not duplicate entries, and the order of
    // the adds fixes which index each option has.
    cboSpaceToOutput.Items.Add(GetText("RkSpaceToOutputOpt1"));
    cboSpaceToOutput.Items.Add(GetText("RkSpaceToOutputOpt2"));
    cboSpaceToOutput.SelectedIndex = 0;

    // Duplicate Handling combo box
    cboDuplicateHandling.Items.Clear();
    cboDuplicateHandling.Items.Add(GetText("RkDuplicateHandlingCompatibility"));
    cboDuplicateHandling.Items.Add(GetText("RkDuplicateHandlingEnhanced"));
    // Starts on the second item; a subject's bound value can later replace this selection.
    cboDuplicateHandling.SelectedIndex = 1;

    // Action combo box
    cboAction.Items.Clear();
    cboAction.Items.Add(GetText("RkActionUseExistingFixture"));
    cboAction.Items.Add(GetText("RkActionEstablishNewFixture"));
    // Index 1 is the option that SetSettingsEnabledStates and SubjectInUseChanged test for, so
    // changing the order of these adds changes which choice unlocks the transform widgets.
    cboAction.SelectedIndex = 1;


    // Settings tab
    SetText(grpFixturedSpace, "RkFixturedSpace");
    SetText(lblFixturedSpaceName, "RkName");
    SetText(lblDuplicateHandling, "RkDuplicateHandling");
    SetText(lblSpaceToOutput, "RkSpaceToOutput");
    SetText(lblAction, "RkAction");


    SetText(groupBox1, "RkGrpBox1");
    SetText(lblTransX, "RkTransX");
    SetText(lblTransY, "RkTransY");
    SetText(lblAspect, "RkAspect");
    SetText(lblScale, "RkScale");
    SetText(lblRotation, "RkRotation");
    SetText(btnDegRotation, "RkDegree");
    SetText(lblSkew, "RkSkew");
    SetText(btnDegSkew, "RkDegree");
    SetText(btnResetTransform, "RkResetTransfom");
    
    SetTip(grpFixturedSpace, "RkFixturedSpaceTip");
    SetTip(lblFixturedSpaceName, "RkFixturedSpaceNameTip");
    SetTip(txtSpaceName, "RkFixturedSpaceNameTip");

    SetTip(lblDuplicateHandling, "RkDuplicateHandlingTip");
    SetTip(cboDuplicateHandling, "RkDuplicateHandlingTip");

    SetTip(lblSpaceToOutput, "RkSpaceToOutputTip");
    SetTip(cboSpaceToOutput, "RkSpaceToOutputTip");

    SetTip(lblTransX, "RkNumTransXTip");
    SetTip(numTransX, "RkNumTransXTip");
    SetTip(lblTransY,"RkNumTransYTip");
    SetTip(numTransY,"RkNumTransYTip");
    SetTip(lblAspect,"RkNumAspectTip");
    SetTip(numAspect,"RkNumAspectTip");
    SetTip(lblScale,"RkNumScaleTip");
    SetTip(numScale,"RkNumScaleTip");
    SetTip(lblRotation,"RkNumRotateTip");
    SetTip(numRotate,"RkNumRotateTip");
    SetTip(btnDegRotation, "RkNumRotateTip");
    SetTip(lblSkew, "RkNumSkewTip");
    SetTip(numSkew, "RkNumSkewTip");
    SetTip(btnDegSkew, "RkNumSkewTip");
    SetTip(btnResetTransform, "RkResetTransfomTip");

    SetTip(lblAction, "RkActionTip");
    SetTip(cboAction, "RkActionTip");

    // Graphics tab
    SetText(tpgGraphics, "RkGraphicsTab");
    SetText(grpResults, "RkGrTabGrpInput");
    SetText(chkShowInputUnfixtured, "RkGrTabShowInputUnfixtured");
    SetText(chkShowInputFixtured, "RkGrTabShowInputFixtured");
    SetText(grpDiagnostics, "RkGrTabDiagnostic");
    // The diagnostic check boxes reuse the input captions, and only their tooltips differ.
    SetText(chkShowDiagUnfixtured, "RkGrTabShowInputUnfixtured");
    SetText(chkShowDiagFixtured, "RkGrTabShowInputFixtured");
    
    SetTip(chkShowInputUnfixtured, "RkGrTabShowInputUnfixturedTip");
    SetTip(chkShowInputFixtured, "RkGrTabShowInputFixturedTip");
    SetTip(chkShowDiagUnfixtured, "RkGrTabShowDiagUnFixturedTip");
    SetTip(chkShowDiagFixtured, "RkGrTabShowDiagFixturedTip");

  }

  /// <summary>
  /// Lets you get and set the CogFixtureTool that this control operates on.
	/// </summary>  
  [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
  public CogFixtureTool Subject
  {
    get 
    {
      // Returns null when no subject is set or when the subject is not a CogFixtureTool.
      return GetSubject() as CogFixtureTool;
    }
    set 
    {
      SetSubject(value);
    }
  }


  // Sets enabled/disabled states of the controls on the settings tab
  private void SetSettingsEnabledStates()
  {
    // Only the second Action item enables these widgets; with index 0 or with no selection (-1),
    // they are all disabled.
    Boolean bEn = cboAction.SelectedIndex == 1;

    cboSpaceToOutput.Enabled = bEn;
    cboDuplicateHandling.Enabled = bEn;
    numTransX.Enabled = bEn;
    numTransY.Enabled = bEn;
    numAspect.Enabled = bEn;
    numScale.Enabled = bEn;
    numRotate.Enabled = bEn;
    numSkew.Enabled = bEn;
    btnDegRotation.Enabled = bEn;
    btnDegSkew.Enabled = bEn;
    btnResetTransform.Enabled = bEn;
  }

	private void SetEnabledStates()
	{
    // The settings tab needs RunParams as well, because every bound path on it starts with
    // RunParams; the graphics tab needs only a subject.
    tpgSettings.Enabled = (Subject != null) && (Subject.RunParams != null);
    tpgGraphics.Enabled = (Subject != null);

    SetSettingsEnabledStates();
	}

	// Fills in Settings tab with the current data.
	private void SetupSettingsTab()
	{
		// Each setup helper checks the base control's state before touching any widget.
		AssertSafe();
		SetEnabledStates();
	}
	// Fills in the Graphics tab with the results from the current tool run.
	private void SetupGraphicsTab()
	{
		AssertSafe();
	}

  #region bottom-half event handlers

  /// <summary>
  /// The base initialization runs first, so the settings and graphics tabs are refreshed against
  /// the subject that is now attached.
  /// </summary>
  protected override void InitializeFromSubject()
  {
    base.InitializeFromSubject();

    SetupSettingsTab();
    SetupGraphicsTab();
  }
  protected override void SubjectValuesChanged(Object sender, CogChangedEventArgs e)
  {
    base.SubjectValuesChanged(sender, e);

    // Refreshes only the tab whose flags changed; for example, a change with only the 512 bit set
    // re-runs the settings setup and leaves the graphics setup alone.
    if ((e.StateFlags & 512L) != 0)
    {
      SetupSettingsTab();
    }
    // Any bit of 224 that is set in the change flags triggers the graphics refresh, whether or not
    // the 512 bit also matched.
    if ((e.StateFlags & 224L) != 0)
    {
      SetupGraphicsTab();
    }  
    
  }

  protected override void EnableDelegateQueuingChanged()
  {
    base.EnableDelegateQueuingChanged();
  }

  protected override void SubjectInUseChanged()
  {
    base.SubjectInUseChanged();
    // Unlike the other settings widgets, the reset button also stays disabled while the subject is
    // in use or missing.
    btnResetTransform.Enabled = ! SubjectInUse && (Subject != null) && (cboAction.SelectedIndex == 1);
  }

  protected override void ShowToolTipsChanged()
  {
    base.ShowToolTipsChanged();
  }

  protected override void ShowElectricIndicatorsChanged()
  {
    base.ShowElectricIndicatorsChanged();
  }

  protected override void OnHelpClick()
	{
		ShowBrowsigatorHelp("CogFixtureEditV2", GetText("RkBrowsigatorCogFixtureEditV2"), "ControlReference.chm", "CognexCalibFix.Fixture.html");
	}

  /// <summary>
  /// Re-applies the enabled states at once, so switching Action is reflected without waiting for a
  /// subject change.
  /// </summary>
  private void cboAction_SelectedIndexChanged(System.Object sender, System.EventArgs e)
  {
    SetSettingsEnabledStates();
  }

  private void btnResetTransform_Click(System.Object sender, System.EventArgs e)
  {
    // Does nothing when no subject or run parameters are set, which keeps the assignment from
    // dereferencing null.
    if ((Subject != null) && (Subject.RunParams != null))
    {
      // Replaces the whole transform object rather than editing its fields, so the six bound
      // numeric boxes then read the new object's values.
      Subject.RunParams.UnfixturedFromFixturedTransform = new CogTransform2DLinear();
      // If we are an electric control, redo the Electric Delegate.
      if (mElectricProvider.Active && mPropertyProvider.ExecuteElectricDelegate != null)
      {
        // Skipped when no delegate is assigned, so the reset still applies but the tool is not run
        // again.
        mPropertyProvider.ExecuteElectricDelegate();
      }
    }
  }
  #endregion // bottom-half event handlers

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose( bool disposing )
  {
    // Owned components are released only on an explicit dispose; base.Dispose runs in either case.
    if( disposing )
    {
      if ( components != null ) 
      {
        components.Dispose();
      }
    }
    base.Dispose( disposing );
  }


  #region Auto Generated Code

	#region Component Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
  private void InitializeComponent()
  {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogFixtureEditV2));
      this.tpgGraphics = new System.Windows.Forms.TabPage();
      this.grpDiagnostics = new System.Windows.Forms.GroupBox();
      this.chkShowDiagFixtured = new System.Windows.Forms.CheckBox();
      this.chkShowDiagUnfixtured = new System.Windows.Forms.CheckBox();
      this.grpResults = new System.Windows.Forms.GroupBox();
      this.chkShowInputFixtured = new System.Windows.Forms.CheckBox();
      this.chkShowInputUnfixtured = new System.Windows.Forms.CheckBox();
      this.lblFixturedSpaceName = new System.Windows.Forms.Label();
      this.lblSpaceToOutput = new System.Windows.Forms.Label();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.btnDegSkew = new Cognex.VisionPro.Implementation.CogDegRadButton();
      this.btnDegRotation = new Cognex.VisionPro.Implementation.CogDegRadButton();
      this.lblSkew = new System.Windows.Forms.Label();
      this.lblRotation = new System.Windows.Forms.Label();
      this.lblScale = new System.Windows.Forms.Label();
      this.lblAspect = new System.Windows.Forms.Label();
      this.lblTransY = new System.Windows.Forms.Label();
      this.lblTransX = new System.Windows.Forms.Label();
      this.btnResetTransform = new System.Windows.Forms.Button();
      this.numSkew = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.numRotate = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.numScale = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.numAspect = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.numTransY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.numTransX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.cboSpaceToOutput = new System.Windows.Forms.ComboBox();
      this.txtSpaceName = new System.Windows.Forms.TextBox();
      this.lblDuplicateHandling = new System.Windows.Forms.Label();
      this.grpFixturedSpace = new System.Windows.Forms.GroupBox();
      this.cboDuplicateHandling = new System.Windows.Forms.ComboBox();
      this.lblAction = new System.Windows.Forms.Label();
      this.cboAction = new System.Windows.Forms.ComboBox();
      ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
      this.tabControl.SuspendLayout();
      this.tpgSettings.SuspendLayout();
      this.tpgGraphics.SuspendLayout();
      this.grpDiagnostics.SuspendLayout();
      this.grpResults.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.grpFixturedSpace.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // sbrStatus
      // 
      this.sbrStatus.Location = new System.Drawing.Point(0, 391);
      // 
      // tbrButtons
      // 
      this.tbrButtons.Size = new System.Drawing.Size(748, 28);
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
      this.mCogRecordsDisplay.Size = new System.Drawing.Size(259, 363);
      // 
      // tabControl
      // 
      this.tabControl.Controls.Add(this.tpgGraphics);
      this.tabControl.Size = new System.Drawing.Size(489, 363);
      this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
      // 
      // tpgSettings
      // 
      this.tpgSettings.Controls.Add(this.cboAction);
      this.tpgSettings.Controls.Add(this.lblAction);
      this.tpgSettings.Controls.Add(this.grpFixturedSpace);
      this.tpgSettings.Controls.Add(this.cboSpaceToOutput);
      this.tpgSettings.Controls.Add(this.groupBox1);
      this.tpgSettings.Controls.Add(this.lblSpaceToOutput);
      this.tpgSettings.Size = new System.Drawing.Size(481, 337);
      // 
      // lblControlState
      // 
      this.lblControlState.Location = new System.Drawing.Point(9, 487);
      // 
      // tpgGraphics
      // 
      this.tpgGraphics.Controls.Add(this.grpDiagnostics);
      this.tpgGraphics.Controls.Add(this.grpResults);
      this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
      this.tpgGraphics.Name = "tpgGraphics";
      this.tpgGraphics.Size = new System.Drawing.Size(481, 458);
      this.tpgGraphics.TabIndex = 1;
      this.tpgGraphics.Text = "Graphics";
      // 
      // grpDiagnostics
      // 
      this.grpDiagnostics.Controls.Add(this.chkShowDiagFixtured);
      this.grpDiagnostics.Controls.Add(this.chkShowDiagUnfixtured);
      this.grpDiagnostics.Location = new System.Drawing.Point(4, 150);
      this.grpDiagnostics.Name = "grpDiagnostics";
      this.grpDiagnostics.Size = new System.Drawing.Size(475, 81);
      this.grpDiagnostics.TabIndex = 3;
      this.grpDiagnostics.TabStop = false;
      this.grpDiagnostics.Text = "Diagnostics (re-run the tool to see the effect)";
      // 
      // chkShowDiagFixtured
      // 
      this.chkShowDiagFixtured.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkShowDiagFixtured, true);
      this.chkShowDiagFixtured.Location = new System.Drawing.Point(31, 53);
      this.mPropertyProvider.SetMask(this.chkShowDiagFixtured, 32);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowDiagFixtured, true);
      this.chkShowDiagFixtured.Name = "chkShowDiagFixtured";
      this.mPropertyProvider.SetPath(this.chkShowDiagFixtured, "LastRunRecordDiagEnable");
      this.chkShowDiagFixtured.Size = new System.Drawing.Size(56, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowDiagFixtured, CogSubjectInUseModeConstants.UseDisallowControl);
      this.chkShowDiagFixtured.TabIndex = 5;
      this.chkShowDiagFixtured.Text = "Show ";
      this.chkShowDiagFixtured.UseVisualStyleBackColor = true;
      // 
      // chkShowDiagUnfixtured
      // 
      this.chkShowDiagUnfixtured.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkShowDiagUnfixtured, true);
      this.chkShowDiagUnfixtured.Location = new System.Drawing.Point(31, 30);
      this.mPropertyProvider.SetMask(this.chkShowDiagUnfixtured, 16);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowDiagUnfixtured, true);
      this.chkShowDiagUnfixtured.Name = "chkShowDiagUnfixtured";
      this.mPropertyProvider.SetPath(this.chkShowDiagUnfixtured, "LastRunRecordDiagEnable");
      this.chkShowDiagUnfixtured.Size = new System.Drawing.Size(53, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowDiagUnfixtured, CogSubjectInUseModeConstants.UseDisallowControl);
      this.chkShowDiagUnfixtured.TabIndex = 4;
      this.chkShowDiagUnfixtured.Text = "Show";
      this.chkShowDiagUnfixtured.UseVisualStyleBackColor = true;
      // 
      // grpResults
      // 
      this.grpResults.Controls.Add(this.chkShowInputFixtured);
      this.grpResults.Controls.Add(this.chkShowInputUnfixtured);
      this.grpResults.Location = new System.Drawing.Point(4, 53);
      this.grpResults.Name = "grpResults";
      this.grpResults.Size = new System.Drawing.Size(475, 80);
      this.grpResults.TabIndex = 2;
      this.grpResults.TabStop = false;
      this.grpResults.Text = "Results";
      // 
      // chkShowInputFixtured
      // 
      this.chkShowInputFixtured.AutoSize = true;
      this.chkShowInputFixtured.Location = new System.Drawing.Point(31, 44);
      this.mPropertyProvider.SetMask(this.chkShowInputFixtured, 4);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowInputFixtured, true);
      this.chkShowInputFixtured.Name = "chkShowInputFixtured";
      this.mPropertyProvider.SetPath(this.chkShowInputFixtured, "CurrentRecordEnable");
      this.chkShowInputFixtured.Size = new System.Drawing.Size(62, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowInputFixtured, CogSubjectInUseModeConstants.UseDisallowControl);
      this.chkShowInputFixtured.TabIndex = 1;
      this.chkShowInputFixtured.Text = "Show ?";
      this.chkShowInputFixtured.UseVisualStyleBackColor = true;
      // 
      // chkShowInputUnfixtured
      // 
      this.chkShowInputUnfixtured.AutoSize = true;
      this.chkShowInputUnfixtured.Location = new System.Drawing.Point(31, 21);
      this.mPropertyProvider.SetMask(this.chkShowInputUnfixtured, 2);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowInputUnfixtured, true);
      this.chkShowInputUnfixtured.Name = "chkShowInputUnfixtured";
      this.mPropertyProvider.SetPath(this.chkShowInputUnfixtured, "CurrentRecordEnable");
      this.chkShowInputUnfixtured.Size = new System.Drawing.Size(62, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowInputUnfixtured, CogSubjectInUseModeConstants.UseDisallowControl);
      this.chkShowInputUnfixtured.TabIndex = 0;
      this.chkShowInputUnfixtured.Text = "Show ?";
      this.chkShowInputUnfixtured.UseVisualStyleBackColor = true;
      // 
      // lblFixturedSpaceName
      // 
      this.lblFixturedSpaceName.AutoSize = true;
      this.lblFixturedSpaceName.Location = new System.Drawing.Point(10, 17);
      this.lblFixturedSpaceName.Name = "lblFixturedSpaceName";
      this.lblFixturedSpaceName.Size = new System.Drawing.Size(45, 13);
      this.lblFixturedSpaceName.TabIndex = 0;
      this.lblFixturedSpaceName.Text = "~Name:";
      // 
      // lblSpaceToOutput
      // 
      this.lblSpaceToOutput.AutoSize = true;
      this.lblSpaceToOutput.Location = new System.Drawing.Point(36, 65);
      this.lblSpaceToOutput.Name = "lblSpaceToOutput";
      this.lblSpaceToOutput.Size = new System.Drawing.Size(99, 13);
      this.lblSpaceToOutput.TabIndex = 1;
      this.lblSpaceToOutput.Text = "~Space To Output:";
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.btnDegSkew);
      this.groupBox1.Controls.Add(this.btnDegRotation);
      this.groupBox1.Controls.Add(this.lblSkew);
      this.groupBox1.Controls.Add(this.lblRotation);
      this.groupBox1.Controls.Add(this.lblScale);
      this.groupBox1.Controls.Add(this.lblAspect);
      this.groupBox1.Controls.Add(this.lblTransY);
      this.groupBox1.Controls.Add(this.lblTransX);
      this.groupBox1.Controls.Add(this.btnResetTransform);
      this.groupBox1.Controls.Add(this.numSkew);
      this.groupBox1.Controls.Add(this.numRotate);
      this.groupBox1.Controls.Add(this.numScale);
      this.groupBox1.Controls.Add(this.numAspect);
      this.groupBox1.Controls.Add(this.numTransY);
      this.groupBox1.Controls.Add(this.numTransX);
      this.groupBox1.Location = new System.Drawing.Point(39, 118);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(404, 185);
      this.groupBox1.TabIndex = 2;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "~Unfixtured From Fixtured Transform";
      // 
      // btnDegSkew
      // 
      this.btnDegSkew.Location = new System.Drawing.Point(342, 131);
      this.btnDegSkew.Margin = new System.Windows.Forms.Padding(2);
      this.btnDegSkew.Name = "btnDegSkew";
      this.btnDegSkew.Size = new System.Drawing.Size(35, 22);
      this.btnDegSkew.TabIndex = 14;
      this.btnDegSkew.UseVisualStyleBackColor = true;
      // 
      // btnDegRotation
      // 
      this.btnDegRotation.Location = new System.Drawing.Point(142, 131);
      this.btnDegRotation.Name = "btnDegRotation";
      this.btnDegRotation.Size = new System.Drawing.Size(35, 22);
      this.btnDegRotation.TabIndex = 13;
      this.btnDegRotation.UseVisualStyleBackColor = true;
      // 
      // lblSkew
      // 
      this.lblSkew.AutoSize = true;
      this.lblSkew.Location = new System.Drawing.Point(219, 117);
      this.lblSkew.Name = "lblSkew";
      this.lblSkew.Size = new System.Drawing.Size(0, 13);
      this.lblSkew.TabIndex = 12;
      // 
      // lblRotation
      // 
      this.lblRotation.AutoSize = true;
      this.lblRotation.Location = new System.Drawing.Point(18, 117);
      this.lblRotation.Name = "lblRotation";
      this.lblRotation.Size = new System.Drawing.Size(0, 13);
      this.lblRotation.TabIndex = 11;
      // 
      // lblScale
      // 
      this.lblScale.AutoSize = true;
      this.lblScale.Location = new System.Drawing.Point(219, 71);
      this.lblScale.Name = "lblScale";
      this.lblScale.Size = new System.Drawing.Size(0, 13);
      this.lblScale.TabIndex = 10;
      // 
      // lblAspect
      // 
      this.lblAspect.AutoSize = true;
      this.lblAspect.Location = new System.Drawing.Point(18, 71);
      this.lblAspect.Name = "lblAspect";
      this.lblAspect.Size = new System.Drawing.Size(0, 13);
      this.lblAspect.TabIndex = 9;
      // 
      // lblTransY
      // 
      this.lblTransY.AutoSize = true;
      this.lblTransY.Location = new System.Drawing.Point(219, 20);
      this.lblTransY.Name = "lblTransY";
      this.lblTransY.Size = new System.Drawing.Size(0, 13);
      this.lblTransY.TabIndex = 8;
      // 
      // lblTransX
      // 
      this.lblTransX.AutoSize = true;
      this.lblTransX.Location = new System.Drawing.Point(18, 20);
      this.lblTransX.Name = "lblTransX";
      this.lblTransX.Size = new System.Drawing.Size(0, 13);
      this.lblTransX.TabIndex = 7;
      // 
      // btnResetTransform
      // 
      this.mElectricProvider.SetElectric(this.btnResetTransform, true);
      this.btnResetTransform.Location = new System.Drawing.Point(95, 157);
      this.btnResetTransform.Name = "btnResetTransform";
      this.btnResetTransform.Size = new System.Drawing.Size(213, 23);
      this.btnResetTransform.TabIndex = 6;
      this.btnResetTransform.Text = "~Reset to Identity";
      this.btnResetTransform.UseVisualStyleBackColor = true;
      this.btnResetTransform.Click += new System.EventHandler(this.btnResetTransform_Click);
      // 
      // numSkew
      // 
      this.mElectricProvider.SetElectric(this.numSkew, true);
      this.numSkew.Location = new System.Drawing.Point(222, 131);
      this.numSkew.Name = "numSkew";
      this.mPropertyProvider.SetPath(this.numSkew, "RunParams.UnfixturedFromFixturedTransform.Skew");
      this.numSkew.Size = new System.Drawing.Size(120, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numSkew, CogSubjectInUseModeConstants.UseDisallowControl);
      this.numSkew.TabIndex = 5;
      this.numSkew.Value = 1;
      // 
      // numRotate
      // 
      this.numRotate.BackColor = System.Drawing.Color.White;
      this.mElectricProvider.SetElectric(this.numRotate, true);
      this.numRotate.Location = new System.Drawing.Point(21, 131);
      this.numRotate.Name = "numRotate";
      this.mPropertyProvider.SetPath(this.numRotate, "RunParams.UnfixturedFromFixturedTransform.Rotation");
      this.numRotate.Size = new System.Drawing.Size(120, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numRotate, CogSubjectInUseModeConstants.UseDisallowControl);
      this.numRotate.TabIndex = 4;
      this.numRotate.Value = 1;
      // 
      // numScale
      // 
      this.mElectricProvider.SetElectric(this.numScale, true);
      this.numScale.Location = new System.Drawing.Point(222, 84);
      this.numScale.Name = "numScale";
      this.mPropertyProvider.SetPath(this.numScale, "RunParams.UnfixturedFromFixturedTransform.Scaling");
      this.numScale.Size = new System.Drawing.Size(120, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numScale, CogSubjectInUseModeConstants.UseDisallowControl);
      this.numScale.TabIndex = 3;
      this.numScale.Value = 1;
      // 
      // numAspect
      // 
      this.mElectricProvider.SetElectric(this.numAspect, true);
      this.numAspect.Location = new System.Drawing.Point(21, 84);
      this.numAspect.Name = "numAspect";
      this.mPropertyProvider.SetPath(this.numAspect, "RunParams.UnfixturedFromFixturedTransform.Aspect");
      this.numAspect.Size = new System.Drawing.Size(120, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numAspect, CogSubjectInUseModeConstants.UseDisallowControl);
      this.numAspect.TabIndex = 2;
      this.numAspect.Value = 1;
      // 
      // numTransY
      // 
      this.numTransY.BackColor = System.Drawing.Color.White;
      this.mElectricProvider.SetElectric(this.numTransY, true);
      this.numTransY.Location = new System.Drawing.Point(222, 37);
      this.numTransY.Name = "numTransY";
      this.mPropertyProvider.SetPath(this.numTransY, "RunParams.UnfixturedFromFixturedTransform.TranslationY");
      this.numTransY.Size = new System.Drawing.Size(120, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numTransY, CogSubjectInUseModeConstants.UseDisallowControl);
      this.numTransY.TabIndex = 1;
      this.numTransY.Value = 1;
      // 
      // numTransX
      // 
      this.mElectricProvider.SetElectric(this.numTransX, true);
      this.numTransX.Location = new System.Drawing.Point(21, 37);
      this.numTransX.Name = "numTransX";
      this.mPropertyProvider.SetPath(this.numTransX, "RunParams.UnfixturedFromFixturedTransform.TranslationX");
      this.numTransX.Size = new System.Drawing.Size(120, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numTransX, CogSubjectInUseModeConstants.UseDisallowControl);
      this.numTransX.TabIndex = 0;
      this.numTransX.Value = 1;
      // 
      // cboSpaceToOutput
      // 
      this.cboSpaceToOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mElectricProvider.SetElectric(this.cboSpaceToOutput, true);
      this.cboSpaceToOutput.FormattingEnabled = true;
      this.cboSpaceToOutput.Location = new System.Drawing.Point(39, 81);
      this.cboSpaceToOutput.Name = "cboSpaceToOutput";
      this.mPropertyProvider.SetPath(this.cboSpaceToOutput, "RunParams.SpaceToOutput");
      this.cboSpaceToOutput.Size = new System.Drawing.Size(182, 21);
      this.mPropertyProvider.SetSubjectInUseMode(this.cboSpaceToOutput, CogSubjectInUseModeConstants.UseDisallowControl);
      this.cboSpaceToOutput.TabIndex = 7;
      // 
      // txtSpaceName
      // 
      this.mElectricProvider.SetElectric(this.txtSpaceName, true);
      this.txtSpaceName.Location = new System.Drawing.Point(13, 33);
      this.txtSpaceName.Name = "txtSpaceName";
      this.mPropertyProvider.SetPath(this.txtSpaceName, "RunParams.FixturedSpaceName");
      this.txtSpaceName.Size = new System.Drawing.Size(179, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.txtSpaceName, CogSubjectInUseModeConstants.UseDisallowControl);
      this.txtSpaceName.TabIndex = 8;
      // 
      // lblDuplicateHandling
      // 
      this.lblDuplicateHandling.AutoSize = true;
      this.lblDuplicateHandling.Location = new System.Drawing.Point(10, 60);
      this.lblDuplicateHandling.Name = "lblDuplicateHandling";
      this.lblDuplicateHandling.Size = new System.Drawing.Size(107, 13);
      this.lblDuplicateHandling.TabIndex = 12;
      this.lblDuplicateHandling.Text = "~Duplicate Handling:";
      // 
      // grpFixturedSpace
      // 
      this.grpFixturedSpace.Controls.Add(this.cboDuplicateHandling);
      this.grpFixturedSpace.Controls.Add(this.lblFixturedSpaceName);
      this.grpFixturedSpace.Controls.Add(this.txtSpaceName);
      this.grpFixturedSpace.Controls.Add(this.lblDuplicateHandling);
      this.grpFixturedSpace.Location = new System.Drawing.Point(241, 5);
      this.grpFixturedSpace.Name = "grpFixturedSpace";
      this.grpFixturedSpace.Size = new System.Drawing.Size(202, 106);
      this.grpFixturedSpace.TabIndex = 11;
      this.grpFixturedSpace.TabStop = false;
      this.grpFixturedSpace.Text = "~Fixtured Space";
      // 
      // cboDuplicateHandling
      // 
      this.cboDuplicateHandling.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mElectricProvider.SetElectric(this.cboDuplicateHandling, true);
      this.cboDuplicateHandling.FormattingEnabled = true;
      this.cboDuplicateHandling.Location = new System.Drawing.Point(13, 76);
      this.cboDuplicateHandling.Name = "cboDuplicateHandling";
      this.mPropertyProvider.SetPath(this.cboDuplicateHandling, "RunParams.FixturedSpaceNameDuplicateHandling");
      this.cboDuplicateHandling.Size = new System.Drawing.Size(179, 21);
      this.mPropertyProvider.SetSubjectInUseMode(this.cboDuplicateHandling, CogSubjectInUseModeConstants.UseDisallowControl);
      this.cboDuplicateHandling.TabIndex = 10;
      // 
      // lblAction
      // 
      this.lblAction.AutoSize = true;
      this.lblAction.Location = new System.Drawing.Point(36, 22);
      this.lblAction.Name = "lblAction";
      this.lblAction.Size = new System.Drawing.Size(47, 13);
      this.lblAction.TabIndex = 12;
      this.lblAction.Text = "~Action:";
      // 
      // cboAction
      // 
      this.cboAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mElectricProvider.SetElectric(this.cboAction, true);
      this.cboAction.FormattingEnabled = true;
      this.cboAction.Location = new System.Drawing.Point(39, 38);
      this.cboAction.Name = "cboAction";
      this.mPropertyProvider.SetPath(this.cboAction, "RunParams.Action");
      this.cboAction.Size = new System.Drawing.Size(182, 21);
      this.mPropertyProvider.SetSubjectInUseMode(this.cboAction, CogSubjectInUseModeConstants.UseDisallowControl);
      this.cboAction.TabIndex = 13;
      this.cboAction.SelectedIndexChanged += new System.EventHandler(this.cboAction_SelectedIndexChanged);
      // 
      // CogFixtureEditV2
      // 
      this.Name = "CogFixtureEditV2";
      this.Size = new System.Drawing.Size(748, 408);
      ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
      this.tabControl.ResumeLayout(false);
      this.tpgSettings.ResumeLayout(false);
      this.tpgSettings.PerformLayout();
      this.tpgGraphics.ResumeLayout(false);
      this.grpDiagnostics.ResumeLayout(false);
      this.grpDiagnostics.PerformLayout();
      this.grpResults.ResumeLayout(false);
      this.grpResults.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.grpFixturedSpace.ResumeLayout(false);
      this.grpFixturedSpace.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

  }
	#endregion // Component Designer generated code
	#endregion // Auto Generated Code

}

#endregion // CogFixtureEditV2

}
