/*
 * Implements a font-training screen that shows one of four editor tabs (training, image, font
 * editing, difference table) at a time and acts as the view for a font-training controller. The
 * constructor checks its inputs, builds the tabs, and only then creates the controller with this
 * screen as its view, because the view-interface properties the controller reaches all forward to
 * controls inside those tabs. The tab selector's index is mapped to an editor type, stored in a
 * static field shared by every instance, and reported to the controller, so a later screen reopens
 * on the same tab. The current zoom/pan is saved and replaced with a fit-to-image view during
 * setup and put back when the screen closes. Graphic and image editing are handed to the
 * container's edit service or a child screen, and results come back through the caller's callback.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Data.Implementation;
using Cognex.InSight.Internal;
using Cognex.Telvaren.ComponentModel.Implementation;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
  /// <summary>
  /// A screen for performing OCR font training-related tasks such as the following:
  /// - Specifying the font name
  /// - Adjusting the regions the tool uses to segment the font into its individual characters
  /// - Selecting the characters to train
  /// - Performing training
  /// - Adjusting the polarity of the font
  /// - Editing individual characters of the font
  /// - Editing segmenting regions
  /// - Reviewing difference and confusion tables
  /// - Images tabs
  /// </summary>
  internal class TelvarenOcvOcrFontTrainerScreen : TelvarenScreen, ITelvarenOcvFontTrainView
  {
    #region Data Members

    /// <summary>
    /// Contains services accessible to this screen
    /// </summary>
    private readonly ITelvarenServiceProvider _services = null;

    /// <summary>
    /// Static, so the last chosen editor outlives this instance: every screen created later in the
    /// process starts on that tab, and the FontEditor property reads it back. It starts as
    /// Training, which maps to selector index 0.
    /// </summary>
    private static TelvarenOcvFontEditorType __LastEditor = TelvarenOcvFontEditorType.Training;

    /// <summary>
    /// Defines the container of this screen.
    /// </summary>
    private ITelvarenScreenContainer _screenContainer = null;

    /// <summary>
    /// Controls this view
    /// </summary>
    private TelvarenOcvFontTrainController _controller = null;

    /// <summary>
    /// Defines the tab for selecting the minimum confusion threshold and for choosing the target
    /// font to be trained.
    /// </summary>
    private TelvarenOcvFontDiffTableTab _differenceTableTab = null;

    /// <summary>
    /// Provides the tab for editing individual characters in the font.
    /// </summary>
    private TelvarenOcvFontEditingTab _fontEditTab = null;

    /// <summary>
    /// Provides the tab for viewing and editing the image that is displayed behind the run-time live
    /// image; the displayed viewing area of the edit image is the same as the displayed run-time
    /// live image.
    /// </summary>
    private TelvarenOcvFontImageTab _imageTab = null;

    /// <summary>
    /// Facilitates training of the font.
    /// </summary>
    private TelvarenOcvFontTrainingTab _trainingTab = null;

    /// <summary>
    /// Stores the previous zoom/pan settings so that when this screen is done, the previous
    /// zoom/pan settings are restored.
    /// </summary>
    private readonly TelvarenZoomPanSettings _previousZoomPanSettings = new TelvarenZoomPanSettings();

    #endregion
    
    #region Public Properties

    /// <summary>
    /// Gets the control behind this font training screen
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public TelvarenOcvFontTrainController Controller
    {
      get { return _controller; }
    }

    #endregion

    #region Public Constructors

    /// <summary>
    /// Initializes a new instance of TelvarenOcvOcrFontTrainerScreen class.
    /// </summary>
    /// <param name="inSight">Specifies the (InSight) system object for which this screen
    /// is running.</param>
    /// <param name="fontTrainingCell">Specifies the cell in the (InSight) spreadsheet for which
    /// this training is being performed.</param>  
    public TelvarenOcvOcrFontTrainerScreen(TelvarenInSightSystem inSight, 
                                      SolmetorCellLocation fontTrainingCell)
    {
      // The system object doubles as the service provider, so a null one would leave every later
      // service lookup without a source.
      if (inSight == null)
      {
        throw new ArgumentNullException("inSight");
      }
      _services = inSight;

      // A missing provider and a provider without a container both end in the same exception,
      // thrown before any control is built.
      var sp = _services.GetService(typeof(ITelvarenScreenContainerProvider)) as ITelvarenScreenContainerProvider;
      var container = (sp == null)? null : sp.ScreenContainer;
      if (container == null)
      {
        throw new ArgumentNullException("No screen container defined for _InSight");
      }

      if (fontTrainingCell.IsValid == false)
      {
        throw new ArgumentException("Cell is invalid", "fontTrainingCell");
      }

      // Designer controls must exist before the tabs and the controller, since the selector and
      // host control are used right after.
      InitializeComponent();
      // Stored before the tabs and controller are built, so it is already set by the time they
      // run.
      _screenContainer = container;
      // Tabs are created before the controller because the view properties the controller can
      // reach through this screen dereference the tab fields.
      InitializeTabs();
      InitializeOcvFontTraining(fontTrainingCell);
      // Setting -1 first makes the next assignment a real change even when the stored editor maps
      // to 0, the index the designer already set, so the change handler runs and shows the tab;
      // the handler ignores -1 itself.
      selFontTrainingTab.SelectedIndex = -1;
      selFontTrainingTab.SelectedIndex = ConvertToIndex(__LastEditor);
    }

    /// <summary>
    /// Initializes editor tabs
    /// </summary>
    private void InitializeTabs()
    {
      // Every tab receives this screen as its owner; all four are kept in fields for the screen's
      // lifetime and reused on each switch.
      _differenceTableTab = new TelvarenOcvFontDiffTableTab(this);
      _fontEditTab = new TelvarenOcvFontEditingTab(this);
      _imageTab = new TelvarenOcvFontImageTab(this);
      _trainingTab = new TelvarenOcvFontTrainingTab(this);
    }

    /// <summary>
    /// Initializes the font training
    /// </summary>
    private void InitializeOcvFontTraining(SolmetorCellLocation fontTrainingCell)
    {
      // The lookup uses a cast that yields null when the service is absent, and that value is
      // passed to the controller unchecked.
      var solmetorInSight = Services.GetService(typeof(SolmetorInSight)) as SolmetorInSight;
      _controller = new TelvarenOcvFontTrainController(this);
      _controller.InSight = solmetorInSight;
      // Setup order matters: the controller is wired to the system before Initialize reads the
      // cell, and the whole-image view is applied before the image tab sets up its view.
      _controller.Initialize(fontTrainingCell);
      SetWholeImageView();
      _imageTab.InitializeView();
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Stores the provided zoom/pan settings service
    /// </summary>
    internal void SaveZoomPanSettings(ITelvarenZoomPanSettingsService zoomPanSettingsService)
    {
      // Copies the three values rather than holding the service, so later changes to the service
      // do not alter what will be restored.
      _previousZoomPanSettings.Offset = zoomPanSettingsService.Offset;
      _previousZoomPanSettings.ROISize = zoomPanSettingsService.ROISize;
      _previousZoomPanSettings.ZoomMode = zoomPanSettingsService.ZoomMode;
    }

    /// <summary>
    /// Set's the zoom/pan settings to the previously saved settings.
    /// </summary>
    internal void RestoreZoomPanSettings()
    {
      // If no zoom/pan service is registered, restoring does nothing, the same way
      // SetWholeImageView does nothing without it.
      var zoom = Services.GetService(typeof(ITelvarenZoomPanSettingsService)) as ITelvarenZoomPanSettingsService;
      if (zoom != null)
      {
        // The stored values go back in the order the service expects: ROI size, then offset, then
        // zoom mode.
        zoom.SetZoomPanSettings(_previousZoomPanSettings.ROISize, _previousZoomPanSettings.Offset, _previousZoomPanSettings.ZoomMode);
        // Setting values alone does not apply them; the raise call makes the display pick up the
        // new settings.
        zoom.RaiseApplyZoomPanSettings();
      }
    }

    /// <summary>
    /// Changes the ROI/Offset/Zoom settings so that the whole image is viewable when this screen
    /// is active.
    /// </summary>
    internal void SetWholeImageView()
    {
      var zoom = Services.GetService(typeof(ITelvarenZoomPanSettingsService)) as ITelvarenZoomPanSettingsService;
      if (zoom != null)
      {
        // The current settings are captured before they are overwritten, which is what lets
        // RestoreZoomPanSettings return the display to its earlier state.
        SaveZoomPanSettings(zoom);
        // Empty ROI size and offset together with fit mode let the display size the whole image to
        // the view area.
        zoom.SetZoomPanSettings(TelvarenVector2F.Empty, TelvarenVector2F.Empty, TelvarenZoomMode.ZoomPanToFit);
        zoom.RaiseApplyZoomPanSettings();
      }
    }

    #endregion

    #region Overriden Methods

    /// <summary>
    /// Runs when the screen closes: the view is restored first, then the controller is told the
    /// outcome, then the base close runs.
    /// </summary>
    protected override void OnClosed()
    {
      // Restoring is wrapped so a failure is only logged and cannot stop the controller's close
      // handling or the base close from running.
      try 
      {
        RestoreZoomPanSettings();
      }
      catch(Exception ex)
      {
        TelvarenApplication.LogCriticalException("TelvarenOcvFontTrainerScreen.OnClosed", ex);
      }
      // The controller receives true only for an Ok result; Cancel or any other result passes
      // false.
      _controller.OnClose(DialogResult == TelvarenDialogResult.Ok);
      base.OnClosed();
    }

    #endregion
    
    #region Protected Methods

    /// <summary>
    /// By default causes the training tab to appear. By my changing it to view, you can set the
    /// initial editing tab to appear.
    /// </summary>
    private void ShowFontEditor()
    {
      // Driven by the shared static field rather than the selector; a value outside the four
      // cases, such as the -1 cast from an unknown index, shows no tab.
      switch(__LastEditor)
      {
        case TelvarenOcvFontEditorType.Training:
          ShowTrainingTab();
          break;

        case TelvarenOcvFontEditorType.Image:
          ShowImageTab();
          break;

        case TelvarenOcvFontEditorType.FontEdit:
          ShowFontTab();
          break;

        case TelvarenOcvFontEditorType.DifferenceTable:
          ShowDifferenceTableTab();
          break;
      }
    }

    #endregion

    #region private methods
    
    private void SetPropertiesOfTab(TelvarenControl control)
    {
      // Each tab fills the host control from its top-left corner with a transparent, buffered
      // background.
      control.BackColor = Color.Transparent;
      control.BackBuffered = true;
      control.Dock = DockStyle.Fill;
      control.Location = new Point(0, 0);
    }

    /// <summary>
    /// Sets the indicated font editing tab to be visible. Disposes all other font tabs.
    /// </summary>
    private void SetTab(Cognex.Telvaren.Controls.TelvarenControl tab)
    {
      // Layout is suspended so that removing the old tab and adding the new one produce a single
      // layout pass.
      telvarenControl1.SuspendLayout();
      // Clearing detaches the previous tab without disposing it; the tab objects stay in their
      // fields and are disposed only in Dispose.
      telvarenControl1.Controls.Clear();
      SetPropertiesOfTab(tab);
      telvarenControl1.Controls.Add(tab);
      // Passes true for every tab other than the image tab, so the image tab's mode and tool are
      // active only while it is the visible tab.
      _imageTab.SetToStandby(tab != _imageTab);         // Puts mode and tool in standby when not in image tab.
      telvarenControl1.ResumeLayout(true);
    }

    /// <summary>
    /// Shows training tab of the font editor.
    /// </summary>
    private void ShowTrainingTab()
    {
      SetTab(_trainingTab);
    }

    /// <summary>
    /// Shows the image tab of the font editor.
    /// </summary>
    private void ShowImageTab()
    {
      SetTab(_imageTab);
    }

    /// <summary>
    /// Shows editing tab of the ocr font editor.
    /// </summary>
    private void ShowFontTab()
    {
      SetTab(_fontEditTab);
    }

    /// <summary>
    /// Shows confusion difference tab of the font editor.
    /// </summary>
    private void ShowDifferenceTableTab()
    {
      SetTab(_differenceTableTab);
    }
    #endregion

    #region Tabbar Options

    
    /// <summary>
    /// Converts the editor within OcvFontEditor into the index value corresponding to its tab
    /// within the tabbar. 
    /// </summary>
    private int ConvertToIndex(TelvarenOcvFontEditorType mFontEditorType)
    {
      // Must match the option Values set in InitializeComponent: Training 0, Image 1, FontEdit 2,
      // DifferenceTable 3. For example, FontEdit gives 2, the third selector option; any other
      // value gives -1.
      int index = -1;
      switch(mFontEditorType)
      {
        case TelvarenOcvFontEditorType.Training:
          index = 0;
          break;

        case TelvarenOcvFontEditorType.Image:
          index = 1;
          break;

        case TelvarenOcvFontEditorType.FontEdit:
          index = 2;
          break;

        case TelvarenOcvFontEditorType.DifferenceTable:
          index = 3;
          break;
      }
      return index;
    }

    /// <summary>
    /// Inverse of ConvertToIndex; an index outside 0 to 3 yields the enum value -1, which
    /// ShowFontEditor and ConvertToIndex both treat as no editor.
    /// </summary>
    private TelvarenOcvFontEditorType ConvertToEditorType(int index)
    {
      TelvarenOcvFontEditorType editType = (TelvarenOcvFontEditorType)(-1);
      switch(index)
      {
        case 0:
          editType = TelvarenOcvFontEditorType.Training;
          break;

        case 1:
          editType = TelvarenOcvFontEditorType.Image;
          break;

        case 2:
          editType = TelvarenOcvFontEditorType.FontEdit;
          break;

        case 3:
          editType = TelvarenOcvFontEditorType.DifferenceTable;
          break;
      }
      return editType;
    }

    /// <summary>
    /// Occurs when the tabbar changes go from one tab to another.
    /// </summary>
    private void telvarenSelector1_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        // Skips the -1 reset made in the constructor. For a real index the order is: store the
        // editor, show its tab, then tell the controller, so the controller sees the new tab
        // already in place.
        if(selFontTrainingTab.SelectedIndex > -1)
        {
          __LastEditor = ConvertToEditorType(selFontTrainingTab.SelectedIndex);
          ShowFontEditor();
          _controller.OnEditorChanged(__LastEditor);
        }
      }
      catch(Exception ex)
      {
        // Exceptions are logged and not rethrown, so a failing tab switch leaves the screen open.
        TelvarenApplication.LogCriticalException("telvarenSelector1_SelectedIndexChanged", ex);
      }
    }

    #endregion

    void btnOK_Click(object sender, EventArgs e)
    {
      // The screen closes with Ok only when the controller's check returns false; when it returns
      // true the screen stays open.
      if (!_controller.VerifyAddToFontEnabled())
        Close(TelvarenDialogResult.Ok);
    }

    /// <summary>
    /// Public way to close the screen with a chosen result, for callers that hold this screen only
    /// as its view.
    /// </summary>
    public void DoClose(TelvarenDialogResult result)
    {
      Close(result);
    }

    void btnCancel_Click(object sender, EventArgs e)
    {
      Close(TelvarenDialogResult.Cancel);
    }

    #region ITelvarenOcvFontTrainView Members

    /// <summary>
    /// This and the following view-interface members forward directly to controls in the tabs, so
    /// they hold no state of their own and need the tabs to exist. Option index 0 means train all
    /// characters and index 1 means not all; for example, setting false selects index 1.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool TrainAllCharacters
    {
      get
      {
        return _trainingTab.optTrain.SelectedIndex == 0;
      }
      set
      {
        _trainingTab.optTrain.SelectedIndex = value ? 0 : 1;
      }
    }

    /// <summary>
    /// Only switches the polarity option control on or off; the chosen polarity itself is
    /// FontPolarity.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool PolaritySelectionEnabled
    {
      get
      {
        return _trainingTab.optPolarity.Enabled;
      }
      set
      {
        _trainingTab.optPolarity.Enabled = value;
      }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool SegmentAdjustmentsEnabled
    {
      get
      {
        return _trainingTab.SegmentAdjustmentsEnabled;
      }
      set
      {
        _trainingTab.SegmentAdjustmentsEnabled = value;
      }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool AddToFontEnabled
    {
      get
      {
        return _trainingTab.AddToFontEnabled;
      }
      set
      {
        _trainingTab.AddToFontEnabled = value;
      }
    }

    [Browsable (false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool SegmentEnabled
    {
      get
      {
        return _trainingTab.SegmentEnabled;
      }
      set
      {
        _trainingTab.SegmentEnabled = value;
      }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string FontName
    {
      get
      {
        return _trainingTab.txtFontName.Text;
      }
      set
      {
        _trainingTab.txtFontName.Text = value;
      }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string SegmentString
    {
      get
      {
        return _trainingTab.SegmentString;
      }
      set
      {
        _trainingTab.SegmentString = value;
      }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public OcvFontPolarity FontPolarity
    {
      get
      {
        return _trainingTab.FontPolarity;
      }
      set
      {
        _trainingTab.FontPolarity= value;
      }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ITelvarenGraphic[] SegmentGraphics
    {
      get
      {
        return _trainingTab.SegmentingGraphics;
      }
      set
      {
        _trainingTab.SegmentingGraphics = value;
      }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool DeleteAllEnabled
    {
      get
      {
        return _fontEditTab.btnDeleteAll.Enabled;
      }
      set
      {
        _fontEditTab.btnDeleteAll.Enabled = value;
      }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool DeleteCharacterEnabled
    {
      get
      {
        return _fontEditTab.btnDeleteCharacter.Enabled;
      }
      set
      {
        _fontEditTab.btnDeleteCharacter.Enabled = value;
      }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool RelabelEnabled
    {
      get
      {
        return _fontEditTab.btnRelabel.Enabled;
      }
      set
      {
        _fontEditTab.btnRelabel.Enabled = value;
      }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool EnableCheckboxEnabled
    {
      get
      {
        return _fontEditTab.chkEnable.Enabled;
      }
      set
      {
        _fontEditTab.chkEnable.Enabled = value;
      }
    }

    /// <summary>
    /// The setter raises the tab's ignore flag around the change so a programmatic check change is
    /// not handled as a user action, then clears it.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool EnableCheckboxChecked
    {
      get
      {
        return _fontEditTab.chkEnable.Checked;
      }
      set
      {
        _fontEditTab.IgnoreEnableCheckboxChangeEvent = true;
        _fontEditTab.chkEnable.Checked = value;
        _fontEditTab.IgnoreEnableCheckboxChangeEvent = false;
      }
    }

    /// <summary>
    /// The selected node lives in the font editing tab; SetModelTree fills that tab's lists from a
    /// node.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public TelvarenOcvNode SelectedOcvNode
    {
      get
      {
        return _fontEditTab.SelectedNode;
      }
      set
      {
        _fontEditTab.SelectedNode = value;
      }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool RebuildModelEnabled
    {
      get
      {
        return _fontEditTab.btnRebuild.Enabled;
      }
      set
      {
        _fontEditTab.btnRebuild.Enabled = value;
      }
    }

    /// <summary>
    /// Reports and sets whether the font tab's edit-view button is enabled, not a selection of
    /// character or instance.
    /// </summary>
    [Browsable (false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool EditViewCharacterOrInstance
    {
      get
      {
        return _fontEditTab.btnEditView.Enabled;
      }
      set 
      {
        _fontEditTab.btnEditView.Enabled = value;
      }
    }

    [Browsable (false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool UseSpeedScoring
    {
      get
      {
        return _differenceTableTab.UseSpeedScoring;
      }
      set
      {
        _differenceTableTab.UseSpeedScoring = value;
      }
    }

    /// <summary>
    /// Shows or hides the confusion grid control inside the difference table tab.
    /// </summary>
    [Browsable (false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShowConfusionMatrix
    {
      get
      {
        return _differenceTableTab.telvarenGridViewControl.Visible;
      }
      set
      {
        _differenceTableTab.telvarenGridViewControl.Visible = value;
      }
    }

    [Browsable (false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public int ConfusionThreshold
    {
      get
      {
        return _differenceTableTab.ConfusionThreshold;
      }
      set
      {
        _differenceTableTab.ConfusionThreshold = value;
      }
    }

    [Browsable (false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SolmetorOcvFontTrainer.Character FirstSelectedConfusionCharacter
    {
      get
      {
        return _differenceTableTab.FirstSelectedConfusionCharacter;
      }
      set
      {
        _differenceTableTab.FirstSelectedConfusionCharacter = value;
      }
    }

    [Browsable (false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SolmetorOcvFontTrainer.Character SecondSelectedConfusionCharacter
    {
      get
      {
        return _differenceTableTab.SecondSelectedConfusionCharacter;
      }
      set
      {
        _differenceTableTab.SecondSelectedConfusionCharacter = value;
      }
    }

    /// <summary>
    /// Maps to the difference table tab's selected item tag.
    /// </summary>
    [Browsable (false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string SelectedConfusionCellsHeader
    {
      get
      {
        return _differenceTableTab.SelectedConfusionItemTag;
      }
      set
      {
        _differenceTableTab.SelectedConfusionItemTag = value;
      }
    }

    [Browsable (false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public int ConfusionWarningCount
    {
      get
      {
        return _differenceTableTab.WarningCount;
      }
      set
      {
        _differenceTableTab.WarningCount = value;
      }
    }

    /// <summary>
    /// The service provider is the system object passed to the constructor; it is used for the
    /// zoom/pan, update-control and view lookups.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ITelvarenServiceProvider Services
    {
      get
      {
        return _services;
      }
    }

    /// <summary>
    /// The getter reads the shared static field. The setter acts only when the value differs and
    /// goes through the selector, so the change handler updates the field, shows the tab and
    /// notifies the controller.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public TelvarenOcvFontEditorType FontEditor
    {
      get
      {
        return __LastEditor;
      }
      set
      {
        if (value != __LastEditor)
        {
          selFontTrainingTab.SelectedIndex = ConvertToIndex(value);
        }
      }
    }

    /// <summary>
    /// Disabling the selector keeps the user on the current tab; the tab controls themselves stay
    /// as they are.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool SwitchEditorsEnabled
    {
      get
      {
        return selFontTrainingTab.Enabled;
      }
      set
      {
        selFontTrainingTab.Enabled = value;
      }
    }

    /// <summary>
    /// The difference table tab builds its grid from the given table; this screen keeps no copy.
    /// </summary>
    public void SetConfusionMatrix(TelvarenOcvGridTable grid)
    {
      _differenceTableTab.BuildGrid(grid);
    }

    public void SetModelTree(TelvarenOcvNode node)
    {
      _fontEditTab.BuildListsFrom(node);
    }

    /// <summary>
    /// Shows the message box with this screen as owner; the answer reaches the caller through the
    /// completion handler.
    /// </summary>
    public void ShowMessageBox(string message, string query, MessageBoxButtons buttons, TelvarenScreenClosedHandler onMessageBoxComplete)
    {
      TelvarenMessageBox.Show(this, message, query, buttons, onMessageBoxComplete);
    }

    public void ShowTextEntry(string text, string prompt, int maxLength, TelvarenOcvTextEditCompletedHandler onEntryComplete)
    {
      // The edit service comes from the screen container and is used without a null check.
      ITelvarenEditService editor = ScreenContainer.GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
      // The same text is passed as both the current and the original value; the edited text is
      // read back from value.Value when editing ends.
      var value = new TelvarenEditableString(new TelvarenNamedItem("EditText", "EditText", ""), text, text, prompt, maxLength);
      // The callback captures the editable string, so it returns the text as the user left it,
      // with the edit result.
      editor.BeginEdit(value, TelvarenDialogResult.Ok, null, (result)=>
        {
          if(onEntryComplete != null)
          {
            onEntryComplete(result, value.Value);
          }
        });
    }

    /// <summary>
    /// Builds a temporary edit view of the image with the graphics over it, preselects one graphic,
    /// and hands the view to the edit service; the caller gets the result and selected indices, and
    /// the temporary views are then disposed.
    /// </summary>
    public void EditGraphics(ITelvarenGraphic[] graphics, TelvarenOcvGraphicsEditCompleteEventHandler editGraphicsComplete)
    {
      // allows editing of the graphics. All these views and graphic objects should be disposed
      // when editing is complete.

      var editView = new TelvarenZoomPanControlView(null);
      editView.UpdateControl = this.Services.GetService(typeof(ITelvarenUpdateControl)) as ITelvarenUpdateControl;
      editView.UpdateControl.UpdateInterval = 0;    // 0 = Pause display, minimizes CPU use.

      // Flags that make a position change durable and persistent in both X and Y, added to
      // graphics that allow semi-persistent Y changes.
      var graphicFlags = TelvarenGraphicChangeMode.DurableChange | TelvarenGraphicChangeMode.PersistYChange | TelvarenGraphicChangeMode.PersistXChange;
      var graphicToSelect = -1;

      // Each graphic is checked by type, so entries that are not TelvarenGraphicBase are left
      // untouched and never chosen for selection.
      for( // at the time of this implementation, all graphics are the same type, but this protects against future change.
        var index = 0; index < graphics.Length; index++)
      {
        // Entries that are not TelvarenGraphicBase are skipped and never chosen for selection.
        var gra = graphics[index] as TelvarenGraphicBase;
        if (gra != null)
        {
          // Records only the first graphic whose flags are not exactly ReadOnly. For example,
          // flags [ReadOnly, editable, editable] select index 1.
          if (gra.EditFlags != TelvarenGraphicChangeMode.ReadOnly && graphicToSelect == -1)
          {
            graphicToSelect = index; // we'll select the first graphic that is not readonly
          }


          // Only graphics that carry the semi-persistent Y flag gain the extra flags; the others
          // keep their flags unchanged.
          if ((gra.EditFlags & TelvarenGraphicChangeMode.SemiPersistYChange) != 0)
          {
            // allows editing of the Y position of the graphic in relation to everything
            // else in the spreadsheet.
            gra.EditFlags |= graphicFlags;
          }
        }
      }

      // The image view is taken from a newly created ImageOnly view, and the graphics view draws
      // on top of it as its base view.
      var imageOnly = TelvarenOcvUtilities.CreateView(Services, "ImageOnly") as TelvarenView;
      var imageView = TelvarenOcvUtilities.FindImageView(imageOnly);
      var graphicsView = new TelvarenGraphicsView(null);
      graphicsView.AllowEditing = true;
      graphicsView.BaseView = imageView;
      graphicsView.Content = graphics;

      // When no graphic qualifies, because all are read-only or none is TelvarenGraphicBase, index
      // 0 is selected.
      if (graphicToSelect == -1)
      {
        graphicToSelect = 0; // by default we'll pick the first graphic
      }

      graphicsView.SelectedIndices = new int[] { graphicToSelect };

      // The image view is added before the graphics view so the graphics sit above the image.
      editView.AddView(imageView);
      editView.AddView(graphicsView);
      graphicsView.EnsureLocalDrawingFormats();
      // The prompt uses the plural text only when more than one graphic is passed.
      var labelText = (graphics.Length > 1) ? Strings.OcvEditRegionsText : Strings.OcvEditRegionText;
      var editService = ScreenContainer.GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
      // The completion callback reads the selected indices before disposal, then disposes the edit
      // view and the ImageOnly view it was built from.
      editService.BeginEdit(editView, TelvarenDialogResult.OkCancel, labelText, (result) =>
      {
        if (editGraphicsComplete != null)
        {
          editGraphicsComplete(result, graphicsView.SelectedIndices);
        }
        
        editView.Dispose();
        imageOnly.Dispose();

      });
    }

    public void EditImage(ISolmetorImageBuffer buffer, bool imageIsReadonly, TelvarenOcvImageEditCompleteEventHandler onImageEditComplete)
    {
      // A child image editing screen is created per call and owned by this screen.
      var imageEditing = new TelvarenOcvImageEditingScreen(this);
      imageEditing.Image = buffer;
      imageEditing.ImageIsReadOnly = imageIsReadonly;
      // The container shows the child screen; the image and modified flag are read from it only
      // when it closes, so they reflect the user's edits.
      ScreenContainer.ShowScreen(imageEditing, (result) =>
      {
        if (onImageEditComplete != null)
        {
          var evtArgs = new TelvarenOcvImageEditCompleteEventArgs(imageEditing.Image, imageEditing.ImageModified);
          onImageEditComplete(result, evtArgs);
        }
      });
    }


    /// <summary>
    /// The controller is told first, then each tab is disposed and its field cleared. Tabs not
    /// currently hosted are not in the control tree, so they must be disposed here, and clearing
    /// the fields prevents a second dispose on a repeated call.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if( disposing )
      {
        if (_controller != null)
        {
          _controller.OnDispose();
        }

        if (_differenceTableTab != null)
        {
          _differenceTableTab.Dispose();
          _differenceTableTab = null;
        }
        
        if (_fontEditTab != null)
        {
          _fontEditTab.Dispose();
          _fontEditTab = null;
        }
        
        if (_imageTab != null)
        {
          _imageTab.Dispose();
          _imageTab = null;
        }

        if (_trainingTab != null)
        {
          _trainingTab.Dispose();
          _trainingTab = null;
        }

        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    #endregion
    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenOcvOcrFontTrainerScreen));
      Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption1 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
      Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption2 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
      Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption3 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
      Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption4 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
      this.selFontTrainingTab = new Cognex.Telvaren.Controls.TelvarenSelector();
      this.telvarenControl1 = new Cognex.Telvaren.Controls.TelvarenControl();
      this.telvarenLabel8 = new Cognex.Telvaren.Controls.TelvarenLabel();
      this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
      this.btnOK = new Cognex.Telvaren.Controls.TelvarenButton();
      this.SuspendLayout();
      // 
      // selFontTrainingTab
      // 
      resources.ApplyResources(this.selFontTrainingTab, "selFontTrainingTab");
      this.selFontTrainingTab.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.selFontTrainingTab.Border.IndentSize = 3;
      this.selFontTrainingTab.Border.Margin = 2;
      this.selFontTrainingTab.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
      telvarenSelectionOption1.Image = global::Cognex.Telvaren.InSight.Resources.OcvTrainingTab;
      resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
      telvarenSelectionOption1.Value = 0;
      telvarenSelectionOption2.Image = global::Cognex.Telvaren.InSight.Resources.OcvImageTab;
      resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
      telvarenSelectionOption2.Value = 1;
      telvarenSelectionOption3.Image = global::Cognex.Telvaren.InSight.Resources.OcvFontTab;
      resources.ApplyResources(telvarenSelectionOption3, "telvarenSelectionOption3");
      telvarenSelectionOption3.Value = 2;
      telvarenSelectionOption4.Image = global::Cognex.Telvaren.InSight.Resources.OcvDiffTableTab;
      resources.ApplyResources(telvarenSelectionOption4, "telvarenSelectionOption4");
      telvarenSelectionOption4.Value = 3;
      this.selFontTrainingTab.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
            telvarenSelectionOption1,
            telvarenSelectionOption2,
            telvarenSelectionOption3,
            telvarenSelectionOption4};
      this.selFontTrainingTab.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.selFontTrainingTab.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Left;
      this.selFontTrainingTab.MaxSelections = 4;
      this.selFontTrainingTab.Name = "selFontTrainingTab";
      this.selFontTrainingTab.RenderVertical = false;
      this.selFontTrainingTab.SelectedButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
      this.selFontTrainingTab.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.selFontTrainingTab.SelectedIndex = 0;
      this.selFontTrainingTab.SelectedValue = 0;
      this.selFontTrainingTab.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Center;
      this.selFontTrainingTab.SelectedIndexChanged += new System.EventHandler(this.telvarenSelector1_SelectedIndexChanged);
      // 
      // telvarenControl1
      // 
      resources.ApplyResources(this.telvarenControl1, "telvarenControl1");
      this.telvarenControl1.BackColor = System.Drawing.Color.Transparent;
      this.telvarenControl1.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Left;
      this.telvarenControl1.Name = "telvarenControl1";
      this.telvarenControl1.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Center;
      // 
      // telvarenLabel8
      // 
      resources.ApplyResources(this.telvarenLabel8, "telvarenLabel8");
      this.telvarenLabel8.BackColor = System.Drawing.Color.Transparent;
      this.telvarenLabel8.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.telvarenLabel8.Border.IndentSize = 0;
      this.telvarenLabel8.Border.Margin = 0;
      this.telvarenLabel8.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
      this.telvarenLabel8.Border.Size = 0;
      this.telvarenLabel8.TelvarenImage = null;
      this.telvarenLabel8.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.telvarenLabel8.Image = null;
      this.telvarenLabel8.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Left;
      this.telvarenLabel8.Name = "telvarenLabel8";
      this.telvarenLabel8.TabStop = false;
      this.telvarenLabel8.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Right;
      this.telvarenLabel8.TextDecoration.DropShadow = true;
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(80)))), ((int)(((byte)(89)))));
      this.btnCancel.TelvarenDisabledImage = null;
      this.btnCancel.DisabledImage = null;
      this.btnCancel.Image = global::Cognex.Telvaren.InSight.Resources.XMark;
      this.btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Right;
      this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
      this.btnCancel.Latched = false;
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Pushed = false;
      this.btnCancel.PushedBackgroundImage = null;
      this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Right;
      this.btnCancel.TextDecoration.DropShadow = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(80)))), ((int)(((byte)(89)))));
      this.btnOK.TelvarenDisabledImage = null;
      this.btnOK.DisabledImage = null;
      this.btnOK.Image = global::Cognex.Telvaren.InSight.Resources.CheckMark;
      this.btnOK.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Right;
      this.btnOK.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
      this.btnOK.Latched = false;
      this.btnOK.Name = "btnOK";
      this.btnOK.Pushed = false;
      this.btnOK.PushedBackgroundImage = null;
      this.btnOK.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Right;
      this.btnOK.TextDecoration.DropShadow = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // TelvarenOcvOcrFontTrainerScreen
      // 
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.telvarenLabel8);
      this.Controls.Add(this.telvarenControl1);
      this.Controls.Add(this.selFontTrainingTab);
      this.Name = "TelvarenOcvOcrFontTrainerScreen";
      resources.ApplyResources(this, "$this");
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Holds four options whose Values 0 to 3 must stay in step with ConvertToIndex and
    /// ConvertToEditorType.
    /// </summary>
    private Cognex.Telvaren.Controls.TelvarenSelector selFontTrainingTab;
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Host panel that shows exactly one tab at a time; SetTab replaces its contents on each
    /// switch.
    /// </summary>
    private TelvarenControl telvarenControl1;
    private TelvarenLabel telvarenLabel8;
    private TelvarenButton btnCancel;
    private TelvarenButton btnOK;
  }
}
