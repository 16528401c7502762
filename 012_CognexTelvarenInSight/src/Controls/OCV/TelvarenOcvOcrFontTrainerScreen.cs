/*
 * Hosts an OCV font training screen in which a four-option selector swaps one of four tab controls
 * into a content panel. A TelvarenOcvFontTrainController drives the training and talks back
 * through the view members here, most of which forward to controls on those tabs. Construction
 * needs the service provider and a screen container, then builds the designer controls, the tabs
 * and the controller in that order. It saves the current zoom/pan before fitting the whole image,
 * and reopens the tab last used by any instance through a static field. On close the saved
 * zoom/pan is put back and the controller learns whether OK was chosen, while text, graphic and
 * image edits are handed to the container's edit service or a separate screen with results
 * returned through callbacks.
 */
using System;
using System.ComponentModel;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.InSight;
using Cognex.InSight.Internal;
using System.Windows.Forms;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
	/// <summary>
	/// The character trainer screen
	/// </summary>
    internal class TelvarenOcvOcrFontTrainerScreen : TelvarenScreen, ITelvarenOcvFontTrainView
    {
        #region Constructor/Destructor

        /// <summary>
        /// Creates the screen with the specified tool instance
        /// </summary>
        public TelvarenOcvOcrFontTrainerScreen(TelvarenInSightSystem inSight, SolmetorCellLocation fontTrainingCell) : base()
        {
            // Created before anything else because it is readonly and InitializeOcvFontTraining,
            // through SetWholeImageView, writes the current zoom/pan into it.
            m_previousZoomPanSettings = new TelvarenZoomPanSettings();
            m_services = inSight;
            // The argument is stored first and checked afterwards, so a null provider stops
            // construction before any service lookup is attempted.
            if (m_services == null)
            {
                throw new ArgumentNullException("inSight");
            }
            ITelvarenScreenContainerProvider screenContainerProvider = (ITelvarenScreenContainerProvider)m_services.GetService(typeof(ITelvarenScreenContainerProvider));
            ITelvarenScreenContainer screenContainer = screenContainerProvider == null ? null : screenContainerProvider.ScreenContainer;
            // Construction fails here whether the provider service is absent or it returns no
            // container.
            if (screenContainer == null) throw new ArgumentNullException("No screen container defined for _InSight");
            if (!fontTrainingCell.IsValid)
            {
                throw new ArgumentException("Cell is invalid", "fontTrainingCell");
            }
            // InitializeComponent must run before InitializeTabs, because the tabs and SetTab rely
            // on selFontTrainingTab and telvarenControl1 existing.
            InitializeComponent();
            m_screenContainer = screenContainer;
            // Tabs must exist before InitializeOcvFontTraining, which calls
            // m_imageTab.InitializeView, and before any SelectedIndex change, whose handler calls
            // SetTab.
            InitializeTabs();
            InitializeOcvFontTraining(fontTrainingCell);
            // Unfortunately, the order here is critical. We do the following:
            //      1. Try to make sure that the selection changed event gets fired by setting SelectedIndex = -1;
            //      2. Set the SelectedIndex to what was last used.
            selFontTrainingTab.SelectedIndex = -1;
            // s_LastEditor is static, so a second screen opens on the tab the previous one last
            // showed; for example FontEdit maps to index 2. A value with no index maps to -1,
            // which the handler ignores, so no tab is shown.
            selFontTrainingTab.SelectedIndex = ConvertToIndex(s_LastEditor);
        }

        protected override void Dispose(bool disposing)
        {
            // The controller is told first so it can still reach the tabs before they are disposed
            // and their fields are nulled.
            if (disposing)
            {
                // Signal the controller that we're going away.
                if (m_controller != null)
                    m_controller.OnDispose();

                // Get rid of anything here too.
                if (m_differenceTableTab != null)
                {
                    m_differenceTableTab.Dispose();
                    m_differenceTableTab = null;
                }
                if (m_fontEditTab != null)
                {
                    m_fontEditTab.Dispose();
                    m_fontEditTab = null;
                }
                if (m_imageTab != null)
                {
                    m_imageTab.Dispose();
                    m_imageTab = null;
                }
                if (m_trainingTab != null)
                {
                    m_trainingTab.Dispose();
                    m_trainingTab = null;
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion // Constructor/Destructor

        #region Properties
        
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TelvarenOcvFontTrainController Controller
        {
            get { return m_controller; }
        }

        #endregion // Properties

        #region Methods

        private void InitializeTabs()
        {
            m_differenceTableTab = new TelvarenOcvFontDiffTableTab(this);
            m_fontEditTab = new TelvarenOcvFontEditingTab(this);
            m_imageTab = new TelvarenOcvFontImageTab(this);
            m_trainingTab = new TelvarenOcvFontTrainingTab(this);
        }

        /// <summary>
        /// The order matters: the controller is created and initialized on the cell, then the
        /// zoom/pan is saved and set to fit, and only then is the image view built from that fitted
        /// picture.
        /// </summary>
        private void InitializeOcvFontTraining(SolmetorCellLocation fontTrainingCell)
        {
            // cache the sheet
            SolmetorInSight sight =  this.Services.GetService(typeof(SolmetorInSight)) as SolmetorInSight;
            // create the controller
            m_controller = new TelvarenOcvFontTrainController(this);
            // bind the controller to the sensor
            m_controller.InSight = sight;
            // initialize the tool
            m_controller.Initialize(fontTrainingCell);

            SetWholeImageView();
            // must create a view to get good picture to build font on
            m_imageTab.InitializeView();
        }

        /// <summary>
        /// Save the current ROI parameters
        /// </summary>
        internal void SaveZoomPanSettings(ITelvarenZoomPanSettingsService zoomPanSettingsService)
        {
            // record the old values
            m_previousZoomPanSettings.Offset = zoomPanSettingsService.Offset;
            // Only one snapshot is kept; each call overwrites it, so if SetWholeImageView ran
            // twice the second call would save the fitted settings and RestoreZoomPanSettings
            // would return to the fit.
            m_previousZoomPanSettings.ROISize = zoomPanSettingsService.ROISize;
            m_previousZoomPanSettings.ZoomMode = zoomPanSettingsService.ZoomMode;
        }

        /// <summary>
        /// Restore the saved ROI parameters
        /// </summary>
        internal void RestoreZoomPanSettings()
        {
            // Reads the settings saved by SaveZoomPanSettings; when the service is missing nothing
            // is restored and no error is raised.
            ITelvarenZoomPanSettingsService zoomPanSettingsService = (ITelvarenZoomPanSettingsService)this.Services.GetService(typeof(ITelvarenZoomPanSettingsService));

            if (zoomPanSettingsService != null)
            {
                /// restore old zoom pan settings
                zoomPanSettingsService.SetZoomPanSettings(m_previousZoomPanSettings.ROISize, m_previousZoomPanSettings.Offset, m_previousZoomPanSettings.ZoomMode);
                // tell ourselves to change
                zoomPanSettingsService.RaiseApplyZoomPanSettings();
            }
        }

        /// <summary>
        /// Saves the current zoom/pan, then applies empty offset and ROI size with Fit mode so the
        /// whole image is shown; RaiseApplyZoomPanSettings is what makes the new values take
        /// effect.
        /// </summary>
        internal void SetWholeImageView()
        {
            // get zoom pan settings
            ITelvarenZoomPanSettingsService zoomPanSettingsService = (ITelvarenZoomPanSettingsService)this.Services.GetService(typeof(ITelvarenZoomPanSettingsService));

            if (zoomPanSettingsService != null)
            {
                SaveZoomPanSettings(zoomPanSettingsService);
                // fit the whole image
                zoomPanSettingsService.SetZoomPanSettings(TelvarenVector2F.Empty, TelvarenVector2F.Empty, TelvarenZoomMode.Fit);
                // tell ourselves to change
                zoomPanSettingsService.RaiseApplyZoomPanSettings();
            }
        }

        /// <summary>
        /// Take care of the close.
        /// </summary>
        protected override void OnClosed()
        {
            // A failure while restoring is logged and swallowed so that the controller is still
            // told about the close and the base close still runs.
            try
            {
                // restore old zoom pan settings
                RestoreZoomPanSettings();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("TelvarenOcvFontTrainerScreen.OnClosed", ex);
            }
            // The controller receives true only for an OK result; Cancel, or any other result
            // passed through DoClose, gives false.
            m_controller.OnClose(DialogResult == TelvarenDialogResult.OK);
            base.OnClosed();
        }

        /// <summary>
        /// Find the editor we were last editing.
        /// </summary>
        private void ShowFontEditor()
        {
            // NoSelection and any other unmapped value fall to default and leave the current
            // content panel unchanged.
            switch (s_LastEditor)
            {
                default:
                    break;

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

        /// <summary>
        /// Sets and configures the specified tab
        /// </summary>
        private void SetPropertiesOfTab(TelvarenControl control)
        {
            control.BackColor = System.Drawing.Color.Transparent;
            control.BackBuffered = true;
            control.Dock = DockStyle.Fill;
            control.Location = new System.Drawing.Point(0, 0);
        }

        /// <summary>
        /// Replaces the panel's single child with the given tab. The tabs live in fields and are
        /// disposed only in Dispose, so the same instance can be removed here and re-added later;
        /// layout is suspended so the swap lays out once.
        /// </summary>
        private void SetTab(TelvarenControl tab)
        {
            telvarenControl1.SuspendLayout();
            telvarenControl1.Controls.Clear();
            SetPropertiesOfTab(tab);
            telvarenControl1.Controls.Add(tab);
            // The image tab is put on standby whenever any other tab is shown and taken out of
            // standby when it is shown itself.
            m_imageTab.SetToStandby(!ReferenceEquals(tab, m_imageTab));
            telvarenControl1.ResumeLayout(true);
        }

        /// <summary>
        /// Displays the training area
        /// </summary>
        private void ShowTrainingTab()
        {
            SetTab(m_trainingTab);
        }

        private void ShowImageTab()
        {
            SetTab(m_imageTab);
        }

        private void ShowFontTab()
        {
            SetTab(m_fontEditTab);
        }

        private void ShowDifferenceTableTab()
        {
            SetTab(m_differenceTableTab);
        }

        #endregion // Methods

        /// <summary>
        /// Convert from the editor to the index
        /// </summary>
        private int ConvertToIndex(TelvarenOcvFontEditorType mFontEditorType)
        {
            // Indices 0 to 3 match the Value of the four selector options set in
            // InitializeComponent; any other editor type returns -1, meaning no selection.
            int retIndex = -1;
            switch (mFontEditorType)
            {
            default:
                break;
            case TelvarenOcvFontEditorType.Training:
                retIndex =  0; 
                break;
            case TelvarenOcvFontEditorType.Image:
                retIndex =   1; 
                break;
            case TelvarenOcvFontEditorType.FontEdit:
                retIndex =   2;
                break;
            case TelvarenOcvFontEditorType.DifferenceTable:
                retIndex =  3;
                break;
            }
            return retIndex;
        }

        /// <summary>
        /// Convert from the index to the editor
        /// </summary>
        private TelvarenOcvFontEditorType ConvertToEditorType(int index)
        {
            // Inverse of ConvertToIndex: 0 gives Training and 3 gives DifferenceTable, while -1 or
            // 4 gives NoSelection.
            TelvarenOcvFontEditorType retEditor = TelvarenOcvFontEditorType.NoSelection;
            switch (index)
            {
            default:
                break;
            case 0: retEditor =  TelvarenOcvFontEditorType.Training; break;
            case 1: retEditor =  TelvarenOcvFontEditorType.Image; break;
            case 2: retEditor =  TelvarenOcvFontEditorType.FontEdit; break;
            case 3: retEditor =  TelvarenOcvFontEditorType.DifferenceTable; break;
            }
            return retEditor;
        }

        /// <summary>
        /// Every valid selection, whether made by the user or set in code, updates the static
        /// s_LastEditor, swaps the tab, then tells the controller; exceptions are logged rather
        /// than thrown back into the selector.
        /// </summary>
        private void telvarenSelector1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // this can occur if we argument out of range exception if they click on the title bar
                if (selFontTrainingTab.SelectedIndex > -1)
                {
                    // Because this is the only place s_LastEditor is written, the FontEditor
                    // property and the constructor both change it indirectly by setting
                    // SelectedIndex.
                    s_LastEditor = ConvertToEditorType(selFontTrainingTab.SelectedIndex);
                    ShowFontEditor();
                    m_controller.OnEditorChanged(s_LastEditor);
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("telvarenSelector1_SelectedIndexChanged",ex);
            }
        }

        /// <summary>
        /// The screen closes with OK only when VerifyAddToFontEnabled returns false; on true the
        /// click leaves the screen open and the controller's method decides what follows.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //This is the OnClose but we need to make sure that we can close before we do.
            if (!m_controller.VerifyAddToFontEnabled())
            {
                this.Close(TelvarenDialogResult.OK);
            }
        }

        /// <summary>
        /// Lets the controller close the screen with any result; the result reaches OnClosed and so
        /// decides what the controller's OnClose receives.
        /// </summary>
        public void DoClose(TelvarenDialogResult result)
        {
            this.Close(result);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close(TelvarenDialogResult.Cancel);
        }

        #region Properties

        #region Train Tab

        /// <summary>
        /// Gets or sets whether to train all characters in the training region as one character
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool TrainAllCharacters
        {
            // Option 0 means train all as one character; any other selected index, including none,
            // reads as false.
            get { return m_trainingTab.optTrain.SelectedIndex == 0; }
            set { m_trainingTab.optTrain.SelectedIndex = ((value) ? 0 : 1); }
        }

        /// <summary>
        /// Enables polarity selection
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool PolaritySelectionEnabled
        {
            get { return m_trainingTab.optPolarity.Enabled; }
            set { m_trainingTab.optPolarity.Enabled = (value); }
        }

        /// <summary>
        /// Gets or sets whether or not segment adjustments are enabled
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool SegmentAdjustmentsEnabled
        {
            get { return m_trainingTab.SegmentAdjustmentsEnabled; }
            set { m_trainingTab.SegmentAdjustmentsEnabled = value; }
        }

        /// <summary>
        /// Gets or sets whether or not adding a character to the font is enabled
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool AddToFontEnabled
        {
            get { return m_trainingTab.AddToFontEnabled; }
            set { m_trainingTab.AddToFontEnabled = value; }
        }

        /// <summary>
        /// Gets or sets whether or not segmenting is enabled
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool SegmentEnabled
        {
            get { return m_trainingTab.SegmentEnabled; }
            set { m_trainingTab.SegmentEnabled = value; }
        }

        /// <summary>
        /// Reads and writes the training tab's font name text box directly, so the value is
        /// whatever text the box currently holds.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string FontName
        {
            get { return m_trainingTab.txtFontName.Text; }
            set { m_trainingTab.txtFontName.Text = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string SegmentString
        {
            get { return m_trainingTab.SegmentString; }
            set { m_trainingTab.SegmentString = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public OcvFontPolarity FontPolarity
        {
            get { return m_trainingTab.FontPolarity; }
            set { m_trainingTab.FontPolarity = value; }
        }

        /// <summary>
        /// Passed straight through to the training tab, which holds the segmenting graphics; the
        /// screen keeps no copy.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public ITelvarenGraphic[] SegmentGraphics
        {
            get
            {
                return m_trainingTab.SegmentingGraphics;
            }
            set
            {
                m_trainingTab.SegmentingGraphics = value;
            }
        }
        #endregion // Train Tab

        #region Font Tab
        
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool DeleteAllEnabled
        {
            get { return m_fontEditTab.btnDeleteAll.Enabled; }
            set { m_fontEditTab.btnDeleteAll.Enabled = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool DeleteCharacterEnabled
        {
            get { return m_fontEditTab.btnDeleteCharacter.Enabled; }
            set { m_fontEditTab.btnDeleteCharacter.Enabled = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool RelabelEnabled
        {
            get { return m_fontEditTab.btnRelabel.Enabled; }
            set { m_fontEditTab.btnRelabel.Enabled = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool EnableCheckboxEnabled
        {
            get { return m_fontEditTab.chkEnable.Enabled; }
            set { m_fontEditTab.chkEnable.Enabled = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool EnableCheckboxChecked
        {
            get { return m_fontEditTab.chkEnable.Checked; }
            set 
            {
                // The ignore flag is raised around the assignment so that a value set by the
                // controller does not fire the tab's own change handling as if the user had
                // clicked the box.
                m_fontEditTab.IgnoreEnableCheckboxChangeEvent = true;
                m_fontEditTab.chkEnable.Checked = value;
                m_fontEditTab.IgnoreEnableCheckboxChangeEvent = false; 
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public TelvarenOcvNode SelectedOcvNode
        {
            get { return m_fontEditTab.SelectedNode; }
            set { m_fontEditTab.SelectedNode = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool RebuildModelEnabled
        {
            get { return m_fontEditTab.btnRebuild.Enabled; }
            set { m_fontEditTab.btnRebuild.Enabled = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool EditViewCharacterOrInstance
        {
            get { return m_fontEditTab.btnEditView.Enabled; }
            set { m_fontEditTab.btnEditView.Enabled = value; }
        }
        #endregion // Font Tab

        #region Difference Table Tab

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool UseSpeedScoring
        {
            get { return m_differenceTableTab.UseSpeedScoring; }
            set { m_differenceTableTab.UseSpeedScoring = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShowConfusionMatrix
        {
            // Showing or hiding the table only toggles the grid control's visibility; the grid
            // content is built separately by SetConfusionMatrix.
            get { return m_differenceTableTab.telvarenGridViewControl.Visible; }
            set { m_differenceTableTab.telvarenGridViewControl.Visible = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public int ConfusionThreshold
        {
            get { return m_differenceTableTab.ConfusionThreshold; }
            set { m_differenceTableTab.ConfusionThreshold = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public SolmetorOcvFontTrainer.Character FirstSelectedConfusionCharacter
        {
            get { return m_differenceTableTab.FirstSelectedConfusionCharacter; }
            set { m_differenceTableTab.FirstSelectedConfusionCharacter = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorOcvFontTrainer.Character SecondSelectedConfusionCharacter
        {
            get { return m_differenceTableTab.SecondSelectedConfusionCharacter; }
            set { m_differenceTableTab.SecondSelectedConfusionCharacter = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string SelectedConfusionCellsHeader
        {
            // The header text is kept on the difference table tab as its selected item tag.
            get { return m_differenceTableTab.SelectedConfusionItemTag; }
            set { m_differenceTableTab.SelectedConfusionItemTag = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public int ConfusionWarningCount
        {
            get { return m_differenceTableTab.WarningCount; }
            set { m_differenceTableTab.WarningCount = value; }
        }

        #endregion //Difference Table Tab

        #region Interface Properties

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ITelvarenServiceProvider Services
        {
            // The same provider given to the constructor; tab lookups, zoom/pan and the
            // SolmetorInSight lookup all go through it, while edits go through ScreenContainer.
            get { return m_services; }
        }
        #endregion //Interface Properties

        #region Parent Screen Properties

        /// <summary>
        /// Set/Clear which editor is enabled.  This works with
        /// the index of the control by a static conversion.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public TelvarenOcvFontEditorType FontEditor
        {
            set
            {
                // Setting the current editor again does nothing. A new value sets SelectedIndex,
                // and the change handler then records it and swaps the tab. NoSelection maps to
                // -1, which the handler skips, so s_LastEditor keeps its old value.
                if (value != s_LastEditor)
                {
                    selFontTrainingTab.SelectedIndex = this.ConvertToIndex(value);// force change
                }
            }
            get { return s_LastEditor; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool SwitchEditorsEnabled
        {
            // Disabling the selector stops the user from changing tabs but leaves the current tab
            // shown.
            set { selFontTrainingTab.Enabled = value; }
            get { return selFontTrainingTab.Enabled; }
        }

        #endregion // Parent Properties

        #endregion

        #region Interface Methods

        public void SetConfusionMatrix(TelvarenOcvGridTable grid)
        {
            m_differenceTableTab.BuildGrid(grid);
        }

        public void SetModelTree(TelvarenOcvNode node)
        {
            m_fontEditTab.BuildListsFrom(node);
        }

        public void ShowMessageBox(string message, string query, MessageBoxButtons buttons, TelvarenScreenClosedHandler onMessageBoxComplete)
        {
            TelvarenMessageBox.Show(this, message, query, buttons, onMessageBoxComplete);
        }

        public void ShowTextEntry(string text, string prompt, int maxLength, TelvarenOcvTextEditCompletedHandler onEntryComplete)
        {
            // The editor is taken from the screen container rather than from Services.
            ITelvarenServiceProvider services = this.ScreenContainer;
            ITelvarenEditService editService = (ITelvarenEditService)services.GetService(typeof(ITelvarenEditService));

            // The current text is passed as both the starting and the reset value; the callback
            // reports the edited value together with the dialog result.
            TelvarenEditableString editText = new TelvarenEditableString(new TelvarenNamedItem("EditText", "EditText", ""), text, text, prompt, maxLength);
            editService.BeginEdit(editText, TelvarenDialogResult.OK, null, delegate(TelvarenDialogResult rslt)
            {
                /// raise the event to our view
                if (onEntryComplete != null)
                    onEntryComplete(rslt, editText.Value);
            });
        }

        /// <summary>
        /// Shows the image with the given graphics on top for editing, selects one of them, and
        /// reports the final selected indices to the caller once the edit closes.
        /// </summary>
        public void EditGraphics(ITelvarenGraphic[] graphics, TelvarenOcvGraphicsEditCompleteEventHandler editGraphicsComplete)
        {
            TelvarenZoomPanControlView editView = new TelvarenZoomPanControlView(null);
            editView.UpdateControl = this.Services.GetService(typeof(ITelvarenUpdateControl)) as ITelvarenUpdateControl;
            editView.UpdateControl.UpdateInterval = 0;
            // flags added to every graphic whose color may be edited
            TelvarenGraphicChangeMode changeFlip = TelvarenGraphicChangeMode.Resize | TelvarenGraphicChangeMode.Skew | TelvarenGraphicChangeMode.FlipHorizontal | TelvarenGraphicChangeMode.FlipVertical;
            // Example: if entry 0 has no edit flags and entry 1 has some, entry 1 starts selected;
            // if no entry has any flags, entry 0 is used.
            int graphicSelected = -1;  // If caller does not set an initial selected item, select the first one in the graphic

            for (int i = 0; i < graphics.Length; i++)
            {
                // The cast keeps the same object, so the flags added below change the caller's
                // graphics themselves, not copies.
                TelvarenGraphicBase graphic = graphics[i] as TelvarenGraphicBase;
                if (graphic != null)
                {
                    // The first graphic that has any edit flag becomes the one initially selected.
                    // Entries that are not TelvarenGraphicBase are skipped.
                    if (graphic.EditFlags != TelvarenGraphicChangeMode.None && graphicSelected == -1)  // then this graphic has a change mode (first with any editflag is the selected one)
                    {
                        graphicSelected = i;
                    }
                    if ((graphic.EditFlags & TelvarenGraphicChangeMode.Color) != TelvarenGraphicChangeMode.None)
                    {
                        // Any graphic whose color can be edited also becomes resizable, skewable
                        // and flippable both ways.
                        graphic.EditFlags |= changeFlip;
                    }
                }
            }
            TelvarenView imageOnly = TelvarenOcvUtilities.CreateView(this.Services, "ImageOnly") as TelvarenView;
            TelvarenImageView imageView = TelvarenOcvUtilities.FindImageView(imageOnly);
            TelvarenGraphicsView graphicView = new TelvarenGraphicsView(null);
            graphicView.AllowEditing = true;
            graphicView.BaseView = imageView;
            graphicView.Content = graphics;

            // With an empty array the selection still becomes index 0.
            if (graphicSelected == -1)  // If we didn't receive a selected graphic, send user to the first one
                graphicSelected = 0;

            graphicView.SelectedIndices = new int[] { graphicSelected };
            // sandwich these views in an agg view for editing. 
            editView.AddView(imageView);
            editView.AddView(graphicView);
            graphicView.EnsureLocalDrawingFormats();
            // we edit these a little specially.
            // cool!  we get to edit the graphics right here in our own editor.
            string query = graphics.Length > 1 ? Strings.OcvEditRegionsText : Strings.OcvEditRegionText;
            // edit the stuff and when the screen closes...
            ITelvarenServiceProvider services = this.ScreenContainer;
            ITelvarenEditService editService = (ITelvarenEditService)services.GetService(typeof(ITelvarenEditService));
            // The callback reads SelectedIndices before the views are disposed; both the edit view
            // and the created image-only view are released only after the caller has been
            // notified.
            editService.BeginEdit(editView, TelvarenDialogResult.Abort, query, delegate(TelvarenDialogResult result)
            {
                if (editGraphicsComplete != null)
                {
                    editGraphicsComplete(result, graphicView.SelectedIndices);
                }
                editView.Dispose();
                imageOnly.Dispose();
            });
        }

        /// <summary>
        /// The callback runs whatever the result is and reads the image and modified flag back from
        /// the editing screen after it has closed.
        /// </summary>
        public void EditImage(ISolmetorImageBuffer buffer, bool imageIsReadonly, TelvarenOcvImageEditCompleteEventHandler onImageEditComplete)
        {
            // The image editing is done in a separate screen, since it takes a lot of resources.
            // This allows releasing memory related to image editing when it's done.
            TelvarenOcvImageEditingScreen imageEditing = new TelvarenOcvImageEditingScreen(this);
            imageEditing.Image = buffer;
            imageEditing.ImageIsReadOnly = imageIsReadonly;
            // Uses the base class's screen container, not the field set in the constructor.
            base.ScreenContainer.ShowScreen(imageEditing, delegate(TelvarenDialogResult result)
            {
                if (onImageEditComplete != null)
                {
                    TelvarenOcvImageEditCompleteEventArgs e = new TelvarenOcvImageEditCompleteEventArgs(imageEditing.Image, imageEditing.ImageModified);
                    onImageEditComplete(result, e);
                }
            });
        }

        #endregion // Interface Methods

        #region From the Designer
        private ITelvarenScreenContainer m_screenContainer;
        private TelvarenOcvFontTrainController m_controller;
        private readonly ITelvarenServiceProvider m_services;
        private TelvarenOcvFontDiffTableTab m_differenceTableTab;
        private TelvarenOcvFontEditingTab m_fontEditTab;
        private TelvarenOcvFontImageTab m_imageTab;
        private TelvarenOcvFontTrainingTab m_trainingTab;
        // The remembered editor.  
        static private TelvarenOcvFontEditorType s_LastEditor;
        /// <summary>
        /// One instance for the screen's lifetime; its values are overwritten on each save, not
        /// replaced by a new object.
        /// </summary>
        private readonly TelvarenZoomPanSettings m_previousZoomPanSettings;
        private System.ComponentModel.IContainer components;
        private TelvarenSelector selFontTrainingTab;
        private TelvarenControl telvarenControl1;
        private TelvarenLabel telvarenLabel8;
        private TelvarenButton btnCancel;
        private TelvarenButton btnOK;

        /// <summary>
        /// The four selector options carry Values 0 to 3 in the same order that ConvertToIndex
        /// uses. SelectedIndex is set to 0 here before the change handler is attached, so no tab is
        /// shown until the constructor sets the index again after the tabs exist.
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
            telvarenSelectionOption1.Image = Resources.OcvTrainingTab;
            resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
            telvarenSelectionOption1.Value = 0;
            telvarenSelectionOption2.Image = Resources.OcvImageTab;
            resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
            telvarenSelectionOption2.Value = 1;
            telvarenSelectionOption3.Image = Resources.OcvFontTab;
            resources.ApplyResources(telvarenSelectionOption3, "telvarenSelectionOption3");
            telvarenSelectionOption3.Value = 2;
            telvarenSelectionOption4.Image = Resources.OcvDiffTableTab;
            resources.ApplyResources(telvarenSelectionOption4, "telvarenSelectionOption4");
            telvarenSelectionOption4.Value = 3;
            this.selFontTrainingTab.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
        telvarenSelectionOption1,
        telvarenSelectionOption2,
        telvarenSelectionOption3,
        telvarenSelectionOption4};
            this.selFontTrainingTab.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selFontTrainingTab.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.selFontTrainingTab.MaxSelections = 4;
            this.selFontTrainingTab.Name = "selFontTrainingTab";
            this.selFontTrainingTab.RenderVertical = false;
            this.selFontTrainingTab.SelectedButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
            this.selFontTrainingTab.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selFontTrainingTab.SelectedIndex = 0;
            this.selFontTrainingTab.SelectedValue = 0;
            this.selFontTrainingTab.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.selFontTrainingTab.SelectedIndexChanged += new System.EventHandler(this.telvarenSelector1_SelectedIndexChanged);
            // 
            // telvarenControl1
            // 
            resources.ApplyResources(this.telvarenControl1, "telvarenControl1");
            this.telvarenControl1.BackColor = System.Drawing.Color.Transparent;
            this.telvarenControl1.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.telvarenControl1.Name = "telvarenControl1";
            this.telvarenControl1.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // telvarenLabel8
            // 
            resources.ApplyResources(this.telvarenLabel8, "telvarenLabel8");
            this.telvarenLabel8.BackColor = System.Drawing.Color.Transparent;
            this.telvarenLabel8.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Inset;
            this.telvarenLabel8.Border.IndentSize = 0;
            this.telvarenLabel8.Border.Margin = 0;
            this.telvarenLabel8.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.telvarenLabel8.Border.Size = 0;
            this.telvarenLabel8.TelvarenImage = null;
            this.telvarenLabel8.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenLabel8.Image = null;
            this.telvarenLabel8.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.telvarenLabel8.Name = "telvarenLabel8";
            this.telvarenLabel8.TabStop = false;
            this.telvarenLabel8.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopRight;
            this.telvarenLabel8.TextDecoration.DropShadow = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(80)))), ((int)(((byte)(89)))));
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.Image = Resources.XMark;
            this.btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopRight;
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopRight;
            this.btnCancel.TextDecoration.DropShadow = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(80)))), ((int)(((byte)(89)))));
            this.btnOK.TelvarenDisabledImage = null;
            this.btnOK.DisabledImage = null;
            this.btnOK.Image = Resources.CheckMark;
            this.btnOK.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopRight;
            this.btnOK.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnOK.Latched = false;
            this.btnOK.Name = "btnOK";
            this.btnOK.Pushed = false;
            this.btnOK.PushedBackgroundImage = null;
            this.btnOK.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopRight;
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
    }
}
