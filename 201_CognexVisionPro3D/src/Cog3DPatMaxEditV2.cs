/*
 * Hosts a Windows Forms editor for a Cog3DPatMaxTool: designer-created tabs for training, train
 * region, origin, run parameters, search region, graphics and results are wired up one by one in
 * the constructor. Most wiring follows one pattern: CreateGate watches a property path on the
 * subject, and a handler tied to that gate updates a control's text, value or enabled state. The
 * private delegate chains let those handlers also run when the base class reports a new subject, a
 * value change, an in-use change or a delegate-queuing change. A pattern preview display and an
 * optional floating results window are redrawn from the tool's pattern, results and last run
 * record. Changes made in the region sub-editors are written back to the tool, and re-entry flags
 * stop them from echoing back.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Controls;
using Cognex.VisionPro.Comm;
using System.Management;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Each Initialize* method owns one group of controls and installs its handlers. Enable
    /// handlers are run once right away, so controls start in the right state, and are then added
    /// to the delegate chains so they run again whenever the subject or its in-use state changes.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(Cog3DPatMaxEditV2), "Bitmaps.Cog3DPatMaxEditV2.bmp")]
    public class Cog3DPatMaxEditV2 : CogToolEditControlBaseV2
    {
        /// <summary>
        /// Holds every gate made by CreateGate. InitializeFromSubject points each one at the new
        /// subject, and Dispose disposes each one. Gates are only added, never removed.
        /// </summary>
        private readonly List<ICogGate> mGates = new List<ICogGate>();
        /// <summary>
        /// InitializeFromSubject calls this multicast chain after the gates are re-pointed, always
        /// with CogChangedEventArgs(-1). Handlers that filter on StateFlags therefore always pass
        /// on a new subject.
        /// </summary>
        private CogChangedEventHandler mInitializeFromSubjectDelegate;
        /// <summary>
        /// SubjectValuesChanged calls this chain with the subject's own event args, so handlers see
        /// the real StateFlags and can skip changes they don't care about.
        /// </summary>
        private CogChangedEventHandler mSubjectValuesChangedDelegate;
        /// <summary>
        /// SubjectInUseChanged calls this chain after the base class has updated SubjectInUse.
        /// Enable handlers here switch controls off while the tool is in use.
        /// </summary>
        private CogChangedEventHandler mSubjectInUseChangedDelegate;
        /// <summary>
        /// EnableDelegateQueuingChanged calls this chain after the base class has handled the
        /// change, so enable handlers run again.
        /// </summary>
        private CogChangedEventHandler mEnableDelegateQueuingChangedDelegate;
        /// <summary>
        /// Held while the search region editor is filled from the subject.
        /// ctlSearchRegion_SubjectChanged checks it and ignores changes this class made itself.
        /// </summary>
        private CogInUseFlag mWritingToSearchRegionControlFlag;
        /// <summary>
        /// Held while the train region editor gets its shape, vision data or origin.
        /// ctlTrainRegion_SubjectChanged checks it so that those writes are not copied back into
        /// Pattern.TrainRegion.
        /// </summary>
        private CogInUseFlag mWritingToTrainRegionControlFlag;
        /// <summary>
        /// Held while the whole pattern is handed to the origin editor.
        /// </summary>
        private CogInUseFlag mWritingToOriginControlFlag;
        /// <summary>
        /// Pattern preview made in InitializePatternDisplay and docked in pnlPattern.
        /// OnPatternDisplayUpdate redraws it, and Dispose releases it.
        /// </summary>
        private Cog3DDisplayV2WF mPatternDisplay;
        /// <summary>
        /// The floating results window. It is null when no window is open, and every refresh method
        /// returns early in that case. It is set to null again when the form closes.
        /// </summary>
        private Cognex.VisionPro.Implementation.Internal.Cog3DDisplayV2Form mResultsFloatingDisplayForm;
        private CogSelectorBinding mLocalResultSelectorBinding;
        /// <summary>
        /// Links the local results selector with the selector of the base class's floating results
        /// control. It exists only while that control is open.
        /// </summary>
        private CogSelectorBinding mFloatingResultSelectorBinding;
        /// <summary>
        /// Multiplier from radians to degrees, 360/(2π) ≈ 57.2958, so 0.5 rad becomes about 28.65°.
        /// </summary>
        private const double mRadToDegFactor = 360 / (2 * Math.PI);
        /// <summary>
        /// Multiplier from degrees to radians, 2π/360 ≈ 0.0174533. It is also used as the step size
        /// in radian mode, so one click still moves by one degree.
        /// </summary>
        private const double mDegToRadFactor = (2 * Math.PI) / 360;
        /// <summary>
        /// One converter shared by all nine zone angle numerics. Whether numZoneAngleFirstLow holds
        /// it or null is the only record of the current degree or radian mode.
        /// </summary>
        private RadToDegConverter mRadToDegConverter;
        #region Constructor
        /// <summary>
        /// The order matters. Designer controls must exist before any Initialize* step. The zone
        /// angle converters must be in place before the deg/rad button handler, and LocalizeStrings
        /// runs last so its texts replace the designer's placeholder "~" texts.
        /// </summary>
        public Cog3DPatMaxEditV2()
            : base(true)
        {
            InitializeComponent();
            // create radian/degree angle converters
            mRadToDegConverter = new RadToDegConverter();
            // The three re-entry flags are made before any gate handler that uses them is
            // installed.
            mWritingToSearchRegionControlFlag = new CogInUseFlag();
            mWritingToTrainRegionControlFlag = new CogInUseFlag();
            mWritingToOriginControlFlag = new CogInUseFlag();
            // on bad installations the constructor of the display throws a type init exception; probe for it here
            try
            {
                // The probe display is disposed at once. Any exception is swallowed so that the
                // control is still built.
                Cog3DDisplayV2WF display = new Cog3DDisplayV2WF();
                display.Dispose();
            }
            catch (Exception)
            {
            }
            InitializeToolbar();
            InitializeLblControlState();
            // Builds the preview display and a gate on Pattern.Trained that redraws it.
            InitializePatternDisplay();
            InitializeNumGranularity();
            InitializeNumTrainTimeout();
            InitializeBtnTrain();
            InitializeBtnGrabTrainVisionData();
            InitializeBtnLoadPattern();
            InitializeBtnSavePattern();
            InitializeCtlTrainRegion();
            InitializeBtnCenterOrigin();
            InitializeCtlOrigin();
            InitializeCboZoneAngleDecomposition();
            InitializeNumTimeout();
            InitializeCboLocationConstraintMode();
            InitializeLblZoneAngleFirstSecondThird();
            // Puts all zone angle numerics in degree mode, which matches the "RkDeg" button text
            // that LocalizeStrings sets.
            InitializeZoneAngleControls();
            InitializeBtnZoneAngleDegRad();
            InitializeCtlSearchRegion();
            InitializeResultsControl();
            InitializeResultsFloatingDisplay();
            InitializeBtnResultsFloatingDisplay();
            InitializeChkResultControls();
            InitializeOpacityResultControls();
            InitializeRadResultDisplayControls();
            // The labels and tooltips set here are the defaults for the first decomposition.
            // lblZoneAngleFirstSecondThird_Changed replaces them when the decomposition gate
            // fires.
            LocalizeStrings();
        }
        #endregion
        #region Subject
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cog3DPatMaxTool Subject
        {
            // An explicit cast: it gives null when the base holds no subject and throws
            // InvalidCastException if it holds an object of another type.
            get { return (Cog3DPatMaxTool)GetSubject(); }
            set { SetSubject(value); }
        }
        #endregion
        protected override void OnRunClick()
        {
            // Without a tool there is nothing to run, so the base click handler is skipped.
            if (Tool == null) return;
            // The wait cursor is shown until the base run returns and is disposed at the end of
            // the using block, even on an exception.
            using (new CogWaitCursor())
            {
                base.OnRunClick();
            }
        }
        protected override void ElectricRunMethod()
        {
            // Same wait cursor wrapping as OnRunClick, but with no Tool null check before the base
            // call.
            using (new CogWaitCursor())
            {
                base.ElectricRunMethod();
            }
        }
        protected override void InitializeFromSubject()
        {
            // The base class updates its own state first. Then every gate is re-pointed at the new
            // Subject, and only then do the chained handlers run, so they read through gates that
            // already watch the new subject.
            base.InitializeFromSubject();
            foreach (ICogGate gate in mGates)
                gate.Subject = Subject;
            // Passing -1 sets every StateFlags bit, so filters such as (StateFlags & 4096) or
            // (StateFlags & 2) are never zero for a new subject: -1 & 4096 = 4096.
            if (mInitializeFromSubjectDelegate != null)
                mInitializeFromSubjectDelegate(this, new CogChangedEventArgs(-1));
        }

        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            if (mSubjectInUseChangedDelegate != null)
                mSubjectInUseChangedDelegate(this, new CogChangedEventArgs(-1));
        }

        protected override void EnableDelegateQueuingChanged()
        {
            base.EnableDelegateQueuingChanged();
            if (mEnableDelegateQueuingChangedDelegate != null)
                mEnableDelegateQueuingChangedDelegate(this, new CogChangedEventArgs(-1));
        }

        /// <summary>
        /// The original args are forwarded unchanged, so results handlers refresh only when their
        /// own flag bit is set.
        /// </summary>
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            if (mSubjectValuesChangedDelegate != null)
                mSubjectValuesChangedDelegate(this, e);
        }

        protected override void ShowToolTipsChanged()
        {
            base.ShowToolTipsChanged();
        }

        protected override void tbrButtons_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            base.tbrButtons_ButtonClick(sender, e);
        }

        /// <summary>
        /// The floating results editor starts with the current SubjectInUse and
        /// EnableDelegateQueuing values. It is registered here and unregistered in
        /// OnFloatingResultsClosed.
        /// </summary>
        protected override System.Windows.Forms.Control CreateFloatingResultsControl()
        {
            Implementation.Internal.Cog3DPatMaxResultsEditV2 ctlResultsFloating = new Implementation.Internal.Cog3DPatMaxResultsEditV2(SubjectInUse, EnableDelegateQueuing);
            RegisterComponent(ctlResultsFloating);
            return ctlResultsFloating;
        }

        protected override void OnFloatingResultsOpened(System.Windows.Forms.Control resultsControl)
        {
            // The floating editor is registered under the "Results" path before its selector is
            // bound, so the base class treats it as a subcontrol.
            RegisterSubcontrolPath((CogEditControlBaseV2)resultsControl, "Results");
            // sync with open floating window
            mFloatingResultSelectorBinding = new CogSelectorBinding(ctlResultsLocal.ResultSelector, ((Implementation.Internal.Cog3DPatMaxResultsEditV2)resultsControl).ResultSelector);
            // The binding to the local selector is made before the base handler runs, so both
            // selectors are linked from the start.
            base.OnFloatingResultsOpened(resultsControl);
        }

        protected override void OnFloatingResultsClosed(System.Windows.Forms.Control resultsControl)
        {
            // Undoes OnFloatingResultsOpened in reverse: first the component registration, then
            // the subcontrol path, then the selector binding.
            UnregisterComponent((ICogMultithreadedComponent)resultsControl);
            UnregisterSubcontrolPath((CogEditControlBaseV2)resultsControl);
            // unsync with open floating window
            mFloatingResultSelectorBinding.Dispose(false, false);
            // Cleared so that the next opening makes a fresh binding.
            mFloatingResultSelectorBinding = null;
            base.OnFloatingResultsClosed(resultsControl);
        }

        protected override void OnHelpClick()
        {
            ShowBrowsigatorHelp("Cog3DPatMaxEditV2", CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys), "RkBrowsigatorCog3DPatMaxEditV2"), "VisionPro.Documentation.chm", "4642A74D-0C78-476c-B21D-AD60A431562B.htm");
        }

        #region InitializeToolbar()
        private void InitializeToolbar()
        {
        }
        #endregion
        #region lblControlState

        private void InitializeLblControlState()
        {
            // The gate watches Pattern, Pattern.Trained and Pattern.TrainVisionData, so the state
            // label changes when any one of them changes.
            ICogGate gate = CreateGate("Pattern", "Pattern.Trained", "Pattern.TrainVisionData");
            gate.Changed += new CogChangedEventHandler(controlState_Changed);
        }
        /// <summary>
        /// Checks run in a fixed order: no pattern, then trained, then no train data, then
        /// untrained. A trained pattern whose TrainVisionData was later set to null still shows the
        /// trained text, because Trained is checked first. With no subject the label is left as it
        /// is.
        /// </summary>
        private void controlState_Changed(object sender, CogChangedEventArgs e)
        {
            AssertSafe();
            if (Subject == null)
                return;
            if (Pattern==null)
            {
                lblControlState.Text = LocalizeString("RkAlignEditToolStateNoPatternAttached");
                return;
            }
            if (Pattern.Trained)
            {
                lblControlState.Text = LocalizeString("RkAlignEditToolStateTrained");
                return;
            }
            if (Pattern.TrainVisionData==null)
            {
                lblControlState.Text = LocalizeString("RkAlignEditToolStateNoTrainVisionData");
                return;
            }
            // trainVisionData != null but tool not trained
            lblControlState.Text = LocalizeString("RkAlignEditToolStateUntrained");
        }
        #endregion
        #region InitializePatternDisplay()

        private void InitializePatternDisplay()
        {
            // Made once and kept for the life of the control. Each redraw clears it and adds new
            // graphics rather than replacing it.
            mPatternDisplay = new Cog3DDisplayV2WF();
            mPatternDisplay.Dock = DockStyle.Fill;
            pnlPattern.Controls.Add(mPatternDisplay);
            // Only Pattern.Trained drives a redraw, so changing the train data alone does not
            // update the preview until the pattern is trained again.
            ICogGate gate = CreateGate("Pattern.Trained");
            gate.Changed += new CogChangedEventHandler(OnPatternDisplayUpdate);
        }

        /// <summary>
        /// The display is cleared first, so every early return leaves it empty. The preview is
        /// drawn only when the tool is not in use and a trained pattern with train vision data is
        /// present.
        /// </summary>
        private void OnPatternDisplayUpdate(object sender, CogChangedEventArgs e)
        {
            mPatternDisplay.Clear();
            if (SubjectInUse)
                return;
            if (Subject == null)
                return;
            if (Subject.Pattern == null)
                return;
            if (!Subject.Pattern.Trained)
                return;
            if (Subject.Pattern.TrainVisionData == null)
                return;
            try
            {
                Cog3DVisionDataGraphicBase trainVisionDataGraphic = Cog3DGraphicFactory.Create(Subject.Pattern.TrainVisionData, false);
                // The train vision data is added as a top-level graphic. The bounds graphic below
                // is attached to it.
                mPatternDisplay.Add(trainVisionDataGraphic, "__default");
                // The box comes from the pattern's trained model, so it shows what training used,
                // not the current TrainRegion.
                Cog3DBox bounds = Subject.Pattern.GetTrainedBoundingBox();
                Cog3DBoxGraphic trainedBoundsGraphic = new Cog3DBoxGraphic(bounds);
                trainedBoundsGraphic.Color = CogColorConstants.Cyan;
                trainedBoundsGraphic.DisplayState = Cog3DGraphicDisplayStateConstants.FarPlaneFacesTransparent;
                trainedBoundsGraphic.Opacity = 0.3;
                // The trained bounds are added with the vision data graphic as parent. FitView
                // then frames both graphics.
                mPatternDisplay.Add(trainedBoundsGraphic, trainVisionDataGraphic, "__default");
                mPatternDisplay.FitView();
            }
            catch (Exception ex)
            {
                // Any failure while drawing, for example from GetTrainedBoundingBox, is shown in a
                // message box instead of being thrown out of the event.
                MessageBox.Show(ex.Message, LocalizeString("RkAlignEditCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region InitializeNumGranularity()

        private void InitializeNumGranularity()
        {
            // Granularity can't be edited while the pattern chooses it automatically.
            ICogGate gate = CreateGate("Pattern.GranularityAutoSelect");
            gate.Changed += new CogChangedEventHandler((e, i) =>
                {
                    AssertSafe();
                    // With no pattern the force flag is false, so the control is not forced off.
                    // Its normal path-based state applies.
                    bool force = Pattern == null ? false : Pattern.GranularityAutoSelect;
                    // SetForceDisabled overrides the state that the property provider would
                    // otherwise give numGranularity.
                    mPropertyProvider.SetForceDisabled(numGranularity, force);
                });
        }
        #endregion
        #region InitializeNumTrainTimeout()

        private void InitializeNumTrainTimeout()
        {
            ICogGate gate = CreateGate("Pattern.TrainTimeoutEnabled");
            gate.Changed += new CogChangedEventHandler((e, i) =>
                {
                    AssertSafe();
                    // Inverted rule: the timeout box is forced off only when the timeout is turned
                    // off. For example, TrainTimeoutEnabled = false gives force = true.
                    bool force = Pattern == null ? false : Pattern.TrainTimeoutEnabled == false;
                    mPropertyProvider.SetForceDisabled(numTrainTimeout, force);
                });
        }
        #endregion
        #region InitializeBtnTrain()

        private void InitializeBtnTrain()
        {
            // Both train buttons share this gate, enable handler and click handler, so they are
            // always enabled together and do the same thing.
            ICogGate gate = CreateGate("Pattern", "Pattern.TrainVisionData");
            CogChangedEventHandler OnEnable = new CogChangedEventHandler((sender, e) =>
            {
                // Training needs a free tool, a subject, a pattern and train vision data. The
                // first missing item turns the buttons off.
                bool enable = true;
                if (SubjectInUse)
                    enable = false;
                else if (Subject == null)
                    enable = false;
                else if (Subject.Pattern == null)
                    enable = false;
                else if (Subject.Pattern.TrainVisionData == null)
                    enable = false;
                btnTrain.Enabled = enable;
                btnTrain2.Enabled = enable; 
            });
            EventHandler OnClick = new EventHandler(btnTrain_Click);
            // This overload runs OnEnable at once, hooks it to the gate and to the in-use and
            // queuing chains, and adds the click handler.
            InitializeButton(btnTrain, gate, OnEnable, OnClick);
            InitializeButton(btnTrain2, gate, OnEnable, OnClick);
        }

        private void btnTrain_Click(object sender, EventArgs e)
        {
            // The cursor is released in finally, so it returns even when training throws and the
            // error is shown.
            CogWaitCursor cwc = new CogWaitCursor();
            try
            {
                Pattern.Train();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LocalizeString("RkAlignEditCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                cwc.Dispose();
            }
        }
        #endregion
        #region InitializeBtnLoadPattern()

        private void InitializeBtnLoadPattern()
        {
            // There is no gate: loading needs only a free tool and a subject, not an existing
            // pattern.
            CogChangedEventHandler OnEnable = new CogChangedEventHandler((sender, e) =>
                {
                    btnLoadPattern.Enabled = !SubjectInUse && Subject != null;
                });
            EventHandler OnClick = new EventHandler(btnLoadPattern_Click);
            // The gate-less overload also hooks OnEnable to mInitializeFromSubjectDelegate, so the
            // button updates when the subject is replaced.
            InitializeButton(btnLoadPattern, OnEnable, OnClick);
        }

        private void btnLoadPattern_Click(object sender, EventArgs e)
        {
            // These guards repeat the enable rule, so a click does nothing when the rule no longer
            // holds.
            if (SubjectInUse)
                return;
            if (Subject == null)
                return;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = LocalizeString("RkAlignEditLoadPatternCaption");
            // CheckFileExists makes the dialog refuse names that don't exist, so the loader only
            // sees existing paths.
            dlg.CheckFileExists = true;
            dlg.Filter = LocalizeString("RkAlignEditLoadPatternFilter");
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    using (new CogWaitCursor())
                    {
                        // Any object type can come back. Only a Cog3DPatMaxPattern is accepted;
                        // anything else gets the same error message as a failed load.
                        Object obj = CogSerializer.LoadObjectFromFile(dlg.FileName);
                        if (obj is Cog3DPatMaxPattern)
                        {
                            // Replaces the whole pattern object. Gates on "Pattern" then fire,
                            // which refreshes the state label, the origin editor and the button
                            // states.
                            Subject.Pattern = (Cog3DPatMaxPattern)obj;
                        }
                        else
                        {
                            string caption = LocalizeString("RkAlignEditLoadPatternErrorCaption");
                            MessageBox.Show(String.Format(LocalizeString("RkAlignEditLoadPatternErrorMsg1"), dlg.FileName), caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                catch (Exception)
                {
                    // Deserialization failures are not shown as raw exceptions. The same formatted
                    // message with the file name is shown for failures and for wrong types.
                    string caption = LocalizeString("RkAlignEditLoadPatternErrorCaption");
                    MessageBox.Show(String.Format(LocalizeString("RkAlignEditLoadPatternErrorMsg1"), dlg.FileName), caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion
        #region InitializeBtnSavePattern()

        private void InitializeBtnSavePattern()
        {
            // The gate watches only the Pattern reference, because saving needs just a pattern to
            // exist.
            ICogGate gate = CreateGate("Pattern");
            CogChangedEventHandler OnEnable = new CogChangedEventHandler((sender, e) =>
            {
                btnSavePattern.Enabled = !SubjectInUse && Pattern != null;
            });
            EventHandler OnClick = new EventHandler(btnSavePattern_Click);
            InitializeButton(btnSavePattern, gate, OnEnable, OnClick);
        }

        private void btnSavePattern_Click(object sender, EventArgs e)
        {
            if (SubjectInUse)
                return;
            if (Pattern == null)
                return;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = LocalizeString("RkAlignEditSavePatternCaption");
            // OverwritePrompt makes the dialog ask before an existing file is replaced.
            dlg.OverwritePrompt = true;
            dlg.Filter = LocalizeString("RkAlignEditSavePatternFilter");
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                using (new CogWaitCursor())
                {
                    try
                    {
                        // The pattern is written with BinaryFormatter, given as the formatter type
                        // to CogSerializer. The load path reads the file back through
                        // CogSerializer.LoadObjectFromFile.
                        CogSerializer.SaveObjectToFile(Pattern, dlg.FileName, typeof(System.Runtime.Serialization.Formatters.Binary.BinaryFormatter));
                    }
                    catch (Exception ex)
                    {
                        // Save errors show the exception text, unlike load errors, which show a
                        // fixed message.
                        MessageBox.Show(ex.Message, LocalizeString("RkAlignEditSavePatternErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        #endregion
        #region InitializeBtnCenterOrigin()

        private void InitializeBtnCenterOrigin()
        {
            // The button needs a train region, so the gate also watches Pattern.TrainRegion.
            ICogGate gate = CreateGate("Pattern", "Pattern.TrainRegion");
            CogChangedEventHandler OnEnable = new CogChangedEventHandler((sender, e) =>
            {
                bool enable = true;
                if (SubjectInUse)
                    enable = false;
                else if (Subject == null)
                    enable = false;
                else if (Subject.Pattern == null)
                    enable = false;
                else if (Subject.Pattern.TrainRegion == null)
                    enable = false;
                btnCenterOrigin.Enabled = enable;
            });
            EventHandler OnClick = new EventHandler(btnCenterOrigin_Click);
            InitializeButton(btnCenterOrigin, gate, OnEnable, OnClick);
        }

        /// <summary>
        /// Moves the pattern origin to the center of a box train region and keeps the origin's
        /// current rotation.
        /// </summary>
        private void btnCenterOrigin_Click(object sender, EventArgs e)
        {
            if (SubjectInUse)
                return;
            if (Pattern == null)
                return;
            // Only box regions are supported. Any other shape, or no shape, leaves the origin
            // unchanged without a message.
            Cog3DBox trainRegion = Pattern.TrainRegion as Cog3DBox;
            if (trainRegion == null)
                return;
            try
            {
                Cog3DTransformRotation rot = Pattern.Origin.Rotation;
                // The box center is first taken in the box's own selected space.
                Cog3DVect3 trans = trainRegion.Center;
                // When the train data is not a CogImage16Range, or is null, the center is used
                // without mapping.
                CogImage16Range img16 = TrainVisionData as CogImage16Range;
                if (img16 != null)
                {
                    // Maps the center with the transform that GetTransform3D returns for "." and
                    // the region's SelectedSpaceName3D, so the translation is given in that
                    // image's space.
                    trans = img16.GetTransform3D(".", trainRegion.SelectedSpaceName3D).MapPoint(trans);
                }
                // The new rigid transform combines the old rotation with the new translation.
                // Setting Pattern.Origin fires the "Pattern.Origin" gate, which updates the train
                // region editor.
                Cog3DTransformRigid newRigid = new Cog3DTransformRigid(rot, trans);
                Pattern.Origin = newRigid;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LocalizeString("RkAlignEditCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region InitializeBtnGrabTrainVisionData()

        private void InitializeBtnGrabTrainVisionData()
        {
            // Grabbing needs a pattern to receive the data and input vision data to copy from, so
            // the gate watches both.
            ICogGate gate = CreateGate("Pattern", "InputVisionData");
            CogChangedEventHandler OnEnable = new CogChangedEventHandler((sender, e) =>
            {
                bool enable = true;
                if (SubjectInUse)
                    enable = false;
                else if (Subject == null)
                    enable = false;
                else if (Subject.Pattern == null)
                    enable = false;
                else if (Subject.InputVisionData == null)
                    enable = false;
                btnGrabTrainVisionData.Enabled = enable;
            });
            EventHandler OnClick = new EventHandler(btnGrabTrainVisionData_Click);
            InitializeButton(btnGrabTrainVisionData, gate, OnEnable, OnClick);
        }

        private void btnGrabTrainVisionData_Click(object sender, EventArgs e)
        {
            try
            {
                // Assigns the tool's current InputVisionData to the pattern. Failures are shown in
                // a message box.
                Pattern.TrainVisionData = InputVisionData;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LocalizeString("RkAlignEditCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region InitializeCtlTrainRegion()
        private void InitializeCtlTrainRegion()
        {
            // The train region editor is registered with the base class before its gates are made.
            RegisterComponent(ctlTrainRegion, false, true);
            ctlTrainRegion.Caption = LocalizeString("RkAlignEditTrainVisionDataCaption");
            ICogGate gateTrainShape = CreateGate("Pattern.TrainRegion");
            // Three gates feed the editor: its shape, the vision data it draws on, and the pattern
            // origin. Each write is done while the train region flag is held.
            gateTrainShape.Changed += new CogChangedEventHandler((e, i) =>
                {
                    AssertSafe();
                    using (mWritingToTrainRegionControlFlag.StartUsing())
                    {
                        // With no pattern the editor gets null, which clears its shape.
                        ctlTrainRegion.Subject = Pattern != null ? Pattern.TrainRegion : null;
                    }
                });
            ICogGate gateTrainVisionData = CreateGate("Pattern.TrainVisionData");
            gateTrainVisionData.Changed += new CogChangedEventHandler((e, i) =>
                {
                    AssertSafe();
                    using (mWritingToTrainRegionControlFlag.StartUsing())
                    {
                        // Hands over the train vision data so that the region is drawn over the
                        // data it will train on.
                        ctlTrainRegion.VisionData = Pattern != null ? Pattern.TrainVisionData : null;
                    }
                });
            ICogGate gateOrigin = CreateGate("Pattern.Origin");
            gateOrigin.Changed += new CogChangedEventHandler((e, i) =>
                {
                    AssertSafe();
                    using (mWritingToTrainRegionControlFlag.StartUsing())
                    {
                        AssertSafe();
                        // The origin is passed so that the editor can show the region together
                        // with the pattern origin.
                        ctlTrainRegion.Origin = Pattern != null ? Pattern.Origin : null;
                    }
                });
            // Listens for edits made in the editor so they can be written back to the pattern.
            ctlTrainRegion.SubjectChanged += new EventHandler(ctlTrainRegion_SubjectChanged);
        }

        /// <summary>
        /// Copies a shape edited by the user into Pattern.TrainRegion. It ignores the change while
        /// the tool is in use and while this class is itself writing to the editor, which breaks
        /// the loop subject → editor → subject.
        /// </summary>
        private void ctlTrainRegion_SubjectChanged(object sender, EventArgs e)
        {
            if (SubjectInUse)
                return;
            if (mWritingToTrainRegionControlFlag.InUse==true)
                return;
            ICog3DShape tmpShape = ctlTrainRegion.Subject;
            // With no pattern, the edited shape is dropped.
            if (Pattern != null)
                Pattern.TrainRegion = tmpShape;
        }
        #endregion
        #region InitializeCtlOrigin
        private void InitializeCtlOrigin()
        {
            // The origin editor is registered before its gate is created.
            RegisterComponent(ctlOrigin, true, true);
            ctlOrigin.Caption = LocalizeString("RkAlignEditOriginCaption");
            // The origin editor gets the whole pattern again each time the Pattern reference
            // changes. Origin edits inside that pattern are left to that editor.
            ICogGate gate = CreateGate("Pattern");
            gate.Changed += new CogChangedEventHandler((e, i) =>
            {
                AssertSafe();
                using (mWritingToOriginControlFlag.StartUsing())
                {
                    this.ctlOrigin.Subject = Pattern;
                }
            });
        }
        #endregion
        #region InitializeCboZoneAngleDecomposition()
        private void InitializeCboZoneAngleDecomposition()
        {
            // Maps each decomposition constant to its localized display text. The map is kept in
            // the combo box's Tag.
            Hashtable items = new Hashtable();
            items[Cog3DPatMaxZoneAngleDecompositionConstants.EulerPELVILIA] = LocalizeString("RkAlignEditEulerPELVILIA");
            items[Cog3DPatMaxZoneAngleDecompositionConstants.EulerZYZMovingAxes] = LocalizeString("RkAlignEditEulerZYZMovingAxes");
            cboZoneAngleDecomposition.Tag = items;
        }
        #endregion
        #region InitializeLblZoneAngleFirstSecondThird()

        private void InitializeLblZoneAngleFirstSecondThird()
        {
            // Labels and tooltips depend on the chosen decomposition, so they are rebuilt when it
            // changes.
            ICogGate gate = CreateGate("RunParams.ZoneAngleDecomposition");
            gate.Changed += new CogChangedEventHandler(lblZoneAngleFirstSecondThird_Changed);
        }

        /// <summary>
        /// Relabels the three zone angle rows and jams fresh tooltips for the chosen decomposition.
        /// Any value other than the two handled cases leaves the current labels and tooltips as
        /// they are.
        /// </summary>
        private void lblZoneAngleFirstSecondThird_Changed(object sender, CogChangedEventArgs e)
        {
            if (SubjectInUse)
                return;
            if (Subject == null)
                return;
            if (Subject.RunParams == null)
                return;
            switch (Subject.RunParams.ZoneAngleDecomposition)
            {
                case Cog3DPatMaxZoneAngleDecompositionConstants.EulerPELVILIA:
                    // For this decomposition the rows read X, Y, Z, the same texts LocalizeStrings
                    // sets at start-up.
                    lblZoneAngleFirst.Text = LocalizeString("RkAlignEditEulerX");
                    lblZoneAngleSecond.Text = LocalizeString("RkAlignEditEulerY");
                    lblZoneAngleThird.Text = LocalizeString("RkAlignEditEulerZ");
                    ToolTipJam(lblZoneAngleFirst, "RkAlignEditFirstPELVILIATipText");
                    ToolTipJam(numZoneAngleFirstLow, "RkAlignEditFirstPELVILIALowTipText");
                    ToolTipJam(numZoneAngleFirstHigh, "RkAlignEditFirstPELVILIAHighTipText");
                    ToolTipJam(numZoneAngleFirstOverlap, "RkAlignEditFirstPELVILIAOverlapTipText");
                    ToolTipJam(lblZoneAngleSecond, "RkAlignEditSecondPELVILIATipText");
                    ToolTipJam(numZoneAngleSecondLow, "RkAlignEditSecondPELVILIALowTipText");
                    ToolTipJam(numZoneAngleSecondHigh, "RkAlignEditSecondPELVILIAHighTipText");
                    ToolTipJam(numZoneAngleSecondOverlap, "RkAlignEditSecondPELVILIAOverlapTipText");
                    ToolTipJam(lblZoneAngleThird, "RkAlignEditThirdPELVILIATipText");
                    ToolTipJam(numZoneAngleThirdLow, "RkAlignEditThirdPELVILIALowTipText");
                    ToolTipJam(numZoneAngleThirdHigh, "RkAlignEditThirdPELVILIAHighTipText");
                    ToolTipJam(numZoneAngleThirdOverlap, "RkAlignEditThirdPELVILIAOverlapTipText");
                    break;
                case Cog3DPatMaxZoneAngleDecompositionConstants.EulerZYZMovingAxes:
                    // For moving-axes ZYZ the rows read Z, Y and a moved Z.
                    lblZoneAngleFirst.Text = LocalizeString("RkAlignEditEulerZ");
                    lblZoneAngleSecond.Text = LocalizeString("RkAlignEditEulerY");
                    lblZoneAngleThird.Text = LocalizeString("RkAlignEditEulerZMoved");
                    // ToolTipJam is used rather than ToolTipSet so that the new text also reaches
                    // a tooltip that is already showing on the control.
                    ToolTipJam(lblZoneAngleFirst, "RkAlignEditFirstZYZMovingAxesTipText");
                    ToolTipJam(numZoneAngleFirstLow, "RkAlignEditFirstZYZMovingAxesLowTipText");
                    ToolTipJam(numZoneAngleFirstHigh, "RkAlignEditFirstZYZMovingAxesHighTipText");
                    ToolTipJam(numZoneAngleFirstOverlap, "RkAlignEditFirstZYZMovingAxesOverlapTipText");
                    ToolTipJam(lblZoneAngleSecond, "RkAlignEditSecondZYZMovingAxesTipText");
                    ToolTipJam(numZoneAngleSecondLow, "RkAlignEditSecondZYZMovingAxesLowTipText");
                    ToolTipJam(numZoneAngleSecondHigh, "RkAlignEditSecondZYZMovingAxesHighTipText");
                    ToolTipJam(numZoneAngleSecondOverlap, "RkAlignEditSecondZYZMovingAxesOverlapTipText");
                    ToolTipJam(lblZoneAngleThird, "RkAlignEditThirdZYZMovingAxesTipText");
                    ToolTipJam(numZoneAngleThirdLow, "RkAlignEditThirdZYZMovingAxesLowTipText");
                    ToolTipJam(numZoneAngleThirdHigh, "RkAlignEditThirdZYZMovingAxesHighTipText");
                    ToolTipJam(numZoneAngleThirdOverlap, "RkAlignEditThirdZYZMovingAxesOverlapTipText");
                    break;
            }
        }
        #endregion
        #region InitializeNumTimeout()

        private void InitializeNumTimeout()
        {
            // Same rule as the train timeout: numTimeout is forced off only when
            // RunParams.TimeoutEnabled is false. With no run params it is not forced.
            ICogGate gate = CreateGate("RunParams.TimeoutEnabled");
            gate.Changed += new CogChangedEventHandler((e, i) =>
                {
                    AssertSafe();
                    bool force = RunParams == null ? false : RunParams.TimeoutEnabled == false;
                    mPropertyProvider.SetForceDisabled(numTimeout, force);
                });
        }
        #endregion
        #region InitializeCboLocationConstraintMode()
        private void InitializeCboLocationConstraintMode()
        {
            // Maps each location constraint mode to its localized text. The map is kept in the
            // combo box's Tag, like the decomposition list.
            Hashtable items = new Hashtable();
            items[Cog3DPatMaxLocationConstraintModeConstants.Origin] = LocalizeString("RkAlignEditOrigin");
            items[Cog3DPatMaxLocationConstraintModeConstants.BoundingBoxCorners] = LocalizeString("RkAlignEditBoundingBoxCorners");
            items[Cog3DPatMaxLocationConstraintModeConstants.None] = LocalizeString("RkAlignEditNone");
            cboLocationConstraintMode.Tag = items;
        }
        #endregion
        #region InitializeZone angle controls()
        private void InitializeZoneAngleControls()
        {
            // All the low, high, and overlap values on pnlZoneAngleParams can be in radians or degrees.  When the values are
            // in degrees, a custom converter must be used, and it must be the same instance for each of those values.
            // Null is used as the converter if the values are in radians.
            // When the user toggles the value between radians and degrees, the deg/rad button unhooks the converter or
            // rehooks the converter and changes the button text so the user understands what is happening.
            numZoneAngleFirstLow.ValueConverter = mRadToDegConverter;
            // In degree mode the step is 1, so each click moves the value by one degree.
            numZoneAngleFirstLow.Increment = 1;
            numZoneAngleFirstHigh.ValueConverter = mRadToDegConverter;
            numZoneAngleFirstHigh.Increment = 1;
            numZoneAngleFirstOverlap.ValueConverter = mRadToDegConverter;
            numZoneAngleFirstOverlap.Increment = 1;

            numZoneAngleSecondLow.ValueConverter = mRadToDegConverter;
            numZoneAngleSecondLow.Increment = 1;
            numZoneAngleSecondHigh.ValueConverter = mRadToDegConverter;
            numZoneAngleSecondHigh.Increment = 1;
            numZoneAngleSecondOverlap.ValueConverter = mRadToDegConverter;
            numZoneAngleSecondOverlap.Increment = 1;

            numZoneAngleThirdLow.ValueConverter = mRadToDegConverter;
            numZoneAngleThirdLow.Increment = 1;
            numZoneAngleThirdHigh.ValueConverter = mRadToDegConverter;
            numZoneAngleThirdHigh.Increment = 1;
            numZoneAngleThirdOverlap.ValueConverter = mRadToDegConverter;
            numZoneAngleThirdOverlap.Increment = 1;
        }
        #endregion
        #region InitializeBtnZoneAngleDegRad()

        private void InitializeBtnZoneAngleDegRad()
        {
            // Switching units needs only a free tool and a subject.
            CogChangedEventHandler OnEnable = new CogChangedEventHandler((sender, e) =>
                {
                    btnZoneAngleDegRad.Enabled = !SubjectInUse && Subject != null;
                });
            EventHandler OnClick = new EventHandler(btnZoneAngleDegRad_Click);
            InitializeButton(btnZoneAngleDegRad, OnEnable, OnClick);
        }

        /// <summary>
        /// Toggles all nine zone angle numerics between degrees and radians. The current mode is
        /// read from numZoneAngleFirstLow, and the same converter and step are set on every numeric
        /// so they never disagree.
        /// </summary>
        private void btnZoneAngleDegRad_Click(object sender, EventArgs e)
        {
            // Despite its name, useDeg is true when the numerics are showing degrees now, so this
            // click switches them to radians.
            bool useDeg = (numZoneAngleFirstLow.ValueConverter != null);
            // Radian mode removes the converter. Degree mode restores the one shared instance.
            ICogDoubleConverter conv = useDeg ? null : mRadToDegConverter;
            // In radian mode the step is mDegToRadFactor ≈ 0.01745, one degree in radians. In
            // degree mode it is 1.
            double newIncr = useDeg ? mDegToRadFactor : 1.0;
            // The button then shows the unit being displayed: "RkRad" after switching to radians
            // and "RkDeg" after switching back.
            string newBtnText = useDeg ? CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RkRad") : CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RkDeg");
            numZoneAngleFirstLow.ValueConverter = conv;
            numZoneAngleFirstLow.Increment = newIncr;
            numZoneAngleFirstHigh.ValueConverter = conv;
            numZoneAngleFirstHigh.Increment = newIncr;
            numZoneAngleFirstOverlap.ValueConverter = conv;
            numZoneAngleFirstOverlap.Increment = newIncr;

            numZoneAngleSecondLow.ValueConverter = conv;
            numZoneAngleSecondLow.Increment = newIncr;
            numZoneAngleSecondHigh.ValueConverter = conv;
            numZoneAngleSecondHigh.Increment = newIncr;
            numZoneAngleSecondOverlap.ValueConverter = conv;
            numZoneAngleSecondOverlap.Increment = newIncr;

            numZoneAngleThirdLow.ValueConverter = conv;
            numZoneAngleThirdLow.Increment = newIncr;
            numZoneAngleThirdHigh.ValueConverter = conv;
            numZoneAngleThirdHigh.Increment = newIncr;
            numZoneAngleThirdOverlap.ValueConverter = conv;
            numZoneAngleThirdOverlap.Increment = newIncr;
            // The text is set last, after all nine numerics have changed mode.
            btnZoneAngleDegRad.Text = newBtnText;
        }
        #endregion
        #region InitializeCtlSearchRegion()
        private void InitializeCtlSearchRegion()
        {
            // The search region editor is registered before its gates are created.
            RegisterComponent(ctlSearchRegion, true, true);
            ctlSearchRegion.Caption = LocalizeString("RkAlignEditSearchVisionDataCaption");
            ICogGate gateSearchShape = CreateGate("SearchRegion");
            // Feeds the editor the tool's search region while the search region flag is held, so
            // the editor's change event is not copied back.
            gateSearchShape.Changed += new CogChangedEventHandler((e, i) =>
                {
                    AssertSafe();                    
                    using (mWritingToSearchRegionControlFlag.StartUsing())
                    {
                        // With no subject the editor gets null, which clears its shape.
                        ctlSearchRegion.Subject = Subject != null ? Subject.SearchRegion : null;
                    }
                });
            ICogGate gateInputVisionData = CreateGate("InputVisionData");
            gateInputVisionData.Changed += new CogChangedEventHandler((e, i) =>
                {
                    AssertSafe();
                    using (mWritingToSearchRegionControlFlag.StartUsing())
                    {
                        // Gives the editor the input vision data, so that the search region is
                        // drawn over the data it will be searched in.
                        ctlSearchRegion.VisionData = Subject != null ? Subject.InputVisionData : null;
                    }
                });
            ctlSearchRegion.SubjectChanged += new EventHandler(ctlSearchRegion_SubjectChanged);
        }

        /// <summary>
        /// Writes a search region edited by the user back to the tool. It ignores the change while
        /// the tool is in use and while this class is writing to the editor.
        /// </summary>
        private void ctlSearchRegion_SubjectChanged(object sender, EventArgs e)
        {
            if (SubjectInUse)
                return;
            if (mWritingToSearchRegionControlFlag.InUse==true)
                return;
            ICog3DShape tmpShape = ctlSearchRegion.Subject;
            if (Subject != null)
            {
                Subject.SearchRegion = tmpShape;
                // When the electric provider is active, the property provider runs its electric
                // delegate right after the search region changes, as it does for the controls
                // marked electric in the designer.
                if (mElectricProvider.Active)
                {
                    mPropertyProvider.ExecuteElectricDelegate();
                }
            }
        }
        #endregion
        #region InitializeResultsControl()
        /// <summary>
        /// Keeps the local and floating results editors showing the tool's current Results. It
        /// refreshes only when bit 4096 of StateFlags is set.
        /// </summary>
        private void InitializeResultsControl()
        {
            CogChangedEventHandler OnChanged = new CogChangedEventHandler((sender, e) =>
            {
                if ((e.StateFlags & 4096L) != 0)
                {
                    AssertSafe();
                    // Both editors get the same Results object, so the local view and the floating
                    // view match.
                    ctlResultsLocal.SetSubjectAndInitialize(Results);
                    SetFloatingResultsSubject(Results);
                }
            });
            RegisterComponent(ctlResultsLocal);
            // The initial call below runs during construction, before any subject is in use.
            AssertSubjectNotInUseBecauseInConstructor();
            // Manually synthesize an initial subject changed event
            OnChanged(this, new CogChangedEventArgs(-1));
            // Added to both chains: a new subject always passes the flag test through the -1 args,
            // while value changes pass only when bit 4096 is set.
            mInitializeFromSubjectDelegate += OnChanged;
            mSubjectValuesChangedDelegate += OnChanged;
            // A new result selection redraws the floating 3D window's pose, box and trained model
            // for that result.
            ctlResultsLocal.ResultSelector.SelectedIDChanged += OnCtlResultsLocalSelectedIDChanged;
        }

        private void OnCtlResultsLocalSelectedIDChanged(object sender, EventArgs e)
        {
            ResultsFloatingDisplayGeometryGraphicsRefresh();
            ResultsFloatingDisplayVisionDataGraphicRefresh();
        }
        #endregion
        #region InitializeResultsFloatingDisplay()

        private void InitializeResultsFloatingDisplay()
        {
            // No floating window exists at start-up.
            mResultsFloatingDisplayForm = null;
            // Refresh of the floating window hangs off the same two chains as the results editors,
            // filtered on bit 2.
            mInitializeFromSubjectDelegate += new CogChangedEventHandler(OnResultsFloatingDisplayChanged);
            mSubjectValuesChangedDelegate += new CogChangedEventHandler(OnResultsFloatingDisplayChanged);
        }

        private void OnResultsFloatingDisplayChanged(object sender, CogChangedEventArgs e)
        {
            // For example, a value change whose StateFlags is 6 has bit 2 set and redraws the
            // window. One with StateFlags 4096 alone does not.
            if ((e.StateFlags & 2L) != 0)
            {
                ResultsFloatingDisplayRefresh();
            }
        }
        #endregion
        #region InitializeBtnResultsFloatingDisplay()

        private void InitializeBtnResultsFloatingDisplay()
        {
            CogChangedEventHandler OnEnable = new CogChangedEventHandler((sender, e) =>
                {
                    // The floating window button needs only a free tool and a subject.
                    bool enable = true;
                    if (SubjectInUse)
                        enable = false;
                    else if (Subject == null)
                        enable = false;
                    btnResultsFloatingDisplay.Enabled = enable;
                });
            // Run once now, then whenever the in-use state, the queuing state or the subject
            // changes.
            OnEnable(this, new CogChangedEventArgs(-1));
            mSubjectInUseChangedDelegate += OnEnable;
            mEnableDelegateQueuingChangedDelegate += OnEnable;
            mInitializeFromSubjectDelegate += OnEnable;
            btnResultsFloatingDisplay.Click += new EventHandler(OnBtnResultsFloatingDisplayClick);
        }

        /// <summary>
        /// Opens at most one floating 3D results window. While one is open the field is non-null
        /// and further clicks return at once.
        /// </summary>
        private void OnBtnResultsFloatingDisplayClick(object sender, EventArgs e)
        {
            if (SubjectInUse)
                return;
            if (Subject == null)
                return;
            // Check that we don't already have a floating results window open
            if (mResultsFloatingDisplayForm != null)
                return;
            try
            {
                using (new CogWaitCursor())
                {
                    // The field is set before the steps below, because OnResultDisplayModeChanged
                    // and ResultsFloatingDisplayRefresh return early while it is null.
                    mResultsFloatingDisplayForm = new Cognex.VisionPro.Implementation.Internal.Cog3DDisplayV2Form();
                    mResultsFloatingDisplayForm.Text = LocalizeString("RkAlignEditResultsCaption");
                    // This handler clears the field when the form closes, so the button can open a
                    // new window later.
                    mResultsFloatingDisplayForm.FormClosed+=OnResultsFloatingDisplayFormClosed;
                    // Applies the surface or vertex choice to the new window before it is first
                    // drawn.
                    OnResultDisplayModeChanged(this,new EventArgs());
                    // Fills the new window with the last input image and result graphics before it
                    // is shown.
                    ResultsFloatingDisplayRefresh();
                    // Note: We don't need to dispose the form because it will dispose itself
                    //       when the user closes it.
                    mResultsFloatingDisplayForm.Show();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LocalizeString("RkAlignEditCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Unhooks the handler and clears the field, so the next click makes a new form. Dispose
        /// only disposes a form that is still open.
        /// </summary>
        private void OnResultsFloatingDisplayFormClosed(object sender, FormClosedEventArgs e)
        {
            if (mResultsFloatingDisplayForm != null)
            {
                mResultsFloatingDisplayForm.FormClosed -= OnResultsFloatingDisplayFormClosed;
            }
            mResultsFloatingDisplayForm = null;
        }
        #endregion
        #region InitializeChkResultControls()
        private void InitializeChkResultControls()
        {
            // Default checkbox states: pose and trained model on, bounding box off.
            chkResultShowPose.Checked = true;
            chkResultShowBoundingBox.Checked = false;
            chkResultShowTrainedModel.Checked = true;
            // The three checkboxes share one enable rule: a free tool and a subject.
            CogChangedEventHandler OnEnable = new CogChangedEventHandler((sender, e) =>
            {
                AssertSafe();
                bool enable = true;
                if (SubjectInUse)
                    enable = false;
                else if (Subject == null)
                    enable = false;
                chkResultShowPose.Enabled = enable;
                chkResultShowBoundingBox.Enabled = enable;
                chkResultShowTrainedModel.Enabled = enable;
            });
            OnEnable(this, new CogChangedEventArgs(-1));
            mSubjectInUseChangedDelegate += OnEnable;
            mEnableDelegateQueuingChangedDelegate += OnEnable;
            mInitializeFromSubjectDelegate += OnEnable;
            // Pose and bounding box both redraw only the geometry. The trained model checkbox
            // redraws only the extra vision data graphics.
            chkResultShowPose.CheckedChanged += OnChkResultGeometryCheckChanged;
            chkResultShowBoundingBox.CheckedChanged += OnChkResultGeometryCheckChanged;
            chkResultShowTrainedModel.CheckedChanged += OnChkResultVisionDataCheckChanged;
        }

        /// <summary>
        /// Redraws the floating window's geometry when the pose or bounding box checkbox changes,
        /// unless the tool is in use or there is no subject.
        /// </summary>
        private void OnChkResultGeometryCheckChanged(object sender, EventArgs e)
        {
            if (SubjectInUse)
                return;
            if (Subject == null)
                return;
            ResultsFloatingDisplayGeometryGraphicsRefresh();
        }

        /// <summary>
        /// Redraws the floating window's trained model graphic when its checkbox changes, with the
        /// same guards as the geometry handler.
        /// </summary>
        private void OnChkResultVisionDataCheckChanged(object sender, EventArgs e)
        {
            if (SubjectInUse)
                return;
            if (Subject == null)
                return;
            ResultsFloatingDisplayVisionDataGraphicRefresh();
        }
        #endregion
        #region InitializeOpacityResultControls()
        private void InitializeOpacityResultControls()
        {
            // Starts at 0.4. The designer limits the value to 0 to 1 in steps of 0.1.
            numResultOpacity.Value = 0.4;
            CogChangedEventHandler OnEnable = new CogChangedEventHandler((sender, e) =>
            {
                AssertSafe();
                bool enable = true;
                if (SubjectInUse)
                    enable = false;
                else if (Subject == null)
                    enable = false;
                numResultOpacity.Enabled = enable;
            });
            OnEnable(this, new CogChangedEventArgs(-1));
            mSubjectInUseChangedDelegate += OnEnable;
            mEnableDelegateQueuingChangedDelegate += OnEnable;
            mInitializeFromSubjectDelegate += OnEnable;
            // Any opacity change rebuilds the whole floating window, because the opacity is
            // applied only when the input image graphic is created.
            numResultOpacity.ValueChanged += OnNumResultOpacityValueChanged;
        }

        private void OnNumResultOpacityValueChanged(object sender, EventArgs e)
        {
            // There is no Subject check here. ResultsFloatingDisplayRefresh clears the window and
            // stops when Subject is null.
            if (SubjectInUse)
                return;
            ResultsFloatingDisplayRefresh();
        }
        #endregion
        #region InitializeRadResultDisplayControls()
        private void InitializeRadResultDisplayControls()
        {

            // Surface mode is the default. It matches the designer's checked radio button.
            radResultDisplayVertices.Checked = false;
            radResultDisplaySurface.Checked = true;

            // IsVC5 is checked once, at construction, to decide whether the two display mode
            // radios are shown at all.
            bool show = !IsVC5();
            radResultDisplayVertices.Visible = show;
            radResultDisplaySurface.Visible = show;

            CogChangedEventHandler OnEnable = new CogChangedEventHandler((sender, e) =>
            {
                AssertSafe();
                bool enable = true;
                if (SubjectInUse)
                    enable = false;
                else if (Subject == null)
                    enable = false;
                radResultDisplaySurface.Enabled = enable;
                radResultDisplayVertices.Enabled = enable;
            });
            // Enabling follows the same free-tool-and-subject rule as the other result controls.
            OnEnable(this, new CogChangedEventArgs(-1));
            mSubjectInUseChangedDelegate += OnEnable;
            mEnableDelegateQueuingChangedDelegate += OnEnable;
            mInitializeFromSubjectDelegate += OnEnable;
            // Both radios call the same handler. A radio group change raises CheckedChanged on
            // both buttons, so the mode is applied twice with the same result.
            radResultDisplaySurface.CheckedChanged += OnResultDisplayModeChanged;
            radResultDisplayVertices.CheckedChanged += OnResultDisplayModeChanged;
        }

        /// <summary>
        /// Applies the chosen display mode to the floating window, if one is open.
        /// </summary>
        private void OnResultDisplayModeChanged(object sender, EventArgs e)
        {
            if (SubjectInUse)
                return;
            if (Subject == null)
                return;
            if (mResultsFloatingDisplayForm == null)
                return;
            bool setSurface = this.radResultDisplaySurface.Checked;
            bool setVertices = this.radResultDisplayVertices.Checked;
            try
            {
                Cog3DDisplayV2WF display = mResultsFloatingDisplayForm.Display;
                // Surface wins when both radios are checked. When neither is checked the current
                // mode is kept.
                if (setSurface)
                {
                    display.DisplayMode = DisplayModes.Surface;
                }
                else if (setVertices)
                {
                    display.DisplayMode = DisplayModes.Verts;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LocalizeString("RkAlignEditCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region ResultsFloatingDisplayGeometryGraphicsRefresh()
        /// <summary>
        /// Rebuilds the pose axes and bounding box in the floating window for the selected result.
        /// The vision data graphic at index 0 is their parent.
        /// </summary>
        private void ResultsFloatingDisplayGeometryGraphicsRefresh()
        {
            if (mResultsFloatingDisplayForm == null)
                return;
            try
            {
                Cog3DDisplayV2WF display = mResultsFloatingDisplayForm.Display;
                // We need to always remove geometry, in case the thing being displayed
                // is no longer checked or no longer valid.  But, we don't always put
                // new geometry in the display.
                int geoCount = display.GeometryGraphicsCount;
                for (int i = 0; i < geoCount; i++)
                {
                    display.RemoveGeometryGraphicByIndex(0);
                }
                // If there's no 3d vision graphic yet, we can't add geometry  to the display.
                Cog3DVisionDataGraphicBase image = null;
                if (display.VisionDataGraphicsCount > 0)
                {
                    // The first one is the main result displayed with its own
                    // set of checkboxes/options.  We don't want to show any
                    // geometry on other floating images
                    image = display.GetVisionDataGraphic(0);
                }
                // No image yet means the geometry list stays empty.
                if (image == null)
                    return;
                bool showPose = this.chkResultShowPose.Checked;
                bool showBoundingBox = this.chkResultShowBoundingBox.Checked;
                // With both boxes unchecked the method stops after the removal, so turning both
                // off clears the geometry.
                if (!showPose && !showBoundingBox)
                    return;
                if (Subject == null)
                    return;
                Cog3DPatMaxResult result = null;
                // The selection is used only if it is a valid index. For example, SelectedID -1 or
                // SelectedID 5 with 3 results gives no result and no new geometry.
                int resultSel = ctlResultsLocal.ResultSelector.SelectedID;
                int resultCount = 0;
                if (Subject.Results != null)
                    resultCount = Subject.Results.Count;
                if (resultSel >= 0 && resultSel < resultCount)
                    result = Subject.Results[resultSel];
                if (result == null)
                    return;
                if (showPose)
                {
                    // The pose maps pattern coordinates into the display's space. Each axis tip is
                    // mapped the same way.
                    Cog3DTransformRigid pose = result.GetPose();
                    // Show the results' pose as a little x,y,z axis flag
                    Cog3DVect3 zero = new Cog3DVect3(0, 0, 0);
                    // Each axis is 50 units long in pattern coordinates. With an identity pose the
                    // X axis runs from (0,0,0) to (50,0,0).
                    Cog3DVect3 xTip = new Cog3DVect3(50, 0, 0);
                    Cog3DVect3 yTip = new Cog3DVect3(0, 50, 0);
                    Cog3DVect3 zTip = new Cog3DVect3(0, 0, 50);
                    Cog3DVect3 zeroPose = pose.MapPoint(zero);
                    Cog3DVect3 xTipPose = pose.MapPoint(xTip);
                    Cog3DVect3 yTipPose = pose.MapPoint(yTip);
                    Cog3DVect3 zTipPose = pose.MapPoint(zTip);
                    // Each axis is a solid segment from the mapped origin to its mapped tip: red
                    // for X, green for Y, blue for Z.
                    Cog3DLineSeg xAxis = new Cog3DLineSeg(zeroPose, xTipPose, Cog3DShapeStateConstants.Solid);
                    Cog3DLineSeg yAxis = new Cog3DLineSeg(zeroPose, yTipPose, Cog3DShapeStateConstants.Solid);
                    Cog3DLineSeg zAxis = new Cog3DLineSeg(zeroPose, zTipPose, Cog3DShapeStateConstants.Solid);
                    Cog3DLineSegGraphic zeroCrossXAxisGraphic = new Cog3DLineSegGraphic(xAxis);
                    zeroCrossXAxisGraphic.Color = CogColorConstants.Red; // red
                    Cog3DLineSegGraphic zeroCrossYAxisGraphic = new Cog3DLineSegGraphic(yAxis);
                    zeroCrossYAxisGraphic.Color = CogColorConstants.Green; // green
                    Cog3DLineSegGraphic zeroCrossZAxisGraphic = new Cog3DLineSegGraphic(zAxis);
                    zeroCrossZAxisGraphic.Color = CogColorConstants.Blue; // blue
                    // The axes are added with the input image graphic as parent, so they are drawn
                    // with that image.
                    display.Add(zeroCrossXAxisGraphic, image, "__default");
                    display.Add(zeroCrossYAxisGraphic, image, "__default");
                    display.Add(zeroCrossZAxisGraphic, image, "__default");
                }
                if (showBoundingBox)
                {
                    // The result's own bounding box is drawn dark green, with far-side faces
                    // transparent and opacity 0.3, matching the cyan trained box in the pattern
                    // preview.
                    Cog3DBox bounds = result.GetBoundingBox();
                    Cog3DBoxGraphic bbGraphic = new Cog3DBoxGraphic(bounds);
                    bbGraphic.Color = CogColorConstants.DarkGreen;
                    bbGraphic.DisplayState = Cog3DGraphicDisplayStateConstants.FarPlaneFacesTransparent;
                    bbGraphic.Opacity = 0.3;
                    display.Add(bbGraphic, image, "__default");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LocalizeString("RkAlignEditCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region ResultsFloatingDisplayVisionDataGraphicRefresh()
        /// <summary>
        /// Replaces the trained model graphics that come after the input image in the floating
        /// window. The input image at index 0 is kept.
        /// </summary>
        private void ResultsFloatingDisplayVisionDataGraphicRefresh()
        {
            if (mResultsFloatingDisplayForm == null)
                return;
            try
            {
                Cog3DDisplayV2WF display = mResultsFloatingDisplayForm.Display;
                int graphicCount = display.VisionDataGraphicsCount;
                // With no vision data graphic at all there is no input image yet, so the method
                // leaves the display alone.
                if (graphicCount < 1)
                {
                    // don't see a vision data graphic; graphic not created yet
                    return;
                }
                // don't touch the first floating vision data graphic, it will be the main result image
                for (int i = 1; i < graphicCount; i++)
                {
                    display.RemoveVisionDataGraphicByIndex(1);
                }
                if (chkResultShowTrainedModel.Checked == false)
                    return;
                if (Subject == null)
                    return;
                Cog3DPatMaxResult result = null;
                int resultSel = ctlResultsLocal.ResultSelector.SelectedID;
                int resultCount = 0;
                if (Subject.Results != null)
                    resultCount = Subject.Results.Count;
                // Same selection bounds check as in the geometry refresh: an out-of-range
                // SelectedID shows no model.
                if (resultSel >= 0 && resultSel < resultCount)
                    result = Subject.Results[resultSel];
                if (result == null)
                    return;
                // The result may carry no vision data, for example when the trained data was not
                // saved in the results. Then nothing is added.
                IPellaRioData visionData = result.GetVisionData();
                if (visionData == null)
                    return;
                // The model is added as a second top-level vision data graphic in green, so it
                // sits after the input image at index 0.
                Cog3DVisionDataGraphicBase graphic = Cog3DGraphicFactory.Create(visionData, false);
                graphic.Color = CogColorConstants.Green;
                display.Add(graphic, "__default");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LocalizeString("RkAlignEditCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region ResultsFloatingDisplayRefresh()
        /// <summary>
        /// Rebuilds the floating window from scratch: it clears the window, adds the last run's
        /// input image, then the geometry and trained model, then fits the view.
        /// </summary>
        private void ResultsFloatingDisplayRefresh()
        {
            if (mResultsFloatingDisplayForm == null)
                return;
            try
            {
                Cog3DDisplayV2WF display = mResultsFloatingDisplayForm.Display;
                // The display is cleared before any check, so a missing subject or image leaves
                // the window empty.
                display.Clear();
                if (Subject == null)
                    return;
                // Get the most recent input image from the last run record
                // since that doesn't disturb the VisionDataCache
                ICogRecord lastRunRecord = Subject.CreateLastRunRecord();
                IPellaRioData image = null;
                // Only a sub-record named "InputImage" whose content is IPellaRioData is used.
                // Anything else leaves the window empty.
                if (lastRunRecord != null
                    && lastRunRecord.SubRecords.ContainsKey("InputImage"))
                {
                    image = lastRunRecord.SubRecords["InputImage"].Content as IPellaRioData;
                }
                if (image == null)
                    return;
                // The input image is added first so that it is vision data graphic index 0. The
                // geometry and model refreshes that follow depend on that.
                Cog3DVisionDataGraphicBase graphic = Cog3DGraphicFactory.Create(image, false);
                double opacity = numResultOpacity.Value;
                // Opacity comes from numResultOpacity, so the user can see the result graphics
                // through the input image.
                graphic.Opacity = opacity;
                display.Add(graphic, "__default");
                ResultsFloatingDisplayGeometryGraphicsRefresh();
                ResultsFloatingDisplayVisionDataGraphicRefresh();
                // FitView runs after all graphics are added, so the view frames the image together
                // with its overlays.
                display.FitView();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LocalizeString("RkAlignEditCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region LocalizeStrings()
        private void LocalizeStrings()
        {
            // Tab captions are set first. The designer's "~" texts stand until this runs.
            tpgSettings.Text = LocalizeString("RkAlignEditTrainParamsTab");
            tpgTrainRegion.Text = LocalizeString("RkAlignEditTrainRegionTab");
            tpgOrigin.Text = LocalizeString("RkAlignEditOriginTab");
            tpgRunParams.Text = LocalizeString("RkAlignEditRunParamsTab");
            tpgSearchRegion.Text = LocalizeString("RkAlignEditSearchRegionTab");
            tpgGraphics.Text = LocalizeString("RkAlignEditGraphicsTab");
            tpgResults.Text = LocalizeString("RkAlignEditResultsTab");

            // Train Params Tab
            lblPattern.Text = LocalizeString("RkAlignEditPattern");
            btnLoadPattern.Text = LocalizeString("RkAlignEditLoadPattern");
            btnSavePattern.Text = LocalizeString("RkAlignEditSavePattern");
            lblGranularity.Text = LocalizeString("RkAlignEditGranularity");
            chkTrainTimeoutEnabled.Text = LocalizeString("RkAlignEditTrainTimeout");
            lblTrainMilliseconds.Text = LocalizeString("RkAlignEditMilliseconds");
            chkGranularityAutoSelect.Text = LocalizeString("RkAlignEditAuto");
            btnTrain.Text = LocalizeString("RkAlignEditTrain");
            btnGrabTrainVisionData.Text = LocalizeString("RkAlignEditGrabTrainVisionData");

            // Train Region Tab
            btnTrain2.Text = LocalizeString("RkAlignEditTrain");
            btnCenterOrigin.Text = LocalizeString("RkAlignEditCenterOrigin");

            // Run Params Tab
            lblNumberToFind.Text = LocalizeString("RkAlignEditNumberToFind");
            lblAcceptThreshold.Text = LocalizeString("RkAlignEditAcceptThreshold");
            lblClutterMultiplier.Text = LocalizeString("RkAlignEditClutterMultiplier");
            lblZoneAngleDecomposition.Text = LocalizeString("RkAlignEditZoneAngleDecomposition");
            // These start-up labels match the first decomposition.
            // lblZoneAngleFirstSecondThird_Changed replaces them when the decomposition gate
            // fires.
            lblZoneAngleFirst.Text = LocalizeString("RkAlignEditEulerX");
            lblZoneAngleSecond.Text = LocalizeString("RkAlignEditEulerY");
            lblZoneAngleThird.Text = LocalizeString("RkAlignEditEulerZ");
            chkTimeoutEnabled.Text = LocalizeString("RkAlignEditTimeout");
            lblMilliseconds.Text = LocalizeString("RkAlignEditMilliseconds");
            lblLocationConstraintMode.Text = LocalizeString("RkAlignEditLocationConstraintMode");
            chkSaveTrainedVisionDataInResults.Text = LocalizeString("RkAlignEditSaveTrainedVisionDataInResults");
            // Zone angle info
            lblZoneAngle.Text = LocalizeString("RkAlignEditZoneAngle");
            lblZoneAngleLow.Text = LocalizeString("RkAlignEditLow");
            lblZoneAngleHigh.Text = LocalizeString("RkAlignEditHigh");
            lblZoneAngleOverlap.Text = LocalizeString("RkAlignEditOverlap");
            lblPELVILIAOverlap.Text = LocalizeString("RkAlignEditPELVILIAOverlap");
            // "RkDeg" matches the degree mode set by InitializeZoneAngleControls. The click
            // handler changes this text on every toggle.
            btnZoneAngleDegRad.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RkDeg");

            // Graphics Tab
            grpDiagnostics.Text = LocalizeString("RkDiagnostics");
            chkShowInputVisionDataByReference.Text = LocalizeString("RkAlignEditShowInputVisionDataByReference");
            btnResultsFloatingDisplay.Text = LocalizeString("RkAlignEditFloatingDisplay");
            chkResultShowPose.Text = LocalizeString("RkAlignEditResultShowPose");
            chkResultShowBoundingBox.Text = LocalizeString("RkAlignEditResultShowBoundingBox");
            chkResultShowTrainedModel.Text = LocalizeString("RkAlignEditResultShowTrainedModel");
            radResultDisplayVertices.Text = LocalizeString("RkAlignEditResultDisplayVertices");
            radResultDisplaySurface.Text = LocalizeString("RkAlignEditResultDisplaySurface");
            lblResultOpacity.Text = LocalizeString("RkAlignEditResultOpacity");

            // Each ToolTipSet call wraps the localized text at 100 before setting it.
            ToolTipSet(lblPattern, "RkAlignEditPatternTipText");
            ToolTipSet(chkGranularityAutoSelect, "RkAlignEditGranularityAutoSelectTipText");
            ToolTipSet(lblGranularity, "RkAlignEditGranularityTipText");
            ToolTipSet(numGranularity, "RkAlignEditGranularityTipText");
            ToolTipSet(chkTrainTimeoutEnabled, "RkAlignEditTrainTimeoutEnabledTipText");
            ToolTipSet(numTrainTimeout, "RkAlignEditTrainTimeoutTipText");
            ToolTipSet(btnTrain, "RkAlignEditTrainTipText");
            ToolTipSet(btnGrabTrainVisionData, "RkAlignEditGrabTrainVisionDataTipText");
            ToolTipSet(btnLoadPattern, "RkAlignEditLoadPatternTipText");
            ToolTipSet(btnSavePattern, "RkAlignEditSavePatternTipText");
            ToolTipSet(btnTrain2, "RkAlignEditTrainTipText");
            ToolTipSet(btnCenterOrigin, "RkAlignEditCenterOriginTipText");
            // The floating display buttons inside the region and origin editors are found by the
            // child name "btnFloatingDisplay" and get their own tooltips.
            ToolTipSet(ctlTrainRegion.Controls["btnFloatingDisplay"], "RkAlignEditLaunchFloating3DDisplayTrainRegionTipText");
            ToolTipSet(ctlOrigin.Controls["btnFloatingDisplay"], "RkAlignEditLaunchFloating3DDisplayOriginTipText");

            ToolTipSet(lblNumberToFind, "RkAlignEditNumberToFindTipText");
            ToolTipSet(numNumberToFind, "RkAlignEditNumberToFindTipText");
            ToolTipSet(lblAcceptThreshold, "RkAlignEditAcceptThresholdTipText");
            ToolTipSet(numAcceptThreshold, "RkAlignEditAcceptThresholdTipText");
            ToolTipSet(lblClutterMultiplier, "RkAlignEditClutterMultiplierTipText");
            ToolTipSet(numClutterMultiplier, "RkAlignEditClutterMultiplierTipText");
            ToolTipSet(chkTimeoutEnabled, "RkAlignEditTimeoutEnabledTipText");
            ToolTipSet(numTimeout, "RkAlignEditTimeoutTipText");
            ToolTipSet(lblLocationConstraintMode, "RkAlignEditLocationConstraintModeTipText");
            ToolTipSet(cboLocationConstraintMode, "RkAlignEditLocationConstraintModeTipText");
            ToolTipSet(chkSaveTrainedVisionDataInResults, "RkAlignEditSaveTrainedVisionDataInResultsTipText");
            ToolTipSet(lblZoneAngleDecomposition, "RkAlignEditZoneAngleDecompositionTipText");
            ToolTipSet(cboZoneAngleDecomposition, "RkAlignEditZoneAngleDecompositionTipText");
            ToolTipSet(btnZoneAngleDegRad, "RkAlignEditDegRadTipText");
            // The zone angle tooltips start with the PELVILIA texts, matching the start-up labels.
            ToolTipSet(lblZoneAngleFirst, "RkAlignEditFirstPELVILIATipText");
            ToolTipSet(numZoneAngleFirstLow, "RkAlignEditFirstPELVILIALowTipText");
            ToolTipSet(numZoneAngleFirstHigh, "RkAlignEditFirstPELVILIAHighTipText");
            ToolTipSet(numZoneAngleFirstOverlap, "RkAlignEditFirstPELVILIAOverlapTipText");
            ToolTipSet(lblZoneAngleSecond, "RkAlignEditSecondPELVILIATipText");
            ToolTipSet(numZoneAngleSecondLow, "RkAlignEditSecondPELVILIALowTipText");
            ToolTipSet(numZoneAngleSecondHigh, "RkAlignEditSecondPELVILIAHighTipText");
            ToolTipSet(numZoneAngleSecondOverlap, "RkAlignEditSecondPELVILIAOverlapTipText");
            ToolTipSet(lblZoneAngleThird, "RkAlignEditThirdPELVILIATipText");
            ToolTipSet(numZoneAngleThirdLow, "RkAlignEditThirdPELVILIALowTipText");
            ToolTipSet(numZoneAngleThirdHigh, "RkAlignEditThirdPELVILIAHighTipText");
            ToolTipSet(numZoneAngleThirdOverlap, "RkAlignEditThirdPELVILIAOverlapTipText");
            ToolTipSet(lblPELVILIAOverlap, "RkAlignEditPELVILIAOverlapTipText");
            ToolTipSet(numPELVILIAOverlap, "RkAlignEditPELVILIAOverlapTipText");

            ToolTipSet(ctlSearchRegion.Controls["btnFloatingDisplay"], "RkAlignEditLaunchFloating3DDisplaySearchRegionTipText");
            ToolTipSet(grpDiagnostics, "RkGraphicsDiagsTip");
            ToolTipSet(chkShowInputVisionDataByReference, "RkAlignEditDiagnosticsShowInputVisionDataByReferenceTipText");

            ToolTipSet(btnResultsFloatingDisplay, "RkAlignEditLaunchFloating3DDisplayResultsTipText");
            ToolTipSet(chkResultShowPose, "RkAlignEditResultShowPoseTipText");
            ToolTipSet(chkResultShowBoundingBox, "RkAlignEditResultShowBoundingBoxTipText");
            ToolTipSet(chkResultShowTrainedModel, "RkAlignEditResultShowTrainedModelTipText");
            ToolTipSet(radResultDisplayVertices, "RkAlignEditResultDisplayVerticesTipText");
            ToolTipSet(radResultDisplaySurface, "RkAlignEditResultDisplaySurfaceTipText");
            ToolTipSet(lblResultOpacity, "RkAlignEditResultOpacityTipText");
            ToolTipSet(numResultOpacity, "RkAlignEditResultOpacityTipText");
        }

        #endregion
        /// <summary>
        /// Gives null when there is no subject, so callers need one null check instead of two.
        /// </summary>
        private Cog3DPatMaxRunParams RunParams
        {
            get
            {
                if (Subject == null)
                    return null;
                return Subject.RunParams;
            }
        }
        /// <summary>
        /// Returns the subject's pattern, or null when there is no subject.
        /// </summary>
        private Cog3DPatMaxPattern Pattern
        {
            get
            {
                AssertSafe();
                if (Subject == null)
                    return null;
                return Subject.Pattern;
            }
        }
        private IPellaRioData InputVisionData
        {
            get
            {
                AssertSafe();
                if (Subject == null)
                    return null;
                return Subject.InputVisionData;
            }
        }
        /// <summary>
        /// Reads Pattern twice, and each read goes back through Subject. Null comes back when there
        /// is no subject or no pattern.
        /// </summary>
        private IPellaRioData TrainVisionData
        {
            get
            {
                if (Pattern == null)
                    return null;
                return Pattern.TrainVisionData;
            }
        }
        /// <summary>
        /// Passed to both results editors by the results OnChanged handler.
        /// </summary>
        private Cog3DPatMaxResults Results
        {
            get
            {
                AssertSafe();
                if (Subject == null)
                    return null;
                return Subject.Results;
            }
        }

        #region Utility functions or methods()
        /// <summary>
        /// This gate-less overload hooks OnEnable to all three chains, including
        /// mInitializeFromSubjectDelegate, so it runs again on a new subject.
        /// </summary>
        private void InitializeControl(CogChangedEventHandler OnEnable)
        {
            AssertSubjectNotInUseBecauseInConstructor();
            OnEnable(this, new CogChangedEventArgs(-1));
            mSubjectInUseChangedDelegate += OnEnable;
            mEnableDelegateQueuingChangedDelegate += OnEnable;
            mInitializeFromSubjectDelegate += OnEnable;
        }
        /// <summary>
        /// The gate overload hooks OnEnable to enabler.Changed instead of
        /// mInitializeFromSubjectDelegate.
        /// </summary>
        private void InitializeControl(ICogGate enabler, CogChangedEventHandler OnEnable)
        {
            AssertSubjectNotInUseBecauseInConstructor();
            // OnEnable runs once before it is hooked up, so the control starts in the right state.
            OnEnable(this, new CogChangedEventArgs(-1));
            enabler.Changed += OnEnable;
            mSubjectInUseChangedDelegate += OnEnable;
            mEnableDelegateQueuingChangedDelegate += OnEnable;
        }
        /// <summary>
        /// Pairs the gate-less enable wiring with the button's click handler.
        /// </summary>
        private void InitializeButton(Button button, CogChangedEventHandler OnEnable, EventHandler OnClick)
        {
            InitializeControl(OnEnable);
            button.Click += OnClick;
        }
        /// <summary>
        /// Pairs the gate-based enable wiring with the button's click handler.
        /// </summary>
        private void InitializeButton(Button button, ICogGate enabler, CogChangedEventHandler OnEnable, EventHandler OnClick)
        {
            InitializeControl(enabler, OnEnable);
            button.Click += OnClick;
        }
        private static string LocalizeString(string key)
        {
            // Every localized text in this editor comes from the Cog3DResourceKeys resources,
            // except the deg/rad button texts, which come from CogControlsResourceKeys.
            return CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys), key);
        }

        private static string WrapLocalizeString(string key)
        {
            return CogHandy.WrapText(LocalizeString(key), 100);
        }
        /// <summary>
        /// Returns true if any comm card's Name contains "24A". If enumerating the cards throws, it
        /// returns false.
        /// </summary>
        private static bool IsVC()
        {
            bool hasVC = false;
            try
            {
                CogCommCards cards = new CogCommCards();
                foreach (CogCommCard card in cards)
                {
                    if (card.Name.Contains("24A"))
                    {
                        hasVC = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
            return hasVC;
        }
        /// <summary>
        /// Queries WMI Win32_Processor and returns true as soon as one processor Name contains "
        /// i5-". A null name is skipped, and any WMI failure gives false.
        /// </summary>
        private static bool IsI5()
        {
            bool isI5 = false;
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_Processor"))
                using (ManagementObjectCollection info = searcher.Get())
                {
                    foreach (ManagementObject obj in info)
                    {
                        // Each ManagementObject is disposed as soon as it has been checked, and
                        // the searcher and collection are disposed by their using blocks.
                        using (obj)
                        {
                            string name = obj["Name"] as string;
                            if (name != null)
                            {
                                if (name.Contains(" i5-"))
                                {
                                    isI5 = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return isI5;
        }
        /// <summary>
        /// True only when both IsVC and IsI5 are true. Both already catch their own errors, and
        /// this catch also makes the result false on any failure.
        /// </summary>
        private static bool IsVC5()
        {
            bool vc5 = false;
            try
            {
                if (IsVC() && IsI5())
                {
                    vc5 = true;
                }
            }
            catch (Exception)
            { }
            return vc5;
        }
        private void ToolTipSet(System.Windows.Forms.Control target, string key)
        {
            // Wraps the localized tooltip text at 100 before setting it on the shared mToolTips.
            this.mToolTips.SetToolTip(target, CogHandy.WrapText(CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys), key), 100));
        }
        /// <summary>
        /// The Win32 message number for a mouse move.
        /// </summary>
        private const int WM_MOUSEMOVE = 0x0200;
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, IntPtr lParam);
        /// <summary>
        /// Sends WM_MOUSEMOVE with wParam 0 and lParam 0, which means no buttons pressed and
        /// position (0,0) in client coordinates. Reading Handle creates the window handle if it
        /// doesn't exist yet.
        /// </summary>
        private void SendMessageMouseMove(System.Windows.Forms.Control ctlTarget)
        {
            IntPtr Param = IntPtr.Zero;
            SendMessage(ctlTarget.Handle, WM_MOUSEMOVE, 0, Param);
        }
        /// <summary>
        /// Sets a tooltip in three steps: clear it, set the new wrapped text, then send a synthetic
        /// mouse move to the control.
        /// </summary>
        private void ToolTipJam(System.Windows.Forms.Control target, string key)
        {
            // set string to null
            this.mToolTips.SetToolTip(target, null);
            // get localized string
            string str = CogHandy.WrapText(CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys), key), 100);
            this.mToolTips.SetToolTip(target, str);
            SendMessageMouseMove(target);
        }
        /// <summary>
        /// Makes a gate over the given path on whatever Subject holds now and records it in mGates.
        /// InitializeFromSubject later points it at each new subject, and Dispose disposes it.
        /// </summary>
        private ICogGate CreateGate(params string[] path)
        {
            AssertSafe();
            ICogGate gate = new CogGate(this, Subject, path);
            mGates.Add(gate);
            return gate;
        }
        private void AssertSubjectNotInUseBecauseInConstructor()
        {
        }
        #endregion
        #region Dispose
        /// <summary>
        /// On disposing, releases in order: the gates, the optional selector binding, the pattern
        /// preview, an open floating form and the designer components. The base class is disposed
        /// last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The gates are disposed first, so no gate handler can run against controls that
                // are being torn down.
                foreach (ICogGate gate in mGates)
                    gate.Dispose();
                if (mLocalResultSelectorBinding != null)
                {
                    mLocalResultSelectorBinding.Dispose(true, false);
                    mLocalResultSelectorBinding = null;
                }
                if (mPatternDisplay != null)
                {
                    mPatternDisplay.Dispose();
                    mPatternDisplay = null;
                }
                // The floating form is disposed only if it is still open. A form closed by the
                // user has already cleared this field.
                if (mResultsFloatingDisplayForm != null)
                {
                    mResultsFloatingDisplayForm.Dispose();
                    mResultsFloatingDisplayForm = null;
                }
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows Forms Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabPage tpgTrainRegion;
        private System.Windows.Forms.TabPage tpgResults;
        /// <summary>
        /// Its ResultSelector chooses which result the floating 3D window draws. It is also bound
        /// to the floating results editor's selector while that editor is open.
        /// </summary>
        private Implementation.Internal.Cog3DPatMaxResultsEditV2 ctlResultsLocal;
        private System.Windows.Forms.TabPage tpgRunParams;
        private System.Windows.Forms.TabPage tpgSearchRegion;
        private System.Windows.Forms.Label lblNumberToFind;
        private CogNumericUpDown numNumberToFind;
        private System.Windows.Forms.Label lblMilliseconds;
        private System.Windows.Forms.CheckBox chkTimeoutEnabled;
        private CogNumericUpDown numTimeout;
        private CogNumericUpDown numClutterMultiplier;
        private System.Windows.Forms.Label lblClutterMultiplier;
        private CogNumericUpDown numAcceptThreshold;
        private System.Windows.Forms.Label lblAcceptThreshold;
        private System.Windows.Forms.Panel pnlZoneAngleParams;
        private System.Windows.Forms.Panel pnlZoneAngleNames;
        private System.Windows.Forms.Label lblZoneAngle;
        private System.Windows.Forms.Panel pnlZoneAngleLowHighOverlap;
        private System.Windows.Forms.Label lblZoneAngleHigh;
        private System.Windows.Forms.Label lblZoneAngleLow;
        private System.Windows.Forms.Label lblZoneAngleOverlap;
        private System.Windows.Forms.Label lblZoneAngleFirst;
        private CogNumericUpDown numZoneAngleFirstLow;
        private System.Windows.Forms.Label lblZoneAngleSecond;
        private System.Windows.Forms.ComboBox cboZoneAngleDecomposition;
        private System.Windows.Forms.Label lblZoneAngleDecomposition;
        private CogNumericUpDown numPELVILIAOverlap;
        private System.Windows.Forms.Label lblPELVILIAOverlap;
        private System.Windows.Forms.ComboBox cboLocationConstraintMode;
        private System.Windows.Forms.Label lblLocationConstraintMode;
        private System.Windows.Forms.Label lblZoneAngleThird;
        private CogNumericUpDown numZoneAngleThirdLow;
        private CogNumericUpDown numZoneAngleSecondLow;
        private CogNumericUpDown numZoneAngleFirstOverlap;
        private CogNumericUpDown numZoneAngleFirstHigh;
        private CogNumericUpDown numZoneAngleSecondHigh;
        private CogNumericUpDown numZoneAngleThirdOverlap;
        private CogNumericUpDown numZoneAngleThirdHigh;
        private CogNumericUpDown numZoneAngleSecondOverlap;
        private System.Windows.Forms.Button btnZoneAngleDegRad;
        private Implementation.Internal.Cog3DPatMaxRegionEditV2 ctlTrainRegion;
        private System.Windows.Forms.Button btnGrabTrainVisionData;
        private System.Windows.Forms.Button btnTrain;
        private System.Windows.Forms.Label lblTrainMilliseconds;
        private CogNumericUpDown numTrainTimeout;
        private System.Windows.Forms.CheckBox chkTrainTimeoutEnabled;
        private System.Windows.Forms.Label lblGranularity;
        private CogNumericUpDown numGranularity;
        private Implementation.Internal.Cog3DPatMaxRegionEditV2 ctlSearchRegion;
        private System.Windows.Forms.Button btnCenterOrigin;
        private System.Windows.Forms.Button btnTrain2;
        private System.Windows.Forms.CheckBox chkGranularityAutoSelect;
        private System.Windows.Forms.Button btnResultsFloatingDisplay;
        private System.Windows.Forms.Panel pnlPattern;
        private System.Windows.Forms.Button btnSavePattern;
        private System.Windows.Forms.Button btnLoadPattern;
        private System.Windows.Forms.Label lblPattern;
        private System.Windows.Forms.TabPage tpgOrigin;
        private Implementation.Internal.Cog3DPatMaxPatternOriginEditV2 ctlOrigin;
        private System.Windows.Forms.TabPage tpgGraphics;
        private System.Windows.Forms.GroupBox grpDiagnostics;
        private System.Windows.Forms.CheckBox chkShowInputVisionDataByReference;
        private System.Windows.Forms.RadioButton radResultDisplayVertices;
        private System.Windows.Forms.RadioButton radResultDisplaySurface;
        private System.Windows.Forms.CheckBox chkResultShowTrainedModel;
        private System.Windows.Forms.CheckBox chkResultShowBoundingBox;
        private System.Windows.Forms.CheckBox chkResultShowPose;
        private System.Windows.Forms.CheckBox chkSaveTrainedVisionDataInResults;
        private System.Windows.Forms.Label lblResultOpacity;
        /// <summary>
        /// Its value is read as the input image opacity on each floating window refresh.
        /// </summary>
        private CogNumericUpDown numResultOpacity;

        ///<summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cog3DPatMaxEditV2));
            this.tpgTrainRegion = new System.Windows.Forms.TabPage();
            this.btnCenterOrigin = new System.Windows.Forms.Button();
            this.btnTrain2 = new System.Windows.Forms.Button();
            this.ctlTrainRegion = new Cognex.VisionPro3D.Implementation.Internal.Cog3DPatMaxRegionEditV2();
            this.tpgResults = new System.Windows.Forms.TabPage();
            this.lblResultOpacity = new System.Windows.Forms.Label();
            this.numResultOpacity = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.radResultDisplayVertices = new System.Windows.Forms.RadioButton();
            this.radResultDisplaySurface = new System.Windows.Forms.RadioButton();
            this.chkResultShowTrainedModel = new System.Windows.Forms.CheckBox();
            this.chkResultShowBoundingBox = new System.Windows.Forms.CheckBox();
            this.chkResultShowPose = new System.Windows.Forms.CheckBox();
            this.btnResultsFloatingDisplay = new System.Windows.Forms.Button();
            this.ctlResultsLocal = new Cognex.VisionPro3D.Implementation.Internal.Cog3DPatMaxResultsEditV2();
            this.tpgRunParams = new System.Windows.Forms.TabPage();
            this.chkSaveTrainedVisionDataInResults = new System.Windows.Forms.CheckBox();
            this.cboLocationConstraintMode = new System.Windows.Forms.ComboBox();
            this.lblLocationConstraintMode = new System.Windows.Forms.Label();
            this.numPELVILIAOverlap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblPELVILIAOverlap = new System.Windows.Forms.Label();
            this.cboZoneAngleDecomposition = new System.Windows.Forms.ComboBox();
            this.lblZoneAngleDecomposition = new System.Windows.Forms.Label();
            this.pnlZoneAngleParams = new System.Windows.Forms.Panel();
            this.btnZoneAngleDegRad = new System.Windows.Forms.Button();
            this.numZoneAngleThirdOverlap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numZoneAngleThirdHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numZoneAngleSecondOverlap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numZoneAngleSecondHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numZoneAngleThirdLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numZoneAngleSecondLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblZoneAngle = new System.Windows.Forms.Label();
            this.numZoneAngleFirstOverlap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numZoneAngleFirstHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numZoneAngleFirstLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.pnlZoneAngleLowHighOverlap = new System.Windows.Forms.Panel();
            this.lblZoneAngleOverlap = new System.Windows.Forms.Label();
            this.lblZoneAngleHigh = new System.Windows.Forms.Label();
            this.lblZoneAngleLow = new System.Windows.Forms.Label();
            this.pnlZoneAngleNames = new System.Windows.Forms.Panel();
            this.lblZoneAngleThird = new System.Windows.Forms.Label();
            this.lblZoneAngleSecond = new System.Windows.Forms.Label();
            this.lblZoneAngleFirst = new System.Windows.Forms.Label();
            this.lblMilliseconds = new System.Windows.Forms.Label();
            this.chkTimeoutEnabled = new System.Windows.Forms.CheckBox();
            this.numTimeout = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numClutterMultiplier = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblClutterMultiplier = new System.Windows.Forms.Label();
            this.numAcceptThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblAcceptThreshold = new System.Windows.Forms.Label();
            this.lblNumberToFind = new System.Windows.Forms.Label();
            this.numNumberToFind = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.tpgSearchRegion = new System.Windows.Forms.TabPage();
            this.ctlSearchRegion = new Cognex.VisionPro3D.Implementation.Internal.Cog3DPatMaxRegionEditV2();
            this.numGranularity = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblGranularity = new System.Windows.Forms.Label();
            this.chkTrainTimeoutEnabled = new System.Windows.Forms.CheckBox();
            this.numTrainTimeout = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblTrainMilliseconds = new System.Windows.Forms.Label();
            this.btnTrain = new System.Windows.Forms.Button();
            this.btnGrabTrainVisionData = new System.Windows.Forms.Button();
            this.chkGranularityAutoSelect = new System.Windows.Forms.CheckBox();
            this.pnlPattern = new System.Windows.Forms.Panel();
            this.lblPattern = new System.Windows.Forms.Label();
            this.btnLoadPattern = new System.Windows.Forms.Button();
            this.btnSavePattern = new System.Windows.Forms.Button();
            this.tpgOrigin = new System.Windows.Forms.TabPage();
            this.ctlOrigin = new Cognex.VisionPro3D.Implementation.Internal.Cog3DPatMaxPatternOriginEditV2();
            this.grpDiagnostics = new System.Windows.Forms.GroupBox();
            this.chkShowInputVisionDataByReference = new System.Windows.Forms.CheckBox();
            this.tpgGraphics = new System.Windows.Forms.TabPage();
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
            this.tpgTrainRegion.SuspendLayout();
            this.tpgResults.SuspendLayout();
            this.tpgRunParams.SuspendLayout();
            this.pnlZoneAngleParams.SuspendLayout();
            this.pnlZoneAngleLowHighOverlap.SuspendLayout();
            this.pnlZoneAngleNames.SuspendLayout();
            this.tpgSearchRegion.SuspendLayout();
            this.tpgOrigin.SuspendLayout();
            this.grpDiagnostics.SuspendLayout();
            this.tpgGraphics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            //
            // sbrStatus
            //
            this.sbrStatus.Location = new System.Drawing.Point(0, 451);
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
            this.imlButtons.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream"));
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
            this.imlButtons.Images.SetKeyName(11, "left.png");
            this.imlButtons.Images.SetKeyName(12, "right.png");
            this.imlButtons.Images.SetKeyName(13, "maskeditor.ico");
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
            this.mCogRecordsDisplay.Size = new System.Drawing.Size(255, 423);
            //
            // tabControl
            //
            this.tabControl.Controls.Add(this.tpgTrainRegion);
            this.tabControl.Controls.Add(this.tpgOrigin);
            this.tabControl.Controls.Add(this.tpgRunParams);
            this.tabControl.Controls.Add(this.tpgSearchRegion);
            this.tabControl.Controls.Add(this.tpgGraphics);
            this.tabControl.Controls.Add(this.tpgResults);
            this.tabControl.Size = new System.Drawing.Size(489, 423);
            this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgSearchRegion, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgRunParams, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgOrigin, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgTrainRegion, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
            //
            // tpgSettings
            //
            this.tpgSettings.Controls.Add(this.btnSavePattern);
            this.tpgSettings.Controls.Add(this.btnLoadPattern);
            this.tpgSettings.Controls.Add(this.lblPattern);
            this.tpgSettings.Controls.Add(this.pnlPattern);
            this.tpgSettings.Controls.Add(this.chkGranularityAutoSelect);
            this.tpgSettings.Controls.Add(this.btnGrabTrainVisionData);
            this.tpgSettings.Controls.Add(this.btnTrain);
            this.tpgSettings.Controls.Add(this.lblTrainMilliseconds);
            this.tpgSettings.Controls.Add(this.numTrainTimeout);
            this.tpgSettings.Controls.Add(this.chkTrainTimeoutEnabled);
            this.tpgSettings.Controls.Add(this.lblGranularity);
            this.tpgSettings.Controls.Add(this.numGranularity);
            this.tpgSettings.Size = new System.Drawing.Size(481, 397);
            this.tpgSettings.Text = "~Train Params";
            //
            // lblControlState
            //
            this.lblControlState.Location = new System.Drawing.Point(9, 356);
            //
            // mainSplitContainer
            //
            this.mainSplitContainer.Size = new System.Drawing.Size(748, 423);
            //
            // tpgTrainRegion
            //
            this.tpgTrainRegion.Controls.Add(this.btnCenterOrigin);
            this.tpgTrainRegion.Controls.Add(this.btnTrain2);
            this.tpgTrainRegion.Controls.Add(this.ctlTrainRegion);
            this.tpgTrainRegion.Location = new System.Drawing.Point(4, 22);
            this.tpgTrainRegion.Name = "tpgTrainRegion";
            this.tpgTrainRegion.Size = new System.Drawing.Size(481, 325);
            this.tpgTrainRegion.TabIndex = 1;
            this.tpgTrainRegion.Text = "~Train Region";
            //
            // btnCenterOrigin
            //
            this.btnCenterOrigin.Location = new System.Drawing.Point(145, 324);
            this.btnCenterOrigin.Name = "btnCenterOrigin";
            this.btnCenterOrigin.Size = new System.Drawing.Size(130, 23);
            this.btnCenterOrigin.TabIndex = 40;
            this.btnCenterOrigin.Text = "~Center Origin";
            this.btnCenterOrigin.UseVisualStyleBackColor = true;
            //
            // btnTrain2
            //
            this.btnTrain2.Location = new System.Drawing.Point(5, 324);
            this.btnTrain2.Name = "btnTrain2";
            this.btnTrain2.Size = new System.Drawing.Size(130, 21);
            this.btnTrain2.TabIndex = 39;
            this.btnTrain2.Text = "~Train";
            this.btnTrain2.UseVisualStyleBackColor = true;
            //
            // ctlTrainRegion
            //
            this.ctlTrainRegion.Location = new System.Drawing.Point(3, 5);
            this.ctlTrainRegion.Name = "ctlTrainRegion";
            this.ctlTrainRegion.Size = new System.Drawing.Size(474, 350);
            this.ctlTrainRegion.TabIndex = 1;
            //
            // tpgResults
            //
            this.tpgResults.Controls.Add(this.lblResultOpacity);
            this.tpgResults.Controls.Add(this.numResultOpacity);
            this.tpgResults.Controls.Add(this.radResultDisplayVertices);
            this.tpgResults.Controls.Add(this.radResultDisplaySurface);
            this.tpgResults.Controls.Add(this.chkResultShowTrainedModel);
            this.tpgResults.Controls.Add(this.chkResultShowBoundingBox);
            this.tpgResults.Controls.Add(this.chkResultShowPose);
            this.tpgResults.Controls.Add(this.btnResultsFloatingDisplay);
            this.tpgResults.Controls.Add(this.ctlResultsLocal);
            this.tpgResults.Location = new System.Drawing.Point(4, 22);
            this.tpgResults.Name = "tpgResults";
            this.tpgResults.Size = new System.Drawing.Size(481, 325);
            this.tpgResults.TabIndex = 1;
            this.tpgResults.Text = "~Results";
            //
            // lblResultOpacity
            //
            this.lblResultOpacity.AutoSize = true;
            this.lblResultOpacity.Location = new System.Drawing.Point(8, 323);
            this.lblResultOpacity.Name = "lblResultOpacity";
            this.lblResultOpacity.Size = new System.Drawing.Size(53, 13);
            this.lblResultOpacity.TabIndex = 47;
            this.lblResultOpacity.Text = "~Opacity:";
            //
            // numResultOpacity
            //
            this.numResultOpacity.Increment = 0.1;
            this.numResultOpacity.Location = new System.Drawing.Point(100, 319);
            this.numResultOpacity.Maximum = 1;
            this.numResultOpacity.Minimum = 0;
            this.numResultOpacity.Name = "numResultOpacity";
            this.numResultOpacity.Size = new System.Drawing.Size(60, 20);
            this.numResultOpacity.TabIndex = 46;
            this.numResultOpacity.Value = 0.4;
            //
            // radResultDisplayVertices
            //
            this.radResultDisplayVertices.AutoSize = true;
            this.radResultDisplayVertices.Location = new System.Drawing.Point(231, 271);
            this.radResultDisplayVertices.Name = "radResultDisplayVertices";
            this.radResultDisplayVertices.Size = new System.Drawing.Size(70, 17);
            this.radResultDisplayVertices.TabIndex = 45;
            this.radResultDisplayVertices.Text = "~Vertices";
            this.radResultDisplayVertices.UseVisualStyleBackColor = true;
            //
            // radResultDisplaySurface
            //
            this.radResultDisplaySurface.AutoSize = true;
            this.radResultDisplaySurface.Checked = true;
            this.radResultDisplaySurface.Location = new System.Drawing.Point(231, 248);
            this.radResultDisplaySurface.Name = "radResultDisplaySurface";
            this.radResultDisplaySurface.Size = new System.Drawing.Size(69, 17);
            this.radResultDisplaySurface.TabIndex = 44;
            this.radResultDisplaySurface.TabStop = true;
            this.radResultDisplaySurface.Text = "~Surface";
            this.radResultDisplaySurface.UseVisualStyleBackColor = true;
            //
            // chkResultShowTrainedModel
            //
            this.chkResultShowTrainedModel.AutoSize = true;
            this.chkResultShowTrainedModel.Checked = true;
            this.chkResultShowTrainedModel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkResultShowTrainedModel.Location = new System.Drawing.Point(8, 298);
            this.chkResultShowTrainedModel.Name = "chkResultShowTrainedModel";
            this.chkResultShowTrainedModel.Size = new System.Drawing.Size(131, 17);
            this.chkResultShowTrainedModel.TabIndex = 43;
            this.chkResultShowTrainedModel.Text = "~Show Trained Model";
            this.chkResultShowTrainedModel.UseVisualStyleBackColor = true;
            //
            // chkResultShowBoundingBox
            //
            this.chkResultShowBoundingBox.AutoSize = true;
            this.chkResultShowBoundingBox.Location = new System.Drawing.Point(8, 273);
            this.chkResultShowBoundingBox.Name = "chkResultShowBoundingBox";
            this.chkResultShowBoundingBox.Size = new System.Drawing.Size(129, 17);
            this.chkResultShowBoundingBox.TabIndex = 42;
            this.chkResultShowBoundingBox.Text = "~Show Bounding Box";
            this.chkResultShowBoundingBox.UseVisualStyleBackColor = true;
            //
            // chkResultShowPose
            //
            this.chkResultShowPose.AutoSize = true;
            this.chkResultShowPose.Checked = true;
            this.chkResultShowPose.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkResultShowPose.Location = new System.Drawing.Point(8, 248);
            this.chkResultShowPose.Name = "chkResultShowPose";
            this.chkResultShowPose.Size = new System.Drawing.Size(87, 17);
            this.chkResultShowPose.TabIndex = 41;
            this.chkResultShowPose.Text = "~Show Pose";
            this.chkResultShowPose.UseVisualStyleBackColor = true;
            //
            // btnResultsFloatingDisplay
            //
            this.btnResultsFloatingDisplay.Location = new System.Drawing.Point(8, 219);
            this.btnResultsFloatingDisplay.Name = "btnResultsFloatingDisplay";
            this.btnResultsFloatingDisplay.Size = new System.Drawing.Size(462, 23);
            this.btnResultsFloatingDisplay.TabIndex = 40;
            this.btnResultsFloatingDisplay.Text = "~Floating 3D Display";
            this.btnResultsFloatingDisplay.UseVisualStyleBackColor = true;
            //
            // ctlResultsLocal
            //
            this.ctlResultsLocal.Location = new System.Drawing.Point(8, 13);
            this.ctlResultsLocal.Name = "ctlResultsLocal";
            this.ctlResultsLocal.Size = new System.Drawing.Size(462, 200);
            this.ctlResultsLocal.TabIndex = 0;
            //
            // tpgRunParams
            //
            this.tpgRunParams.Controls.Add(this.chkSaveTrainedVisionDataInResults);
            this.tpgRunParams.Controls.Add(this.cboLocationConstraintMode);
            this.tpgRunParams.Controls.Add(this.lblLocationConstraintMode);
            this.tpgRunParams.Controls.Add(this.numPELVILIAOverlap);
            this.tpgRunParams.Controls.Add(this.lblPELVILIAOverlap);
            this.tpgRunParams.Controls.Add(this.cboZoneAngleDecomposition);
            this.tpgRunParams.Controls.Add(this.lblZoneAngleDecomposition);
            this.tpgRunParams.Controls.Add(this.pnlZoneAngleParams);
            this.tpgRunParams.Controls.Add(this.lblMilliseconds);
            this.tpgRunParams.Controls.Add(this.chkTimeoutEnabled);
            this.tpgRunParams.Controls.Add(this.numTimeout);
            this.tpgRunParams.Controls.Add(this.numClutterMultiplier);
            this.tpgRunParams.Controls.Add(this.lblClutterMultiplier);
            this.tpgRunParams.Controls.Add(this.numAcceptThreshold);
            this.tpgRunParams.Controls.Add(this.lblAcceptThreshold);
            this.tpgRunParams.Controls.Add(this.lblNumberToFind);
            this.tpgRunParams.Controls.Add(this.numNumberToFind);
            this.tpgRunParams.Location = new System.Drawing.Point(4, 22);
            this.tpgRunParams.Name = "tpgRunParams";
            this.tpgRunParams.Size = new System.Drawing.Size(481, 325);
            this.tpgRunParams.TabIndex = 2;
            this.tpgRunParams.Text = "~Run Params";
            //
            // chkSaveTrainedVisionDataInResults
            //
            this.mElectricProvider.SetElectric(this.chkSaveTrainedVisionDataInResults, true);
            this.chkSaveTrainedVisionDataInResults.Location = new System.Drawing.Point(285, 87);
            this.chkSaveTrainedVisionDataInResults.Name = "chkSaveTrainedVisionDataInResults";
            this.mPropertyProvider.SetPath(this.chkSaveTrainedVisionDataInResults, "RunParams.SaveTrainedVisionDataInResults");
            this.chkSaveTrainedVisionDataInResults.Size = new System.Drawing.Size(154, 17);
            this.chkSaveTrainedVisionDataInResults.TabIndex = 32;
            this.chkSaveTrainedVisionDataInResults.Text = "~Save Trained Vision Data";
            this.chkSaveTrainedVisionDataInResults.UseVisualStyleBackColor = true;
            //
            // cboLocationConstraintMode
            //
            this.cboLocationConstraintMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboLocationConstraintMode, true);
            this.cboLocationConstraintMode.FormattingEnabled = true;
            this.cboLocationConstraintMode.Location = new System.Drawing.Point(285, 57);
            this.cboLocationConstraintMode.Name = "cboLocationConstraintMode";
            this.mPropertyProvider.SetPath(this.cboLocationConstraintMode, "RunParams.LocationConstraintMode");
            this.cboLocationConstraintMode.Size = new System.Drawing.Size(172, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboLocationConstraintMode, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
            this.cboLocationConstraintMode.TabIndex = 31;
            //
            // lblLocationConstraintMode
            //
            this.lblLocationConstraintMode.AutoSize = true;
            this.lblLocationConstraintMode.Location = new System.Drawing.Point(282, 41);
            this.lblLocationConstraintMode.Name = "lblLocationConstraintMode";
            this.lblLocationConstraintMode.Size = new System.Drawing.Size(138, 13);
            this.lblLocationConstraintMode.TabIndex = 30;
            this.lblLocationConstraintMode.Text = "~Location Constraint Mode:";
            //
            // numPELVILIAOverlap
            //
            this.mElectricProvider.SetElectric(this.numPELVILIAOverlap, true);
            this.mElectricProvider.SetElectricIconPadding(this.numPELVILIAOverlap, -1);
            this.numPELVILIAOverlap.Increment = 0.01;
            this.numPELVILIAOverlap.Location = new System.Drawing.Point(115, 266);
            this.numPELVILIAOverlap.Maximum = 1;
            this.numPELVILIAOverlap.Minimum = 0;
            this.numPELVILIAOverlap.Name = "numPELVILIAOverlap";
            this.mPropertyProvider.SetPath(this.numPELVILIAOverlap, "RunParams.PELVILIAOverlap");
            this.numPELVILIAOverlap.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numPELVILIAOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
            this.numPELVILIAOverlap.TabIndex = 27;
            this.numPELVILIAOverlap.Value = 1;
            //
            // lblPELVILIAOverlap
            //
            this.lblPELVILIAOverlap.AutoSize = true;
            this.lblPELVILIAOverlap.Location = new System.Drawing.Point(12, 270);
            this.lblPELVILIAOverlap.Name = "lblPELVILIAOverlap";
            this.lblPELVILIAOverlap.Size = new System.Drawing.Size(78, 13);
            this.lblPELVILIAOverlap.TabIndex = 26;
            this.lblPELVILIAOverlap.Text = "~PELVILIA Overlap:";
            //
            // cboZoneAngleDecomposition
            //
            this.cboZoneAngleDecomposition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboZoneAngleDecomposition, true);
            this.cboZoneAngleDecomposition.FormattingEnabled = true;
            this.cboZoneAngleDecomposition.Location = new System.Drawing.Point(12, 107);
            this.cboZoneAngleDecomposition.Name = "cboZoneAngleDecomposition";
            this.mPropertyProvider.SetPath(this.cboZoneAngleDecomposition, "RunParams.ZoneAngleDecomposition");
            this.cboZoneAngleDecomposition.Size = new System.Drawing.Size(172, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboZoneAngleDecomposition, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
            this.cboZoneAngleDecomposition.TabIndex = 25;
            //
            // lblZoneAngleDecomposition
            //
            this.lblZoneAngleDecomposition.AutoSize = true;
            this.lblZoneAngleDecomposition.Location = new System.Drawing.Point(12, 91);
            this.lblZoneAngleDecomposition.Name = "lblZoneAngleDecomposition";
            this.lblZoneAngleDecomposition.Size = new System.Drawing.Size(145, 13);
            this.lblZoneAngleDecomposition.TabIndex = 24;
            this.lblZoneAngleDecomposition.Text = "~Zone Angle Decomposition:";
            //
            // pnlZoneAngleParams
            //
            this.pnlZoneAngleParams.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlZoneAngleParams.Controls.Add(this.btnZoneAngleDegRad);
            this.pnlZoneAngleParams.Controls.Add(this.numZoneAngleThirdOverlap);
            this.pnlZoneAngleParams.Controls.Add(this.numZoneAngleThirdHigh);
            this.pnlZoneAngleParams.Controls.Add(this.numZoneAngleSecondOverlap);
            this.pnlZoneAngleParams.Controls.Add(this.numZoneAngleSecondHigh);
            this.pnlZoneAngleParams.Controls.Add(this.numZoneAngleThirdLow);
            this.pnlZoneAngleParams.Controls.Add(this.numZoneAngleSecondLow);
            this.pnlZoneAngleParams.Controls.Add(this.lblZoneAngle);
            this.pnlZoneAngleParams.Controls.Add(this.numZoneAngleFirstOverlap);
            this.pnlZoneAngleParams.Controls.Add(this.numZoneAngleFirstHigh);
            this.pnlZoneAngleParams.Controls.Add(this.numZoneAngleFirstLow);
            this.pnlZoneAngleParams.Controls.Add(this.pnlZoneAngleLowHighOverlap);
            this.pnlZoneAngleParams.Controls.Add(this.pnlZoneAngleNames);
            this.pnlZoneAngleParams.Location = new System.Drawing.Point(5, 140);
            this.pnlZoneAngleParams.Name = "pnlZoneAngleParams";
            this.pnlZoneAngleParams.Size = new System.Drawing.Size(473, 115);
            this.pnlZoneAngleParams.TabIndex = 23;
            //
            // btnZoneAngleDegRad
            //
            this.btnZoneAngleDegRad.Location = new System.Drawing.Point(82, 2);
            this.btnZoneAngleDegRad.Name = "btnZoneAngleDegRad";
            this.btnZoneAngleDegRad.Size = new System.Drawing.Size(35, 23);
            this.btnZoneAngleDegRad.TabIndex = 32;
            this.btnZoneAngleDegRad.Text = "deg";
            this.btnZoneAngleDegRad.UseVisualStyleBackColor = true;
            //
            // numZoneAngleThirdOverlap
            //
            this.mElectricProvider.SetElectric(this.numZoneAngleThirdOverlap, true);
            this.mElectricProvider.SetElectricIconPadding(this.numZoneAngleThirdOverlap, -1);
            this.numZoneAngleThirdOverlap.Location = new System.Drawing.Point(375, 86);
            this.numZoneAngleThirdOverlap.Maximum = 100000;
            this.numZoneAngleThirdOverlap.Minimum = -100000;
            this.numZoneAngleThirdOverlap.Name = "numZoneAngleThirdOverlap";
            this.mPropertyProvider.SetPath(this.numZoneAngleThirdOverlap, "RunParams.ZoneAngleThird.Overlap");
            this.numZoneAngleThirdOverlap.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numZoneAngleThirdOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
            this.numZoneAngleThirdOverlap.TabIndex = 26;
            //
            // numZoneAngleThirdHigh
            //
            this.mElectricProvider.SetElectric(this.numZoneAngleThirdHigh, true);
            this.mElectricProvider.SetElectricIconPadding(this.numZoneAngleThirdHigh, -1);
            this.numZoneAngleThirdHigh.Location = new System.Drawing.Point(255, 86);
            this.numZoneAngleThirdHigh.Maximum = 100000;
            this.numZoneAngleThirdHigh.Minimum = -100000;
            this.numZoneAngleThirdHigh.Name = "numZoneAngleThirdHigh";
            this.mPropertyProvider.SetPath(this.numZoneAngleThirdHigh, "RunParams.ZoneAngleThird.High");
            this.numZoneAngleThirdHigh.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numZoneAngleThirdHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
            this.numZoneAngleThirdHigh.TabIndex = 25;
            //
            // numZoneAngleSecondOverlap
            //
            this.mElectricProvider.SetElectric(this.numZoneAngleSecondOverlap, true);
            this.mElectricProvider.SetElectricIconPadding(this.numZoneAngleSecondOverlap, -1);
            this.numZoneAngleSecondOverlap.Location = new System.Drawing.Point(375, 59);
            this.numZoneAngleSecondOverlap.Maximum = 100000;
            this.numZoneAngleSecondOverlap.Minimum = -100000;
            this.numZoneAngleSecondOverlap.Name = "numZoneAngleSecondOverlap";
            this.mPropertyProvider.SetPath(this.numZoneAngleSecondOverlap, "RunParams.ZoneAngleSecond.Overlap");
            this.numZoneAngleSecondOverlap.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numZoneAngleSecondOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
            this.numZoneAngleSecondOverlap.TabIndex = 24;
            //
            // numZoneAngleSecondHigh
            //
            this.mElectricProvider.SetElectric(this.numZoneAngleSecondHigh, true);
            this.mElectricProvider.SetElectricIconPadding(this.numZoneAngleSecondHigh, -1);
            this.numZoneAngleSecondHigh.Location = new System.Drawing.Point(255, 59);
            this.numZoneAngleSecondHigh.Maximum = 100000;
            this.numZoneAngleSecondHigh.Minimum = -100000;
            this.numZoneAngleSecondHigh.Name = "numZoneAngleSecondHigh";
            this.mPropertyProvider.SetPath(this.numZoneAngleSecondHigh, "RunParams.ZoneAngleSecond.High");
            this.numZoneAngleSecondHigh.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numZoneAngleSecondHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
            this.numZoneAngleSecondHigh.TabIndex = 14;
            //
            // numZoneAngleThirdLow
            //
            this.mElectricProvider.SetElectric(this.numZoneAngleThirdLow, true);
            this.mElectricProvider.SetElectricIconPadding(this.numZoneAngleThirdLow, -1);
            this.numZoneAngleThirdLow.Location = new System.Drawing.Point(135, 86);
            this.numZoneAngleThirdLow.Maximum = 100000;
            this.numZoneAngleThirdLow.Minimum = -100000;
            this.numZoneAngleThirdLow.Name = "numZoneAngleThirdLow";
            this.mPropertyProvider.SetPath(this.numZoneAngleThirdLow, "RunParams.ZoneAngleThird.Low");
            this.numZoneAngleThirdLow.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numZoneAngleThirdLow, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
            this.numZoneAngleThirdLow.TabIndex = 11;
            //
            // numZoneAngleSecondLow
            //
            this.mElectricProvider.SetElectric(this.numZoneAngleSecondLow, true);
            this.mElectricProvider.SetElectricIconPadding(this.numZoneAngleSecondLow, -1);
            this.numZoneAngleSecondLow.Location = new System.Drawing.Point(135, 59);
            this.numZoneAngleSecondLow.Maximum = 100000;
            this.numZoneAngleSecondLow.Minimum = -100000;
            this.numZoneAngleSecondLow.Name = "numZoneAngleSecondLow";
            this.mPropertyProvider.SetPath(this.numZoneAngleSecondLow, "RunParams.ZoneAngleSecond.Low");
            this.numZoneAngleSecondLow.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numZoneAngleSecondLow, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
            this.numZoneAngleSecondLow.TabIndex = 10;
            //
            // lblZoneAngle
            //
            this.lblZoneAngle.Location = new System.Drawing.Point(-1, 4);
            this.lblZoneAngle.Name = "lblZoneAngle";
            this.lblZoneAngle.Size = new System.Drawing.Size(85, 17);
            this.lblZoneAngle.TabIndex = 23;
            this.lblZoneAngle.Text = "~Zone Angle";
            this.lblZoneAngle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // numZoneAngleFirstOverlap
            //
            this.mElectricProvider.SetElectric(this.numZoneAngleFirstOverlap, true);
            this.mElectricProvider.SetElectricIconPadding(this.numZoneAngleFirstOverlap, -1);
            this.numZoneAngleFirstOverlap.Location = new System.Drawing.Point(375, 32);
            this.numZoneAngleFirstOverlap.Maximum = 100000;
            this.numZoneAngleFirstOverlap.Minimum = -100000;
            this.numZoneAngleFirstOverlap.Name = "numZoneAngleFirstOverlap";
            this.mPropertyProvider.SetPath(this.numZoneAngleFirstOverlap, "RunParams.ZoneAngleFirst.Overlap");
            this.numZoneAngleFirstOverlap.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numZoneAngleFirstOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
            this.numZoneAngleFirstOverlap.TabIndex = 8;
            //
            // numZoneAngleFirstHigh
            //
            this.mElectricProvider.SetElectric(this.numZoneAngleFirstHigh, true);
            this.mElectricProvider.SetElectricIconPadding(this.numZoneAngleFirstHigh, -1);
            this.numZoneAngleFirstHigh.Location = new System.Drawing.Point(255, 32);
            this.numZoneAngleFirstHigh.Maximum = 100000;
            this.numZoneAngleFirstHigh.Minimum = -100000;
            this.numZoneAngleFirstHigh.Name = "numZoneAngleFirstHigh";
            this.mPropertyProvider.SetPath(this.numZoneAngleFirstHigh, "RunParams.ZoneAngleFirst.High");
            this.numZoneAngleFirstHigh.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numZoneAngleFirstHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
            this.numZoneAngleFirstHigh.TabIndex = 6;
            //
            // numZoneAngleFirstLow
            //
            this.mElectricProvider.SetElectric(this.numZoneAngleFirstLow, true);
            this.mElectricProvider.SetElectricIconPadding(this.numZoneAngleFirstLow, -1);
            this.numZoneAngleFirstLow.Location = new System.Drawing.Point(135, 32);
            this.numZoneAngleFirstLow.Maximum = 100000;
            this.numZoneAngleFirstLow.Minimum = -100000;
            this.numZoneAngleFirstLow.Name = "numZoneAngleFirstLow";
            this.mPropertyProvider.SetPath(this.numZoneAngleFirstLow, "RunParams.ZoneAngleFirst.Low");
            this.numZoneAngleFirstLow.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numZoneAngleFirstLow, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
            this.numZoneAngleFirstLow.TabIndex = 4;
            //
            // pnlZoneAngleLowHighOverlap
            //
            this.pnlZoneAngleLowHighOverlap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlZoneAngleLowHighOverlap.Controls.Add(this.lblZoneAngleOverlap);
            this.pnlZoneAngleLowHighOverlap.Controls.Add(this.lblZoneAngleHigh);
            this.pnlZoneAngleLowHighOverlap.Controls.Add(this.lblZoneAngleLow);
            this.pnlZoneAngleLowHighOverlap.Location = new System.Drawing.Point(118, -1);
            this.pnlZoneAngleLowHighOverlap.Name = "pnlZoneAngleLowHighOverlap";
            this.pnlZoneAngleLowHighOverlap.Size = new System.Drawing.Size(354, 28);
            this.pnlZoneAngleLowHighOverlap.TabIndex = 2;
            //
            // lblZoneAngleOverlap
            //
            this.lblZoneAngleOverlap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblZoneAngleOverlap.Location = new System.Drawing.Point(240, 4);
            this.lblZoneAngleOverlap.Name = "lblZoneAngleOverlap";
            this.lblZoneAngleOverlap.Size = new System.Drawing.Size(105, 17);
            this.lblZoneAngleOverlap.TabIndex = 27;
            this.lblZoneAngleOverlap.Text = "~Overlap";
            this.lblZoneAngleOverlap.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblZoneAngleHigh
            //
            this.lblZoneAngleHigh.Location = new System.Drawing.Point(119, 4);
            this.lblZoneAngleHigh.Name = "lblZoneAngleHigh";
            this.lblZoneAngleHigh.Size = new System.Drawing.Size(105, 17);
            this.lblZoneAngleHigh.TabIndex = 26;
            this.lblZoneAngleHigh.Text = "~High";
            this.lblZoneAngleHigh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblZoneAngleLow
            //
            this.lblZoneAngleLow.Location = new System.Drawing.Point(1, 4);
            this.lblZoneAngleLow.Name = "lblZoneAngleLow";
            this.lblZoneAngleLow.Size = new System.Drawing.Size(105, 17);
            this.lblZoneAngleLow.TabIndex = 25;
            this.lblZoneAngleLow.Text = "~Low";
            this.lblZoneAngleLow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // pnlZoneAngleNames
            //
            this.pnlZoneAngleNames.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlZoneAngleNames.Controls.Add(this.lblZoneAngleThird);
            this.pnlZoneAngleNames.Controls.Add(this.lblZoneAngleSecond);
            this.pnlZoneAngleNames.Controls.Add(this.lblZoneAngleFirst);
            this.pnlZoneAngleNames.Location = new System.Drawing.Point(-1, 26);
            this.pnlZoneAngleNames.Name = "pnlZoneAngleNames";
            this.pnlZoneAngleNames.Size = new System.Drawing.Size(120, 88);
            this.pnlZoneAngleNames.TabIndex = 0;
            //
            // lblZoneAngleThird
            //
            this.lblZoneAngleThird.AutoSize = true;
            this.lblZoneAngleThird.Location = new System.Drawing.Point(7, 65);
            this.lblZoneAngleThird.Name = "lblZoneAngleThird";
            this.lblZoneAngleThird.Size = new System.Drawing.Size(45, 13);
            this.lblZoneAngleThird.TabIndex = 26;
            this.lblZoneAngleThird.Text = "~EulerZ";
            //
            // lblZoneAngleSecond
            //
            this.lblZoneAngleSecond.AutoSize = true;
            this.lblZoneAngleSecond.Location = new System.Drawing.Point(7, 37);
            this.lblZoneAngleSecond.Name = "lblZoneAngleSecond";
            this.lblZoneAngleSecond.Size = new System.Drawing.Size(45, 13);
            this.lblZoneAngleSecond.TabIndex = 25;
            this.lblZoneAngleSecond.Text = "~EulerY";
            //
            // lblZoneAngleFirst
            //
            this.lblZoneAngleFirst.AutoSize = true;
            this.lblZoneAngleFirst.Location = new System.Drawing.Point(7, 9);
            this.lblZoneAngleFirst.Name = "lblZoneAngleFirst";
            this.lblZoneAngleFirst.Size = new System.Drawing.Size(45, 13);
            this.lblZoneAngleFirst.TabIndex = 24;
            this.lblZoneAngleFirst.Text = "~EulerX";
            //
            // lblMilliseconds
            //
            this.lblMilliseconds.AutoSize = true;
            this.lblMilliseconds.Location = new System.Drawing.Point(445, 16);
            this.lblMilliseconds.Name = "lblMilliseconds";
            this.lblMilliseconds.Size = new System.Drawing.Size(27, 13);
            this.lblMilliseconds.TabIndex = 22;
            this.lblMilliseconds.Text = "~ms";
            //
            // chkTimeoutEnabled
            //
            this.chkTimeoutEnabled.Location = new System.Drawing.Point(285, 14);
            this.chkTimeoutEnabled.Name = "chkTimeoutEnabled";
            this.mPropertyProvider.SetPath(this.chkTimeoutEnabled, "RunParams.TimeoutEnabled");
            this.chkTimeoutEnabled.Size = new System.Drawing.Size(74, 17);
            this.chkTimeoutEnabled.TabIndex = 21;
            this.chkTimeoutEnabled.Text = "~Timeout:";
            this.chkTimeoutEnabled.UseVisualStyleBackColor = true;
            //
            // numTimeout
            //
            this.numTimeout.Location = new System.Drawing.Point(367, 12);
            this.numTimeout.Maximum = 1000000D;
            this.numTimeout.Minimum = 0;
            this.numTimeout.MinimumInclusive = false;
            this.numTimeout.Name = "numTimeout";
            this.mPropertyProvider.SetPath(this.numTimeout, "RunParams.Timeout");
            this.numTimeout.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numTimeout, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
            this.numTimeout.TabIndex = 20;
            this.numTimeout.Value = 5000;
            //
            // numClutterMultiplier
            //
            this.mElectricProvider.SetElectric(this.numClutterMultiplier, true);
            this.numClutterMultiplier.Increment = 0.01;
            this.numClutterMultiplier.Location = new System.Drawing.Point(190, 62);
            this.numClutterMultiplier.Maximum = 1;
            this.numClutterMultiplier.Minimum = 0;
            this.numClutterMultiplier.Name = "numClutterMultiplier";
            this.mPropertyProvider.SetPath(this.numClutterMultiplier, "RunParams.ClutterMultiplier");
            this.numClutterMultiplier.Size = new System.Drawing.Size(60, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numClutterMultiplier, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
            this.numClutterMultiplier.TabIndex = 19;
            //
            // lblClutterMultiplier
            //
            this.lblClutterMultiplier.AutoSize = true;
            this.lblClutterMultiplier.Location = new System.Drawing.Point(12, 66);
            this.lblClutterMultiplier.Name = "lblClutterMultiplier";
            this.lblClutterMultiplier.Size = new System.Drawing.Size(88, 13);
            this.lblClutterMultiplier.TabIndex = 17;
            this.lblClutterMultiplier.Text = "~Clutter Multiplier";
            //
            // numAcceptThreshold
            //
            this.mElectricProvider.SetElectric(this.numAcceptThreshold, true);
            this.numAcceptThreshold.Increment = 0.01;
            this.numAcceptThreshold.Location = new System.Drawing.Point(190, 37);
            this.numAcceptThreshold.Maximum = 1;
            this.numAcceptThreshold.Minimum = 0;
            this.numAcceptThreshold.Name = "numAcceptThreshold";
            this.mPropertyProvider.SetPath(this.numAcceptThreshold, "RunParams.AcceptThreshold");
            this.numAcceptThreshold.Size = new System.Drawing.Size(60, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAcceptThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
            this.numAcceptThreshold.TabIndex = 15;
            this.numAcceptThreshold.Value = 0.5;
            //
            // lblAcceptThreshold
            //
            this.lblAcceptThreshold.AutoSize = true;
            this.lblAcceptThreshold.Location = new System.Drawing.Point(12, 41);
            this.lblAcceptThreshold.Name = "lblAcceptThreshold";
            this.lblAcceptThreshold.Size = new System.Drawing.Size(101, 13);
            this.lblAcceptThreshold.TabIndex = 14;
            this.lblAcceptThreshold.Text = "~Accept Threshold:";
            //
            // lblNumberToFind
            //
            this.lblNumberToFind.AutoSize = true;
            this.lblNumberToFind.Location = new System.Drawing.Point(12, 16);
            this.lblNumberToFind.Name = "lblNumberToFind";
            this.lblNumberToFind.Size = new System.Drawing.Size(93, 13);
            this.lblNumberToFind.TabIndex = 10;
            this.lblNumberToFind.Text = "~Number To Find:";
            //
            // numNumberToFind
            //
            this.mElectricProvider.SetElectric(this.numNumberToFind, true);
            this.numNumberToFind.Location = new System.Drawing.Point(190, 12);
            this.numNumberToFind.Maximum = 1000000;
            this.numNumberToFind.Minimum = 1;
            this.numNumberToFind.Name = "numNumberToFind";
            this.mPropertyProvider.SetPath(this.numNumberToFind, "RunParams.NumberToFind");
            this.numNumberToFind.Size = new System.Drawing.Size(60, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numNumberToFind, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
            this.numNumberToFind.TabIndex = 1;
            this.numNumberToFind.Value = 1;
            //
            // tpgSearchRegion
            //
            this.tpgSearchRegion.Controls.Add(this.ctlSearchRegion);
            this.tpgSearchRegion.Location = new System.Drawing.Point(4, 22);
            this.tpgSearchRegion.Name = "tpgSearchRegion";
            this.tpgSearchRegion.Size = new System.Drawing.Size(481, 325);
            this.tpgSearchRegion.TabIndex = 3;
            this.tpgSearchRegion.Text = "~Search Region";
            //
            // ctlSearchRegion
            //
            this.ctlSearchRegion.Location = new System.Drawing.Point(3, 5);
            this.ctlSearchRegion.Name = "ctlSearchRegion";
            this.ctlSearchRegion.Size = new System.Drawing.Size(474, 350);
            this.ctlSearchRegion.TabIndex = 2;
            //
            // numGranularity
            //
            this.numGranularity.Increment = 0.1;
            this.numGranularity.Location = new System.Drawing.Point(399, 37);
            this.numGranularity.Minimum = 0;
            this.numGranularity.MinimumInclusive = false;
            this.numGranularity.Name = "numGranularity";
            this.mPropertyProvider.SetPath(this.numGranularity, "Pattern.Granularity");
            this.numGranularity.Size = new System.Drawing.Size(60, 20);
            this.numGranularity.TabIndex = 33;
            this.numGranularity.Value = 1;
            //
            // lblGranularity
            //
            this.lblGranularity.Location = new System.Drawing.Point(270, 41);
            this.lblGranularity.Name = "lblGranularity";
            this.lblGranularity.Size = new System.Drawing.Size(128, 13);
            this.lblGranularity.TabIndex = 34;
            this.lblGranularity.Text = "~Granularity:";
            this.lblGranularity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // chkTrainTimeoutEnabled
            //
            this.chkTrainTimeoutEnabled.Location = new System.Drawing.Point(215, 69);
            this.chkTrainTimeoutEnabled.Name = "chkTrainTimeoutEnabled";
            this.mPropertyProvider.SetPath(this.chkTrainTimeoutEnabled, "Pattern.TrainTimeoutEnabled");
            this.chkTrainTimeoutEnabled.Size = new System.Drawing.Size(101, 17);
            this.chkTrainTimeoutEnabled.TabIndex = 35;
            this.chkTrainTimeoutEnabled.Text = "~Train Timeout:";
            this.chkTrainTimeoutEnabled.UseVisualStyleBackColor = true;
            //
            // numTrainTimeout
            //
            this.numTrainTimeout.Location = new System.Drawing.Point(350, 67);
            this.numTrainTimeout.Maximum = 1000000D;
            this.numTrainTimeout.Minimum = 0;
            this.numTrainTimeout.MinimumInclusive = false;
            this.numTrainTimeout.Name = "numTrainTimeout";
            this.mPropertyProvider.SetPath(this.numTrainTimeout, "Pattern.TrainTimeout");
            this.numTrainTimeout.Size = new System.Drawing.Size(80, 20);
            this.numTrainTimeout.TabIndex = 36;
            this.numTrainTimeout.Value = 5000;
            //
            // lblTrainMilliseconds
            //
            this.lblTrainMilliseconds.AutoSize = true;
            this.lblTrainMilliseconds.Location = new System.Drawing.Point(432, 71);
            this.lblTrainMilliseconds.Name = "lblTrainMilliseconds";
            this.lblTrainMilliseconds.Size = new System.Drawing.Size(27, 13);
            this.lblTrainMilliseconds.TabIndex = 37;
            this.lblTrainMilliseconds.Text = "~ms";
            this.lblTrainMilliseconds.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // btnTrain
            //
            this.btnTrain.Location = new System.Drawing.Point(215, 101);
            this.btnTrain.Name = "btnTrain";
            this.btnTrain.Size = new System.Drawing.Size(65, 23);
            this.btnTrain.TabIndex = 38;
            this.btnTrain.Text = "~Train";
            this.btnTrain.UseVisualStyleBackColor = true;
            //
            // btnGrabTrainVisionData
            //
            this.btnGrabTrainVisionData.Location = new System.Drawing.Point(314, 101);
            this.btnGrabTrainVisionData.Name = "btnGrabTrainVisionData";
            this.btnGrabTrainVisionData.Size = new System.Drawing.Size(145, 23);
            this.btnGrabTrainVisionData.TabIndex = 39;
            this.btnGrabTrainVisionData.Text = "~Grab Train Vision Data";
            this.btnGrabTrainVisionData.UseVisualStyleBackColor = true;
            //
            // chkGranularityAutoSelect
            //
            this.chkGranularityAutoSelect.AutoSize = true;
            this.chkGranularityAutoSelect.Location = new System.Drawing.Point(215, 37);
            this.chkGranularityAutoSelect.Name = "chkGranularityAutoSelect";
            this.mPropertyProvider.SetPath(this.chkGranularityAutoSelect, "Pattern.GranularityAutoSelect");
            this.chkGranularityAutoSelect.Size = new System.Drawing.Size(55, 17);
            this.chkGranularityAutoSelect.TabIndex = 41;
            this.chkGranularityAutoSelect.Text = "~Auto";
            this.chkGranularityAutoSelect.UseVisualStyleBackColor = true;
            //
            // pnlPattern
            //
            this.pnlPattern.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPattern.Location = new System.Drawing.Point(9, 37);
            this.pnlPattern.Name = "pnlPattern";
            this.pnlPattern.Size = new System.Drawing.Size(190, 210);
            this.pnlPattern.TabIndex = 42;
            //
            // lblPattern
            //
            this.lblPattern.AutoSize = true;
            this.lblPattern.Location = new System.Drawing.Point(6, 21);
            this.lblPattern.Name = "lblPattern";
            this.lblPattern.Size = new System.Drawing.Size(51, 13);
            this.lblPattern.TabIndex = 43;
            this.lblPattern.Text = "~Pattern:";
            //
            // btnLoadPattern
            //
            this.btnLoadPattern.Location = new System.Drawing.Point(9, 253);
            this.btnLoadPattern.Name = "btnLoadPattern";
            this.btnLoadPattern.Size = new System.Drawing.Size(90, 23);
            this.btnLoadPattern.TabIndex = 44;
            this.btnLoadPattern.Text = "~Load Pattern";
            this.btnLoadPattern.UseVisualStyleBackColor = true;
            //
            // btnSavePattern
            //
            this.btnSavePattern.Location = new System.Drawing.Point(109, 253);
            this.btnSavePattern.Name = "btnSavePattern";
            this.btnSavePattern.Size = new System.Drawing.Size(90, 23);
            this.btnSavePattern.TabIndex = 45;
            this.btnSavePattern.Text = "~Save Pattern";
            this.btnSavePattern.UseVisualStyleBackColor = true;
            //
            // tpgOrigin
            //
            this.tpgOrigin.Controls.Add(this.ctlOrigin);
            this.tpgOrigin.Location = new System.Drawing.Point(4, 22);
            this.tpgOrigin.Name = "tpgOrigin";
            this.tpgOrigin.Size = new System.Drawing.Size(481, 325);
            this.tpgOrigin.TabIndex = 4;
            this.tpgOrigin.Text = "~Origin";
            //
            // ctlOrigin
            //
            this.ctlOrigin.Location = new System.Drawing.Point(3, 5);
            this.ctlOrigin.Name = "ctlOrigin";
            this.ctlOrigin.Size = new System.Drawing.Size(474, 315);
            this.ctlOrigin.TabIndex = 0;
            //
            // grpDiagnostics
            //
            this.grpDiagnostics.Controls.Add(this.chkShowInputVisionDataByReference);
            this.grpDiagnostics.Location = new System.Drawing.Point(16, 19);
            this.grpDiagnostics.Name = "grpDiagnostics";
            this.grpDiagnostics.Size = new System.Drawing.Size(454, 54);
            this.grpDiagnostics.TabIndex = 1;
            this.grpDiagnostics.TabStop = false;
            this.grpDiagnostics.Text = "~Diagnostics (re-run the tool to see the effect)";
            //
            // chkShowInputVisionDataByReference
            //
            this.chkShowInputVisionDataByReference.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkShowInputVisionDataByReference, true);
            this.chkShowInputVisionDataByReference.Location = new System.Drawing.Point(19, 19);
            this.mPropertyProvider.SetMask(this.chkShowInputVisionDataByReference, 1);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowInputVisionDataByReference, true);
            this.chkShowInputVisionDataByReference.Name = "chkShowInputVisionDataByReference";
            this.mPropertyProvider.SetPath(this.chkShowInputVisionDataByReference, "LastRunRecordDiagEnable");
            this.chkShowInputVisionDataByReference.Size = new System.Drawing.Size(211, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowInputVisionDataByReference, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
            this.chkShowInputVisionDataByReference.TabIndex = 1;
            this.chkShowInputVisionDataByReference.Text = "~Show Input Vision Data by Reference";
            this.chkShowInputVisionDataByReference.UseVisualStyleBackColor = true;
            //
            // tpgGraphics
            //
            this.tpgGraphics.Controls.Add(this.grpDiagnostics);
            this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
            this.tpgGraphics.Name = "tpgGraphics";
            this.tpgGraphics.Size = new System.Drawing.Size(481, 325);
            this.tpgGraphics.TabIndex = 1;
            this.tpgGraphics.Text = "~Graphics";
            //
            // Cog3DPatMaxEditV2
            //
            this.Name = "Cog3DPatMaxEditV2";
            this.Size = new System.Drawing.Size(748, 468);
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpgSettings.ResumeLayout(false);
            this.tpgSettings.PerformLayout();
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            this.tpgTrainRegion.ResumeLayout(false);
            this.tpgResults.ResumeLayout(false);
            this.tpgResults.PerformLayout();
            this.tpgRunParams.ResumeLayout(false);
            this.tpgRunParams.PerformLayout();
            this.pnlZoneAngleParams.ResumeLayout(false);
            this.pnlZoneAngleLowHighOverlap.ResumeLayout(false);
            this.pnlZoneAngleNames.ResumeLayout(false);
            this.pnlZoneAngleNames.PerformLayout();
            this.tpgSearchRegion.ResumeLayout(false);
            this.tpgOrigin.ResumeLayout(false);
            this.grpDiagnostics.ResumeLayout(false);
            this.grpDiagnostics.PerformLayout();
            this.tpgGraphics.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Converts between the stored radian values and the degrees shown in the zone angle
        /// numerics, using the two class constants.
        /// </summary>
        private class RadToDegConverter : ICogDoubleConverter
        {
            public double ConvertTo(double radianValue)
            {
                // Stored value to displayed value: π/2 rad ≈ 1.5708 × 57.2958 = 90°.
                return (radianValue * mRadToDegFactor); // convert radians to degrees
            }
            public double ConvertFrom(double degreeValue)
            {
                // Displayed value to stored value: 90° × 0.0174533 ≈ 1.5708 rad.
                return (degreeValue * mDegToRadFactor); // convert degrees to radians
            }
        }
        #endregion
    }
}
