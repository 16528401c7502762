#pragma warning disable CS9137
#pragma warning disable SYSLIB0011
#pragma warning disable NETSDK1005

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using Cognex.VisionPro;
using Cognex.VisionPro.Internal;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Display.Internal;

namespace Cognex.VisionPro.PMAlign
{
	public partial class CogPMAlignEditV2
	{
        /// <summary>
        /// Initializes the state of a specified button through the delegate <paramref name="OnEnable"/>.  Initializes the button to execute
        /// the delegate <paramref name="OnClick"/> each time its "Click" event is raised.
        /// </summary>
        /// <param name="button">The <see cref="Button"/> to initialize.</param>
        /// <param name="OnEnable">Specifies whether the button is enabled based on tool property values.</param>
        /// <param name="OnClick">Set the behavior to execute each time when the button is clicked</param>
        private void InitializeButton(Button button, CogChangedEventHandler OnEnable, EventHandler OnClick)
        {
            // No gate is passed here, so this overload ties the enable delegate to no watched
            // path. InitializeBtnLoadPattern and InitializeBtnCenterOrigin use it.
            InitializeControl(OnEnable);
            // finally, initialize the button to run this delegate when the button is clicked
            button.Click += OnClick;
        }

        /// <summary>
        /// Initializes the state of a specified button through the delegate <paramref name="OnEnable"/>, driven by the gate
        /// <paramref name="enabler"/>.  Initializes the button to execute
        /// the delegate <paramref name="OnClick"/> each time its "Click" event is raised.
        /// </summary>
        /// <param name="button">The <see cref="Button"/> to initialize.</param>
        /// <param name="OnEnable">Specifies whether the button is enabled based on tool property values.</param>
        /// <param name="enabler">The enabler gate being used to enable the button.</param>
        /// <param name="OnClick">Set the behavior to execute each time when the button is clicked</param>
        private void InitializeButton(Button button, ICogGate enabler, CogChangedEventHandler OnEnable, EventHandler OnClick)
        {
            // The gate and the enable delegate are handed over before Click is wired.
            // InitializeBtnGrabTrainImage calls this twice with the same gate and delegate, once
            // for each of its two buttons.
            InitializeControl(enabler, OnEnable);
            // finally, initialize the button to run this delegate when the button is clicked
            button.Click += OnClick;
        }


        /// <summary>
        /// The gate covers the Pattern object, its Trained flag and every origin component, so
        /// replacing the pattern, retraining it or editing any part of the origin redraws the
        /// display.
        /// </summary>
        private void InitializePatternDisplay()
        {
            // This must hold before any CreateGate call. Every Initialize method that makes gates
            // asserts it first.
            AssertSubjectNotInUseBecauseInConstructor();
            ICogGate patternDisplayWatcher = CreateGate("Pattern",
                                                        "Pattern.Trained",
                                                        "Pattern.Origin",
                                                        "Pattern.Origin.Rotation",
                                                        "Pattern.Origin.Skew",
                                                        "Pattern.Origin.Scaling",
                                                        "Pattern.Origin.TranslationX",
                                                        "Pattern.Origin.TranslationY");

            // The handler is only subscribed, not invoked. The display changes the first time the
            // gate raises Changed.
            patternDisplayWatcher.Changed += patternDisplayWatcher_Changed;
        }

        /// <summary>
        /// Rebuilds the pattern display from scratch on every change. Static graphics are cleared
        /// first so repeated changes don't stack old graphics. A missing or untrained pattern
        /// leaves an empty display with no image.
        /// </summary>
        private void patternDisplayWatcher_Changed(object sender, CogChangedEventArgs e)
        {
            AssertSafe();
            PatternDisplay.StaticGraphics.Clear();
            if ((Pattern == null) ||
                (Pattern.Trained == false))
            {
                PatternDisplay.Image = null;
                return;
            }

            // The suspender spans every image and graphic change below, so the display can defer
            // redrawing until the block is left.
            using (new CogDrawingSuspender(PatternDisplay))
            {
                // ShapeModels mode has no trained image. A blank CogImage8Grey gets a space named
                // TrainShapeModelsTransform under "@", built from the pattern's transform, and
                // that space is selected. This gives the shape-model, region and origin graphics a
                // coordinate frame to draw in.
                if (Pattern.TrainMode == CogPMAlignTrainModeConstants.ShapeModels)
                {
                    CogImage8Grey trainBackground = new CogImage8Grey();
                    trainBackground.CoordinateSpaceTree.AddSpace("@", "TrainShapeModelsTransform", 
                        Pattern.TrainShapeModelsTransform, false, CogAddSpaceConstants.Merge);
                    trainBackground.SelectedSpaceName = "@\\TrainShapeModelsTransform";

                    PatternDisplay.Image = trainBackground;
                }
                else
                {
                    // In Pattern and Image modes, the trained pattern image becomes the
                    // background.
                    PatternDisplay.Image = Pattern.GetTrainedPatternImage();
                }

                // shape models
                if (Pattern.TrainMode == CogPMAlignTrainModeConstants.Image ||
                    Pattern.TrainMode == CogPMAlignTrainModeConstants.ShapeModels)
                {
                    ICogShapeModelCollection shapeModels = Pattern.GetTrainedPatternShapeModels();
                    // Only the first model's selected space is tested. If it is "#", every model
                    // in the collection is passed to SetToPoundSpaceEquivalent. For example, with
                    // three models and the first in "#", all three are converted, even if the
                    // other two name different spaces.
                    if (shapeModels.Count > 0 && shapeModels[0].SelectedSpaceName == "#")
                    {
                        foreach (ICogShapeModel shapeModel in shapeModels)
                        {
                            SetToPoundSpaceEquivalent(shapeModel);
                        }
                    }
                    // Each model is added under the group "Shape Models". This happens only in
                    // Image and ShapeModels modes. Pattern mode draws a mask instead.
                    foreach (ICogShapeModel shapeModel in shapeModels)
                    {
                        PatternDisplay.StaticGraphics.Add(shapeModel, "Shape Models");
                    }
                }

                // mask
                if (Pattern.TrainMode == CogPMAlignTrainModeConstants.Pattern)
                {
                    // A null mask means no mask graphic is added. Only Pattern mode asks for the
                    // mask.
                    CogImage8Grey mask = Pattern.GetTrainedPatternImageMask();
                    if (mask != null)
                    {
                        CogMaskGraphic maskGraphic = CreateMaskGraphic(mask);
                        PatternDisplay.StaticGraphics.Add(maskGraphic, "Mask");
                    }
                }

                // region
                if (Pattern.TrainRegion != null)
                {
                    // The region and origin graphics are built against PatternDisplay.Image, so
                    // they must come after the image is assigned above.
                    ICogGraphicInteractive regionGraphic = CreateRegionGraphic(Pattern.TrainRegion, PatternDisplay.Image);
                    PatternDisplay.StaticGraphics.Add(regionGraphic, "Pattern Region");
                }

                // origin
                if (Pattern.Origin != null)
                {
                    CogCoordinateAxes originGraphic = CreateOriginGraphic(Pattern.Origin, PatternDisplay.Image);
                    PatternDisplay.StaticGraphics.Add(originGraphic, "Pattern Origin");
                }

                // Fit runs after all graphics are added, so the view frames the final content.
                PatternDisplay.Fit(true);
            }
        }

        /// <summary>
        /// Enabled only when Subject exists and is not in use. With no gate, nothing here
        /// recomputes this when Subject changes.
        /// </summary>
        private void InitializeBtnLoadPattern()
        {
            CogChangedEventHandler enabled =
                delegate
                {
                    btnLoadPattern.Enabled = (SubjectInUse == false) && (Subject != null);
                };
            EventHandler clicked = btnLoadPattern_Click;
            InitializeButton(btnLoadPattern, enabled, clicked);
        }

        private void btnLoadPattern_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // The title and filter are localized resource strings. CheckFileExists makes the
            // dialog reject names of missing files.
            dialog.Title = LocalizeString("Rk1196");
            dialog.CheckFileExists = true;
            dialog.Filter = LocalizeString("Rk1197");
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    using (new CogWaitCursor())
                    {
                        // A pattern object replaces Subject.Pattern, and that replacement is what
                        // gates watching "Pattern" react to.
                        object patternObj = CogSerializer.LoadObjectFromFile(dialog.FileName);
                        if (patternObj is CogPMAlignPattern)
                        {
                            Subject.Pattern = (CogPMAlignPattern)patternObj;
                        }
                        else
                        {
                            // A file that loads but holds some other type gets the same localized
                            // error, with the file name, as a failed load.
                            string caption = LocalizeString("RkLoadError");
                            string text = string.Format(LocalizeString("Rk1198"), dialog.FileName);
                            MessageBox.Show(text,
                                            caption,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception from loading or assigning the pattern is reported with the
                    // same message as a wrong type, so the exception text is not shown.
                    string caption = LocalizeString("RkLoadError");
                    string text = string.Format(LocalizeString("Rk1198"), dialog.FileName);
                    MessageBox.Show(text,
                                    caption,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }
        }

        private void InitializeBtnSavePattern()
        {
            AssertSubjectNotInUseBecauseInConstructor();
            // Watching only "Pattern" means the enabled state follows pattern replacement, not
            // changes inside the pattern.
            ICogGate patternWatcher = CreateGate("Pattern");
            CogChangedEventHandler patternChanged =
                delegate(object sender, CogChangedEventArgs e)
                {
                    btnSavePattern.Enabled = (SubjectInUse == false) && (Pattern != null);
                };
            EventHandler savePattern = btnSavePattern_Click;
            InitializeButton(btnSavePattern, patternWatcher, patternChanged, savePattern);
        }

        private void btnSavePattern_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = LocalizeString("Rk1201");
            dialog.OverwritePrompt = true;
            dialog.Filter = LocalizeString("Rk1202");
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                using (new CogWaitCursor())
                {
                    try
                    {
                        CogSerializer.SaveObjectToFile(Pattern, dialog.FileName, typeof(BinaryFormatter));
                    }
                    catch (Exception exc)
                    {
                        // Unlike the load path, the save path shows the exception's own message.
                        MessageBox.Show(exc.Message, LocalizeString("RkSaveError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void InitializeCboTrainAlg()
        {
            // The Tag holds a Hashtable from each train algorithm value to a localized label. This
            // method only stores the table and binds no items. Two of the keys share labels with
            // the run-algorithm table in InitializeCboRunAlg.
            Hashtable tagCache = new Hashtable();
            tagCache[CogPMAlignTrainAlgorithmConstants.PatMaxPlus] = LocalizeString("Rk1166");
            tagCache[CogPMAlignTrainAlgorithmConstants.PatMax] = LocalizeString("Rk1167");
            tagCache[CogPMAlignTrainAlgorithmConstants.Rotated] = LocalizeString("Rk1163");
            tagCache[CogPMAlignTrainAlgorithmConstants.Flex] = LocalizeString("Rk1231");
            tagCache[CogPMAlignTrainAlgorithmConstants.FeatureModel] = LocalizeString("Rk1238");
            tagCache[CogPMAlignTrainAlgorithmConstants.PatMaxPerspective] = LocalizeString("RkPerspectivePatMax");
            cboTrainAlg.Tag = tagCache;
        }

        private void InitializeCboTrainMode()
        {
            // Maps the three train modes to localized labels in the combo's Tag. It binds no items
            // itself.
            Hashtable tagCache = new Hashtable();
            tagCache[CogPMAlignTrainModeConstants.Pattern] = LocalizeString("Rk1214");
            tagCache[CogPMAlignTrainModeConstants.Image] = LocalizeString("Rk1215");
            tagCache[CogPMAlignTrainModeConstants.ShapeModels] = LocalizeString("Rk1216");
            cboTrainMode.Tag = tagCache;
        }

        private void InitializeBtnTrain()
        {
            AssertSubjectNotInUseBecauseInConstructor();
            // The gate covers the pattern and every input that a train mode can require, so
            // changing mode or input re-evaluates both train buttons.
            ICogGate trainWatcher = CreateGate("Pattern",
                                               "Pattern.TrainMode",
                                               "Pattern.TrainImage",
                                               "Pattern.TrainShapeModels",
                                               "Pattern.TrainShapeModelsTransform");
            CogChangedEventHandler trainChanged =
                delegate
                {
                    // A missing pattern or a subject in use disables both buttons.
                    // btnTrainComposite is enabled here, but its Click isn't wired in this method.
                    if (SubjectInUse == true || Pattern == null)
                    {
                        btnTrain.Enabled = false;
                        btnTrainComposite.Enabled = false;
                        return;
                    }
                    // Pattern mode needs a train image. Image mode needs an image and shape
                    // models. ShapeModels mode needs a transform and shape models. Composite
                    // training is only offered in Pattern mode, and any other mode leaves both
                    // buttons as they were.
                    if (Pattern.TrainMode == CogPMAlignTrainModeConstants.Pattern)
                    {
                        btnTrain.Enabled = (Pattern.TrainImage != null);
                        btnTrainComposite.Enabled = (Pattern.TrainImage != null);
                    }
                    else if (Pattern.TrainMode == CogPMAlignTrainModeConstants.Image)
                    {
                        btnTrain.Enabled = (Pattern.TrainImage != null && Pattern.TrainShapeModels != null);
                        btnTrainComposite.Enabled = false;
                    }
                    else if (Pattern.TrainMode == CogPMAlignTrainModeConstants.ShapeModels)
                    {
                        btnTrain.Enabled = (Pattern.TrainShapeModelsTransform != null && Pattern.TrainShapeModels != null);
                        btnTrainComposite.Enabled = false;
                    }
                };
            EventHandler trainClicked = btnTrain_Click;
            InitializeButton(btnTrain, trainWatcher, trainChanged, trainClicked);
        }

        private void btnTrain_Click(object sender, EventArgs e)
        {
            // Training itself is done by commonTrainCode.
            commonTrainCode();
        }

        private void InitializeBtnGrabTrainImage()
        {
            AssertSubjectNotInUseBecauseInConstructor();
            // One gate and one delegate drive both buttons. ShapeModels mode disables them,
            // matching InitializeBtnTrain, where that mode needs no train image.
            ICogGate watcher = CreateGate("InputImage", "Pattern", "Pattern.TrainMode");
            CogChangedEventHandler changed =
                delegate
                {
                    bool enabled = (SubjectInUse == false) &&
                                   (InputImage != null) &&
                                   (Pattern != null) &&
                                   !(Pattern.TrainMode == CogPMAlignTrainModeConstants.ShapeModels);
                    btnGrabTrainImage.Enabled = enabled;
                    btnDeepCopyTrainImage.Enabled = enabled;
                };
            EventHandler grabActionHandler = btnGrabTrainImage_Click;
            EventHandler deepCopyActionHandler = btnDeepCopyTrainImage_Click;
            // Both calls attach the same changed delegate to the same gate, so it is subscribed
            // once per button.
            InitializeButton(btnGrabTrainImage, watcher, changed, grabActionHandler);
            InitializeButton(btnDeepCopyTrainImage, watcher, changed, deepCopyActionHandler);
        }
        
        private void btnGrabTrainImage_Click(object sender, EventArgs e)
        {
            using (new CogWaitCursor())
            {
                // Assigns InputImage as is, whereas btnDeepCopyTrainImage_Click assigns a Clone()
                // of it.
                Pattern.TrainImage = InputImage;
            }
        }

        private void btnDeepCopyTrainImage_Click(object sender, EventArgs e)
        {
            ICloneable icloneableObj = InputImage as ICloneable;
            using (new CogWaitCursor())
            {
                // The clone is made through ICloneable and cast back with as. The new object then
                // becomes the train image.
                Pattern.TrainImage = icloneableObj.Clone() as ICogImage;
            }
        }

        private void InitializeFeatureGrainLimitsControls()
        {
            AssertSubjectNotInUseBecauseInConstructor();
            // When GrainLimitAutoSelect is true, both the coarse and fine limit fields are forced
            // read-only. A null Pattern counts as false and lifts the force.
            ICogGate watcher = CreateGate("Pattern.GrainLimitAutoSelect");
            watcher.Changed += delegate(object e, CogChangedEventArgs f)
                {
                    AssertSafe();
                    bool autoSelect = Pattern != null && Pattern.GrainLimitAutoSelect;
                    mPropertyProvider.SetForceReadOnly(numCoarseLimit, autoSelect);
                    mPropertyProvider.SetForceReadOnly(numFineLimit, autoSelect);
                };
        }

        private void InitializeTxtTrainInfo()
        {
            AssertSubjectNotInUseBecauseInConstructor();
            ICogGate trainWatcher = CreateGate("Pattern");
            CogChangedEventHandler trainWatcherChanged =
                delegate
                {
                    AssertSafe();
                    txtTrainInfo.Enabled = (Pattern != null);
                };
            trainWatcher.Changed += trainWatcherChanged;
            // Invoked once at once with CogChangedEventArgs(-1), so the enabled state is correct
            // from construction rather than from the first change.
            trainWatcherChanged(this, new CogChangedEventArgs(-1));

            ICogGate trainedWatcher = CreateGate("Pattern.Trained");
            trainedWatcher.Changed += delegate
                {
                    AssertSafe();
                    if (Pattern != null)
                    {
                        // The info strings are joined into one text. When that is empty, a
                        // localized fallback is chosen by Trained. A null Pattern leaves the text
                        // box unchanged.
                        string infoText = ConsolidateStringCollection(Pattern.GetInfoStrings());
                        if (infoText == "")
                        {
                            if (Pattern.Trained)
                            {
                                infoText = LocalizeString("Rk1180");
                            }
                            else
                            {
                                infoText = LocalizeString("Rk1181");
                            }
                        }
                        txtTrainInfo.Text = infoText;
                    }
                };
        }

        private void InitializeTxtPCPString()
        {
            AssertSubjectNotInUseBecauseInConstructor();
            ICogGate watcher = CreateGate("Pattern");
            CogChangedEventHandler watcherChanged =
                delegate
                {
                    AssertSafe();
                    txtPCPString.Enabled = (Pattern != null);
                };
            watcher.Changed += watcherChanged;
            // Same immediate call as in InitializeTxtTrainInfo, so the enabled state is right from
            // the start.
            watcherChanged.Invoke(this, new CogChangedEventArgs(-1));

            ICogGate watcher2 = CreateGate("Pattern.PCPString");
            watcher2.Changed += delegate
                {
                    AssertSafe();
                    if (Pattern != null)
                    {
                        // The text changes only when PCPString changes. A null Pattern keeps the
                        // last text shown.
                        txtPCPString.Text = Pattern.PCPString;
                    }
                };
        }

        private void InitializeBtnLoadPCP()
        {
            AssertSubjectNotInUseBecauseInConstructor();
            ICogGate watcher = CreateGate("Pattern");
            CogChangedEventHandler enabled =
                delegate
                {
                    // Enabled only with a pattern present and the subject not in use. The gate on
                    // "Pattern" re-evaluates this when the pattern is replaced.
                    btnLoadPCP.Enabled = (SubjectInUse == false) && (Pattern != null);
                };
            EventHandler clicked = btnLoadPCP_Click;
            InitializeButton(btnLoadPCP, watcher, enabled, clicked);
        }

        private void btnLoadPCP_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = LocalizeString("Rk1199");
            dialog.CheckFileExists = true;
            dialog.Filter = LocalizeString("Rk1200");
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                using (new CogWaitCursor())
                {
                    try
                    {
                        // Loads through Subject.Pattern. Any exception is shown with its own
                        // message under the localized load-error caption.
                        Subject.Pattern.PCPLoadFromFile(dialog.FileName);
                    }
                    catch (Exception exc)
                    {
                        string caption = LocalizeString("RkLoadError");
                        string text = exc.Message;
                        MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void InitializeBtnClearPCP()
        {
            AssertSubjectNotInUseBecauseInConstructor();
            ICogGate watcher = CreateGate("Pattern");
            CogChangedEventHandler enabled =
                delegate
                {
                    btnClearPCP.Enabled = (SubjectInUse == false) && (Pattern != null);
                };
            EventHandler clicked = btnClearPCP_Click;
            InitializeButton(btnClearPCP, watcher, enabled, clicked);
        }

        private void btnClearPCP_Click(object sender, EventArgs e)
        {
            // Writing PCPString raises the PCPString gate, which copies the new value into
            // txtPCPString.
            Pattern.PCPString = "";
        }

        private void InitializeCboSearchRegionMode()
        {
            // Same two localized labels as the table in InitializeCboRegionMode, stored in the Tag
            // only.
            Hashtable tagCache = new Hashtable();
            tagCache[CogRegionModeConstants.Exclusive] = LocalizeString("Rk1161");
            tagCache[CogRegionModeConstants.Union] = LocalizeString("Rk1162");
            cboSearchRegionMode.Tag = tagCache;
        }

        private void InitializeCtrlToolRegionSearch()
        {
            // The appended delegate hands Subject to the region control each time
            // mInitializeFromSubjectDelegate runs. The gate then keeps its Image equal to
            // InputImage, including null.
            RegisterComponent(ctrlToolRegionSearch);
            mInitializeFromSubjectDelegate += delegate
                {
                    AssertSafe();
                    ctrlToolRegionSearch.SetSubjectAndInitialize(Subject);
                };

            AssertSubjectNotInUseBecauseInConstructor();
            ICogGate watcher = CreateGate("InputImage");
            watcher.Changed += delegate
                {
                    AssertSafe();
                    ctrlToolRegionSearch.Image = InputImage;
                };
        }

        private void InitializeCogTrainOriginCoordinateAxesEdit()
        {
            RegisterComponent(cogTrainOriginCoordinateAxesEdit);
            
            AssertSubjectNotInUseBecauseInConstructor();
            ICogGate watcher = CreateGate("Pattern");
            // On each pattern change, a current record is built from Subject and searched for
            // TrainImage, then PatternOrigin. The origin record's content is cast to
            // CogCoordinateAxes and edited. If either key is missing, or Subject is null, the
            // editor gets a null subject.
            watcher.Changed += delegate
                {
                    AssertSafe();
                    ICogRecord trainImageRecord = null;
                    if (Subject != null)
                    {
                        ICogRecord currentRecord = Subject.CreateCurrentRecord();
                        if (currentRecord.SubRecords.ContainsKey("TrainImage"))
                        {
                            trainImageRecord = currentRecord.SubRecords["TrainImage"];
                        }
                    }

                    if (trainImageRecord != null && trainImageRecord.SubRecords.ContainsKey("PatternOrigin"))
                    {
                        ICogRecord originRecord = trainImageRecord.SubRecords["PatternOrigin"];
                        cogTrainOriginCoordinateAxesEdit.SetSubjectAndInitialize((CogCoordinateAxes)originRecord.Content);
                    }
                    else
                    {
                        cogTrainOriginCoordinateAxesEdit.SetSubjectAndInitialize(null);
                    }
                };

            ICogGate watcher2 = CreateGate("Pattern.TrainImage");
            // Keeps the origin editor's image equal to the train image. A null Pattern leaves the
            // previous image, unlike InitializeCogToolRegionTrain, which clears it.
            watcher2.Changed += delegate
                {
                    AssertSafe();
                    if (Pattern != null)
                    {
                        cogTrainOriginCoordinateAxesEdit.Image = Pattern.TrainImage;
                    }
                };
        }

        /// <summary>
        /// Creates a new gate with the given path(s) and stores it in the list of gates of
        /// this instance.
        /// </summary>
        private ICogGate CreateGate(params string[] path)
        {
            // Each gate is built from this control and the current Subject and kept in mGates, so
            // every gate made by the Initialize methods ends up in that list.
            AssertSafe();
            ICogGate gate = new CogGate(this, Subject, path);
            mGates.Add(gate);
            return gate;
        }
            
        private void InitializeCboRegionMode()
        {
            // Maps the two region modes to localized labels in cboRegionMode's Tag.
            Hashtable tagCache = new Hashtable();
            tagCache[CogRegionModeConstants.Exclusive] = LocalizeString("Rk1161");
            tagCache[CogRegionModeConstants.Union] = LocalizeString("Rk1162");
            cboRegionMode.Tag = tagCache;
        }

        private void InitializeCogToolRegionTrain()
        {
            // The control gets Subject through mInitializeFromSubjectDelegate. The gate below sets
            // its image to the train image, or to null when there is no pattern.
            RegisterComponent(cogToolRegionTrain, false, false);
            mInitializeFromSubjectDelegate += delegate
                {
                    AssertSafe();
                    cogToolRegionTrain.SetSubjectAndInitialize(Subject);
                };

            AssertSubjectNotInUseBecauseInConstructor();
            ICogGate watcher = CreateGate("Pattern.TrainImage");
            watcher.Changed += delegate
                {
                    AssertSafe();
                    cogToolRegionTrain.Image = (Pattern != null) ? Pattern.TrainImage : null;
                };
        }

        private void InitializeBtnCenterOrigin()
        {
            AssertSubjectNotInUseBecauseInConstructor();
            // The enable delegate reads mHasPatternTrainRegionAndImage instead of the pattern, and
            // allows the button while the subject is in use if EnableDelegateQueuing is set. The
            // flag and Enabled are both refreshed by Subject_PatternTrainRegionAndImageChanged
            // through the separate gate below.
            CogChangedEventHandler enabled =
                delegate
                {
                    btnCenterOrigin.Enabled = (SubjectInUse == false || EnableDelegateQueuing) && mHasPatternTrainRegionAndImage;
                };
            EventHandler clicked = InitializeBtnCenterOrigin_Click;
            ICogGate patternTrainRegionAndImageProxy = CreateGate("Pattern.TrainRegion", "Pattern.TrainImage");
            patternTrainRegionAndImageProxy.Changed += Subject_PatternTrainRegionAndImageChanged;
            InitializeButton(btnCenterOrigin, enabled, clicked);
        }

        private void InitializeBtnCenterOrigin_Click(object sender, EventArgs e)
        {
            // While the subject is in use, the centering is queued with its sender and args on the
            // DelegateQueue. Otherwise it runs at once.
            if (SubjectInUse)
            {
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new EventHandler(InitializeBtnCenterOriginClick), new object[] { sender, e }));
            }
            else
            {
                InitializeBtnCenterOriginClick(sender, e);
            }
        }

        private void InitializeBtnCenterOriginClick(object sender, EventArgs e)
        {
            AssertSafe();
            // Maps the train region from its selected space into the train image's "." space and
            // takes its enclosing rectangle. The origin's translation moves to that rectangle's
            // center. For example, a region mapping to X 100–300 and Y 50–150 gives an origin at
            // (200, 100). Rotation, skew and scaling stay as they were.
            ICogTransform2D imageSpaceTransform = Pattern.TrainImage.GetTransform(".", Pattern.TrainRegion.SelectedSpaceName);
            ICogShape mappedShape = Pattern.TrainRegion.Map(imageSpaceTransform, CogCopyShapeConstants.All);
            CogRectangle mappedShapeEnclosingRect = mappedShape.EnclosingRectangle(CogCopyShapeConstants.All);
            Pattern.Origin.TranslationX = mappedShapeEnclosingRect.CenterX;
            Pattern.Origin.TranslationY = mappedShapeEnclosingRect.CenterY;
        }

        private void Subject_PatternTrainRegionAndImageChanged(object sender, CogChangedEventArgs e)
        {
            // Caches whether the pattern, region and image all exist, so the enable delegate can
            // read it. Enabled is then updated here with the same rule that delegate uses.
            mHasPatternTrainRegionAndImage = Pattern != null && Pattern.TrainRegion != null && Pattern.TrainImage != null;
            btnCenterOrigin.Enabled = (SubjectInUse == false || EnableDelegateQueuing) && mHasPatternTrainRegionAndImage;
        }

        private void InitializeCboRunAlg()
        {
            // Run-algorithm labels go in the Tag. The selection handler below switches between the
            // basic and Flex parameter controls.
            Hashtable tagCache = new Hashtable();
            tagCache[CogPMAlignRunAlgorithmConstants.PatMaxPlus] = LocalizeString("Rk1166");
            tagCache[CogPMAlignRunAlgorithmConstants.PatMax] = LocalizeString("Rk1167");
            tagCache[CogPMAlignRunAlgorithmConstants.Rotated] = LocalizeString("Rk1165");
            tagCache[CogPMAlignRunAlgorithmConstants.Flex] = LocalizeString("Rk1231");
            tagCache[CogPMAlignRunAlgorithmConstants.PatMaxPerspective] = LocalizeString("RkPerspectivePatMax");
            cboRunAlg.Tag = tagCache;
          
            EventHandler cboRunAlg_SelectedIndexChanged = delegate
                {
                    // Advanced parameters are hidden first on every selection change. Then one
                    // control set is hidden and the other shown, and the advanced list is rebuilt
                    // in both branches.
                    ShowAdvancedRunParams(false);
                    // The test compares the combo's Text with the enum's name, not with the
                    // localized label in the Tag. mShowFlexRunParams records the result for
                    // BuildAdvancedRunParamsList and other readers.
                    if (cboRunAlg.Text == CogPMAlignRunAlgorithmConstants.Flex.ToString()) // show the Flex Align run params instead
                    {
                        mShowFlexRunParams = true;
                        foreach (Control c in mBasicRunParams)
                        {
                            c.Visible = false;
                        }
                        foreach (Control c in mFlexRunParams)
                        {
                            c.Visible = true;
                        }

                        BuildAdvancedRunParamsList();
                    }
                    else
                    {
                        mShowFlexRunParams = false;
                        foreach (Control c in mFlexRunParams)
                        {
                            c.Visible = false;
                        }
                        foreach (Control c in mBasicRunParams)
                        {
                            c.Visible = true;
                        }

                        BuildAdvancedRunParamsList();
                    }
                };
            cboRunAlg.SelectedIndexChanged += cboRunAlg_SelectedIndexChanged;
        }    

        private ICogGate InitializeZoneConfigurationButton(Button control, string path)
        {
            // figure out what's upstream of the value itself to be watched for enabling the control's start state and state changes
            string subjectPath = path.Substring(0, path.LastIndexOf('.'));
            // The enabler watches the parent path, taken from everything before the last '.'. For
            // example, "A.B.C" gives "A.B". The path must contain a '.', because Substring rejects
            // the -1 that LastIndexOf returns otherwise.
            AssertSubjectNotInUseBecauseInConstructor();
            ICogGate enabler = CreateGate(subjectPath);
            CogChangedEventHandler onChanged = delegate
                {
                    AssertSafe();
                    // Enabled when the subject is free, or queuing is allowed, and the parent gate
                    // is connected with a non-null value.
                    control.Enabled = (SubjectInUse == false || EnableDelegateQueuing) && enabler.ValueProxy.IsConnected && (enabler.ValueProxy.Value != null);
                };
            ICogGate watcher = CreateGate(path);
            MethodInvoker OnClick = delegate
                {
                    AssertSafe();
                    CogPMAlignZoneConstants zone;
                    // toggle between include or exclude based on exisitng image index
                    if (control.ImageIndex == 11)
                    {
                        zone = CogPMAlignZoneConstants.Included;
                    }
                    else
                    {
                        zone = CogPMAlignZoneConstants.Excluded;
                    }
                    watcher.ValueProxy.Value = zone;
                    // After the new zone is written, the electric delegate runs only while
                    // mElectricProvider is active.
                    if (mElectricProvider.Active)
                    {
                        mPropertyProvider.ExecuteElectricDelegate();
                    }
                };
            EventHandler OnClicked = delegate
                {
                    // While the subject is in use, the toggle is queued instead of run, the same
                    // way the center-origin click is.
                    if (SubjectInUse)
                    {
                        mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(OnClick, null));
                    }
                    else
                    {
                        OnClick();
                    }
                };
            InitializeButton(control, enabler, onChanged, OnClicked);
            CogChangedEventHandler valueChanged = 
                delegate
                {
                    AssertSafe();
                    if (watcher.ValueProxy.IsConnected)
                    {
                        if ((CogPMAlignZoneConstants)watcher.ValueProxy.Value == CogPMAlignZoneConstants.Excluded)
                        {
                            control.ImageIndex = 11;
                        }
                        else
                        {
                            control.ImageIndex = 12;
                        }
                    }
                };
            // Called once before subscribing, so ImageIndex matches the current zone value. It is
            // set only while the value gate is connected.
            valueChanged(this, new CogChangedEventArgs(-1));
            watcher.Changed += valueChanged;
            // Returns the gate on the zone value itself, not the enabler on its parent.
            return watcher;
        }
    }
}
