using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Internal;
using Cognex.Common;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
  /// <summary>
  /// Settings dialog for an OCRMax property-sheet expression. The page controls are created once in
  /// the constructor, while the sensor-dependent helpers are built in Initialize, so the InSight
  /// and Display setters must tolerate a null font editor.
  /// </summary>
  internal class OcrMaxDialog : TabbedPropertyDialog
  {
    /// <summary>
    /// Function names looked up in the sensor's function table; SetOCRMaxSettings is resolved in
    /// Initialize to build the setter.
    /// </summary>
    public static readonly string OcrMax = "OCRMax";
    public static readonly string OcrMaxResetSettings = "OCRMaxResetSettings";
    public static readonly string OcrMaxSettings = "OCRMaxSettings";
    public static readonly string SetOcrMaxSettings = "SetOCRMaxSettings";

    #region Constructor

    public OcrMaxDialog()
    {
      this.InitializeComponent();

      // Create the pages.
      this.mFontCtrl = new FontControl();
      this.mSegmentCtrl = new SegmentationControl();
      this.mFieldingCtrl = new FieldingControl();
      this.mResultsCtrl = new ResultsControl();
      this.mDiagnosticsCtrl = new DiagnosticControl();

      // Create a shim for the tools bar to operate.
      this.mToolBarShim = new EditRegionShim(this.EditInspectionRegion);

      // Hook up events.
      this.mSegmentCtrl.ProcessArgumentUpdatesEvent += this.ProcessArgUpdates;
      this.mFieldingCtrl.ProcessArgumentUpdatesEvent += this.ProcessArgUpdates;
      // Taken after InitializeComponent has applied the resource size, so the dialog cannot shrink
      // below its designed size.
      this.MinimumSize = this.Size;

      AllowPlayback = true;
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OcrMaxDialog));
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.Name = "OcrMaxDialog";
      this.RootElement.ApplyShapeToControl = true;
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion Constructor

    #region Overrides

    /// <summary>
    /// Frees the InSight and Display from the control.
    /// </summary>
    protected override void Cleanup()
    {
      this.InSight = null;
      this.Display = null;

      base.Cleanup();
    }

    #endregion Overrides

    #region Properties

    /// <summary>
    /// Gets the expression being edited by the dialog.
    /// </summary>
    private string Expression { get; set; }

    #endregion Properties

    protected override void Initialize(SolmetorCellLocation currentCell, string expression, bool inDialog, string sensorName, System.Collections.Hashtable options)
    {
      // Setup all the dialog pages.
      base.Initialize(currentCell, expression, inDialog, sensorName, options);
      // Keeps an expression already received through the InSight Expression event instead of
      // overwriting it with the one passed in.
      if (string.IsNullOrEmpty(this.Expression))
        this.Expression = expression;

      // The lambda reads Expression at call time, so the editor always sees the latest expression
      // pushed by the sensor.
      this.mAutoTuneExpressionEditor = new SolmetorOcrMaxSpreadsheetExpressionEditor(this.InSight, SolmetorCellLocation.PropertySheet, () => { return this.Expression; });
      this.mAutoTuneExpressionEditor.ArgUpdateDelegate = delegate { this.ProcessArgUpdates(this.mAutoTuneExpressionEditor, System.EventArgs.Empty); };

      // Initialize controls with available values.  Many controls require a reference to the font editor.
      this.mFontEditor = new OcrMaxFont();
      this.mFontEditor.InSight = this.InSight;
      this.mFontEditor.CellLocation = SolmetorCellLocation.PropertySheet;
      this.mFontEditor.Expression = this.Expression;
      this.mFontEditor.RunSingleRunExecuted += new System.EventHandler(ProcessArgUpdates);
      // Must run before the setter is built, because the setter is seeded from the font editor's
      // name and current settings.
      this.mFontEditor.QueryAll();

      // Create the helper objects
      SolmetorFunction setter = this.InSight.GetInternalIsp().FunctionTable.FindFunction(SetOcrMaxSettings);
      this.mSetter = new OcrMaxSetter(setter);
      this.mSetter.UpdateArgumentValues(this.mFontEditor.Name, this.mFontEditor.OcrMaxSettings);
      // Subscribed only after the setter is seeded, so a settings change always finds a non-null
      // setter.
      this.mFontEditor.OcrMaxSettingsChanged += this.FontEditor_OcrMaxSettingsChanged;

      // Configure the dialog pages.
      this.mFontCtrl.Initialize(expression, this.mFontEditor, this.mSetter);
      this.mSegmentCtrl.Initialize(expression, this.mSetter, SolmetorCellLocation.PropertySheet);
      this.mFieldingCtrl.Initialize(expression, this.mFontEditor, this.mSetter);
      this.mResultsCtrl.Initialize(this.mFontEditor);
      this.mDiagnosticsCtrl.CellLocation = SolmetorCellLocation.PropertySheet;
      this.mDiagnosticsCtrl.Initialize();

      // Include the diagnostics tab if supported.
      if (SolmetorOcrMaxDiagnostics.Supported(this.InSight))
      {
        this.AddPage(this.mDiagnosticsCtrl, this.mToolBarShim, InSightDisplay.OcrMaxDialogDiagnosticsTab);
      }

      // The auto-tune button is shown only for sensors that support it; otherwise TrainButton
      // keeps its base state.
      if (SolmetorOcrMaxAutoTune.Supported(this.InSight))
      {
        this.TrainButton.Text = InSightDisplay.OcrMaxAutoTuneButton;
        this.TrainButton.Visible = true;
        this.TrainButton.Click += this.AutoTuneButton_Click;

        this.EnableAutoTuneButton();
      }
    }

    #region Properties

    /// <summary>
    /// Gets/sets the InSight from which to retrieve data.
    /// </summary>
    protected override SolmetorInSight InSight
    {
      get { return base.InSight; }
      set
      {
        // The font editor is null until Initialize runs, and this setter is also reached from
        // Cleanup with null.
        if (this.mFontEditor != null)
          this.mFontEditor.InSight = value;

        // Unhooks from the old sensor before swapping, so events from a previous sensor never
        // reach this dialog.
        if (base.InSight != null)
        {
          base.InSight.GetInternalIsp().Expression -= this.InSight_Expression;
          mCurrentImage = null; // 12214
        }

        base.InSight = value;
        this.mFontCtrl.InSight = value;
        this.mSegmentCtrl.InSight = value;
        this.mFieldingCtrl.InSight = value;
        this.mResultsCtrl.InSight = value;
        this.mDiagnosticsCtrl.InSight = value;

        if (base.InSight != null)
        {
          base.InSight.GetInternalIsp().Expression += this.InSight_Expression;
          if (base.InSight.Results != null)
            mCurrentImage = base.InSight.Results.Image; // 12214
        }
      }
    }

    /// <summary>
    /// Gets/sets the display to use when selecting new items on the dialog.
    /// </summary>
    protected override SolmetorInSightDisplay Display
    {
      get { return base.Display; }
      set
      {
        base.Display = value;
        this.mFontCtrl.Display = value;
        this.mSegmentCtrl.Display = value;
        this.mFieldingCtrl.Display = value;
        this.mResultsCtrl.Display = value;
      }
    }

    #endregion Properties

    protected override void AddPages()
    {
      // Call any base functionality.
      base.AddPages();

      // Add all the pages.
      this.AddPage(this.mSegmentCtrl, this.mToolBarShim, InSightDisplay.OcrMaxDialogSegmentationTab);
      this.AddPage(this.mFontCtrl, this.mToolBarShim, InSightDisplay.OcrMaxDialogFontTab);
      this.AddPage(this.mFieldingCtrl, this.mToolBarShim, InSightDisplay.OcrMaxDialogFieldingTab);
      this.AddPage(this.mResultsCtrl, this.mToolBarShim, InSightDisplay.OcrMaxDialogResultsTab);
    }

    protected override string HelpTopic
    {
      get { return InSightDisplay.OcrMaxDialogHelpTopic; }
    }

    /// <summary>
    /// Leaving the segmentation tab state on close mirrors what happens when another tab is
    /// selected.
    /// </summary>
    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
      this.mSegmentCtrl.OnSegmentationTabUnselected();

      base.OnClosing(e);
    }

    private SolmetorOcrMaxSpreadsheetExpressionEditor mAutoTuneExpressionEditor;

    #region Event Handlers

    private void InSight_Expression(object sender, ExpressionEventArgs e)
    {
      this.Expression = e.Expression.Expression;
      // The event arrives off the UI thread; the button is updated only when a handle exists,
      // because BeginInvoke fails without one. If no invoke is needed, the button is not refreshed
      // here.
      if (this.InvokeRequired && this.IsHandleCreated)
        this.BeginInvoke(new MethodInvoker(EnableAutoTuneButton));
    }

    protected override void OnResultsChanged()
    {
      base.OnResultsChanged();

      // Region editing from auto-tune depends on live acquisition and the current graphics, so it
      // is re-evaluated on each results change.
      if (this.mAutoTuneDlg != null)
        this.mAutoTuneDlg.EditRegionEnable = this.CanEditAutoTuneRegion();
    }

    /// <summary>
    /// This event is received when any of the ocr settings are modified.  Ensure the 
    /// segmenter control has the correct values loaded
    /// </summary>
    private void FontEditor_OcrMaxSettingsChanged(object sender, EventArgs args)
    {
      // The setter is re-seeded first, so the segmentation page reloads from the new settings.
      this.mSetter.UpdateArgumentValues(this.mFontEditor.Name, this.mFontEditor.OcrMaxSettings);
      this.mSegmentCtrl.UpdateValues();
    }

    protected override void OnSelectedPageChanged()
    {
      base.OnSelectedPageChanged();

      // The font list is refreshed only when its tab becomes visible, not on every settings
      // change.
      if (this.IsSelectedPage(this.mFontCtrl))
        this.mFontCtrl.RefreshFontList();

      if (this.IsSelectedPage(this.mSegmentCtrl))
      {
        this.mSegmentCtrl.OnSegmentationTabSelected();
      }
      else
      {
        this.mSegmentCtrl.OnSegmentationTabUnselected();
      }
    }

    #endregion Event Handlers

    #region Auto-Tune Support

    private void EnableAutoTuneButton()
    {
      // Auto-tune is allowed only when the OCR settings are not taken from an external location; a
      // valid settings location disables it.
      this.TrainButton.Enabled = !this.mAutoTuneExpressionEditor.OcrMaxSettingsLocation.IsValid;
      if (this.TrainButton.Enabled)
      {
        this.TrainButtonTooltipText = string.Empty;
      }
      else
      {
        this.TrainButtonTooltipText = InSightDisplay.OcrMaxAutoTuneDisabledExternalSettings;
      }
    }

    private void AutoTuneButton_Click(object sender, EventArgs e)
    {
      // Get our edit region ready
      try
      {
        // Built anew on each click unless one is still open, which is brought to the front; on
        // any failure during setup, the partly wired dialog is unhooked and dropped so no
        // handlers stay attached.
        if (this.mAutoTuneDlg != null)
        {
          this.mAutoTuneDlg.Activate();
          return;
        }
        this.mAutoTuneDlg = new AutoTuneDialog(false); // 12768
        this.mAutoTuneDlg.InSight = this.InSight;
        this.mAutoTuneDlg.Display = this.Display;
        this.mAutoTuneDlg.CellLocation = SolmetorCellLocation.PropertySheet;
        this.mAutoTuneDlg.ExpressionEditor = this.mAutoTuneExpressionEditor;
        this.mAutoTuneDlg.EditRegionFunc = this.EditInspectionRegion;
        this.mAutoTuneDlg.EditRegionEnable = this.CanEditAutoTuneRegion();
        // Reopens the last committed auto-tune session so the user continues from the same
        // settings.
        if (this.mAutoSaveSession != null)
          this.mAutoTuneDlg.LastAutoSaveSession = this.mAutoSaveSession;
        this.mAutoTuneDlg.ProcessArgumentUpdatesEvent += this.ProcessArgUpdates;

        this.mAutoTuneDlg.AutoTuneSessionClosed += this.AutoTuneDlg_AutoTuneSessionClosed;
        this.mAutoTuneDlg.FormClosed += this.AutoTuneDlg_Closed;

        this.mAutoTuneDlg.Initialize(this.Expression);
      }
      catch (Exception ex)
      {
        Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show(this, ex.Message, InSightDisplay.ErrorCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
        try
        {
          if (this.mAutoTuneDlg != null)
          {
            this.mAutoTuneDlg.InSight = null;
            this.mAutoTuneDlg.Display = null;
            this.mAutoTuneDlg.ProcessArgumentUpdatesEvent -= this.ProcessArgUpdates;
            this.mAutoTuneDlg.AutoTuneSessionClosed -= this.AutoTuneDlg_AutoTuneSessionClosed;
            this.mAutoTuneDlg.FormClosed -= this.AutoTuneDlg_Closed;
            this.mAutoTuneDlg = null;
          }
        }
        catch(Exception ex2)
        {
          ExceptionHelper.Log(ex2);
        }
        return;
      }

      // Reached only if setup succeeded; the dialog is opened non-modally, so its events keep
      // calling back into this dialog.
      this.Display.OpenDialog(this.mAutoTuneDlg, false);
    }

    private void AutoTuneDlg_AutoTuneSessionClosed(object sender, SolmetorOcrMaxAutoTune.AutoTuneSessionClosedEventArgs args)
    {
      try
      {
        // The session is remembered only when something was committed; a cancelled session leaves
        // the previous one in place.
        if (args.SegmentationChangesCommitted || args.FontChangesCommitted)
        {
          // 8183 Determine if the auto tune dialog committed changes.  This causes the auto tune object to trashed but the directory
          // persists on disk.  This member variable saves the object so the next auto tune dialog will open to the same settings.
          if (this.mAutoTuneDlg != null)
            this.mAutoSaveSession = this.mAutoTuneDlg.LastAutoSaveSession;
        }

        if (this.mFontEditor != null)
        {
          // Update the dialog segmentation values if the auto tune values were saved to the sensor.
          if (args.SegmentationChangesCommitted)
            this.mFontEditor.QueryRuntimeSettings();

          // Update the dialog font settings if the auto tune values were saved to the sensor.
          if (args.FontChangesCommitted && this.IsSelectedPage(this.mFontCtrl))
          {
            this.mFontEditor.QueryTrainedData(true);
            this.mFontCtrl.RefreshFontList();
          }
        }
      }
      catch (SolmetorNetworkException)
      {
        // 12214 Swallow communications exceptions because Auto Tune Dialog will show a 
        // message.  Displaying two messages is redundant.
        return;
      }
    }

    /// <summary>
    /// Detaches the child dialog both ways so neither keeps the other or a sensor alive after
    /// closing.
    /// </summary>
    private void AutoTuneDlg_Closed(object sender, FormClosedEventArgs e)
    {
      if (this.mAutoTuneDlg == null)
        return;

      this.mAutoTuneDlg.InSight = null;
      this.mAutoTuneDlg.Display = null;
      this.mAutoTuneDlg.ProcessArgumentUpdatesEvent -= this.ProcessArgUpdates;
      this.mAutoTuneDlg.AutoTuneSessionClosed -= this.AutoTuneDlg_AutoTuneSessionClosed;
      this.mAutoTuneDlg.FormClosed -= this.AutoTuneDlg_Closed;

      this.mAutoTuneDlg = null;
    }

    #endregion Auto-Tune Support

    #region Region Editing

    private void EditInspectionRegion()
    {
      // Only one region edit may run at a time; the editor is cleared in
      // EditInspectionRegionCompleted.
      if (this.mRegionEditor != null)
        return;

      this.mRegionEditor = new OcrMaxRegionEditor(this.InSight, this.Display, SolmetorCellLocation.PropertySheet);
      this.mRegionEditor.ShowConfirmDialog = Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show;
      // Hiding segments also stops live updates during dragging, so the region is sent only when
      // the edit is accepted.
      this.mRegionEditor.ShowCharacterSegments = false;
      this.mRegionEditor.ProcessArgUpdates = delegate { this.ProcessArgUpdates(this, System.EventArgs.Empty); };
      this.mRegionEditor.EditInspectionRegion(this.EditInspectionRegionCompleted);
    }

    private void EditInspectionRegionCompleted(object sender, EventArgs e)
    {
      if (this.mRegionEditor == null)
        return;

      this.mRegionEditor.InSight = null;
      this.mRegionEditor.Display = null;
      this.mRegionEditor.ProcessArgUpdates = null;
      this.mRegionEditor = null;
    }

    /// <summary>
    /// Determines whether the inspection region can be edited from the auto tune dialog.
    /// </summary>
    private bool CanEditAutoTuneRegion()
    {
      // Returns false on a null sensor, during live acquisition, when there are no results or no
      // default graphic, or when the region arguments are not constant numbers.
      if (this.InSight == null)
        return false;

      if (this.InSight.LiveAcquisition)
        return false;

      if (this.InSight.Results == null)
        return false;

      SolmetorGraphic graphic = this.InSight.Results.Graphics.GetDefaultGraphic(SolmetorCellLocation.PropertySheet);
      if (graphic == null)
        return false;

      return RegionArguments.IsInputRegionDefinedWithConstantNumbers(this.InSight.GetInternalIsp().FunctionTable, this.Expression, graphic);
    }

    #endregion Region Editing

    #region Internal Stuff

    /// <summary>
    /// Toolbar adapter for every tab: Edit Graphic runs the given action and logs any exception
    /// instead of letting it escape; Maximize Region is always disabled.
    /// </summary>
    private sealed class EditRegionShim : TabbedPropertyDialog.DefaultPageShim
    {
      private readonly Action _editGraphicHandler;

      public EditRegionShim(Action editGraphicAction)
      {
        _editGraphicHandler = editGraphicAction;
      }

      public override bool EditGraphicEnabled
      {
        get { return (_editGraphicHandler != null); }
      }

      public override void EditGraphic()
      {
        try
        {
          if (_editGraphicHandler != null)
          {
            _editGraphicHandler();
          }
        }
        catch (Exception ex)
        {
          ExceptionHelper.Log(ex);
        }
      }

      public override bool MaximizeRegionEnabled
      {
        get { return false; }
      }

      public override void MaximizeRegion()
      {

      }
    }

    #endregion

    #region Private Member Variables

    private OcrMaxFont mFontEditor;
    private OcrMaxSetter mSetter;
    private readonly EditRegionShim mToolBarShim;
    private readonly SegmentationControl mSegmentCtrl;
    private readonly FontControl mFontCtrl;
    private readonly FieldingControl mFieldingCtrl;
    private readonly ResultsControl mResultsCtrl;
    private readonly DiagnosticControl mDiagnosticsCtrl;
    private SolmetorImage mCurrentImage;
    private AutoTuneDialog mAutoTuneDlg;
    private string mAutoSaveSession;
    private OcrMaxRegionEditor mRegionEditor;

    #endregion Private Member Variables
  }
}
