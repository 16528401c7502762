/*
 * Hosts the editing panel for one pixel-count tool, whose pass range is set from trained colours.
 * Each child control is bound to a cell location on mTool and to the shared mInSight connection,
 * and their value-change events are all forwarded to the contract's HandleInSightValueChanged.
 * Each ResultsChanged event from mEasyBuilderSystem refreshes the pass/fail image and the enabled
 * state of the buttons, training panel and colour tiles. The panel shows either the main layout or
 * the colour-training control, never both at once. The constructor's order matters: the designer
 * controls are built first, then bound, and the event handlers are attached last, once
 * trainColorControl exists.
 */
namespace Cognex.InSight.EZBuilderView.Controls
{
  using System;
  using Cognex.InSight;
  using Cognex.InSight.EZBuilderView.ContextPane;
  using Cognex.InSight.Controls.Display;
  using Cognex.InSight.Controls.Display.EZBuilder;
  using Cognex.InSight.Controls.UI;
  using Cognex.Explorer;

  /// <summary>
  /// Two views share this control's client area: tlpMain, made by the designer, and
  /// trainColorControl, which is created in code; ShowColorTrainingPanel and HideColorTrainingPanel
  /// switch between them.
  /// </summary>
  public class LiteUIColorPixelCount : System.Windows.Forms.UserControl
  {
    private readonly EasyBuilderTool mTool;
    private readonly EasyBuilderSystem mEasyBuilderSystem;
    private readonly SolmetorInSightDisplay mDisplay;
    private readonly SolmetorInSight mInSight;
    /// <summary>
    /// The caller's callback; the training control reaches it only through AfterColorAdded.
    /// </summary>
    private readonly Action mAfterColorAdded; 
    /// <summary>
    /// Receives every forwarded value change. It is set to null in Dispose, so the null-conditional
    /// call in FireInSightValueChanged then does nothing.
    /// </summary>
    private IInspectMyPartManager mInputImageContract;

    private readonly System.Drawing.Bitmap mPassImage = IconResources.results_LedPass_16;
    private readonly System.Drawing.Bitmap mFailImage = IconResources.results_LedFail_16;

    /// <summary>
    /// The last pass status shown, so UpdatePassFailPictureBox swaps the bitmap only when the
    /// status flips.
    /// </summary>
    private bool mPassFail;

    /// <summary>
    /// Not created by InitializeComponent; InitColorTrainControl builds it hidden and docked to the
    /// top.
    /// </summary>
    private SolmetorLiteColorPixelCountTrainExtractColorControl trainColorControl;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel tlpMain;
    private System.Windows.Forms.TableLayoutPanel tlpToolParameters;
    private EZLabel lblToolName;
    private SolmetorEditToolNameControl txtToolName;
    private SolmetorComboBoxControl cboEnabled;
    private EZLabel lblDescription;
    private SolmetorEditStringControl txtDescription;
    private System.Windows.Forms.TableLayoutPanel tlpPassFailParameters;
    private System.Windows.Forms.TableLayoutPanel tlpPassFail;
    private System.Windows.Forms.PictureBox pbPassFail;
    private System.Windows.Forms.TableLayoutPanel tlpAutoRange;
    private EZLabel lblPassFail;
    private EZLabel lblExecutionTime;
    private SolmetorFloatDisplayControl fdcExecutionTime;
    private SolmetorLitePixelCountResultAndPassRangeTrackBarControl trbCountMeter;
    private Cognex.Controls.Button btnAutoRange;
    private Cognex.Controls.Button btnTrainColor;
    private SolmetorLiteFixtureControl btnFixture;
    private EZLabel lblEnabled;
    private SolmetorLiteInvertControl btnInvert;
    private EZLabel lblFixture;
    private EZLabel lblPixelCountAndPassRange;
    private SolmetorLiteColorPixelCountTilesControl ctlColorTiles;
    private SolmetorLiteShowDetailsControl btnShowDetails;
    private EZLabel ezLabel1;
    private SolmetorCheckBoxControl chkIncludeInJobPass;
    private EZLabel lblImageInput;
    private ImageDropdownControl cboImageInput;

    public LiteUIColorPixelCount(EasyBuilderTool focusTool, EasyBuilderSystem easyBuilderSystem, Action afterColorAdded, IInspectMyPartManager contract)
    {
      // With any null argument the constructor returns before InitializeComponent, leaving every
      // field null; the null checks in Dispose let such an instance still be disposed.
      if (focusTool == null || easyBuilderSystem == null || afterColorAdded == null || contract == null)
        return;

      this.InitializeComponent();

      // Taken after InitializeComponent has applied the resource size, so the control cannot
      // shrink below its layout size.
      this.MinimumSize = this.Size;

      this.mTool = focusTool;
      this.mEasyBuilderSystem = easyBuilderSystem;
      this.mDisplay = this.mEasyBuilderSystem.Display;

      this.mEasyBuilderSystem.ResultsChanged += this.mEasyBuilderSystem_ResultsChanged;

      this.mInSight = easyBuilderSystem.InSight;
      this.mAfterColorAdded = afterColorAdded;

      this.InitPassFailPictureBox();
      this.InitTrainColorButton();
      this.InitCountMeterTrackBar();
      this.InitAutoRangeButton();
      this.InitInvertToggleButton();
      this.InitExecutionTimeDisplay();

      this.InitToolNameTextBox();
      this.InitIncludeInJobPassCheckBox();
      this.InitFixtureToggleButton();
      this.InitEnabledComboBox();
      this.InitDescriptionTextBox();

      // Must run before AttachInSightValueChangedEventHandlers, which subscribes to
      // trainColorControl's event.
      this.InitColorTrainControl();
      this.InitColorTilesControl();
      this.InitShowDetailsToggleButton();

      // Stored before the handlers are attached, so the first forwarded change already reaches the
      // contract.
      this.mInputImageContract = contract;
      this.InitImageInputComboBox(contract);
      this.AttachInSightValueChangedEventHandlers();

      this.UpdateEnableDropdown();
    }

    protected override void Dispose(bool disposing)
    {
      // Checking trainColorControl tells whether the constructor got far enough to attach the
      // handlers.
      if (disposing && this.trainColorControl != null)
        this.DetachInSightValueChangedEventHandlers();

      if (disposing && this.mEasyBuilderSystem != null)
        this.mEasyBuilderSystem.ResultsChanged -= mEasyBuilderSystem_ResultsChanged;

      // Removing a new delegate for the same target and method unsubscribes the one added in
      // InitTrainColorButton, because delegates compare equal by target and method.
      if (disposing && this.btnTrainColor != null)
        this.btnTrainColor.Click -= new System.EventHandler(this.btnTrainColor_Click);

      if (disposing && this.btnAutoRange != null)
        this.btnAutoRange.Click -= new System.EventHandler(this.btnAutoRange_Click);

      if (disposing && this.ctlColorTiles != null)
        this.ctlColorTiles.Click -= new System.EventHandler(this.ctlColorTiles_Click);

      if (disposing && this.trainColorControl != null)
        this.trainColorControl.Dispose();

      // Clears the name control's link to the system, so it no longer refers to it after disposal.
      if (disposing && this.txtToolName != null)
        this.txtToolName.EasyBuilderSystem = null;

      if (disposing)
        this.mInputImageContract = null;

      if (disposing && this.components != null)
        this.components.Dispose();

      base.Dispose(disposing);
    }

    /// <summary>
    /// A tool that has a Parent gets a forced-disabled Enabled dropdown. This is re-evaluated on
    /// every results change because the parent can change after construction.
    /// </summary>
    private void UpdateEnableDropdown()
    {
      this.cboEnabled.ForceDisabled = (this.mTool?.Parent != null);
    }

    /// <summary>
    /// Each Update step compares the current state with the tool's before assigning, so a results
    /// change that alters nothing writes no control property.
    /// </summary>
    private void mEasyBuilderSystem_ResultsChanged(object sender, EventArgs e)
    {
      this.UpdatePassFailPictureBox();
      this.UpdateTrainColorButtonEnabledStatus();
      this.UpdateAutoRangeButtonEnabledStatus();
      this.UpdateTrainControlEnabledStatus();
      this.UpdateColorTilesControlEnabledStatus();
      this.UpdateEnableDropdown();
    }

    private void btnTrainColor_Click(object sender, System.EventArgs e)
    {
      this.ShowColorTrainingPanel();
    }

    private void btnAutoRange_Click(object sender, System.EventArgs e)
    {
      this.AutoRange();
    }

    private void ctlColorTiles_Click(object sender, System.EventArgs e)
    {
      this.ShowColorTrainingPanel();
    }

    private void control_InSightValueChanged(object sender, System.EventArgs e)
    {
      this.FireInSightValueChanged();
    }

    private void txtToolName_ToolNameChanged(object sender, SolmetorEditToolNameControl.ToolNameChangedEventArgs e)
    {
      this.FireInSightValueChanged();
    }


    /// <summary>
    /// Sizes the picture box to the first bitmap once; UpdatePassFailPictureBox later replaces only
    /// the image and leaves the size alone.
    /// </summary>
    private void InitPassFailPictureBox()
    {
      this.mPassFail = this.mTool.PassStatus;
      this.pbPassFail.Image = this.mPassFail ? this.mPassImage : this.mFailImage;
      this.pbPassFail.Width = this.pbPassFail.Image.Width;
      this.pbPassFail.Height = this.pbPassFail.Image.Height;
    }


    private void InitTrainColorButton()
    {
      this.btnTrainColor.Click += new System.EventHandler(this.btnTrainColor_Click);

      this.UpdateTrainColorButtonEnabledStatus();
    }

    /// <summary>
    /// Binds the meter to the min, max, result, invert and pixel-count cells and to the first edit
    /// shape cell. Indexing EditShapeCells[0] means the tool must have at least one edit shape
    /// cell.
    /// </summary>
    private void InitCountMeterTrackBar()
    {
      this.trbCountMeter.StartCellLocation = this.mTool.MinLimitLocation;
      this.trbCountMeter.EndCellLocation = this.mTool.MaxLimitLocation;
      this.trbCountMeter.CellLocation = this.mTool.ResultLocation;
      this.trbCountMeter.GraphicCellLocation = this.mTool.EditShapeCells[0].Location;
      this.trbCountMeter.InvertCellLocation = this.mTool.InvertLimitLocation;
      this.trbCountMeter.NumPixelsCellLocation = this.mTool.NumPixelsLocation;
      this.trbCountMeter.InSight = this.mInSight;
    }

    private void InitAutoRangeButton()
    {
      this.btnAutoRange.Click += new System.EventHandler(this.btnAutoRange_Click);

      this.UpdateAutoRangeButtonEnabledStatus();
    }

    private void InitInvertToggleButton()
    {
      this.btnInvert.CellLocation = this.mTool.InvertLimitLocation;
      this.btnInvert.InSight = this.mInSight;
    }

    private void InitShowDetailsToggleButton()
    {
      this.btnShowDetails.CellLocation = this.mTool.ShowDetailsLocation;
      this.btnShowDetails.InSight = this.mInSight;
    }

    private void InitExecutionTimeDisplay()
    {
      this.fdcExecutionTime.CellLocation = this.mTool.ExecutionTimeLocation;
      this.fdcExecutionTime.InSight = this.mInSight;
    }

    private void InitToolNameTextBox()
    {
      this.txtToolName.Tool = this.mTool;
      this.txtToolName.EasyBuilderSystem = this.mEasyBuilderSystem;
    }

    /// <summary>
    /// When the dropdown reports that the tool does not support an input image, the row is taken
    /// out of the layout instead of being left empty.
    /// </summary>
    private void InitImageInputComboBox(IInspectMyPartManager contract)
    {
      this.cboImageInput.Init(this.mTool, this.mEasyBuilderSystem, contract);

      if (!this.cboImageInput.IsSupported)
        this.HideInputImage();
    }

    /// <summary>
    /// Removing the label and dropdown from the table's Controls takes them off the panel; the
    /// extra Visible = false keeps the dropdown hidden even if it is re-parented.
    /// </summary>
    private void HideInputImage()
    {
      //hide input image controls:
      this.tlpToolParameters.Controls.Remove(this.lblImageInput);
      this.tlpToolParameters.Controls.Remove(this.cboImageInput);
      this.cboImageInput.Visible = false;
    }

    private void InitIncludeInJobPassCheckBox()
    {
      this.chkIncludeInJobPass.CellLocation = this.mTool.IncludeInJobPassLocation;
      this.chkIncludeInJobPass.InSight = this.mInSight;
    }

    private void InitFixtureToggleButton()
    {
      this.btnFixture.Init(this.mEasyBuilderSystem, this.mTool);
    }

    private void InitEnabledComboBox()
    {
      this.cboEnabled.CellLocation = this.mTool.EnableLocation;
      this.cboEnabled.InSight = this.mInSight;
    }

    private void InitDescriptionTextBox()
    {
      this.txtDescription.CellLocation = this.mTool.DescriptionLocation;
      this.txtDescription.InSight = this.mInSight;

    }

    /// <summary>
    /// The control receives AfterColorAdded and HideColorTrainingPanel as callbacks. It is added to
    /// this.Controls rather than tlpMain, so hiding tlpMain in ShowColorTrainingPanel does not hide
    /// it as well.
    /// </summary>
    private void InitColorTrainControl()
    {
      this.trainColorControl = new SolmetorLiteColorPixelCountTrainExtractColorControl();
      this.trainColorControl.Visible = false;
      this.trainColorControl.Dock = System.Windows.Forms.DockStyle.Top;

      this.trainColorControl.Init(this.mEasyBuilderSystem, this.mTool, this.AfterColorAdded, this.HideColorTrainingPanel);

      this.Controls.Add(this.trainColorControl);

      this.UpdateTrainControlEnabledStatus();      
    }

    private void InitColorTilesControl()
    {
      this.ctlColorTiles.Init(this.mEasyBuilderSystem, this.mTool);
      this.ctlColorTiles.Click += new System.EventHandler(this.ctlColorTiles_Click);
      this.UpdateColorTilesControlEnabledStatus();
    }

    /// <summary>
    /// Lets the tool recompute its pass limits, then forwards one change notification, because the
    /// limit cells were written directly and no bound control raised an event.
    /// </summary>
    private void AutoRange()
    {
      this.mTool.SetRangeLimits();
      this.FireInSightValueChanged();
    }

    private void ShowColorTrainingPanel()
    {
      this.tlpMain.Visible = false;
      this.trainColorControl.Visible = true;
    }

    /// <summary>
    /// Called back by the training control when it closes. Only when isDirty is true are the limits
    /// re-ranged and the tiles redrawn; for example, closing after adding a colour triggers
    /// AutoRange and UpdateTiles, while cancelling with no change does neither.
    /// </summary>
    private void HideColorTrainingPanel(bool isDirty)
    {
      this.trainColorControl.Visible = false;
      this.tlpMain.Visible = true;

      if (isDirty)
      {
        this.AutoRange();
        this.ctlColorTiles.UpdateTiles();
      }
    }


    private void AfterColorAdded()
    {
      this.mAfterColorAdded.Invoke();
    }

    private void UpdatePassFailPictureBox()
    {
      if (this.mPassFail != this.mTool.PassStatus)
      {
        this.mPassFail = this.mTool.PassStatus;
        this.pbPassFail.Image = this.mPassFail ? this.mPassImage : this.mFailImage;
      }
    }


    private void UpdateTrainColorButtonEnabledStatus()
    {
      if (this.btnTrainColor.Enabled != this.mTool.EnabledStatus)
      {
        this.btnTrainColor.Enabled = this.mTool.EnabledStatus;
      }
    }

    private void UpdateAutoRangeButtonEnabledStatus()
    {
      if (this.btnAutoRange.Enabled != this.mTool.EnabledStatus)
      {
        this.btnAutoRange.Enabled = this.mTool.EnabledStatus;
      }
    }

    /// <summary>
    /// If the tool becomes disabled while the training panel is open, training is finished rather
    /// than leaving a disabled panel on screen.
    /// </summary>
    private void UpdateTrainControlEnabledStatus()
    {
      if (this.trainColorControl.Enabled != this.mTool.EnabledStatus)
      {
        this.trainColorControl.Enabled = this.mTool.EnabledStatus;

        if (!this.trainColorControl.Enabled && this.trainColorControl.Visible)
        {
          this.trainColorControl.FinishTraining();
        }
      }
    }

    private void UpdateColorTilesControlEnabledStatus()
    {
      if (this.ctlColorTiles.Enabled != this.mTool.EnabledStatus)
        this.ctlColorTiles.Enabled = this.mTool.EnabledStatus;
    }

    /// <summary>
    /// Every change path funnels here, whether it is a bound control, a tool rename or AutoRange.
    /// </summary>
    private void FireInSightValueChanged()
    {
      this.mInputImageContract?.HandleInSightValueChanged();
    }

    /// <summary>
    /// Wires the nine sources of user edits to one forwarding path. txtToolName has its own handler
    /// because its event carries ToolNameChangedEventArgs. DetachInSightValueChangedEventHandlers
    /// must list the same subscriptions for Dispose to undo them all.
    /// </summary>
    private void AttachInSightValueChangedEventHandlers()
    {
      this.trbCountMeter.InSightValueChanged += this.control_InSightValueChanged;
      this.btnInvert.InSightValueChanged += this.control_InSightValueChanged;
      this.trainColorControl.InSightValueChanged += this.control_InSightValueChanged;
      this.txtToolName.ToolNameChanged += this.txtToolName_ToolNameChanged;
      this.cboEnabled.InSightValueChanged += this.control_InSightValueChanged;
      this.btnFixture.InSightValueChanged += this.control_InSightValueChanged;
      this.txtDescription.InSightValueChanged += this.control_InSightValueChanged;
      this.btnShowDetails.InSightValueChanged += this.control_InSightValueChanged;
      this.chkIncludeInJobPass.InSightValueChanged += this.control_InSightValueChanged;
    }

    private void DetachInSightValueChangedEventHandlers()
    {
      this.trbCountMeter.InSightValueChanged -= this.control_InSightValueChanged;
      this.btnInvert.InSightValueChanged -= this.control_InSightValueChanged;
      this.trainColorControl.InSightValueChanged -= this.control_InSightValueChanged;
      this.txtToolName.ToolNameChanged -= this.txtToolName_ToolNameChanged;
      this.cboEnabled.InSightValueChanged -= this.control_InSightValueChanged;
      this.btnFixture.InSightValueChanged -= this.control_InSightValueChanged;
      this.txtDescription.InSightValueChanged -= this.control_InSightValueChanged;
      this.btnShowDetails.InSightValueChanged -= this.control_InSightValueChanged;
      this.chkIncludeInJobPass.InSightValueChanged -= this.control_InSightValueChanged;
    }

    /// <summary>
    /// Creates the child controls and places each one in its table column and row, with spans.
    /// Sizes, text and positions come from the localized resources. Layout is suspended until every
    /// control has been added, then resumed once at the end.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LiteUIColorPixelCount));
      this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
      this.tlpPassFailParameters = new System.Windows.Forms.TableLayoutPanel();
      this.btnAutoRange = new Cognex.Controls.Button();
      this.tlpPassFail = new System.Windows.Forms.TableLayoutPanel();
      this.pbPassFail = new System.Windows.Forms.PictureBox();
      this.lblPassFail = new EZLabel();
      this.btnTrainColor = new Cognex.Controls.Button();
      this.trbCountMeter = new SolmetorLitePixelCountResultAndPassRangeTrackBarControl();
      this.tlpAutoRange = new System.Windows.Forms.TableLayoutPanel();
      this.btnShowDetails = new SolmetorLiteShowDetailsControl();
      this.btnInvert = new SolmetorLiteInvertControl();
      this.lblExecutionTime = new EZLabel();
      this.fdcExecutionTime = new SolmetorFloatDisplayControl();
      this.lblPixelCountAndPassRange = new EZLabel();
      this.ctlColorTiles = new SolmetorLiteColorPixelCountTilesControl();
      this.tlpToolParameters = new System.Windows.Forms.TableLayoutPanel();
      this.lblImageInput = new EZLabel();
      this.cboImageInput = new ImageDropdownControl();
      this.chkIncludeInJobPass = new SolmetorCheckBoxControl();
      this.ezLabel1 = new EZLabel();
      this.lblEnabled = new EZLabel();
      this.lblToolName = new EZLabel();
      this.btnFixture = new SolmetorLiteFixtureControl();
      this.txtToolName = new SolmetorEditToolNameControl();
      this.cboEnabled = new SolmetorComboBoxControl();
      this.txtDescription = new SolmetorEditStringControl();
      this.lblDescription = new EZLabel();
      this.lblFixture = new EZLabel();
      this.tlpMain.SuspendLayout();
      this.tlpPassFailParameters.SuspendLayout();
      this.tlpPassFail.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbPassFail)).BeginInit();
      this.tlpAutoRange.SuspendLayout();
      this.tlpToolParameters.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cboImageInput)).BeginInit();
      this.SuspendLayout();
      // 
      // tlpMain
      // 
      resources.ApplyResources(this.tlpMain, "tlpMain");
      this.tlpMain.Controls.Add(this.tlpPassFailParameters, 0, 0);
      this.tlpMain.Controls.Add(this.tlpToolParameters, 1, 0);
      this.tlpMain.Name = "tlpMain";
      // 
      // tlpPassFailParameters
      // 
      resources.ApplyResources(this.tlpPassFailParameters, "tlpPassFailParameters");
      this.tlpPassFailParameters.Controls.Add(this.btnAutoRange, 0, 3);
      this.tlpPassFailParameters.Controls.Add(this.tlpPassFail, 0, 0);
      this.tlpPassFailParameters.Controls.Add(this.trbCountMeter, 1, 3);
      this.tlpPassFailParameters.Controls.Add(this.tlpAutoRange, 0, 5);
      this.tlpPassFailParameters.Controls.Add(this.lblPixelCountAndPassRange, 0, 2);
      this.tlpPassFailParameters.Controls.Add(this.ctlColorTiles, 2, 1);
      this.tlpPassFailParameters.Name = "tlpPassFailParameters";
      // 
      // btnAutoRange
      // 
      resources.ApplyResources(this.btnAutoRange, "btnAutoRange");
      this.btnAutoRange.ForeColor = System.Drawing.SystemColors.ControlText;
      this.btnAutoRange.Name = "btnAutoRange";
      this.btnAutoRange.TextWrap = false;
      // 
      // tlpPassFail
      // 
      resources.ApplyResources(this.tlpPassFail, "tlpPassFail");
      this.tlpPassFailParameters.SetColumnSpan(this.tlpPassFail, 3);
      this.tlpPassFail.Controls.Add(this.pbPassFail, 0, 0);
      this.tlpPassFail.Controls.Add(this.lblPassFail, 0, 0);
      this.tlpPassFail.Controls.Add(this.btnTrainColor, 2, 0);
      this.tlpPassFail.Name = "tlpPassFail";
      // 
      // pbPassFail
      // 
      resources.ApplyResources(this.pbPassFail, "pbPassFail");
      this.pbPassFail.Name = "pbPassFail";
      this.pbPassFail.TabStop = false;
      // 
      // lblPassFail
      // 
      resources.ApplyResources(this.lblPassFail, "lblPassFail");
      this.lblPassFail.Name = "lblPassFail";
      // 
      // btnTrainColor
      // 
      resources.ApplyResources(this.btnTrainColor, "btnTrainColor");
      this.btnTrainColor.ForeColor = System.Drawing.SystemColors.ControlText;
      this.btnTrainColor.Name = "btnTrainColor";
      this.btnTrainColor.TextWrap = false;
      // 
      // trbCountMeter
      // 
      resources.ApplyResources(this.trbCountMeter, "trbCountMeter");
      this.tlpPassFailParameters.SetColumnSpan(this.trbCountMeter, 2);
      this.trbCountMeter.ForceDisabled = false;
      this.trbCountMeter.Name = "trbCountMeter";
      // 
      // tlpAutoRange
      // 
      resources.ApplyResources(this.tlpAutoRange, "tlpAutoRange");
      this.tlpPassFailParameters.SetColumnSpan(this.tlpAutoRange, 3);
      this.tlpAutoRange.Controls.Add(this.btnShowDetails, 2, 0);
      this.tlpAutoRange.Controls.Add(this.btnInvert, 1, 0);
      this.tlpAutoRange.Controls.Add(this.lblExecutionTime, 4, 0);
      this.tlpAutoRange.Controls.Add(this.fdcExecutionTime, 5, 0);
      this.tlpAutoRange.Name = "tlpAutoRange";
      // 
      // btnShowDetails
      // 
      this.btnShowDetails.ForceDisabled = false;
      resources.ApplyResources(this.btnShowDetails, "btnShowDetails");
      this.btnShowDetails.Name = "btnShowDetails";
      // 
      // btnInvert
      // 
      this.btnInvert.ForceDisabled = false;
      resources.ApplyResources(this.btnInvert, "btnInvert");
      this.btnInvert.Name = "btnInvert";
      // 
      // lblExecutionTime
      // 
      resources.ApplyResources(this.lblExecutionTime, "lblExecutionTime");
      this.lblExecutionTime.Name = "lblExecutionTime";
      // 
      // fdcExecutionTime
      // 
      resources.ApplyResources(this.fdcExecutionTime, "fdcExecutionTime");
      this.fdcExecutionTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.fdcExecutionTime.ForceDisabled = false;
      this.fdcExecutionTime.Name = "fdcExecutionTime";
      // 
      // lblPixelCountAndPassRange
      // 
      resources.ApplyResources(this.lblPixelCountAndPassRange, "lblPixelCountAndPassRange");
      this.tlpPassFailParameters.SetColumnSpan(this.lblPixelCountAndPassRange, 2);
      this.lblPixelCountAndPassRange.Name = "lblPixelCountAndPassRange";
      // 
      // ctlColorTiles
      // 
      resources.ApplyResources(this.ctlColorTiles, "ctlColorTiles");
      this.ctlColorTiles.Name = "ctlColorTiles";
      this.tlpPassFailParameters.SetRowSpan(this.ctlColorTiles, 2);
      // 
      // tlpToolParameters
      // 
      resources.ApplyResources(this.tlpToolParameters, "tlpToolParameters");
      this.tlpToolParameters.Controls.Add(this.lblImageInput, 0, 1);
      this.tlpToolParameters.Controls.Add(this.cboImageInput, 1, 1);
      this.tlpToolParameters.Controls.Add(this.chkIncludeInJobPass, 1, 2);
      this.tlpToolParameters.Controls.Add(this.ezLabel1, 0, 2);
      this.tlpToolParameters.Controls.Add(this.lblEnabled, 0, 3);
      this.tlpToolParameters.Controls.Add(this.lblToolName, 0, 0);
      this.tlpToolParameters.Controls.Add(this.btnFixture, 1, 4);
      this.tlpToolParameters.Controls.Add(this.txtToolName, 1, 0);
      this.tlpToolParameters.Controls.Add(this.cboEnabled, 1, 3);
      this.tlpToolParameters.Controls.Add(this.txtDescription, 1, 5);
      this.tlpToolParameters.Controls.Add(this.lblDescription, 0, 5);
      this.tlpToolParameters.Controls.Add(this.lblFixture, 0, 4);
      this.tlpToolParameters.Name = "tlpToolParameters";
      // 
      // lblImageInput
      // 
      resources.ApplyResources(this.lblImageInput, "lblImageInput");
      this.lblImageInput.Name = "lblImageInput";
      // 
      // cboImageInput
      // 
      resources.ApplyResources(this.cboImageInput, "cboImageInput");
      this.cboImageInput.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
      this.cboImageInput.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
      this.cboImageInput.Name = "cboImageInput";
      this.cboImageInput.RootElement.AccessibleDescription = resources.GetString("cboImageInput.RootElement.AccessibleDescription");
      this.cboImageInput.RootElement.AccessibleName = resources.GetString("cboImageInput.RootElement.AccessibleName");
      this.cboImageInput.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboImageInput.RootElement.Alignment")));
      this.cboImageInput.RootElement.AngleTransform = ((float)(resources.GetObject("cboImageInput.RootElement.AngleTransform")));
      this.cboImageInput.RootElement.FlipText = ((bool)(resources.GetObject("cboImageInput.RootElement.FlipText")));
      this.cboImageInput.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboImageInput.RootElement.Margin")));
      this.cboImageInput.RootElement.MinSize = new System.Drawing.Size(60, 20);
      this.cboImageInput.RootElement.Text = resources.GetString("cboImageInput.RootElement.Text");
      this.cboImageInput.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboImageInput.RootElement.TextOrientation")));
      this.cboImageInput.SelectedTextValue = null;
      this.cboImageInput.SuspendSelectionEvents = false;
      // 
      // chkIncludeInJobPass
      // 
      resources.ApplyResources(this.chkIncludeInJobPass, "chkIncludeInJobPass");
      this.chkIncludeInJobPass.CheckBoxText = null;
      this.chkIncludeInJobPass.ForceDisabled = false;
      this.chkIncludeInJobPass.ListBoxText = null;
      this.chkIncludeInJobPass.ListBoxToolTip = null;
      this.chkIncludeInJobPass.Name = "chkIncludeInJobPass";
      this.chkIncludeInJobPass.UseCheckBoxText = false;
      // 
      // ezLabel1
      // 
      resources.ApplyResources(this.ezLabel1, "ezLabel1");
      this.ezLabel1.Name = "ezLabel1";
      this.ezLabel1.TabStop = false;
      // 
      // lblEnabled
      // 
      resources.ApplyResources(this.lblEnabled, "lblEnabled");
      this.lblEnabled.Name = "lblEnabled";
      // 
      // lblToolName
      // 
      resources.ApplyResources(this.lblToolName, "lblToolName");
      this.lblToolName.Name = "lblToolName";
      // 
      // btnFixture
      // 
      resources.ApplyResources(this.btnFixture, "btnFixture");
      this.btnFixture.Name = "btnFixture";
      // 
      // txtToolName
      // 
      resources.ApplyResources(this.txtToolName, "txtToolName");
      this.txtToolName.Name = "txtToolName";
      // 
      // cboEnabled
      // 
      resources.ApplyResources(this.cboEnabled, "cboEnabled");
      this.cboEnabled.ForceDisabled = false;
      this.cboEnabled.Name = "cboEnabled";
      // 
      // txtDescription
      // 
      this.txtDescription.AcceptsReturn = true;
      resources.ApplyResources(this.txtDescription, "txtDescription");
      this.txtDescription.ForceDisabled = false;
      this.txtDescription.Multiline = true;
      this.txtDescription.Name = "txtDescription";
      // 
      // lblDescription
      // 
      resources.ApplyResources(this.lblDescription, "lblDescription");
      this.lblDescription.Name = "lblDescription";
      // 
      // lblFixture
      // 
      resources.ApplyResources(this.lblFixture, "lblFixture");
      this.lblFixture.Name = "lblFixture";
      // 
      // LiteUIColorPixelCount
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.ControlDark;
      this.Controls.Add(this.tlpMain);
      this.Name = "LiteUIColorPixelCount";
      this.tlpMain.ResumeLayout(false);
      this.tlpMain.PerformLayout();
      this.tlpPassFailParameters.ResumeLayout(false);
      this.tlpPassFailParameters.PerformLayout();
      this.tlpPassFail.ResumeLayout(false);
      this.tlpPassFail.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbPassFail)).EndInit();
      this.tlpAutoRange.ResumeLayout(false);
      this.tlpAutoRange.PerformLayout();
      this.tlpToolParameters.ResumeLayout(false);
      this.tlpToolParameters.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cboImageInput)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
