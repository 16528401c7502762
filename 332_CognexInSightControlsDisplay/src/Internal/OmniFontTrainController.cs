using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.ServiceModel;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// A controller that implements OmniFont training.
    /// </summary>
    internal class OmniFontTrainController : IDisposable
    {
        SolmetorInSight mInSight;

        SolmetorInSightDisplay mDisplay;
        SolmetorImageEditor mImageEditor;

        SolmetorCellLocation mCurrentCell;
        string mExpression;

        readonly SolmetorOcvFontTrainer mOcvFontTrainer = new SolmetorOcvFontTrainer();
        bool mPreviousShowGrid = true;

        internal bool mCharacterIsSelected = false;

        internal char mSelectedCharacter = '0';
        internal int mSelectedInstance = -1;
        private RadTreeNode mSelectedNode = null;

        private SolmetorOcvFontTrainer.Character mModelCharacter = null;

        private SolmetorOcvFontTrainer.Character mSelectedCharacterObjInTree = null;
        private SolmetorOcvFontTrainer.Instance mSelectedInstanceObjInTree = null;
        private readonly RadTreeNode mRootNode = new RadTreeNode(Resources.InSightDisplay.OcvFontMainRootNode);

        private readonly List<Tuple<ListViewDataItem, Image>> mItemList = new List<Tuple<ListViewDataItem, Image>>();
        private readonly Size mCharacterImageSize = new Size(24, 24);

        private SolmetorGraphicRegion mSearchRegion;
        private SolmetorDisplayableRegion mDisplayableSearchRegion;
        private SolmetorDisplayableRegion[] mSegments;
        private SolmetorGraphicImage mUnwarpedImageGraphic;
        private SolmetorDisplayableGraphic mDisplayableUnwarpedImageGraphic;
        private bool mRegionGraphicInImage = false;
        private bool mWantToShowUnwarpedImage = false;
        private bool mBypassSegmentCheck = true;
        private bool mGuiInitializationInProgress = false;

        private SolmetorCellLocation mPreviousReferenceCell = SolmetorCellLocation.Invalid;
        private SolmetorReferenceRange mReferenceCell;

        private bool mInLiveMode;
        private SolmetorImage mCurrentSolmetorImage;

        private bool mModifySegmentInProgress = false;
        private bool mModifyRegionInProgress = false;
        private bool mExpectingUnbentRegionGraphic = false;

        private bool mPreviousDeleteEnabled;
        private bool mPreviousRelabelEnabled;
        private bool mPreviousEnableCheckboxEnabled;
        private bool mPreviousRebuildModelEnabled;
        private bool mPreviousDeleteAllEnabled;

        private OmniFontTrainSegmentModeEventHandler mSetModeDelegate;

        /// <summary>
        /// If true, the confusion matrix must be rebuilt before it is shown again.
        /// </summary>
        private bool mNeedToRebuildConfusionMatrix = true;

        private bool disposed;

        #region Enums
        /// <summary>
        /// These are tab control indices, so the code can index easily into the Omni tab control.
        /// </summary>
        internal enum OmniTrainTabControlIndex
        {
            /// <summary>
            /// Train OmniFont Characters
            /// </summary>
            TrainingCategoryTabIndex = 0,
            /// <summary>
            /// Image Source Settings
            /// </summary>
            ImageCategoryTabIndex = 1,
            /// <summary>
            /// Font Characters
            /// </summary>
            FontCharactersCategoryTabIndex = 2,
            /// <summary>
            /// Confusion Matrix
            /// </summary>
            ConfusionMatrixCategoryTabIndex = 3
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        private enum OcvControlTreeIcon
        {
            FolderOpen = 0       // Tree select open image
            , FolderOpenDisabled // Tree select open disabled image
            , FolderClosed       // Tree select closed image
            , FolderClosedDisabled // Tree select closed disabled image
            , FontFolderOpen     // Font select open image
            , FontFolderClosed   // Font select closed image
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        enum OcvTreeAttributes
        {
            TreeOpenFolder         // folder is open
            , TreeClosedFolder     // folder is closed
            , TreeFolderEnabled    // model folder is enabled
            , TreeFolderDisabled   // model folder is disabled
            , TreeFontFolderEnabled // font folder is enabled
            , TreeFontFolderDisabled // font folder is disabled
            , TreeFolderUnknown    // don't know if open or closed (when were kicked by the treeview, for instance
        };
        #endregion Enums

        /// <summary>
        /// Create the controller for the given view.
        /// </summary>
        /// <param name="iControl">The view that this controller drives.</param>
        public OmniFontTrainController(IOmniFontTrainView iControl)
        {
            mView = iControl;
        }

        #region IDisposable Members 

        private readonly IOmniFontTrainView mView;

        /// <summary> 
        /// Dispose of any necessary resources allocated by the control.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Dispose of any necessary resources allocated by the control.
        /// </summary>
        /// <param name="disposing">Specify true if the current context is deterministic. That is, the control is being
        /// disposed by calling Dispose. Specify false if the context is non-deterministic, that is, the control is being disposed by a 
        /// garbage collector finalize method.</param>
        public void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // If the sensor handle exists...
                    if (mInSight != null)
                    {
                        SolmetorIspClient isp = mInSight.GetInternalIsp();
                        isp.Expression -= HandleExpression;

                        // Removed event handler
                        mInSight.ResultsChanged -= HandleInSight_ResultsChanged;

                        // Set handle to null
                        mInSight = null;
                    }

                    mDisplay = null;

                    ClearListItems();

                    if (mImageEditor != null)
                    {
                        mImageEditor.SaveImageEditClick -= SaveImageEventSink;
                        mImageEditor.ImageEditInProgressState -= ImageEditEventSink;
                        mImageEditor = null;
                    }
                }
                this.disposed = true;

                // Indicate that the instance has been disposed.
                GC.SuppressFinalize(this);
            }
        }
        /// <summary>
        /// A finalizer that calls Dispose with an indeterminate context.
        /// </summary>
        ~OmniFontTrainController()
        {
            Dispose(false);
        }


        void SaveImageEventSink(object sender, SolmetorSaveImageEditClickEventArgs e)
        {
            mView.CurrentCursor = Cursors.WaitCursor;
            SolmetorOcvFontTrainer.Character currentCharacter = mImageEditor.CurrentOcvSpecificCharacterObject;
            currentCharacter.WriteEditedImage(e.ImageBuf);
            currentCharacter.EditedModelExists = true;
            // The saved edit marks the model as edited. The tree label gains "*" and the confusion
            // matrix is marked for rebuild.
            UpdateSelectionDisplayAndSetEnabledStates(currentCharacter);
            SetEditedModelIndicatorOnCurrentTreeNode();
            RebuildCharDisplays(currentCharacter);
            mNeedToRebuildConfusionMatrix = true;
            this.OnSelectedFontModelChanged(mSelectedNode, true);
            mView.CurrentCursor = Cursors.Default;
        }

        void ImageEditEventSink(object sender, SolmetorEditInProgressEventArgs e)
        {
            UpdateGuiStatesForEditInProgress(e.EditInProgress);
            if (!e.EditInProgress && e.EditsCancelled)
            {
                // On cancel the buttons return to their state before editing. On save,
                // SaveImageEventSink recomputes them from the character.
                mView.DeleteEnabled = mPreviousDeleteEnabled;
                mView.RelabelEnabled = mPreviousRelabelEnabled;
                mView.EnableCheckboxEnabled = mPreviousEnableCheckboxEnabled;
                mView.RebuildModelEnabled = mPreviousRebuildModelEnabled;
                mView.DeleteAllEnabled = mPreviousDeleteAllEnabled;
            }
        }

        /// <summary>
        /// Get or set the SolmetorInSight object to use.
        /// </summary>
        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set
            {
                // If the sensor handle exists...
                if (mInSight != null)
                {
                    SolmetorIspClient isp = mInSight.GetInternalIsp();
                    isp.Expression -= HandleExpression;

                    // Removed event handler
                    mInSight.ResultsChanged -= HandleInSight_ResultsChanged;
                }

                mInSight = value;
                mOcvFontTrainer.InSight = value;

                // If the sensor handle is valid...
                if (mInSight != null)
                {
                    SolmetorIspClient isp = mInSight.GetInternalIsp();
                    isp.Expression += HandleExpression;

                    // Add event handler
                    mInSight.ResultsChanged += HandleInSight_ResultsChanged;
                    if (mInSight.Results != null)
                    {
                        mCurrentSolmetorImage = mInSight.Results.Image;
                    }
                }
            }
        }

        /// <summary>
        /// Get or set the SolmetorInSightDisplay object to use.
        /// </summary>
        public SolmetorInSightDisplay Display
        {
            get { return mDisplay; }
            set { mDisplay = value; }
        }

        /// <summary>
        /// Get or set the expression that gets run as the tool runs.
        /// </summary>
        public string Expression
        {
            get { return mExpression; }
            set { mExpression = value; }
        }

        public SolmetorImageEditor ImageEditor
        {
            get { return mImageEditor; }
            set
            {
                if (mImageEditor != null)
                {
                    mImageEditor.SaveImageEditClick -= SaveImageEventSink;
                    mImageEditor.ImageEditInProgressState -= ImageEditEventSink;
                }
                mImageEditor = value;
                if (mImageEditor != null)
                {
                    mImageEditor.SaveImageEditClick += SaveImageEventSink;
                    mImageEditor.ImageEditInProgressState += ImageEditEventSink;
                }
            }
        }

        private void HandleExpression(object sender, ExpressionEventArgs e)
        {
            mExpression = e.Expression.Expression;
        }

        /// <summary>
        /// Called to do any initialization the control needs before it can be used.
        /// </summary>
        public void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName, Hashtable options)
        {
            mCurrentCell = currentCell;
            mExpression = expr;
            try
            {
                // If the sensor has crashed the run-init is skipped, and initialisation continues
                // with local state.
                InSight.GetInternalIsp().SendRunSingleInit(currentCell, expr);
            }
            catch (SolmetorCommunicationException)
            {
            } // crashed sensor?
            if (this.mInSight != null)
            {
                // Initialize the partial OCR tool
                if (mOcvFontTrainer != null)
                {
                    // Get last known region and segment string from OCV Font Trainer object and update the UI
                    mOcvFontTrainer.Init();

                    // Set the values in the Segment tab.
                    string str = mOcvFontTrainer.GetLastSegmentString();
                    if (str != null)
                    {
                        mView.SegmentString = str;
                        UpdateSegmentButtonState(str);
                    }
                    else
                    {
                        mView.SegmentString = "";
                        UpdateSegmentButtonState("");
                    }

                    mSearchRegion = mOcvFontTrainer.GetLastSegmentRegion();

                    if (options != null)
                    {
                        // A region passed in options overrides the last region stored by the
                        // trainer.
                        SolmetorGraphicRegion region = options["Region"] as SolmetorGraphicRegion;
                        if (region != null)
                        {
                            mSearchRegion = region;
                        }

                        object hideCellReferences = options["HideCellReferences"];
                        if (hideCellReferences != null)
                        {
                            mView.SelectReferenceImageVisible = false;
                        }

                        EasyBuilderSystem ezBuilder = options["EasyBuilderSystem"] as Cognex.InSight.Controls.Display.EZBuilder.EasyBuilderSystem;
                        if (ezBuilder != null)
                        {
                            ImageItem[] allImages = ezBuilder.GetAvailableImages(null);
                            if (allImages.Length > 0)
                            {
                                string arg0 = SolmetorParse.FindArg(mExpression, 0);
                                if (!String.IsNullOrEmpty(arg0))
                                {
                                    int index = -1;
                                    SolmetorCellLocation cl = SolmetorCellLocation.TryParse(arg0);
                                    if (cl.IsValid)
                                    {
                                        for (int i = 0; i < allImages.Length; ++i)
                                        {
                                            if (cl.Equals(allImages[i].CellLocation))
                                            {
                                                index = i;
                                                break;
                                            }
                                        }
                                    }
                                    // If argument 0 names none of the available images, the first
                                    // image becomes the reference.
                                    if (index == -1)
                                    {
                                        SetImageReference(allImages[0].CellLocation);
                                        index = 0;
                                    }
                                    mView.SetEZBImageReferences(allImages, index);
                                    mView.EZBImageReferencesVisible = true;
                                }
                            }
                        }

                        OmniFontTrainSegmentModeEventHandler setMode = options["SetModeDelegate"] as OmniFontTrainSegmentModeEventHandler;
                        if (setMode != null)
                            mSetModeDelegate = setMode;
                    }

                    // Initialize the search region.
                    InitRegion();

                    UpdateGUIState();

                    // Until this point ValidatePendingTextStringChange always returns false, so
                    // text changes made during initialisation never prompt.
                    mBypassSegmentCheck = false;       // The segmentation phase is wired up now
                }

                InitializeOmnifontControlGui();
            }
            
            // Remember if the graph was enabled previously
            if (mDisplay != null)
            {
                // The grid setting is remembered here so OnClose can restore it.
                mPreviousShowGrid = mDisplay.ShowGrid;
            }
        }

        private void HandleInSight_ResultsChanged(object sender, EventArgs e)
        {
            if (mInSight != null)
            {
                SolmetorResultSet res = mInSight.Results;
                if (res != null)
                {
                    SolmetorImage image = res.Image;
                    if (image != null)
                    {
                        // The tool is rerun only when a different image arrives. The run itself
                        // raises further results, and an unchanged image would otherwise trigger
                        // another run.
                        if ((mCurrentSolmetorImage == null) || !(mCurrentSolmetorImage.Equals(image)))
                        {
                            try
                            {
                                InSight.GetInternalIsp().SendRunSingleRun(mExpression, false, true);
                                mCurrentSolmetorImage = image;
                            }
                            catch (SolmetorNotConnectedException)
                            {
                            } // crashed sensor?
                            catch (SolmetorNetworkException)
                            {
                            } // crashed sensor?
                        }
                    }


                    // While segments or the region are being edited, the displayed graphics are
                    // left alone so the edit in progress is not disturbed.
                    if (!mModifySegmentInProgress && !mModifyRegionInProgress)
                    {
                        // The results have changed in such a way that we may need to remove the unwarped image.
                        RemoveUnwarpedImage();

                        // Get the unwarped image
                        if (mWantToShowUnwarpedImage && mExpectingUnbentRegionGraphic)
                        {
                            // Cell location (-1, -1) addresses the graphics drawn on the image
                            // itself.
                            SolmetorGraphicCollection graphicsForImageCell = res.Graphics.GetCellGraphics(new SolmetorCellLocation(-1, -1));
                            foreach (SolmetorGraphic graphic in graphicsForImageCell)
                            {
                                if (graphic is SolmetorGraphicImage)
                                {
                                    // An image graphic with a negative id is taken to be the
                                    // unwarped image produced by the tool.
                                    if (graphic.Id < 0)
                                    {
                                        mUnwarpedImageGraphic = (SolmetorGraphicImage)graphic;
                                    }
                                }
                            }

                            // If we got the unwarped image...
                            if (mUnwarpedImageGraphic != null)
                            {
                                if (mDisplayableUnwarpedImageGraphic != null)
                                {
                                    MainDisplay.TemporaryGraphics.Remove(mDisplayableUnwarpedImageGraphic);
                                    MainDisplay.Invalidate();
                                }

                                mDisplayableUnwarpedImageGraphic = new SolmetorDisplayableImage(mUnwarpedImageGraphic);

                                // This gets it in the temporary graphics collection the first time anyway (no need to call InitRegion).
                                // However, we do need to call out to UpdateGUIState and UpdateRegion to refresh the UI.
                                MainDisplay.TemporaryGraphics.Add(mDisplayableUnwarpedImageGraphic);
                                this.UpdateSegments(false, false, false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called to clean up the control right before the dialog box is closed.
        /// </summary>
        /// <param name="dialogResult">The result with which the dialog box is closing.</param>
        /// <returns>true if we want to let the dialog box close.</returns>
        public bool OnClose(DialogResult dialogResult)
        {
            bool letdialogbecloseitself = false;
            if (mInSight == null)
            {
                letdialogbecloseitself = true;
            }
            else
            {
                // When the sensor is offline, the dialog closes without any cleanup or run-single
                // messages.
                if (mInSight.State != SolmetorInSightState.Offline)
                {
                    if (mInLiveMode)
                    {
                        OnStartStopLiveButtonClick();
                    }

                    if (mOcvFontTrainer != null)
                    {
                        mOcvFontTrainer.SetConfusionThresholdSetting(mView.ConfusionThreshold);
                    }

                    // If the user picks Cancel here, the result stays false and the dialog stays
                    // open.
                    if (dialogResult == DialogResult.OK && mView.AddToFontButtonEnabled && mOcvFontTrainer != null)
                    {
                        // Ask user if they want to extract the segmented characters before closing the dialog.
                        SolmetorDialogResult result = mView.ShowMessageBox(Resource.CloseOcvSegmentsNotAddedMessage, Resource.CloseOcvSegmentsNotAddedCaption, SolmetorMessageBoxButtons.YesNoCancel, SolmetorMessageBoxIcons.Warning);
                        if (result == SolmetorDialogResult.Yes)
                        {
                            letdialogbecloseitself = true;
                            ExtractSegmentedCharacters();
                        }
                        else if (result == SolmetorDialogResult.No)
                        {
                            mOcvFontTrainer.DeleteAllSegments();
                            RemoveSegmentsAndUnwarpedImageFromDisplay();
                            letdialogbecloseitself = true;
                        }
                    }
                    else
                    {
                        RemoveSegmentsAndUnwarpedImageFromDisplay();
                        letdialogbecloseitself = true;
                    }

                    // If there's any work that needs to be cleaned up in the image editor, prompt the user early so the dialog box doesn't snap shut first...
                    if (dialogResult == DialogResult.OK)
                    {
                        // The image editor is asked to save on OK even when the close is then
                        // refused.
                        if (mImageEditor.ImageDirty)
                        {
                            SolmetorDialogResult result = SolmetorMessageBox.Show(InSightDisplay.EditedImageSavePromptMessage, InSightDisplay.EditedImageSavePromptCaption,
                                SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Warning);
                            if (result == SolmetorDialogResult.Yes)
                            {
                                // User says yes, save the image.
                                this.mImageEditor.DoSaveChanges();
                            }
                        }
                    }

                    if (letdialogbecloseitself)
                    {
                        this.mView.CurrentCursor = Cursors.WaitCursor;
                        // If it's OK with the user to close the dialog box...
                        UpdateRegion(false, true);
                        RemoveSegments();
                        try
                        {
                            if (mOcvFontTrainer != null)
                            {
                                mOcvFontTrainer.Finish(true);
                            }
                        }
                        catch (SolmetorNotConnectedException)
                        {
                        } // crashed sensor?
                        this.mView.CurrentCursor = Cursors.Default;

                        // Restore the previous grid setting.
                        if (mDisplay != null)
                        {
                            mDisplay.ShowGrid = mPreviousShowGrid;
                        }

                        try
                        {
                            if (this.InSight != null)
                            {
                                if (dialogResult == DialogResult.OK)
                                {
                                    // OK commits the expression to the cell. Any other result
                                    // cancels the run-single session.
                                    this.InSight.GetInternalIsp().SendRunSingleOK(mCurrentCell, mExpression);
                                }
                                else
                                {
                                    this.InSight.GetInternalIsp().SendRunSingleCancel();
                                }
                            }
                        }
                        catch (SolmetorNotConnectedException)
                        {
                        } // crashed sensor?
                    }
                }
                else if (mInSight.State == SolmetorInSightState.Offline)
                {
                    letdialogbecloseitself = true;
                }
            }
            return letdialogbecloseitself;
        }

        /// <summary>
        /// Initializes the controls in the Omnifont Main tab.
        /// </summary>
        private void InitializeOmnifontControlGui()
        {
            this.mGuiInitializationInProgress = true;
            // An empty font name is replaced with the default name before it is shown.
            if (mOcvFontTrainer.GetFontName().Equals(""))
            {
                mOcvFontTrainer.SetFontName(Resource.DefaultOcvFontName);
            }

            // Keep track of the OmniFont name.
            mView.FontNameOmni = mOcvFontTrainer.GetFontName();
            mView.ConfusionThreshold = mOcvFontTrainer.GetConfusionThresholdSetting();

            UpdateTreeFontName(mOcvFontTrainer.GetFontName());

            this.InitializeImageSetupTab();

            mView.ShowImageListHideImageEditor = true;
            mView.ImageIsReadOnly = false;
            mView.ShowSelectModelImageHelpLabel = mOcvFontTrainer.ModelEditingSupported;

            // Open the Tree
            InitTree();

            // Make sure the ICON settings are in place
            mRootNode.ImageIndex = (int)(OcvControlTreeIcon.FontFolderClosed);

            // Update Omni tab training set image area
            UpdateCharDisplay(true);

            mView.UseDarkOnLightOmniPolarity = mOcvFontTrainer.GetFontPolarity().Equals(OcvFontPolarity.DarkOnLight);
            mView.UseLightOnDarkOmniPolarity = mOcvFontTrainer.GetFontPolarity().Equals(OcvFontPolarity.LightOnDark);

            // Set up the auto-training type and display the value.
            mView.UseTrainAllCharactersOption = mOcvFontTrainer.GetTrainAllCharactersSetting();
            mView.UseTrainNewCharactersOnlyOption = !(mOcvFontTrainer.GetTrainAllCharactersSetting());

            // Set up the scoring mode and display the value.
            // Accuracy = false        Speed = true
            bool SpeedScoringModeSetting = mOcvFontTrainer.GetSpeedScoringModeSetting();
            mView.UseScoringModeSpeedOption = SpeedScoringModeSetting;
            mView.UseScoringModeAccuracyOption = !(SpeedScoringModeSetting);

            // Build the confusion matrix
            mNeedToRebuildConfusionMatrix = true;
            RebuildConfusionMatrix(SpeedScoringModeSetting);

            mView.ShowConfusionMatrix = mOcvFontTrainer.ModelEditingSupported;

            // An empty font opens on the training tab.
            if (mOcvFontTrainer.GetCharacterCount() == 0)
            {
                OnTabCategorySelection((int)OmniTrainTabControlIndex.TrainingCategoryTabIndex);
            }
            mGuiInitializationInProgress = false;
        }

        /// <summary>
        /// Initializes the controls in the Images tab.
        /// </summary>
        private void InitializeImageSetupTab()
        {
            // Keep track of the reference image
            if (mOcvFontTrainer != null)
            {
                int col = mOcvFontTrainer.GetReferenceImageCol();
                int row = mOcvFontTrainer.GetReferenceImageRow();
                // This maps a zero-based column to a letter and joins it with the row. For
                // example, col 2, row 5 gives "C5".
                char colChar = (char)('A' + col);

                string newExpr = colChar.ToString(CultureInfo.CurrentCulture) + row.ToString(CultureInfo.CurrentCulture);
                mView.ImageReferenceCell = newExpr;

                // This builds the absolute form, for example "C5" becomes "$C$5". It takes exactly
                // one leading character as the column, so only one-letter column labels are
                // handled.
                newExpr = "$" + newExpr.Substring(0, 1) + "$" + newExpr.Substring(1);

                if (mExpression != null)
                {
                    string arg0 = SolmetorParse.FindArg(mExpression, 0);
                    // The tool is rerun only when argument 0 actually changes, which avoids a
                    // needless round trip to the sensor.
                    if (!newExpr.Equals(arg0))
                    {
                        mExpression = SolmetorParse.ReplaceArg(mExpression, 0, newExpr);
                        if (mInSight != null)
                        {
                            mInSight.GetInternalIsp().SendRunSingleRun(mExpression, false, true);
                        }
                    }
                }

                // Keep track of the Live Mode state
                if (mInSight != null)
                {
                    mInLiveMode = mInSight.LiveAcquisition;
                }
                else
                {
                    mInLiveMode = false;
                }
                SetLiveModeGUIState(mInLiveMode);
            }
        }

        private void SetLiveModeGUIState(bool inLiveMode)
        {
            if (inLiveMode)
            {
                mView.StartStopLiveButtonText = Resource.OcvStopLiveCaption;
                mView.OpenImageEnabled = false;
                mView.SelectReferenceImageEnabled = false;
                if (mInSight != null)
                {
                    mInSight.LiveAcquisition = true;
                }
            }
            else
            {
                mView.StartStopLiveButtonText = Resource.OcvStartLiveCaption;
                mView.OpenImageEnabled = true;
                mView.SelectReferenceImageEnabled = true;
                if (mInSight != null)
                {
                    mInSight.LiveAcquisition = false;
                }
            }
        }


        /// <summary>
        /// Called before a new tab category is selected.
        /// </summary>
        public void OnBeforeTabCategoriesSelectionChange()
        {
            // Make sure any image edits in progress are dealt with now...
            if (mView.SelectedTabControlIndex == (int)(OmniTrainTabControlIndex.FontCharactersCategoryTabIndex))
            {
                if (mImageEditor.ImageDirty)
                {
                    SolmetorDialogResult result = SolmetorMessageBox.Show(InSightDisplay.EditedImageSavePromptMessage, InSightDisplay.EditedImageSavePromptCaption,
                        SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Warning);
                    if (result == SolmetorDialogResult.Yes)
                    {
                        // User says yes, save the image.
                        this.mImageEditor.DoSaveChanges();
                    }
                }
            }
            else if (mView.SelectedTabControlIndex == (int)(OmniTrainTabControlIndex.TrainingCategoryTabIndex))
            {
                if (mView.AddToFontButtonEnabled && (mOcvFontTrainer != null))
                {
                    // If we're leaving the Segment Characters tab AND there are segmented characters that have not been added to the font, 
                    // ask the user if they want to add them
                    SolmetorDialogResult result = mView.ShowMessageBox(Resource.CloseOcvSegmentsNotAddedMessage, Resource.CloseOcvSegmentsNotAddedCaption,
                        SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Warning);
                    if (result == SolmetorDialogResult.Yes)
                    {
                        // Extract the segmented characters.
                        ExtractSegmentedCharacters();
                    }
                    else
                    {
                        // Don't need to extract the segmented characters
                        mOcvFontTrainer.DeleteAllSegments();
                    }
                }
            }
        }

        /// <summary>
        /// Called when a new tab category has been selected.
        /// </summary>
        /// <param name="index">The index of the new TabCategory.</param>
        public void OnTabCategorySelection(int index)
        {
            if (index == (int)(OmniTrainTabControlIndex.ConfusionMatrixCategoryTabIndex) && mNeedToRebuildConfusionMatrix)
            {
                RebuildConfusionMatrix(mView.UseScoringModeSpeedOption);
            }

            mView.SelectedTabControlIndex = index;
        }

        /// <summary>
        /// Enables the Delete All button when the font holds any characters.
        /// </summary>
        private void SetDeleteAllButtonState()
        {
            if (mOcvFontTrainer.GetCharacterCount() > 0)
            {
                mView.DeleteAllEnabled = true;
            }
            else
            {
                mView.DeleteAllEnabled = false;
            }
        }

        private void UpdateGuiStatesForEditInProgress(bool imageEditInProgress)
        {
            if (imageEditInProgress)
            {
                // Make sure the buttons are returned to the enabled state they were in
                // before the user began editing.
                mPreviousDeleteEnabled = mView.DeleteEnabled;
                mPreviousRelabelEnabled = mView.RelabelEnabled;
                mPreviousEnableCheckboxEnabled = mView.EnableCheckboxEnabled;
                mPreviousRebuildModelEnabled = mView.RebuildModelEnabled;
                mPreviousDeleteAllEnabled = mView.DeleteAllEnabled;

                // Disable things while we're editing the image
                mView.DeleteEnabled = false;
                mView.RelabelEnabled = false;
                mView.EnableCheckboxEnabled = false;
                mView.RebuildModelEnabled = false;
                mView.DeleteAllEnabled = false;
                mView.ImageEditInProgress = true;

                // Also disable OK so the dialog can't be closed until editing is
                // complete.
                mView.OKEnabled = false;
            }
            else
            {
                mView.ImageEditInProgress = false;
                mView.OKEnabled = true;
            }
        }

        /// <summary>
        /// Update the selection display area.
        /// </summary>
        private void UpdateSelectionDisplayAndSetEnabledStates(SolmetorOcvFontTrainer.Character curChar)
        {
            if (curChar == null)
            {
                mView.DeleteEnabled = false;
                mView.RelabelEnabled = false;
                mView.EnableCheckboxEnabled = false;
                mView.RebuildModelEnabled = false;
                mView.ShowModelHasBeenEditedStatusLabel = false;
                mView.ImageIsReadOnly = false;
                mView.ShowSelectModelImageHelpLabel = mOcvFontTrainer.ModelEditingSupported;
                mView.SelectedImage = null;
                OcvCharacterEnableState eState = mOcvFontTrainer.GetEnabledState();
                // GlobalEnableOverride is treated the same as enabled for the checkbox.
                if (eState.Equals(OcvCharacterEnableState.CharacterTrainingEnabled)
                    || eState.Equals(OcvCharacterEnableState.GlobalEnableOverride))
                {
                    // It shows as enabled for user input (but will not be used in training)
                    mView.EnableModelOrInstance = true;
                }
                else
                {
                    mView.EnableModelOrInstance = false;
                }
            }
            else
            {
                if (mSelectedInstance < 0)
                {
                    ISolmetorImageBuffer imagebufBitmap = curChar.GetImage();
                    if (imagebufBitmap != null)
                    {
                        mView.SelectedImage = imagebufBitmap;
                        mView.CharacterBeingEdited = curChar;
                    }

                    mView.DeleteEnabled = true;
                    mView.RelabelEnabled = true;
                    mView.EnableCheckboxEnabled = true;
                    mView.RebuildModelEnabled = curChar.EditedModelExists;
                    mView.ShowModelHasBeenEditedStatusLabel = curChar.EditedModelExists;

                    OcvCharacterEnableState eState = curChar.GetEnabledState();
                    if (eState.Equals(OcvCharacterEnableState.CharacterTrainingEnabled)
                        || eState.Equals(OcvCharacterEnableState.GlobalEnableOverride))
                    {
                        // It shows as enabled for user input (but will not be used in training)
                        mView.EnableModelOrInstance = true;
                    }
                    else
                    {
                        mView.EnableModelOrInstance = false;
                    }
                }
                else
                {
                    SolmetorOcvFontTrainer.Instance inst = (SolmetorOcvFontTrainer.Instance)curChar.GetInstance(mSelectedInstance);
                    ISolmetorImageBuffer imagebufBitmap = inst.GetImage();
                    if (imagebufBitmap != null)
                    {
                        mView.SelectedImage = imagebufBitmap;
                    }
                    // An instance's enable checkbox is locked while its character has an edited
                    // model.
                    mView.EnableCheckboxEnabled = !curChar.EditedModelExists;
                    mView.EnableModelOrInstance = inst.GetEnabled();
                    mView.DeleteEnabled = true;
                    mView.RelabelEnabled = true;
                    mView.RebuildModelEnabled = curChar.EditedModelExists;
                    mView.ShowModelHasBeenEditedStatusLabel = curChar.EditedModelExists;
                }
            }
        }

        /// <summary>
        /// Delete the character/icon list.
        /// </summary>
        private void ClearListItems()
        {
            mView.ClearListItems();

            foreach (var item in mItemList)
            {
                var image = item.Item2;
                if (image != null)
                    image.Dispose();
            }
            mItemList.Clear();
        }

        /// <summary>
        /// Method that builds the character/instance list.
        /// </summary>
        private void RebuildCharDisplays(SolmetorOcvFontTrainer.Character curChar)
        {
            // (We may have captured more characters)
            // Clear the character list
            ClearListItems();

            if (mSelectedNode != null)
            {
                if (mSelectedNode == mRootNode)
                {
                    Debug.Indent();

                    // Dump all the characters.
                    // Fill it up
                    for (int i = 0; i < mOcvFontTrainer.GetCharacterCount(); i++)
                    {
                        SolmetorOcvFontTrainer.Character chr = mOcvFontTrainer.GetCharacter(i);
                        if (chr != null)
                        {
                            int instanceCount = chr.GetInstanceCount();
                            ISolmetorImageBuffer imagebufBitmap = chr.GetImage();
                            char label = chr.GetLabel();

                            var lvItem = AddListItem(imagebufBitmap, label + ":" + instanceCount, chr);

                            if (lvItem != null)
                            {
                                if ((chr.GetEnabledState() == OcvCharacterEnableState.CharacterTrainingEnabled)
                                    || (chr.GetEnabledState() == OcvCharacterEnableState.GlobalEnableOverride))
                                {
                                    // The item just added is the last in mItemList, which
                                    // matches the view index even when AddListItem skipped a
                                    // character with no image.
                                    mView.SetListItemFontEnableState(mItemList.Count - 1, true);
                                }
                                else
                                {
                                    mView.SetListItemFontEnableState(mItemList.Count - 1, false);
                                }
                            }
                        }
                    }
                }
                else
                {
                    Debug.Indent();

                    // If first item is selected (probably not in this case.)
                    int selecteditem = 0;
                    if (mSelectedInstance == -1)
                    {
                        selecteditem = 0;
                    }
                    else    // An instance item is selected, calculate what item
                    {
                        // In the per-character list, index 0 is the character model and instance i
                        // sits at index i + 1. For example, instance 2 is list item 3.
                        selecteditem = mSelectedInstance + 1;
                    }
                    ISolmetorImageBuffer imagebufBitmap = curChar.GetImage();
                    char label = curChar.GetLabel();

                    // Fill it up
                    // First icon is the _*
                    var lvItem = AddListItem(imagebufBitmap, label + ":*", curChar);

                    if (lvItem != null)
                    {
                        if ((curChar.GetEnabledState() == OcvCharacterEnableState.CharacterTrainingEnabled)
                            || (curChar.GetEnabledState() == OcvCharacterEnableState.GlobalEnableOverride))
                        {
                            mView.SetListItemFontEnableState(0, true);
                        }
                        else
                        {
                            mView.SetListItemFontEnableState(0, false);
                        }

                        for (int i = 0; i < curChar.GetInstanceCount(); i++)
                        {
                            SolmetorOcvFontTrainer.Instance instance = (SolmetorOcvFontTrainer.Instance)curChar.GetInstance(i);
                            if (instance != null)
                            {
                                imagebufBitmap = instance.GetImage();
                                label = instance.GetLabel();

                                // Fill it up
                                lvItem = AddListItem(imagebufBitmap, label + ":" + i, instance);

                                if (lvItem != null)
                                {
                                    if (i == mSelectedInstance)
                                    {
                                        selecteditem = mItemList.Count - 1;
                                    }

                                    if (instance.GetEnabled())
                                    {
                                        // The item just added is the last in mItemList, after
                                        // the character model at index 0.
                                        mView.SetListItemFontEnableState(mItemList.Count - 1, true);
                                    }
                                    else
                                    {
                                        mView.SetListItemFontEnableState(mItemList.Count - 1, false);
                                    }
                                }
                            }
                        }

                        // Select the correct item
                        mView.SelectedItemIndex = selecteditem;
                    }
                }
            }
        }

        /// <summary>
        /// Method that selects the latest tree node to one that is the same as the current selected
        /// model character/instance combination.
        /// </summary>
        public void SetSelectedTreeNode()
        {
            for (int i = 0; i < mRootNode.GetNodeCount(false); i++)
            {
                if (mRootNode.Nodes[i].Tag.Equals(mOcvFontTrainer.GetCharacter(mSelectedCharacter)))
                {
                    if (mSelectedInstance == -1)
                    {
                        mSelectedNode = mRootNode.Nodes[i];
                        mView.SelectedTreeNode = mSelectedNode;
                        return;
                    }
                    else
                    {
                        int numInstances = mRootNode.Nodes[i].GetNodeCount(false);
                        for (int j = 0; j < numInstances; j++)
                        {
                            if (mRootNode.Nodes[i].Nodes[j].Tag.Equals(mOcvFontTrainer.GetCharacter(mSelectedCharacter).GetInstance(mSelectedInstance)))
                            {
                                mSelectedNode = mRootNode.Nodes[i].Nodes[j];
                                mView.SelectedTreeNode = mSelectedNode;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Update the character image and its label.
        /// </summary>
        /// <param name="bNeedToRebuildChars">Boolean that tells us whether or not to rebuild the character list.</param>
        internal void UpdateCharDisplay(bool bNeedToRebuildChars)
        {
            SetGUIEnabledStates();
            SolmetorOcvFontTrainer.Character curChar = null;

            if (mCharacterIsSelected)
            {
                curChar = mOcvFontTrainer.GetCharacter(mSelectedCharacter);
            }

            UpdateSelectionDisplayAndSetEnabledStates(curChar);

            if (bNeedToRebuildChars)
            {
                RebuildCharDisplays(curChar);
            }
        }

        private void HighlightConfusionScores()
        {
            int thresholdSum = 0;
            int threshold = mView.ConfusionThreshold;

            var matrixdata = mView.ConfusionMatrixData;
            if (matrixdata == null)
                return;

            for (int i = 0; i < matrixdata.GetLength(0); i++)
            {
                for (int j = 0; j < matrixdata.GetLength(1); j++)
                {
                    int value = matrixdata[i, j].Score;
                    // A cell is highlighted when its shown score is at or below the threshold.
                    // With a threshold of 20, a cell showing 15 is highlighted and counted, and
                    // one showing 25 is not.
                    matrixdata[i, j].Highlighted = (threshold >= value);
                    if (threshold >= value)
                    {
                        thresholdSum++;
                    }
                }
            }
            mView.ConfusionMatrixData = matrixdata;
            // The warning count is the number of highlighted cells, formatted invariantly so it
            // never picks up culture grouping.
            mView.ConfusionWarningCountString = thresholdSum.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Create a two dimensional table of string data that can be used to display the confusion matrix
        /// based on the currently loaded character list.
        /// </summary>
        private void RebuildConfusionMatrix(bool useSpeedValues)
        {
            mView.CurrentCursor = Cursors.WaitCursor;

            mView.FirstSelectedConfusionCharacter = null;
            mView.SecondSelectedConfusionCharacter = null;
            mView.SelectedConfusionItemTag = string.Empty;
            mView.SelectedConfusionScore = "";

            int numChars = mOcvFontTrainer.GetCharacterCount();
            if (numChars == 0)
            {
                // With no characters there is no table to build. Highlighting still runs so the
                // view's warning count is refreshed from whatever matrix data it holds.
                HighlightConfusionScores(); // nothing else to do.
            }
            else
            {
                Dictionary<char, List<string>> tableDatastructure = new Dictionary<char, List<string>>();

                for (int modelchar = 0; modelchar < numChars; modelchar++)
                {
                    SolmetorOcvFontTrainer.Character curChar = mOcvFontTrainer.GetCharacter(modelchar);
                    char label = curChar.GetLabel();

                    ArrayList confusionCharactersR = new ArrayList();
                    ArrayList confusionScoreR = new ArrayList();

                    if (useSpeedValues)
                    {
                        // Clones are taken so that this table-building never touches the trainer's
                        // own arrays.
                        confusionCharactersR = (ArrayList)curChar.ConfusionIndexSpeedArray.Clone();
                        confusionScoreR = (ArrayList)curChar.ConfusionScoreSpeedArray.Clone();
                    }
                    else
                    {
                        confusionCharactersR = (ArrayList)curChar.ConfusionIndexAccuracyArray.Clone();
                        confusionScoreR = (ArrayList)curChar.ConfusionScoreAccuracyArray.Clone();
                    }

                    tableDatastructure[label] = new List<string>(confusionCharactersR.Count);
                    for (int confusionindex = 0; confusionindex < confusionCharactersR.Count; confusionindex++)
                    {
                        // Only the lower triangle of the matrix holds scores. The diagonal and
                        // every cell above it get "-", so each pair of characters is shown once.
                        if (modelchar <= confusionindex)
                        {
                            tableDatastructure[label].Add("-");
                            continue;
                        }

                        int arraycharindex = 0;
                        bool foundchar = false;

                        // The column character comes from the font's character at the column
                        // index. Its label is then looked up in this row's confusion list, which
                        // may be ordered differently.
                        string charToStringValue = mOcvFontTrainer.GetCharacter(confusionindex).GetLabel().ToString();
                        char[] charnamearry = charToStringValue.ToCharArray(0, 1);
                        char confusionchar = '0';

                        SolmetorOcvFontTrainer.Character foundCharacterInstance = mOcvFontTrainer.GetCharacter(charnamearry[0]);
                        // If the column's character has never been enabled, the cell is left
                        // blank, whatever score the row holds for it.
                        if ((foundCharacterInstance != null) && (foundCharacterInstance.GetEnabledState() == OcvCharacterEnableState.NeverEnabled))
                        {
                            tableDatastructure[label].Add(string.Empty);
                        }
                        else
                        {
                            for (int i = 0; i < confusionCharactersR.Count; i++)
                            {
                                // Confusion entries are boxed shorts holding character codes, so
                                // they are unboxed to short before the conversion to char.
                                confusionchar = (char)((short)(confusionCharactersR[i]));
                                if (confusionchar.ToString().Equals(charToStringValue))
                                {
                                    foundchar = true;
                                    arraycharindex = i;
                                    break;
                                }
                            }

                            // After the search, confusionchar holds the matched entry, or the last
                            // entry if nothing matched. A match on the row's own label is shown as
                            // "-".
                            if (confusionchar == curChar.GetLabel())
                            {
                                tableDatastructure[label].Add("-");
                            }
                            else if (foundchar)
                            {
                                // A row whose own character has never been enabled shows blanks
                                // instead of scores.
                                if (curChar.GetEnabledState() != OcvCharacterEnableState.NeverEnabled)
                                {
                                    // The stored value is turned round for display as 100 minus
                                    // the stored score. For example, a stored 85 shows as 15.
                                    int newscore = 100 - ((short)confusionScoreR[arraycharindex]);
                                    tableDatastructure[label].Add(newscore.ToString());
                                }
                                else
                                {
                                    tableDatastructure[label].Add(string.Empty);
                                }
                            }
                            else
                            {
                                tableDatastructure[label].Add("");
                            }
                        }
                    }
                }

                mView.InitConfusionMatrix(tableDatastructure);
                HighlightConfusionScores();
            }

            // The flag is cleared on every path, including the empty font, so the matrix tab will
            // not rebuild again until something sets it.
            mNeedToRebuildConfusionMatrix = false;
            mView.CurrentCursor = Cursors.Default;
        }

        /// <summary>
        /// Method for setting group box.
        /// </summary>
        private void SetPolarityGroupBoxState()
        {
            if (mOcvFontTrainer.GetCharacterCount() > 0)
            {
                mView.EnableOmniPolarityGroupBox = false;
            }
            else
            {
                mView.EnableOmniPolarityGroupBox = true;
            }
        }

        /// <summary>
        /// Method for setting various GUI element states.
        /// </summary>
        private void SetGUIEnabledStates()
        {
            //Set the polarity
            SetPolarityGroupBoxState();
            //Set the delete all button state
            SetDeleteAllButtonState();
        }

        /// <summary>
        /// Display the current tree.
        /// </summary>
        public void InitTree()
        {
            // Get the font models, and add them to the root node
            GetModelTree();
            mView.InitTree(mRootNode, mSelectedNode);
        }

        /// <summary>
        /// Remove indent levels and rebuild the tree.
        /// </summary>
        public void RebuildTree()
        {
            // Clear all down
            for (int i = 0; i < mRootNode.Nodes.Count; i++)
            {
                mRootNode.Nodes[i].Nodes.Clear();
            }

            mRootNode.Nodes.Clear();
            // The root is detached before it is rebuilt and handed back to the view through
            // InitTree.
            mRootNode.Remove();

            // Get the font models, and add them to the root node
            GetModelTree();
            mView.InitTree(mRootNode, mSelectedNode);
        }

        /// <summary>
        /// Apply the editedModelExists indicator to the current font model tree node.
        /// </summary>
        private void SetEditedModelIndicatorOnCurrentTreeNode()
        {
            if (mSelectedNode != null)
            {
                if (mSelectedNode.Tag == null)
                {
                    if (mCharacterIsSelected)
                    {
                        SolmetorOcvFontTrainer.Character curChar = mOcvFontTrainer.GetCharacter(mSelectedCharacter);
                        if (curChar != null)
                        {
                            String editedModelExistsString = (curChar.EditedModelExists) ? "*" : "";
                            // This may be a character.
                            for (int i = 0; i < mRootNode.GetNodeCount(false); i++)
                            {
                                if (mRootNode.Nodes[i].Tag.Equals(mOcvFontTrainer.GetCharacter(mSelectedCharacter)))
                                {
                                    mRootNode.Nodes[i].Text = curChar.GetLabel().ToString() + editedModelExistsString;
                                    SetTreeIcon(mRootNode.Nodes[i], OcvTreeAttributes.TreeOpenFolder, OcvTreeAttributes.TreeFolderUnknown);
                                    break;   // Found it. Stop looking.
                                }
                            }
                        }
                    }
                }
                else
                {
                    Object treeObject = mSelectedNode.Tag;
                    // Check and see whether or not it is a character
                    if (treeObject.GetType() == typeof(SolmetorOcvFontTrainer.Character))
                    {
                        SolmetorOcvFontTrainer.Character curChar = (SolmetorOcvFontTrainer.Character)treeObject;
                        String editedModelExistsString = (curChar.EditedModelExists) ? "*" : "";
                        mSelectedNode.Text = curChar.GetLabel().ToString() + editedModelExistsString;
                        SetTreeIcon(mSelectedNode, OcvTreeAttributes.TreeOpenFolder, OcvTreeAttributes.TreeFolderUnknown);
                        int numInstances = mSelectedNode.GetNodeCount(false);
                        // Need to close all others up
                        for (int i = 0; i < numInstances; i++)
                        {
                            SetTreeIcon(mSelectedNode.Nodes[i], OcvTreeAttributes.TreeClosedFolder, OcvTreeAttributes.TreeFolderUnknown);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method to build the actual tree based on the OmniFont model.
        /// </summary>
        private void GetModelTree()
        {
            // If there is a first node, it's root.
            mRootNode.Expand();
            // Building the tree always resets the selection to the root. Callers that want another
            // node must reselect it afterwards.
            mSelectedNode = mRootNode;

            // Get the number of models in the font...
            int max = mOcvFontTrainer.GetCharacterCount();
            Debug.Indent();
            for (int i = 0; i < max; i++)
            {
                // Get the actual model
                mModelCharacter = mOcvFontTrainer.GetCharacter(i);

                // DISPLAY MODEL
                String editedModelExistsString = (mModelCharacter.EditedModelExists) ? "*" : "";
                var modelNode = new RadTreeNode(mModelCharacter.GetLabel().ToString() + editedModelExistsString);
                modelNode.Tag = mModelCharacter;
                mRootNode.Nodes.Add(modelNode);

                // How many instances are in it?
                int numinstances = mModelCharacter.GetInstanceCount();

                // Instance nodes are added only when a character has two or more instances. A
                // character with a single instance appears as a leaf.
                if (numinstances > 1) // Only show the instances if there're more than 1 of them...
                {
                    Debug.Indent();

                    // Put them in the folder.
                    for (int j = 0; j < numinstances; j++)
                    {
                        // Get the instance
                        SolmetorOcvFontTrainer.Instance instance = (SolmetorOcvFontTrainer.Instance)mModelCharacter.GetInstance(j);
                        RadTreeNode instanceNode = new RadTreeNode(instance.GetLabelString());
                        instanceNode.Tag = instance;
                        modelNode.Nodes.Add(instanceNode);
                        if (instance.GetEnabled())
                        {
                            SetTreeIcon(instanceNode, OcvTreeAttributes.TreeFolderUnknown, OcvTreeAttributes.TreeFolderEnabled);
                        }
                        else
                        {
                            SetTreeIcon(instanceNode, OcvTreeAttributes.TreeFolderUnknown, OcvTreeAttributes.TreeFolderDisabled);
                        }
                    }

                }

                // Check and see if the icon should be changed to disabled icon...
                if (mModelCharacter.GetEnabledState() != OcvCharacterEnableState.NeverEnabled)
                {
                    SetTreeIcon(modelNode, OcvTreeAttributes.TreeFolderUnknown, OcvTreeAttributes.TreeFolderEnabled);
                }
                else
                {
                    SetTreeIcon(modelNode, OcvTreeAttributes.TreeFolderUnknown, OcvTreeAttributes.TreeFolderDisabled);
                }
            }
        }

        /// <summary>
        /// Update the font name.
        /// </summary>
        /// <param name="fontName"></param>
        private void UpdateTreeFontName(string fontName)
        {
            mRootNode.Text = fontName;
        }

        private void SetTreeIcon(RadTreeNode node, OcvTreeAttributes openClosed, OcvTreeAttributes enabledDisabled)
        {
            // if were not sure where to get the info from
            if (openClosed == OcvTreeAttributes.TreeFolderUnknown)
            {
                // If selected get set appropriately, otherwise not
                if (node.Selected)
                {
                    node.ImageIndex = (enabledDisabled == OcvTreeAttributes.TreeFolderEnabled) ? (int)OcvControlTreeIcon.FolderOpen : (int)OcvControlTreeIcon.FolderOpenDisabled;
                }
                else
                {
                    node.ImageIndex = (enabledDisabled == OcvTreeAttributes.TreeFolderEnabled) ? (int)OcvControlTreeIcon.FolderClosed : (int)OcvControlTreeIcon.FolderClosedDisabled;
                }
            }
            else    // we know about open or closed, but not enabled or disabled
            {
                if (enabledDisabled == OcvTreeAttributes.TreeFolderUnknown)
                {
                    // Figure out if it's a character or instance...
                    if (node.Tag.Equals(mOcvFontTrainer.GetCharacter(mSelectedCharacter)))
                    {
                        // Only show the allowed bar in right set of icons...
                        Object o = node.Tag;
                        if (o.GetType() == typeof(SolmetorOcvFontTrainer.Character)) // It's a character
                        {
                            SolmetorOcvFontTrainer.Character c = (SolmetorOcvFontTrainer.Character)o;
                            node.ImageIndex = ((c.GetEnabledState() != OcvCharacterEnableState.NeverEnabled) ? ((int)(OcvControlTreeIcon.FolderClosed)) : ((int)(OcvControlTreeIcon.FolderClosedDisabled)));
                        }
                    }
                    else    // lower item selected
                    {
                        Object o = node.Tag;
                        if (o.GetType() == typeof(SolmetorOcvFontTrainer.Instance)) // It's an instance
                        {
                            SolmetorOcvFontTrainer.Instance i = (SolmetorOcvFontTrainer.Instance)o;
                            node.ImageIndex = (i.GetEnabled()) ? ((int)(OcvControlTreeIcon.FolderClosed)) : ((int)(OcvControlTreeIcon.FolderClosedDisabled));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add a character or instance image and its associated text.
        /// </summary>
        /// <param name="imagebufferbitmap">The image we want to show.</param>
        /// <param name="label">The label we want to put on the image.</param>
        /// <param name="tagObject">The object that is "tagged" to this list item.</param>
        internal ListViewDataItem AddListItem(ISolmetorImageBuffer imagebufferbitmap, string label, object tagObject)
        {
            if (imagebufferbitmap == null)
            {
                // With no image, no list item is created, which shifts the indexes of later items.
                return null;
            }

            using (var imagebufbitmap = imagebufferbitmap.ToBitmap())
            {
                // The thumbnail is owned through mItemList and disposed in ClearListItems. The
                // source bitmap is disposed at the end of the using block.
                var img = new Bitmap(mCharacterImageSize.Width, mCharacterImageSize.Height);

                using (var gp = Graphics.FromImage(img))
                {
                    // The smaller scale wins, keeping the aspect ratio and centring the image. For
                    // example, a 48x12 image gives scale 0.5 and scaleH 2, so it is drawn 24x6 at
                    // y = 9.
                    var scale = (double)mCharacterImageSize.Width / (double)imagebufbitmap.Width;
                    var scaleH = (double)mCharacterImageSize.Height / (double)imagebufbitmap.Height;
                    Rectangle rc;
                    if (scale < scaleH)
                    {
                        var height = (int)(imagebufbitmap.Height * scale);
                        rc = new Rectangle(0, (mCharacterImageSize.Height - height) / 2, mCharacterImageSize.Width, height);
                    }
                    else
                    {
                        var width = (int)(imagebufbitmap.Width * scaleH);
                        rc = new Rectangle((mCharacterImageSize.Width - width) / 2, 0, width, mCharacterImageSize.Height);
                    }

                    gp.DrawImage(imagebufbitmap, rc);
                }

                var item = new ListViewDataItem(label);
                item.Tag = tagObject;
                item.Image = img;

                mItemList.Add(new System.Tuple<ListViewDataItem, Image>(item, img));

                mView.AddListItem(item);
                return item;
            }
        }

        #region Training tab handlers

        /// <summary>
        /// Check to see if we need to ask the user if they want to extract characters before changing the string.
        /// </summary>
        /// <returns>true if we can set the text string to something new.</returns>
        public bool ValidatePendingTextStringChange()
        {
            // This stays false when the user cancels the prompt, so the text string is kept.
            bool changestring = false;

            // Check to see if segmenting should be disabled.
            if (!mBypassSegmentCheck)
            {
                if (mView.AddToFontButtonEnabled)
                {
                    // Must prompt user before changing the text string.
                    SolmetorDialogResult result = mView.ShowMessageBox(Resource.OcvSegmentsNotAddedMessage, Resource.OcvSegmentsNotAddedCaption, SolmetorMessageBoxButtons.YesNoCancel, SolmetorMessageBoxIcons.Warning);
                    if (result == SolmetorDialogResult.Yes)
                    {
                        // Extract the segmented characters.
                        ExtractSegmentedCharacters();
                        changestring = true;
                    }
                    else if (result == SolmetorDialogResult.No)
                    {
                        // Don't need to extract the segmented characters
                        mOcvFontTrainer.DeleteAllSegments();
                        RemoveSegments();
                        UpdateRegion(false, false);
                        UpdateGUIState();
                        changestring = true;
                    }
                }
                else
                {
                    changestring = true;
                }
            }

            return changestring;
        }

        /// <summary>
        /// Remove the segmented version of the unwarped image.
        /// </summary>
        private void RemoveUnwarpedImage()
        {
            if ((mUnwarpedImageGraphic != null) && (mDisplay != null))
            {
                MainDisplay.TemporaryGraphics.Remove(mDisplayableUnwarpedImageGraphic);
                mDisplayableUnwarpedImageGraphic = null;
                mUnwarpedImageGraphic = null;

                MainDisplay.Invalidate();
            }
        }

        /// <summary>
        /// Remove the segments from the image.
        /// </summary>
        private void RemoveSegments()
        {
            if (mSegments != null)
            {
                for (int i = 0; i < mSegments.Length; i++)
                {
                    MainDisplay.TemporaryGraphics.Remove(mSegments[i]);
                    mSegments[i] = null;
                }
                mSegments = null;
            }

            if (MainDisplay != null)
            {
                MainDisplay.Invalidate();
            }
        }

        /// <summary>
        /// Extract the segmented characters.
        /// </summary>
        void ExtractSegmentedCharacters()
        {
            // Characters are extracted before segments are deleted, because extraction reads them.
            mOcvFontTrainer.ExtractFont();
            mOcvFontTrainer.DeleteAllSegments();
            RemoveSegmentsAndUnwarpedImageFromDisplay();

            UpdateRegion(false, false);
            UpdateGUIState();
        }

        /// <summary>
        /// Remove the segments and the unwarped image from the display.
        /// </summary>
        void RemoveSegmentsAndUnwarpedImageFromDisplay()
        {
            // Remove the segment graphics from the display
            RemoveSegments();

            mWantToShowUnwarpedImage = false;
            RemoveUnwarpedImage();
        }

        /// <summary>
        /// Enable or disable the Segment button, depending on whether or not there is a nonempty string to segment.
        /// </summary>
        /// <param name="text"></param>
        void UpdateSegmentButtonState(string text)
        {
            //Check arguments.
            if (text.Length > 0)
            {
                mView.SegmentButtonEnabled = true;
            }
            else
            {
                mView.SegmentButtonEnabled = false;
            }
        }

        void UpdateSingleCharacterSegmentWarningState(string text)
        {
            if (text.Length == 1)
            {
                mView.ShowSingleCharWarningLabel = true;
            }
            else
            {
                mView.ShowSingleCharWarningLabel = false;
            }
        }
        #endregion // Training tab handlers

        #region Segments and Region handling
        /// <summary>
        /// Respond to a request for me to show (or modify) the segments that were found.
        /// </summary>
        void UpdateSegments(bool editable, bool selectable, bool deleteMode)
        {
            Rectangle cell;

            if (mUnwarpedImageGraphic != null)
            {
                cell = new Rectangle(
                    (int)(mUnwarpedImageGraphic.Image.StartColumn),
                    (int)(mUnwarpedImageGraphic.Image.StartRow),
                    (int)(mUnwarpedImageGraphic.Image.Width),
                    (int)(mUnwarpedImageGraphic.Image.Height));
            }
            else
            {
                cell = mDisplay.GetGraphicsEditBounds(new SolmetorCellLocation(-1, -1));
            }

            // When segments are to be edited or selected, the search region is hidden, so clicks
            // reach the segments rather than the region.
            if (mOcvFontTrainer.GetSegmentCount() > 0)
            {
                // Hide the search region so the user edits segments, not the region
                if (editable || selectable)
                    UpdateRegion(false, true);
                else
                    UpdateRegion(false, false);
            }
            else   // No segments - show the region, in case it's not already shown.
            {
                UpdateRegion(false, false);
            }

            // First remove the old ones
            RemoveSegments();

            // Notify subscribers of the new mode
            if (mSetModeDelegate != null)
            {
                OmniFontTrainSegmentMode? mode = null;

                if (editable)
                    mode = OmniFontTrainSegmentMode.Modify;
                else if (selectable)
                    mode = deleteMode ? OmniFontTrainSegmentMode.Delete : OmniFontTrainSegmentMode.Select;

                var args = new OmniFontTrainSegmentModeEventArgs(mode);
                mSetModeDelegate(this, args);
            }

            // Then build the new version of the list
            var count = mOcvFontTrainer.GetSegmentCount();
            mSegments = new SolmetorDisplayableRegion[count];
            for (int i = 0; i < count; i++)
            {
                SolmetorGraphicRegion region = (SolmetorGraphicRegion)mOcvFontTrainer.GetSegment(i).GetRegion();

                mSegments[i] = new SolmetorDisplayableRegion(region);
                mSegments[i].Color = SolmetorColorHelper.InSightToARGB(InSightColors.YELLOW);
                mSegments[i].LabelBackgroundColor = Color.Yellow;
                mSegments[i].LabelForegroundColor = Color.Black;
                mSegments[i].DisplayAxisLabels = SolmetorDisplayableRegion.AxisLabel.None;
                mSegments[i].EditBounds = (RectangleF)cell;
                // Calling IsInBounds sets the segment's in-bounds flag against the edit bounds
                // just assigned.
                mSegments[i].IsInBounds(); // this sets the "InBounds" flag.

                if (editable)
                {
                    mSegments[i].EditFlags = SolmetorEditFlags.Location | SolmetorEditFlags.Size | SolmetorEditFlags.Rotation;
                }
                else
                {
                    mSegments[i].EditFlags = SolmetorEditFlags.None;
                }
            }

            if (editable)
            {
                mDisplay.EditInternalGraphics(mSegments, null, EditSegmentGraphicsCompleted);
            }
            else
            {
                if (selectable)
                {
                    if (deleteMode)
                    {
                        mDisplay.EditInternalGraphics(mSegments, null, EditDeleteSegmentGraphicsCompleted);
                    }
                    else
                    {
                        mDisplay.EditInternalGraphics(mSegments, null, EditRelabelSegmentGraphicsCompleted);
                    }
                }
                else
                {
                    // In view-only mode the segments are drawn as temporary graphics instead of
                    // being handed to the display's graphic editor.
                    foreach (var segment in mSegments)
                    {
                        MainDisplay.TemporaryGraphics.Add(segment);
                    }

                    MainDisplay.Invalidate();
                }
            }
        }

        SolmetorInSightDisplay MainDisplay
        {
            get
            {
                var display = mDisplay;
                // Graphics go to the parent display when there is one, so they appear in the main
                // image rather than in a child display.
                if (display != null && display.ParentDisplay != null)
                {
                    display = display.ParentDisplay;
                }
                return display;
            }
        }

        /// <summary>
        /// Update certain critical GUI states used to control the interaction with the tool.
        /// </summary>
        void UpdateGUIState()
        {
            if ((mOcvFontTrainer != null) && (mOcvFontTrainer.GetSegmentCount() > 0))
            {
                mView.EnableSegmentAdjustmentGroupBox = true;
                mView.AddToFontButtonEnabled = true;
            }
            else
            {
                mView.EnableSegmentAdjustmentGroupBox = false;
                mView.AddToFontButtonEnabled = false;
            }
        }

        /// <summary>
        /// Update the displayable search region.
        /// </summary>
        /// <param name="editable">true if user should be allowed to edit the region graphic.</param>
        void UpdateRegion(bool editable, bool hideRegion)
        {
            if (hideRegion)
            {
                // mRegionGraphicInImage tracks whether the region is in the temporary graphics. It
                // prevents adding the region twice or removing it when it is absent.
                if (mRegionGraphicInImage)
                {
                    MainDisplay.TemporaryGraphics.Remove(mDisplayableSearchRegion);
                    MainDisplay.Invalidate();
                    mRegionGraphicInImage = false;
                }
            }
            else
            {
                if (!mRegionGraphicInImage)
                {
                    MainDisplay.TemporaryGraphics.Add(mDisplayableSearchRegion);
                    MainDisplay.Invalidate();
                    mRegionGraphicInImage = true;
                }
            }
        }

        /// <summary>
        /// Initialize and add the region graphic to the list of temporary graphics (unowned by any tool)
        /// that will be displayed as transparent over the image currently in the display.
        /// </summary>
        void InitRegion()
        {
            if (mSearchRegion != null)
            {
                mDisplayableSearchRegion = new SolmetorDisplayableRegion(mSearchRegion);
                MainDisplay.TemporaryGraphics.Add(mDisplayableSearchRegion);

                mDisplayableSearchRegion.Color = SolmetorColorHelper.InSightToARGB(InSightColors.YELLOW);

                MainDisplay.Invalidate();

                mRegionGraphicInImage = true;
            }
        }

        /// <summary>
        /// Handle the completion of a graphic edit operation.
        /// </summary>
        /// <param name="sender">Unused.</param>
        /// <param name="e">The event argument containing the ISolmetorEditableDisplayGraphic.</param>
        void EditGraphicsCompleted(Object sender, SolmetorEditEventArgs e)
        {
            if (e.Accept)
            {
                ISolmetorEditableDisplayGraphic[] graphicsEdited = (ISolmetorEditableDisplayGraphic[])e.Value;

                // Must cast down to SolmetorDisplayableRegion rather than SolmetorDisplayableGraphic to get region info.
                mDisplayableSearchRegion = (SolmetorDisplayableRegion)graphicsEdited[0];

                try
                {
                    // Get the region
                    SolmetorGraphicRegion regionUpdated = mDisplayableSearchRegion.Region;
                    mSearchRegion = new SolmetorGraphicRegion(regionUpdated);
                    // And make sure it shows up again.
                    UpdateRegion(false, false);
                    mModifyRegionInProgress = false;
                }
                catch (System.ArgumentNullException)
                {
                    return;
                }
                catch (System.NotSupportedException)
                {
                    return;
                }
                finally
                {
                    // The flag is cleared in every case, including the early returns taken when
                    // the edited region cannot be read.
                    mModifyRegionInProgress = false;
                }
            }
            else
            {
                // Show the region again (in case user canceled the modifications)
                UpdateRegion(false, false);
                mModifyRegionInProgress = false;
            }
        }

        /// <summary>
        /// Similar to UpdateSegments above, but handles the graphics edits for modifying segments.
        /// </summary>
        /// <param name="sender">Unused.</param>
        /// <param name="e">Contains the replaced array of ISolmetorEditableDisplayGraphics.</param>
        void EditSegmentGraphicsCompleted(Object sender, SolmetorEditEventArgs e)
        {
            if (e.Accept)
            {
                mView.CurrentCursor = Cursors.WaitCursor;
                // This flag is set while segment regions are written back, so a results change in
                // the meantime does not remove the unwarped image or rebuild the display.
                mModifySegmentInProgress = true;
                for (int i = 0; i < mSegments.Length; i++)
                {
                    // Must cast down to SolmetorDisplayableRegion rather than SolmetorDisplayableGraphic to get to region info.
                    try
                    {
                        SolmetorDisplayableRegion displayableRegion = mSegments[i];

                        // Get the region
                        SolmetorGraphicRegion region = (SolmetorGraphicRegion)displayableRegion.Region;
                        mOcvFontTrainer.GetSegment(i).SetRegion(region);
                    }
                    catch (System.ArgumentNullException)
                    {
                        // A segment whose region cannot be read keeps its old region, and the rest
                        // are still written.
                        continue;
                    }
                }
                mModifySegmentInProgress = false;
                UpdateSegments(false, false, false);
                mView.CurrentCursor = Cursors.Default;
            }
            else
            {
                // Show the segments again (in case user canceled the modifications)
                UpdateSegments(false, false, false);
            }
            mModifySegmentInProgress = false;
        }

        /// <summary>
        /// Similar to UpdateSegments above, but handles the graphics edits for deleting segments.
        /// </summary>
        /// <param name="sender">Unused.</param>
        /// <param name="e">Contains the replaced array of ISolmetorEditableDisplayGraphics.</param>
        void EditDeleteSegmentGraphicsCompleted(Object sender, SolmetorEditEventArgs e)
        {
            if (e.Accept)
            {
                ISolmetorEditableDisplayGraphic[] graphicsEdited = (ISolmetorEditableDisplayGraphic[])e.Value;
                // Must cast down to SolmetorDisplayableRegion rather than SolmetorDisplayableGraphic to get region info.
                SolmetorDisplayableRegion displayedGraphic = (SolmetorDisplayableRegion)graphicsEdited[0];
                int i = 0;

                // Convert the graphic back into Segment object...
                for (i = 0; i < mOcvFontTrainer.GetSegmentCount(); i++)
                {
                    // The loop stops at the matching segment. If none matches, i ends equal to the
                    // segment count and the next check skips the delete.
                    if (mSegments[i] == displayedGraphic)
                    {
                        break;      // Make sure we stop before i increments past mSegments.Length
                    }
                }

                if (i < mOcvFontTrainer.GetSegmentCount())
                {
                    // Ask user to confirm deleting the segment.
                    SolmetorDialogResult result = mView.ShowMessageBox(Resource.ConfirmDeleteOcvSegmentMessage, Resource.ConfirmDeleteOcvSegmentCaption, SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Warning);
                    if (result == SolmetorDialogResult.Yes)
                    {
                        // Delete the currently specified segment.
                        mOcvFontTrainer.DeleteSegment(mOcvFontTrainer.GetSegment(i));
                    }
                }

                UpdateSegments(false, false, false);
                UpdateGUIState();
            }
            else
            {
                // Show the segments again (in case user canceled the modifications)
                UpdateSegments(false, false, false);
            }
        }

        /// <summary>
        /// Similar to UpdateSegments above, but handles the graphics edits for relabeling segments by click in the image.
        /// </summary>
        /// <param name="sender">Unused.</param>
        /// <param name="e">Contains the replaced array of ISolmetorEditableDisplayGraphics.</param>
        void EditRelabelSegmentGraphicsCompleted(Object sender, SolmetorEditEventArgs e)
        {
            int i;

            if (e.Accept)
            {
                ISolmetorEditableDisplayGraphic[] graphicsEdited = (ISolmetorEditableDisplayGraphic[])e.Value;
                // Must cast down to SolmetorDisplayableRegion rather than SolmetorDisplayableGraphic to get region info.
                SolmetorDisplayableRegion displayedGraphic = (SolmetorDisplayableRegion)graphicsEdited[0];

                // Convert the graphic back into Segment object...
                for (i = 0; i < mOcvFontTrainer.GetSegmentCount(); i++)
                {
                    // Same search as for delete. If no segment matches, i equals the count and the
                    // segments are simply shown again.
                    if (mSegments[i] == displayedGraphic)
                    {
                        break;      // Make sure we stop before i increments past mSegments.Length
                    }
                }

                if (i < mOcvFontTrainer.GetSegmentCount())
                {
                    string oldLabel = mOcvFontTrainer.GetSegment(i).GetLabel().ToString();
                    RelabelDialog dialog = new RelabelDialog(i);
                    dialog.LabelString = oldLabel;
                    // The dialog carries the segment index, so RelabelSegmentDialog_Closed can
                    // relabel the right segment later.
                    dialog.Closed += RelabelSegmentDialog_Closed;  // show it again when done.
                    mDisplay.OpenDialog(dialog, true);
                }
                else
                {
                    // Show the segments again (in case user clicked outside segments)
                    UpdateSegments(false, false, false);
                }
            }
            else
            {
                // Show the segments again (in case user canceled the modifications)
                UpdateSegments(false, false, false);
            }
        }

        #endregion // Segments and Region handling
        #region Model Training tab handlers

        /// <summary>
        /// Enable or disable the selected character model or instance.
        /// </summary>
        /// <param name="enable">Whether or not to enable the item</param>
        public void OnEnableCheckChanged(bool enable)
        {
            // '\0' means no character is selected, so nothing is changed.
            if (mSelectedCharacter > '\0')
            {
                if (mSelectedInstance == -1)
                {
                    this.mView.CurrentCursor = Cursors.WaitCursor;
                    SolmetorOcvFontTrainer.Character curChar = mOcvFontTrainer.GetCharacter(mSelectedCharacter);
                    curChar.SetEnabled(enable);
                    // This captures whether the root was selected before RebuildTree, because
                    // RebuildTree resets mSelectedNode to the root.
                    bool rootSelected = mSelectedNode == mRootNode;
                    RebuildTree();
                    mNeedToRebuildConfusionMatrix = true;
                    if (rootSelected)
                    {
                        mSelectedNode = mRootNode;
                    }
                    else
                    {
                        SetSelectedTreeNode();   // doesn't set selecteditem
                    }
                    UpdateCharDisplay(true);
                    this.mView.CurrentCursor = Cursors.Default;
                }
                else
                {
                    this.mView.CurrentCursor = Cursors.WaitCursor;
                    SolmetorOcvFontTrainer.Character curChar = mOcvFontTrainer.GetCharacter(mSelectedCharacter);

                    // Get the specified item
                    SolmetorOcvFontTrainer.Instance inst = (SolmetorOcvFontTrainer.Instance)curChar.GetInstance(mSelectedInstance);
                    inst.SetEnabled(enable);
                    RebuildTree();
                    mNeedToRebuildConfusionMatrix = true;
                    SetSelectedTreeNode();   // doesn't set selecteditem
                    UpdateCharDisplay(true);
                    this.mView.CurrentCursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Respond to the "Delete" button on Train.
        /// </summary>
        public void OnDeleteButtonClick()
        {
            if (mSelectedInstance == -1) // No instance selected, delete the whole character.
            {
                var curChar = mOcvFontTrainer.GetCharacter(mSelectedCharacter);

                var result = SolmetorMessageBox.Show(
                    Resource.ConfirmDeleteOcvCharacterMessage,
                    Resource.ConfirmDeleteOcvCharacterCaption,
                    SolmetorMessageBoxButtons.YesNo,
                    SolmetorMessageBoxIcons.Warning);

                if (result == SolmetorDialogResult.Yes)
                {
                    mView.CurrentCursor = Cursors.WaitCursor;

                    // Since we're going to replace the whole Character Model, it won't be edited anymore
                    // so the prompt to save it isn't helpful.
                    this.mImageEditor.OverrideSaveChangesPrompt = true;

                    mOcvFontTrainer.DeleteCharacter(curChar);
                    RebuildTree();
                    mNeedToRebuildConfusionMatrix = true;
                    UpdateCharDisplay(true);

                    this.mImageEditor.OverrideSaveChangesPrompt = false;

                    mView.CurrentCursor = Cursors.Default;
                }
            }
            else // Just delete and instance of a character
            {
                var curChar = mOcvFontTrainer.GetCharacter(mSelectedCharacter);

                var result = SolmetorMessageBox.Show(
                    Resource.ConfirmDeleteOcvInstanceMessage,
                    Resource.ConfirmDeleteOcvInstanceCaption,
                    SolmetorMessageBoxButtons.YesNo,
                    SolmetorMessageBoxIcons.Warning);

                if (result == SolmetorDialogResult.Yes)
                {
                    bool rebuildTreeAgain = true;
                    mView.CurrentCursor = Cursors.WaitCursor;

                    // Since we're going to replace the whole Character Model (or there's only one left,)
                    // it won't be edited anymore so the prompt to save it isn't helpful.
                    this.mImageEditor.OverrideSaveChangesPrompt = true;

                    // Get handle to instance.
                    SolmetorOcvFontTrainer.Instance inst = (SolmetorOcvFontTrainer.Instance)curChar.GetInstance(mSelectedInstance);
                    curChar.DeleteInstance(inst);
                    // The deleted instance no longer exists. The selection falls back to the whole
                    // character so later lookups do not use a stale index.
                    mSelectedInstance = -1; // The deleted item is no longer selected

                    if (rebuildTreeAgain)
                    {
                        RebuildTree();
                    }
                    mNeedToRebuildConfusionMatrix = true;
                    UpdateCharDisplay(true);

                    this.mImageEditor.OverrideSaveChangesPrompt = false;

                    mView.CurrentCursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Respond to "Delete All" button.
        /// </summary>
        public void OnDeleteAllButtonClick()
        {
            if (mOcvFontTrainer.GetCharacterCount() > 0)
            {
                var result = SolmetorMessageBox.Show(
                    Cognex.InSight.Explorer.Resources.Resource.ConfirmDeleteAllOcvMessage,
                    Cognex.InSight.Explorer.Resources.Resource.ConfirmDeleteAllOcvCaption,
                    SolmetorMessageBoxButtons.YesNo,
                    SolmetorMessageBoxIcons.Warning);

                if (result == SolmetorDialogResult.Yes)
                {
                    mView.CurrentCursor = Cursors.WaitCursor;

                    // Since we're going to replace all the Character Models, they won't be edited anymore
                    // so the prompts to save them isn't helpful.
                    this.mImageEditor.OverrideSaveChangesPrompt = true;

                    mOcvFontTrainer.DeleteAllCharacters();
                    RebuildTree();
                    mNeedToRebuildConfusionMatrix = true;
                    UpdateCharDisplay(true);

                    this.mImageEditor.OverrideSaveChangesPrompt = false;

                    mView.CurrentCursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Respond to a change in font name.
        /// </summary>
        /// <param name="fontName">The new font name.</param>
        public void OnFontNameChanged(string fontName)
        {
            // Events raised while the controls are being filled in are ignored, so the trainer is
            // not written back with its own values.
            if (!this.mGuiInitializationInProgress)
            {
                mOcvFontTrainer.SetFontName(fontName);
                UpdateTreeFontName(fontName);
            }
        }

        /// <summary>
        /// Respond to a text string change in the UI.
        /// </summary>
        /// <param name="text">The new text string entered.</param>
        public void OnTextStringChange(string text)
        {
            UpdateSegmentButtonState(text);
            UpdateSingleCharacterSegmentWarningState(text);
        }

        /// <summary>
        /// Respond to user wanting to edit the area to search.
        /// </summary>
        public void OnRegionButtonClick()
        {
            mModifyRegionInProgress = true;
            // Hide the segments so the user edits the region, not a segment
            UpdateRegion(false, true);

            SolmetorDisplayableRegion regionToEdit = new SolmetorDisplayableRegion(mSearchRegion);
            // Get the graphic editing bounds.
            SolmetorCellLocation inLocation = SolmetorCellLocation.PropertySheet;
            regionToEdit.EditBounds = (RectangleF)(mDisplay.GetGraphicsEditBounds(inLocation));

            if (mOcvFontTrainer.BentRegionsSupported)
            {
                regionToEdit.EditFlags = SolmetorEditFlags.Location | SolmetorEditFlags.Size | SolmetorEditFlags.Rotation | SolmetorEditFlags.Bend;
            }
            else
            {
                regionToEdit.EditFlags = SolmetorEditFlags.Location | SolmetorEditFlags.Size | SolmetorEditFlags.Rotation;
            }

            mDisplay.EditInternalGraphics(new SolmetorDisplayableRegion[] { regionToEdit }, null, EditGraphicsCompleted);
        }

        /// <summary>
        /// Respond to the user saying they want to segment the characters.
        /// </summary>
        public void OnSegmentButtonClick()
        {
            mView.CurrentCursor = Cursors.WaitCursor;
            mWantToShowUnwarpedImage = true;
            try
            {
                // The bent region graphic is cleared before segmenting so it is never shown to the
                // user.
                mOcvFontTrainer.CleanUpBentRegionGraphic(); // We need to clean up the bent region graphic here because
                                                            // we don't want the user to ever see it displayed...
                mExpectingUnbentRegionGraphic = (mSearchRegion.Curve != 0.0f) ? true : false;
                mOcvFontTrainer.SegmentFont(mSearchRegion, mView.SegmentString);
                if (mInSight != null)
                {
                    // Run the image again to get output from the tool...
                    mInSight.GetInternalIsp().SendRunSingleRun(mExpression, false, true);
                }
            } catch (SolmetorNotConnectedException)
            {
            } // crashed sensor?
            catch (SolmetorNetworkException)
            {
            } // crashed sensor?
            mView.CurrentCursor = Cursors.Default;
            UpdateSegments(false, false, false);
            UpdateGUIState();

            // When segmenting finds nothing, the unwarped image is not shown for later results,
            // and the user is told.
            if (mOcvFontTrainer.GetSegmentCount() == 0)
            {
                // Make sure we don't show the unwarped image if no segments were found.
                mWantToShowUnwarpedImage = false;

                // Show an error message to user that no segments were found.
                SolmetorDialogResult result = mView.ShowMessageBox(Resource.OcvNoSegmentsFoundMessage, Resource.err_5000, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
        }

        /// <summary>
        /// Show the user the accumulated segments and let them edit those segments.
        /// </summary>
        public void OnModifySegmentButtonClick()
        {
            mModifySegmentInProgress = true;
            UpdateSegments(true, true, false);
        }

        /// <summary>
        /// Let user delete the segmented region they click.
        /// </summary>
        public void OnDeleteSegmentButtonClick()
        {
            mModifySegmentInProgress = true;
            UpdateSegments(false, true, true);
        }

        /// <summary>
        /// Let user relabel the segmented region they click.
        /// </summary>
        public void OnRelabelSegmentButtonClick()
        {
            mModifySegmentInProgress = true;
            UpdateSegments(false, true, false);
        }
        #endregion // Model Training tab handlers
        #region Confusion Matrix Tab handlers
        #region Confusion Characters frame

        public void UpdateSelectedCharacterInfo(string tag, string score)
        {
            mView.SelectedConfusionItemTag = tag;
            // A confusion cell tag is taken to be a pair of characters. Any other length clears
            // the selected pair.
            if (tag.Length == 2)
            {
                char[] collCharHelper = tag.ToCharArray();
                char firstChar = collCharHelper[0];
                char secondChar = collCharHelper[1];

                mView.FirstSelectedConfusionCharacter = mOcvFontTrainer.GetCharacter(firstChar);
                mView.SecondSelectedConfusionCharacter = mOcvFontTrainer.GetCharacter(secondChar);

                mView.SelectedConfusionScore = score;
            }
            else
            {
                mView.FirstSelectedConfusionCharacter = null;
                mView.SecondSelectedConfusionCharacter = null;
                mView.SelectedConfusionScore = string.Empty;
            }
        }

        public void OnAddToFontButtonClick()
        {
            mView.CurrentCursor = Cursors.WaitCursor;
            RemoveUnwantedSegments();
            ExtractSegmentedCharacters();
            RebuildTree();
            // Always rebuild confusion matrix after models are changed...
            mNeedToRebuildConfusionMatrix = true;
            mView.CurrentCursor = Cursors.Default;
        }

        private void RemoveUnwantedSegments()
        {
            ArrayList removeableSegments = new ArrayList();
            bool removeSegments = false;

            // In new-characters-only mode, segments whose label already exists in the font are
            // dropped before extraction.
            if (mView.UseTrainNewCharactersOnlyOption)
            {
                int countOfSegments = mOcvFontTrainer.GetSegmentCount();
                for (int segment = 0; segment < countOfSegments; segment++)
                {
                    SolmetorOcvFontTrainer.Segment s = mOcvFontTrainer.GetSegment(segment);
                    char segmentchar = s.GetLabel();
                    for (int character = 0; character < mOcvFontTrainer.GetCharacterCount(); character++)
                    {
                        char characterchar = mOcvFontTrainer.GetCharacter(character).GetLabel();
                        if (segmentchar == characterchar)
                        {
                            removeableSegments.Add(s);
                            removeSegments = true;
                            break;
                        }
                    }
                }

                if (removeSegments)
                {
                    // Flush not wanted collected segments
                    for (int i = 0; i < removeableSegments.Count; i++)
                    {
                        mOcvFontTrainer.DeleteSegment((SolmetorOcvFontTrainer.Segment)(removeableSegments[i]));
                    }

                    removeableSegments.Clear();
                }
            }
        }
        #endregion Confusion Characters frame

        #endregion
        #region Image Tab handlers
        /// <summary>
        /// Toggle live acquisition mode.
        /// </summary>
        public void OnStartStopLiveButtonClick()
        {
            // Flips the current value of "InLiveMode"
            mInLiveMode = !mInLiveMode;
            SetLiveModeGUIState(mInLiveMode);
        }

        public void OnOpenImageButtonClick()
        {
            FileDialog dlg = new FileDialog(mDisplay.Edit.FileDialogDeviceEnumerator, mDisplay.Edit.FileDialogCurrentDevice, mInSight.Sensor.ProcessorConstants.MaxFileNameLength);
            dlg.Filter = Resources.InSightDisplay.DisplayEditOpenImageFilter;
            dlg.SetOpenFileMode("");
            dlg.Closed += FileDialog_Closed;
            mDisplay.OpenDialog(dlg, true);
        }

        void FileDialog_Closed(object sender, EventArgs e)
        {
            FileDialog dlg = (FileDialog)sender;

            try
            {
                if (dlg.FileName != null)
                {
                    if (dlg.FileName.StartsWith("ftp://"))
                    {
                        mInSight.GetInternalIsp().SendLoadFile(dlg.FileName, this.InSight.Username, this.InSight.Password);
                    }
                    else
                    {
                        mInSight.GetInternalIsp().SendLoadBuf(dlg.FileName);
                    }
                }
            }
            catch (FileNotFoundException fnfException)
            {
                string formatString = Resource.err_5506;
                string captionString = Resource.GeneralStringError;
                String message = String.Format(CultureInfo.CurrentCulture, formatString, dlg.FileName, fnfException.Message);
                SolmetorMessageBox.Show(message, captionString, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
            catch (IOException ioException)
            {
                string formatString = Resource.err_5506;
                string captionString = Resource.GeneralStringError;
                String message = String.Format(CultureInfo.CurrentCulture, formatString, dlg.FileName, ioException.Message);
                SolmetorMessageBox.Show(message, captionString, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
            catch (Exception bleh)
            {
                string formatString = Resource.err_5506;
                string captionString = Resource.GeneralStringError;
                String message = String.Format(CultureInfo.CurrentCulture, formatString, dlg.FileName, bleh.Message);
                SolmetorMessageBox.Show(message, captionString, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
        }


        public void OnSelectReferenceImageButtonClick()
        {
            string selectedImageName = mView.ImageReferenceCell;
            SolmetorCellRange range = new SolmetorCellRange(0, 0, 1, 1);
            if (selectedImageName.Length > 0)
            {
                // When no cell is entered, the picker starts from a fixed default range and the
                // previous reference is invalid.
                mPreviousReferenceCell = new SolmetorCellLocation(selectedImageName);
                range = new SolmetorCellRange(mPreviousReferenceCell);
            }
            else
            {
                mPreviousReferenceCell = SolmetorCellLocation.Invalid;
            }

            const bool isEditable = true;
            mReferenceCell = new SolmetorReferenceRange(
                range,
                Color.Red,
                false,
                isEditable,
                isEditable,
                isEditable,
                isEditable);

            mDisplay.ShowGrid = true;
            mDisplay.EditCellReferences(new SolmetorReferenceRange[] { mReferenceCell }, null, EditCellReferencesCompleted, new SolmetorCellRange(mDisplay.CurrentCell));
        }

        void EditCellReferencesCompleted(object sender, SolmetorEditEventArgs e)
        {
            const bool showColumnLabel = true;

            // On cancel the field goes back to the reference shown before the edit began.
            if (!e.Accept)
            {
                // Back to previous image cell selection
                mView.ImageReferenceCell = mPreviousReferenceCell.ToString(showColumnLabel, showColumnLabel);
            }
            else
            {
                SetImageReference(mReferenceCell.Range.Location);
            }

            mReferenceCell = null;
            // The grid is shown only while a reference cell is being picked. OnClose later
            // restores the setting from before the dialog opened.
            mDisplay.ShowGrid = false;
        }

        public void SetImageReference(SolmetorCellLocation imageCellLocation)
        {
            const bool showColumnLabel = true;

            string newExpr = imageCellLocation.ToString(showColumnLabel, showColumnLabel);

            // This first runs with the plain cell text so the trainer can pick up the new
            // reference. The cell is then read back from the trainer and rewritten in absolute
            // "$C$5" form.
            string oldArgZero = SolmetorParse.ReplaceArg(mExpression, 0, newExpr);
            mInSight.GetInternalIsp().SendRunSingleRun(oldArgZero, false, true);

            // Update the image reference info in the Ocv tool
            mOcvFontTrainer.UpdateReferenceImageInfo();
            int col = mOcvFontTrainer.GetReferenceImageCol();
            int row = mOcvFontTrainer.GetReferenceImageRow();
            char colChar = (char)('A' + col);

            mView.ImageReferenceCell = colChar.ToString(CultureInfo.CurrentCulture) + row.ToString(CultureInfo.CurrentCulture);

            // As in InitializeImageSetupTab, this assumes a one-character column label.
            newExpr = "$" + mView.ImageReferenceCell.Substring(0, 1) + "$" + mView.ImageReferenceCell.Substring(1);

            mExpression = SolmetorParse.ReplaceArg(mExpression, 0, newExpr);

            // The second run happens only when the absolute form differs from the expression just
            // sent.
            if (!mExpression.Equals(oldArgZero))
            {
                mInSight.GetInternalIsp().SendRunSingleRun(mExpression, false, true);
            }
        }
        #endregion // Image Tab handlers

        #region OmniFont Main Tab controls handlers
        /// <summary>
        /// Respond to a change in the polarity selection.
        /// </summary>
        /// <param name="polarity">The new polarity selection.</param>
        public void OnOmniFontPolarityChanged(OcvFontPolarity polarity)
        {
            if (!this.mGuiInitializationInProgress)
            {
                mOcvFontTrainer.SetFontPolarity(polarity);
            }
        }

        public void OnTrainAllOrNewOptionChanged(bool trainAll)
        {
            if (!this.mGuiInitializationInProgress)
            {
                mOcvFontTrainer.SetTrainAllCharactersSetting(trainAll);
            }
        }

        public void OnScoringModeOptionChanged(bool useSpeedValues)
        {
            if (!this.mGuiInitializationInProgress)
            {
                mOcvFontTrainer.SetSpeedScoringModeSetting(useSpeedValues);
                RebuildConfusionMatrix(useSpeedValues);
            }
        }

        public void OnConfusionThresholdValueChanged(int threshold)
        {
            HighlightConfusionScores();
        }

        #endregion // OmniFont Main Tab controls handlers

        #region Font Characters Tab Handlers
        /// <summary>
        /// Called when a node is selected in the Font Models tree of the Omni GUI.
        /// </summary>
        /// <param name="selectedNode">The currently selected node in the list of model characters.</param>
        /// <param name="userDoubleClicked">If true, the user has double-clicked an item and the image editor should be shown instead of the image list.</param>
        public void OnSelectedFontModelChanged(RadTreeNode selectedNode, bool userDoubleClicked)
        {
            // See if we collapsed or expanded?
            bool bDoCollapseExpand = true;

            mSelectedNode = selectedNode;

            // If the selected node is root... By def "-1", which indicates all instances will come through.
            if (mSelectedNode == mRootNode)
            {
                mSelectedInstance = -1;
                mCharacterIsSelected = false;

                for (int i = 0; i < mRootNode.Nodes.Count; i++)
                {
                    SetTreeIcon(mRootNode.Nodes[i], OcvTreeAttributes.TreeClosedFolder, OcvTreeAttributes.TreeFolderUnknown);
                    for (int j = 0; j < mRootNode.Nodes[i].GetNodeCount(false); j++)
                    {
                        SetTreeIcon(mRootNode.Nodes[i].Nodes[j], OcvTreeAttributes.TreeClosedFolder, OcvTreeAttributes.TreeFolderUnknown);
                    }
                }

                bDoCollapseExpand = true;
            }
            else if (mSelectedNode.Tag.GetType() == typeof(SolmetorOcvFontTrainer.Character)) // It's a character object
            {
                // Reads the character definition
                mSelectedCharacterObjInTree = (SolmetorOcvFontTrainer.Character)mSelectedNode.Tag;

                // Shows the character in the "Character" box
                mSelectedCharacter = (char)mSelectedCharacterObjInTree.GetLabel();

                // Set the flags
                mCharacterIsSelected = true;

                // Item is selected.
                mSelectedInstance = -1;

                // Update the display
                if (userDoubleClicked)
                {
                    bDoCollapseExpand = false;
                    // The model image is read-only when editing is not supported or the character
                    // has never been enabled.
                    mView.ImageIsReadOnly = !(mOcvFontTrainer.ModelEditingSupported) || (mSelectedCharacterObjInTree.GetEnabledState() == OcvCharacterEnableState.NeverEnabled); // we just selected a character folder
                    mView.ReadOnlyWarningText = mOcvFontTrainer.ModelEditingSupported ? InSightDisplay.OcrImageCannotBeEditedWarning : InSightDisplay.OcrImageEditingNotSupportedWarning;
                }
                else
                {
                    bDoCollapseExpand = true;
                }
            }
            else    // One of those instances selected.
            {
                mSelectedInstanceObjInTree = (SolmetorOcvFontTrainer.Instance)mSelectedNode.Tag;

                // Shows the character in the "Character" box
                mSelectedCharacter = (char)mSelectedInstanceObjInTree.GetLabel();

                // Set the flags
                mCharacterIsSelected = true;

                // Uses the label to find the item that is selected
                mSelectedInstance = mSelectedInstanceObjInTree.GetInstanceNumber();

                // Update the display
                mView.ReadOnlyWarningText = InSightDisplay.OcrImageCannotBeEditedWarning;
                // Instance images are never editable.
                mView.ImageIsReadOnly = true; // we just selected an instance model which the user should not edit...
                bDoCollapseExpand = false;
            }

            // Update the model tree
            UpdateCharDisplay(true);

            mView.ShowImageListHideImageEditor = bDoCollapseExpand;
            mView.ShowSelectModelImageHelpLabel = mOcvFontTrainer.ModelEditingSupported ? bDoCollapseExpand : false;

            Trace.Unindent();
        }

        /// <summary>
        /// Rebuild the selected model image from the image that was captured when the tool ran to originally segment the characters
        /// (by making adjustments to the segmentation and/or training and extracting more characters from those segments.)
        /// </summary>
        public void OnRebuildModel()
        {
            if (mCharacterIsSelected)
            {
                SolmetorOcvFontTrainer.Character curChar;

                if (mSelectedCharacterObjInTree == null || mSelectedCharacterObjInTree.GetLabel() != mSelectedCharacter)
                {
                    curChar = (SolmetorOcvFontTrainer.Character)mOcvFontTrainer.GetCharacter(mSelectedCharacter);
                }
                else
                {
                    curChar = (SolmetorOcvFontTrainer.Character)mSelectedCharacterObjInTree;
                }

                if (curChar != null)
                {
                    SolmetorDialogResult result = mView.ShowMessageBox(Resources.InSightDisplay.OcvRebuildModelImageWarning, Resources.InSightDisplay.OcvRebuildModelImageWarningCaption,
                        SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Warning);
                    if (result == SolmetorDialogResult.Yes)
                    {
                        mView.CurrentCursor = Cursors.WaitCursor;

                        // Replace the Character's model's image with the image from the last segments/search.
                        curChar.DeleteEditedModel();

                        // Update the display
                        UpdateSelectionDisplayAndSetEnabledStates(curChar);

                        SetEditedModelIndicatorOnCurrentTreeNode();

                        RebuildCharDisplays(curChar);
                        mNeedToRebuildConfusionMatrix = true;

                        // Update the image.
                        this.OnSelectedFontModelChanged(mSelectedNode, true);

                        mView.CurrentCursor = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Respond to an item being relabeled in the font training tree-control.
        /// </summary>
        /// <param name="selectedNode">The Radtreenode that was clicked.</param>
        /// <param name="label">The label to show for the radtreenode.</param>
        public void OnRelabelFontModel(RadTreeNode selectedNode, string label)
        {
            mSelectedCharacterObjInTree = (SolmetorOcvFontTrainer.Character)selectedNode.Tag;
            char origlabel = mSelectedCharacterObjInTree.GetLabel();
            // Only the first character of the new label counts. "AB" relabels to 'A', and an empty
            // label does nothing.
            if ((label.Length > 0) && (!(origlabel.ToString().Equals(label.Substring(0, 1)))))
            {
                mView.CurrentCursor = Cursors.WaitCursor;

                // Relabel this character model.
                SolmetorOcvFontTrainer.Character curChar = mOcvFontTrainer.GetCharacter(origlabel);
                char[] charnamearry = label.ToCharArray(0, 1);
                curChar.SetLabel(charnamearry[0]); // only relabel the first letter.
                RebuildTree();
                mNeedToRebuildConfusionMatrix = true;

                // Update the display
                mCharacterIsSelected = true;
                mSelectedCharacter = charnamearry[0];
                UpdateCharDisplay(true);

                mView.CurrentCursor = Cursors.Default;
            }
            Trace.Unindent();
        }

        /// <summary>
        /// Relabel the character that's selected (as a model).
        /// </summary>
        private void RelabelCharacterModel(string newLabel)
        {
            char origlabel = mSelectedCharacter;
            // As in OnRelabelFontModel, only the first character is compared and applied.
            if ((newLabel.Length > 0) && (!(origlabel.ToString().Equals(newLabel.Substring(0, 1)))))
            {
                mView.CurrentCursor = Cursors.WaitCursor;

                // Relabel this character model.
                SolmetorOcvFontTrainer.Character curChar = mOcvFontTrainer.GetCharacter(origlabel);
                char[] charnamearry = newLabel.ToCharArray(0, 1);
                curChar.SetLabel(charnamearry[0]); // only relabel the first letter.
                RebuildTree();
                mNeedToRebuildConfusionMatrix = true;

                // Update the display
                mCharacterIsSelected = true;
                mSelectedCharacter = charnamearry[0];
                SetSelectedTreeNode();

                mView.CurrentCursor = Cursors.Default;
            }
        }

        private void RelabelCharacterInstance(string newLabel)
        {
            if (newLabel.Length > 0)
            {
                char[] charnamearry = newLabel.ToCharArray(0, 1);

                // Check to make sure we're not going to exceed number of Character Models or that the name exists
                // in the training set
                if ((mOcvFontTrainer.GetCharacterCount() >= mOcvFontTrainer.MaxNumberOfCharacters) && (mOcvFontTrainer.GetCharacter(charnamearry[0]) == null))
                {
                    SolmetorDialogResult result = SolmetorMessageBox.Show(
                        Resource.err_5001,
                        Resource.RelabelNotAllowedCaption,
                        SolmetorMessageBoxButtons.OK,
                        SolmetorMessageBoxIcons.Information);
                }
                else
                {
                    mView.CurrentCursor = Cursors.WaitCursor;

                    // Relabel this character model.
                    SolmetorOcvFontTrainer.Character curChar = mOcvFontTrainer.GetCharacter(mSelectedCharacter);
                    SolmetorOcvFontTrainer.Instance curInstance = (SolmetorOcvFontTrainer.Instance)(curChar.GetInstance(mSelectedInstance));

                    curInstance.SetLabel(charnamearry[0]); // only relabel the first letter.
                    RebuildTree();
                    mNeedToRebuildConfusionMatrix = true;

                    // Update the display
                    mSelectedCharacter = charnamearry[0];
                    // After relabelling, the instance is taken to be the last instance of its new
                    // character, and that index is selected.
                    mSelectedInstance = mOcvFontTrainer.GetCharacter(mSelectedCharacter).GetInstanceCount() - 1;
                    SetSelectedTreeNode();

                    mView.CurrentCursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Respond to a user wanting to relabel a character.
        /// </summary>
        public void OnRelabelButtonClick()
        {
            string origLabel = "";
            bool okToRelabel = false;

            if (mCharacterIsSelected)
            {
                SolmetorOcvFontTrainer.Character curChar = mOcvFontTrainer.GetCharacter(mSelectedCharacter);

                // if model has been edited show a warning
                if (curChar != null)
                {
                    if (curChar.EditedModelExists)
                    {
                        SolmetorDialogResult result = mView.ShowMessageBox(Resources.InSightDisplay.OcvRelabelEditedCharWarning, Resources.InSightDisplay.OcvRelabelEditedCharWarningCaption,
                            SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Warning);
                        if (result == SolmetorDialogResult.Yes)
                        {
                            okToRelabel = true;
                        }
                    }
                    else
                    {
                        okToRelabel = true;
                    }
                }

                if (okToRelabel)
                {
                    origLabel = mSelectedCharacter.ToString();

                    RelabelDialog dialog = new RelabelDialog(0);
                    dialog.LabelString = origLabel;
                    dialog.Closed += RelabelDialog_Closed;  // show it again when done.
                    mDisplay.OpenDialog(dialog, true);
                }
            }
        }

        void RelabelSegmentDialog_Closed(object sender, EventArgs e)
        {
            RelabelDialog dialog = (RelabelDialog)sender;
            if (dialog.DialogResult == DialogResult.OK)
            {
                // Dialog closed with OK, so get values and update the character appropriately...
                string newLabel = dialog.LabelString;
                if (newLabel.Length > 0)
                {
                    char[] charnamearry = newLabel.ToCharArray(0, 1);
                    mOcvFontTrainer.GetSegment(dialog.Index).SetLabel(charnamearry[0]);
                }
            }
            UpdateSegments(false, false, false);
        }

        void RelabelDialog_Closed(object sender, EventArgs e)
        {
            RelabelDialog dialog = (RelabelDialog)sender;
            if (dialog.DialogResult == DialogResult.OK)
            {
                // Dialog closed with OK, so get values and update the character appropriately...
                string newLabel = dialog.LabelString;
                if (mSelectedInstance == -1) // Character is selected
                {
                    RelabelCharacterModel(newLabel);
                }
                else // specific instance is selected
                {
                    RelabelCharacterInstance(newLabel);
                }
            }
        }

        /// <summary>
        /// Respond to a selection change by the user in the Font Characters list and update the GUI state appropriately.
        /// </summary>
        /// <param name="index">The index of the newly selected item.</param>
        public void OnListItemChanged(int index)
        {
            // Just changed selection, don't collapse or expand.
            // Can deal everything from here (more or less)
            if (index != -1)
            {
                // mItemList and the view list are appended together, so a view index is also an
                // mItemList index.
                ListViewDataItem item = mItemList[index].Item1;
                if (item != null)
                {
                    object tagObj = item.Tag;
                    if (tagObj.GetType() == typeof(SolmetorOcvFontTrainer.Character)) // Check for character object
                    {
                        mSelectedCharacter = ((SolmetorOcvFontTrainer.Character)tagObj).GetLabel();
                        mCharacterIsSelected = true;
                        mSelectedInstance = -1;
                    }
                    else if (tagObj.GetType() == typeof(SolmetorOcvFontTrainer.Instance)) // Check for instance object
                    {
                        mSelectedInstance = ((SolmetorOcvFontTrainer.Instance)tagObj).GetInstanceNumber();
                    }
                    UpdateCharDisplay(false);
                }
            }
        }

        /// <summary>
        /// Respond to an item being double-clicked in the Font Characters list and update the GUI state appropriately.
        /// We don't differentiate this from selecting a new item here, because we let the FontCharacter
        /// controls trickle down selections from the Omni level downwards.
        /// </summary>
        /// <param name="index">The index of the newly selected item.</param>
        public void OnListDoubleClick(int index)
        {
            // Don't just collapse or expand, but set other things as well.
            // Can deal everything from here (more or less)
            if (index != -1)
            {
                ListViewDataItem item = mItemList[index].Item1;
                if (item != null)
                {
                    object tagObj = item.Tag;
                    if (tagObj.GetType() == typeof(SolmetorOcvFontTrainer.Character)) // Check for character object
                    {
                        SolmetorOcvFontTrainer.Character curChar = (SolmetorOcvFontTrainer.Character)tagObj;
                        mSelectedCharacter = ((SolmetorOcvFontTrainer.Character)tagObj).GetLabel();
                        mCharacterIsSelected = true;
                        mSelectedInstance = -1;
                        SetSelectedTreeNode();

                        mView.ShowImageListHideImageEditor = false;
                        mView.ShowSelectModelImageHelpLabel = false;
                        mView.ImageIsReadOnly = !(mOcvFontTrainer.ModelEditingSupported) || (curChar.GetEnabledState() == OcvCharacterEnableState.NeverEnabled);
                        mView.ReadOnlyWarningText = mOcvFontTrainer.ModelEditingSupported ? InSightDisplay.OcrImageCannotBeEditedWarning : InSightDisplay.OcrImageEditingNotSupportedWarning;
                    }
                    else if (tagObj.GetType() == typeof(SolmetorOcvFontTrainer.Instance)) // Check for instance object
                    {
                        mSelectedInstance = ((SolmetorOcvFontTrainer.Instance)tagObj).GetInstanceNumber();
                        SetSelectedTreeNode();

                        mView.ShowImageListHideImageEditor = false;
                        mView.ShowSelectModelImageHelpLabel = false;
                        mView.ReadOnlyWarningText = InSightDisplay.OcrImageCannotBeEditedWarning;
                        mView.ImageIsReadOnly = true;
                    }
                    UpdateCharDisplay(true);
                }
            }
        }
        #endregion // OmniFont Train Tab handlers

        #endregion
    }
}
