/*
 * Edits a 3D alignment tool through a tabbed Windows Forms control. The tabs cover train
 * parameters with pattern file load and save, the train region and origin, run parameters with
 * zone-angle ranges, the search region, graphics diagnostics, and results with an optional
 * floating 3D window. The constructor wires each area in turn. Most wiring creates a gate over
 * property paths of the subject and attaches a handler that refreshes enabled state or pushes
 * values into a child control. Other handlers join the multicast delegates that the base-class
 * overrides fan out. Child region controls write user edits back to the tool, and in-use flags
 * suppress the echo when this class is the writer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cognex.VisionPro.Comm;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro3D.Controls.Resources;
using Cognex.VisionPro3D.Implementation.Internal;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// UserControl tat allows you to edit a <see cref="Cognex.VisionPro3D.Cog3DAlignTool"/>.
    /// </summary>
    [ToolboxBitmap(typeof(Cog3DAlignEditV2), "Bitmaps.Cog3DAlignEditV2.bmp"),
    ToolboxItem      (true)
    ]
    public partial class Cog3DAlignEditV2 : CogToolEditControlBaseV2
    {
        #region Private Constants

        /// <summary>
        /// Degrees per radian, about 57.2958. RadToDegConverter multiplies a stored radian value by
        /// it for display, so π/2 shows as 90.
        /// </summary>
        private const double mRadToDegFactor = 180 / Math.PI;
        /// <summary>
        /// Radians per degree, about 0.0174533. It turns a typed degree value back into radians, so
        /// a typed 90 is stored as π/2.
        /// </summary>
        private const double mDegToRadFactor = Math.PI / 180;

        #endregion

        #region Private member variables

        /// <summary>
        /// Multicast chain filled by the Initialize methods and invoked from InitializeFromSubject.
        /// A handler added here runs on every initialization, so it must cope with a null Subject.
        /// </summary>
        private CogChangedEventHandler mInitializeFromSubjectDelegate;
        /// <summary>
        /// Receives the base change arguments unchanged, so its handlers test StateFlags masks to
        /// decide whether to act.
        /// </summary>
        private CogChangedEventHandler mSubjectValuesChangedDelegate;
        /// <summary>
        /// Invoked after the base reacts to a change of SubjectInUse. The enable-state updaters
        /// hang here so that controls grey out while the tool is in use.
        /// </summary>
        private CogChangedEventHandler mSubjectInUseChangedDelegate;
        /// <summary>
        /// Invoked after the base handles a change of delegate queuing. The same enable-state
        /// updaters join it so they re-evaluate then too.
        /// </summary>
        private CogChangedEventHandler mEnableDelegateQueuingChangedDelegate;
        /// <summary>
        /// Held while a gate handler pushes the tool's search region or input data into
        /// ctlSearchRegion. ctlSearchRegion_SubjectChanged checks it so that this push is not
        /// written straight back to the tool.
        /// </summary>
        private CogInUseFlag mWritingToSearchRegionControlFlag;
        /// <summary>
        /// Held while the pattern's train region, train data or origin is pushed into
        /// ctlTrainRegion. ctlTrainRegion_SubjectChanged ignores control changes while it is in
        /// use.
        /// </summary>
        private CogInUseFlag mWritingToTrainRegionControlFlag;
        /// <summary>
        /// Held while ctlOrigin.Subject is assigned from the pattern.
        /// </summary>
        private CogInUseFlag mWritingToOriginControlFlag;

        // 'gated/enabled' list
        private readonly List<ICogGate> mGates = new List<ICogGate>();

        /// <summary>
        /// 3D view docked inside pnlPattern on the train-params tab. OnPatternDisplayUpdate clears
        /// it and refills it from the trained pattern.
        /// </summary>
        Cog3DDisplayV2WF mPatternDisplay;
        /// <summary>
        /// The modeless floating results window, or null when none is open. The open button refuses
        /// a second window while this is set, and the form's closed handler resets it to null.
        /// </summary>
        Cog3DDisplayV2Form mResultsFloatingDisplayForm;
        CogSelectorBinding mLocalResultSelectorBinding;
        /// <summary>
        /// Binds the local results control's selector to the floating results control's selector
        /// while that control is open. It is created on open and disposed and cleared on close.
        /// </summary>
        CogSelectorBinding mFloatingResultSelectorBinding;
        /// <summary>
        /// One shared converter instance. Whether it sits on numZoneAngleFirstLow is what
        /// btnZoneAngleDegRad_Click reads to tell that degrees are showing.
        /// </summary>
        RadToDegConverter mRadToDegConverter;
        
        #endregion
        #region Public Constructors/Destructors

        // designer needs this
        /// <summary>
        /// Preferred constructor.
        /// </summary>

        public Cog3DAlignEditV2() : base(true)
        {
            // Creates the designer controls. Every later call in this constructor reads or wires
            // those controls, so this call has to come first.
            InitializeComponent();
            // Created before InitializeZoneAngleControls, which hands this one instance to all
            // nine zone-angle inputs.
            mRadToDegConverter = new RadToDegConverter();
            mWritingToSearchRegionControlFlag = new CogInUseFlag();
            mWritingToTrainRegionControlFlag = new CogInUseFlag();
            mWritingToOriginControlFlag = new CogInUseFlag();

            //Test the 3D display for creation exceptions here to avoid partial initialization problems.
            try
            {
                // Constructs a throwaway display and disposes it at once. Any exception is
                // discarded, so the rest of the constructor still runs.
                Cog3DDisplayV2WF test = new Cog3DDisplayV2WF();
                test.Dispose();
            }
            catch (System.Exception)
            {
            }

            // Each initializer wires one area. Several of them run their enable handler once
            // immediately, so controls start in a state that matches the current subject and
            // in-use flag.
            InitializeToolbar();
            InitializeLblControlState();
            InitializePatternDisplay();
            InitializeCboTrainAlgorithm();
            InitializeNumSubsamplingCubeSize();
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
            InitializeZoneAngleControls();
            InitializeBtnZoneAngleDegRad();
            InitializeCtlSearchRegion();
            InitializeResultsControl();
            InitializeResultsFloatingDisplay();
            InitializeBtnResultsFloatingDisplay();
            InitializeChkResultControls();
            InitializeOpacityResultControls();
            InitializeRadResultDisplayControls();
            // Runs last, so the localized texts and tooltips replace the designer's placeholder
            // "~" texts on controls that are already fully wired.
            LocalizeStrings();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The subject of the control.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Cog3DAlignTool Subject
        {
          // Hides the base Subject behind the concrete tool type. A null subject passes through
          // the cast as null.
          get { return (Cog3DAlignTool)base.GetSubject(); }
          set { base.SetSubject(value); }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Called when the run button is clicked.
        /// </summary>
        protected override void OnRunClick()
        {
            // Nothing runs without a tool. Otherwise the base run happens under a wait cursor, and
            // the using block restores the cursor even if the run throws.
            if (Tool == null)
                return;

            CogWaitCursor cursor = new CogWaitCursor();

            using (cursor)
            {
                base.OnRunClick();
            }
        }
        protected override void ElectricRunMethod()
        {
            // Wraps runs that the base starts through its electric mechanism in the same wait
            // cursor as OnRunClick.
            CogWaitCursor cursor = new CogWaitCursor();

            using (cursor)
            {
                base.ElectricRunMethod();
            }
        }

        #region Overrides from the base class

        /// <summary>
        /// Change in the initializefromSubject
        /// </summary>
        protected override void InitializeFromSubject()
        {
            // The base goes first, so Subject is current before each gate is pointed at it and
            // before the registered handlers re-read it.
            base.InitializeFromSubject();

            // setup each gate with the subject
            foreach (ICogGate enabler in mGates)
                enabler.Subject = Subject;

            // call delegate
            if (mInitializeFromSubjectDelegate != null)
                mInitializeFromSubjectDelegate(this, new CogChangedEventArgs(-1));
        }

        /// <summary>
        /// Change in the SubjectInUse delegate
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            // After the base updates in-use state, every updater on this chain re-evaluates. They
            // disable their controls while SubjectInUse is true.
            base.SubjectInUseChanged();
            
            // call delegate
            if (mSubjectInUseChangedDelegate != null)
                mSubjectInUseChangedDelegate(this, new CogChangedEventArgs(-1));
        }

        /// <summary>
        /// change in the Enabled flag.
        /// </summary>
        protected override void EnableDelegateQueuingChanged()
        {
            base.EnableDelegateQueuingChanged();

            // call the delegate
            if (mEnableDelegateQueuingChangedDelegate != null)
                mEnableDelegateQueuingChangedDelegate(this, new CogChangedEventArgs(-1));
        }

        /// <summary>
        /// Change in the values delegate.
        /// </summary>
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            // allow base class to handle it
            base.SubjectValuesChanged(sender, e);

            // call the delegate
            if (mSubjectValuesChangedDelegate != null)
                mSubjectValuesChangedDelegate(this, e);
        }

        /// <summary>
        /// Change in tooltip display flag.
        /// </summary>
        protected override void ShowToolTipsChanged()
        {
            // give base class first crack
            base.ShowToolTipsChanged();
        }

        /// <summary>
        /// Button pressed delegate.
        /// </summary>
        protected override void tbrButtons_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // allow base class to handle it
            base.tbrButtons_ButtonClick(sender, e);
        }

        #endregion

        protected override System.Windows.Forms.Control CreateFloatingResultsControl()
        {
            // The floating results control starts with this editor's in-use and queuing settings.
            // It is registered as a component of this editor so that it is coordinated with the
            // others.
            Cog3DAlignResultsEditV2 results = new Cog3DAlignResultsEditV2(this.SubjectInUse, this.EnableDelegateQueuing);
            this.RegisterComponent(results);

            return results;
        }

        protected override void OnFloatingResultsOpened(System.Windows.Forms.Control resultsControl)
        {

            // Registers the floating control under the "Results" path. It then binds that
            // control's result selector to ctlResultsLocal's selector so the two selections are
            // linked.
            this.RegisterSubcontrolPath((CogEditControlBaseV2)(object)resultsControl, "Results");
            mFloatingResultSelectorBinding = new CogSelectorBinding(ctlResultsLocal.ResultSelector, ((Cog3DAlignResultsEditV2)resultsControl).ResultSelector);

            base.OnFloatingResultsOpened(resultsControl);
        }

        protected override void OnFloatingResultsClosed(System.Windows.Forms.Control resultsControl)
        {
            // Undoes OnFloatingResultsOpened: the component and path are unregistered, then the
            // selector binding is disposed and cleared so a later open creates a fresh one.
            this.UnregisterComponent((ICogMultithreadedComponent)(object)resultsControl);
            this.UnregisterSubcontrolPath((CogEditControlBaseV2)(object)resultsControl);

            mFloatingResultSelectorBinding.Dispose(false, false);
            mFloatingResultSelectorBinding = null;

            base.OnFloatingResultsClosed(resultsControl);
        }

        /// <summary>
        /// Called when the end-user clicks on the help button.
        /// </summary>
        protected override void OnHelpClick()
        {
            // Opens this editor's help page, with the caption taken from a localized resource key.
            ShowBrowsigatorHelp("Cog3DAlignEditV2", CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkBrowsigatorCog3DAlignEditV2), "VisionPro.Documentation.chm", "4642A74D-0C78-476c-B21D-AD60A431562B.htm");
        }

        #endregion

        #region Private Methods

#region InitializeToolbarButtons
        private void InitializeToolbar()
        {
        }
#endregion

        private void InitializeLblControlState()
        {
            // The status text depends on whether a pattern exists, whether it is trained, and
            // whether it has train data, so the gate spans all three paths.
            ICogGate gate = CreateGate("Pattern", "Pattern.Trained", "Pattern.TrainVisionData");
            gate.Changed += new CogChangedEventHandler(controlState_Changed);
        }
        void controlState_Changed(object sender, CogChangedEventArgs e)
        {
            AssertSafe();
            // With no subject the handler returns and the label keeps its previous text.
            if (Subject == null)
                return;

            if (Pattern == null)
            {
                lblControlState.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditToolStateNoPatternAttached);
            }
            else
            {
                // For a trained pattern the text follows Pattern.TrainedAlgorithm. Any value other
                // than SimplePart or ComplexPart gets the generic trained text.
                if (Pattern.Trained)
                {
                    if (Pattern.TrainedAlgorithm == Cog3DAlignTrainAlgorithmConstants.SimplePart)
                        lblControlState.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditToolStateTrainedSimplePart);
                    else if (Pattern.TrainedAlgorithm == Cog3DAlignTrainAlgorithmConstants.ComplexPart)
                        lblControlState.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditToolStateTrainedComplexPart);
                    else
                        lblControlState.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditToolStateTrained);
                }
                else
                {
                    // An untrained pattern without TrainVisionData is reported as having no data;
                    // the train buttons stay disabled in that case. With data present it is
                    // reported as untrained.
                    if (Pattern.TrainVisionData == null)
                        lblControlState.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditToolStateNoTrainVisionData);
                    else
                        lblControlState.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditToolStateUntrained);
                }
            }
        }

#region Initialize Pattern Display
        private void InitializePatternDisplay()
        {
            // Docked to fill pnlPattern, so the view takes the panel's designer size of 190 by
            // 210.
            mPatternDisplay = new Cog3DDisplayV2WF();
            mPatternDisplay.Dock = DockStyle.Fill;
            pnlPattern.Controls.Add(mPatternDisplay);

            // The redraw handler is attached to a gate on the Pattern.Trained path.
            ICogGate gate = CreateGate("Pattern.Trained");
            gate.Changed += new CogChangedEventHandler(OnPatternDisplayUpdate);
        }
        void OnPatternDisplayUpdate(object sender, CogChangedEventArgs e)
        {
            // Cleared up front so that every early return below leaves an empty view rather than a
            // stale model. The returns cover: in use, no subject, no pattern, untrained, or no
            // train data.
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
                // The train data is drawn first. The trained bounding box is then attached to that
                // data graphic in yellow, with surface and edges, at 0.3 opacity.
                IPellaRioData data = Subject.Pattern.TrainVisionData;

                // add train vision data
                Cog3DVisionDataGraphicBase visionDataGraphic = Cog3DGraphicFactory.Create(data, false);
                mPatternDisplay.Add(visionDataGraphic, "__default");

                // add bounding box for trained training
                Cog3DBox bb = Subject.Pattern.GetTrainedBoundingBox();
                Cog3DBoxGraphic bbGraphic = new Cog3DBoxGraphic(bb);
                bbGraphic.Color = CogColorConstants.Yellow;
                bbGraphic.DisplayState = Cog3DGraphicDisplayStateConstants.SurfaceAndEdges;
                bbGraphic.Opacity = 0.3;
                mPatternDisplay.Add(bbGraphic, visionDataGraphic, "__default");

                // view
                mPatternDisplay.FitView();
            }
            catch (Exception x)
            {
                // A drawing error is shown in a message box. Whatever was added before the failure
                // stays in the view.
                MessageBox.Show(x.Message, LocalizeString(Cog3DResourceKeys.RkAlignEditCaption), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
#endregion

        #region InitializeCboTrainAlgorithm
        private void InitializeCboTrainAlgorithm()
        {
            // load up the possible choices specific to this control
            Hashtable hash = new Hashtable();
            // Maps each train-algorithm enum value to its localized display text. The map is
            // handed over through the combo's Tag, and the designer binds the combo to
            // Pattern.TrainAlgorithm.
            hash[Cog3DAlignTrainAlgorithmConstants.SimplePart] = LocalizeString(Cog3DResourceKeys.RkAlignEditSimplePart);
            hash[Cog3DAlignTrainAlgorithmConstants.ComplexPart] = LocalizeString(Cog3DResourceKeys.RkAlignEditComplexPart);
            hash[Cog3DAlignTrainAlgorithmConstants.AutoSelect] = LocalizeString(Cog3DResourceKeys.RkAlignEditAutoSelect);
            cboTrainAlgorithm.Tag = hash;

        }
        #endregion

#region InitializeNumSubsamplingCubeSize
        private void InitializeNumSubsamplingCubeSize()
        {
            // these are the open/close controls we will initialize with the subject gates
            // and later update when we get enabled/disabled events

            // only initialize when certain subject properties Changed
            ICogGate gate = CreateGate("Pattern.SubsamplingCubeSizeAutoSelect");
            gate.Changed += new CogChangedEventHandler
                (
                delegate(object param0, CogChangedEventArgs param1)
                { // delegate
                    // Forces the cube-size input off while auto-select is on; for example,
                    // AutoSelect set to true disables it. With no pattern the force flag is false,
                    // and the property provider's own state decides.
                    AssertSafe();
                    bool lExpr = (Pattern != null) && (Pattern.SubsamplingCubeSizeAutoSelect);
                    mPropertyProvider.SetForceDisabled(numSubsamplingCubeSize, lExpr);
                }
            );
        }
#endregion

#region InitializeNumTrainTimeout
        private void InitializeNumTrainTimeout()
        {
            ICogGate gate = CreateGate("Pattern.TrainTimeoutEnabled");
            gate.Changed += new CogChangedEventHandler
                (
                delegate(object param0, CogChangedEventArgs param1) { AssertSafe(); // delegate
                    // The inverse of the cube-size rule: the timeout value is forced off when its
                    // enable box is cleared. A null pattern gives false, so nothing is forced.
                    bool test = (Pattern != null) && !Pattern.TrainTimeoutEnabled;
                    mPropertyProvider.SetForceDisabled(numTrainTimeout, test);
                }
            );
        }
#endregion

#region InitializeBtnTrain
        private void InitializeBtnTrain()
        {
            // these are the open/close controls we will initialize with the subject gates
            // and later update when we get enabled/disabled events

            // only initialize when certain subject properties Changed
            ICogGate gate = CreateGate("Pattern", "Pattern.TrainVisionData");

            // Enable rule shared by both train buttons. They are disabled while in use, or when
            // there is no subject, no pattern or no TrainVisionData. Being trained already does
            // not disable them.
            CogChangedEventHandler onPassBadChanged
                = new CogChangedEventHandler
                (
                delegate(object sender, CogChangedEventArgs e)
                {
                    bool isEnabled = true;

                    if (SubjectInUse)
                        isEnabled = false;
                    else if (Subject == null)
                        isEnabled = false;
                    else if (Subject.Pattern == null)
                        isEnabled = false;
                    else if (Subject.Pattern.TrainVisionData == null)
                        isEnabled = false;

                    btnTrain.Enabled = isEnabled;
                    btnTrain2.Enabled = isEnabled;
                }
            );

            // the training button is in 2 places so it needs a special 'Initialize'...
            EventHandler onBtnTrain_Click = new EventHandler(btnTrain_Click);
            // Both train buttons get the same gate, enable handler and click handler. They are
            // therefore always enabled together and do the same thing.
            InitializeButton(btnTrain, gate, onPassBadChanged, onBtnTrain_Click);
            InitializeButton(btnTrain2, gate, onPassBadChanged, onBtnTrain_Click);
        }
        private void btnTrain_Click(object sender, EventArgs e)
        {
            // Training runs under a wait cursor. Any exception from the call is shown in a message
            // box rather than thrown, including one caused by a null Pattern.
            CogWaitCursor wait = new CogWaitCursor();
            using (wait)
            {
                try
                {
                    Pattern.Train();
                }
                catch (Exception x)
                {
                    MessageBox.Show(x.Message, LocalizeString(Cog3DResourceKeys.RkAlignEditCaption), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
#endregion

        #region InitializeBtnLoadPattern
        private void InitializeBtnLoadPattern()
        {
            CogChangedEventHandler onPassBadChanged
                = new CogChangedEventHandler
                (
                delegate(object sender, CogChangedEventArgs e)
                {
                    // No gate here: enabling depends only on Subject and SubjectInUse, which the
                    // InitializeControl chains already track. Loading replaces the pattern, so it
                    // does not need an existing one.
                    btnLoadPattern.Enabled = !SubjectInUse && (Subject != null);
                }
            );
            EventHandler onBtnLoadPattern_Click = new EventHandler(btnLoadPattern_Click);
            InitializeButton(btnLoadPattern, onPassBadChanged, onBtnLoadPattern_Click);
        }
        private void btnLoadPattern_Click(object sender, EventArgs e)
        {
            #region Security / Sanity

            // The same conditions as the enable rule are checked again at click time.
            if (SubjectInUse)
                return;

            if (Subject == null)
                return;

            #endregion

            // The chosen file must exist. The filter string comes from localized resources, so its
            // format is defined there.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = LocalizeString(Cog3DResourceKeys.RkAlignEditLoadPatternCaption);
            dialog.CheckFileExists = true;
            dialog.Filter = LocalizeString(Cog3DResourceKeys.RkAlignEditLoadPatternFilter);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    CogWaitCursor cursor = new CogWaitCursor();

                    using (cursor)
                    {
                        // The deserialized object is accepted only if it is a Cog3DAlignPattern.
                        // Any other type, and any load exception, give the same error message
                        // naming the file, and the tool's pattern is left unchanged.
                        object patternAux = CogSerializer.LoadObjectFromFile(dialog.FileName);

                        if (patternAux is Cog3DAlignPattern)
                            Subject.Pattern = (Cog3DAlignPattern)patternAux;
                        else
                        {
                            string title = LocalizeString(Cog3DResourceKeys.RkAlignEditLoadPatternErrorCaption);
                            string message = String.Format(LocalizeString(Cog3DResourceKeys.RkAlignEditLoadPatternErrorMsg1), dialog.FileName);
                            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                catch (Exception)
                {
                    string title = LocalizeString(Cog3DResourceKeys.RkAlignEditLoadPatternErrorCaption);
                    string message = String.Format(LocalizeString(Cog3DResourceKeys.RkAlignEditLoadPatternErrorMsg1), dialog.FileName);
                    MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion


        #region InitializeBtnSavePattern
        private void InitializeBtnSavePattern()
        {
            // Unlike loading, saving needs an existing pattern, so the button tracks the "Pattern"
            // path.
            ICogGate gate = CreateGate("Pattern");

            CogChangedEventHandler onPassBadChanged
                = new CogChangedEventHandler
                (
                delegate(object sender, CogChangedEventArgs e)
                {
                    btnSavePattern.Enabled = !SubjectInUse && (Pattern != null);
                }
            );
            EventHandler onBtnSavePattern_Click = new EventHandler(btnSavePattern_Click);
            InitializeButton(btnSavePattern, gate, onPassBadChanged, onBtnSavePattern_Click);
        }
        private void btnSavePattern_Click(object sender, EventArgs e)
        {
            #region Security / Sanity

            if (SubjectInUse)
                return;

            if (Pattern == null)
                return;

            #endregion

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = LocalizeString(Cog3DResourceKeys.RkAlignEditSavePatternCaption);
            // Asks for confirmation before replacing an existing file.
            dialog.OverwritePrompt = true;
            dialog.Filter = LocalizeString(Cog3DResourceKeys.RkAlignEditSavePatternFilter);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                CogWaitCursor cursor = new CogWaitCursor();
                using (cursor)
                {
                    try
                    {
                        // Serializes the current pattern with the binary formatter type. A failure
                        // shows the exception text under the save-error caption.
                        CogSerializer.SaveObjectToFile(Pattern, dialog.FileName, typeof(System.Runtime.Serialization.Formatters.Binary.BinaryFormatter));
                    }
                    catch (Exception x)
                    {
                        MessageBox.Show(x.Message, LocalizeString(Cog3DResourceKeys.RkAlignEditSavePatternErrorCaption), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        #endregion

        #region InitializeBtnCenterOrigin
        private void InitializeBtnCenterOrigin()
        {
            // these are the open/close controls we will initialize with the subject gates
            // and later update when we get enabled/disabled events

            // only initialize when certain subject properties Changed
            ICogGate gate = CreateGate("Pattern", "Pattern.TrainRegion");

            // Center Origin needs a train region to take a center from. It is disabled with no
            // pattern or no TrainRegion, as well as while in use or with no subject.
            CogChangedEventHandler onPassBadChanged
                = new CogChangedEventHandler
                (
                delegate(object sender, CogChangedEventArgs e)
                {
                    bool isEnabled = true;

                    if (SubjectInUse)
                        isEnabled = false;
                    else if (Subject == null)
                        isEnabled = false;
                    else if (Subject.Pattern == null)
                        isEnabled = false;
                    else if (Subject.Pattern.TrainRegion == null)
                        isEnabled = false;

                    btnCenterOrigin.Enabled = isEnabled;
                }
            );
            EventHandler onBtnCenterOrigin_Click = new EventHandler(btnCenterOrigin_Click);
            InitializeButton(btnCenterOrigin, gate, onPassBadChanged, onBtnCenterOrigin_Click);
        }
        private void btnCenterOrigin_Click(object sender, EventArgs e)
        {
            #region Security / Sanity

            if (SubjectInUse)
                return;

            if (Pattern == null)
                return;

            // Only a Cog3DBox region supplies a center here. Any other shape type makes the click
            // do nothing.
            Cog3DBox bb = Pattern.TrainRegion as Cog3DBox;
            if (bb == null)
                return;
            #endregion
            try
            {
                // Keeps the current origin's rotation and replaces only its translation with the
                // box center. Clicking twice therefore gives the same origin.
                Cog3DTransformRigid origin = Pattern.Origin;
                Cog3DTransformRotation rotation = origin.Rotation;
                Cog3DVect3 translation = bb.Center;

                // When the train data is a CogImage16Range, the center is mapped through the
                // image's transform between "." and the box's selected space name. For other data
                // the center is used as given.
                CogImage16Range image = TrainVisionData as CogImage16Range;

                if (image != null)
                {
                    ICog3DTransform inputToroot = image.GetTransform3D(".", bb.SelectedSpaceName3D);
                    Cog3DVect3 rootToInput = inputToroot.MapPoint(translation);
                    translation = rootToInput;
                }

                // The new rigid transform replaces Pattern.Origin. The Pattern.Origin gate handler
                // in InitializeCtlTrainRegion reads the origin from there.
                Cog3DTransformRigid newOrigin = new Cog3DTransformRigid(rotation, translation);
                Pattern.Origin = newOrigin;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LocalizeString(Cog3DResourceKeys.RkAlignEditCaption), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region InitializeBtnGrabTrainVisionData
        private void InitializeBtnGrabTrainVisionData()
        {
            // these are the open/close controls we will initialize with the subject gates
            // and later update when we get enabled/disabled events

            // only initialize when certain subject properties Changed
            ICogGate gate = CreateGate("Pattern", "InputVisionData");

            // Grabbing copies the tool's current input data into the pattern, so both a pattern
            // and InputVisionData must be present for the button to be enabled.
            CogChangedEventHandler onPassBadChanged
                = new CogChangedEventHandler
                (
                delegate(object sender, CogChangedEventArgs e)
                {
                    bool isEnabled = true;

                    if (SubjectInUse)
                        isEnabled = false;
                    else if (Subject == null)
                        isEnabled = false;
                    else if (Subject.Pattern == null)
                        isEnabled = false;
                    else if (Subject.InputVisionData == null)
                        isEnabled = false;

                    btnGrabTrainVisionData.Enabled = isEnabled;
                }
            );
            EventHandler onBtnGrabTrainVisionData_Click = new EventHandler(btnGrabTrainVisionData_Click);
            InitializeButton(btnGrabTrainVisionData, gate, onPassBadChanged, onBtnGrabTrainVisionData_Click);
        }
        private void btnGrabTrainVisionData_Click(object sender, EventArgs e)
        {
            try
            {
                // Assigns the tool's current input data object as the pattern's train data. Any
                // exception from the assignment surfaces only through the message box.
                Pattern.TrainVisionData = InputVisionData;
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, LocalizeString(Cog3DResourceKeys.RkAlignEditCaption), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region ctlTrainRegion

        private void InitializeCtlTrainRegion()
        {
            RegisterComponent(ctlTrainRegion, false, true);
            ctlTrainRegion.Caption = LocalizeString(Cog3DResourceKeys.RkAlignEditTrainVisionDataCaption);

            // find train region path from the Subject to the train region subject
            // every time a change happens, update the control state accordingly
            ICogGate enabler = CreateGate("Pattern.TrainRegion");
            enabler.Changed += new CogChangedEventHandler
                (
                delegate(object param0, CogChangedEventArgs param1)
                {
                    // Pushes the pattern's train region into the control while holding the write
                    // flag, so the control's SubjectChanged echo is ignored. A null pattern clears
                    // the control.
                    AssertSafe();

                    using (mWritingToTrainRegionControlFlag.StartUsing())
                    {
                        ctlTrainRegion.Subject = (Pattern != null) ? Pattern.TrainRegion : null;
                    }
                }
            );

            ICogGate enabler2 = CreateGate("Pattern.TrainVisionData");
            enabler2.Changed += new CogChangedEventHandler
                (
                delegate(object param0, CogChangedEventArgs param1)
                {
                    // The same guarded push for the train data that the region control displays.
                    AssertSafe();

                    using (mWritingToTrainRegionControlFlag.StartUsing())
                    {
                        ctlTrainRegion.VisionData = (Pattern != null) ? Pattern.TrainVisionData : null;
                    }
                }
            );

            ICogGate enabler3 = CreateGate("Pattern.Origin");
            enabler3.Changed += new CogChangedEventHandler
                (
                delegate(object param0, CogChangedEventArgs param1)
                {
                    // The same guarded push for the pattern origin, so the region control can show
                    // the origin along with the region.
                    AssertSafe();

                    using (mWritingToTrainRegionControlFlag.StartUsing())
                    {
                        AssertSafe();
                        ctlTrainRegion.Origin = (Pattern != null) ? Pattern.Origin : null;
                    }
                }
            );
            // also add the changed event from the shape control to the shape subject
            ctlTrainRegion.SubjectChanged += new EventHandler(ctlTrainRegion_SubjectChanged);
        }

        void ctlTrainRegion_SubjectChanged(object sender, EventArgs e)
        {
            // User edits in the region control flow back here. They are ignored while the tool is
            // in use, and while a gate handler above holds the write flag, because then the change
            // came from the tool itself.
            if (SubjectInUse)
                return;

            // if they are writing out the control's subject, don't do anything
            if (mWritingToTrainRegionControlFlag.InUse)
                return;

            // The control's current shape, possibly null, replaces Pattern.TrainRegion. With no
            // pattern the edit is dropped.
            ICog3DShape shape = ctlTrainRegion.Subject;
            if (Pattern != null)
                Pattern.TrainRegion = shape;
        }

        #endregion

        #region ctlOrigin

        private void InitializeCtlOrigin()
        {
            // The origin control edits the pattern object itself, so its subject is the whole
            // pattern rather than a sub-property.
            RegisterComponent(ctlOrigin, true, true);
            ctlOrigin.Caption = LocalizeString(Cog3DResourceKeys.RkAlignEditOriginCaption);

            ICogGate enabler = CreateGate("Pattern");
            enabler.Changed += new CogChangedEventHandler
                (
                delegate(object param0, CogChangedEventArgs param1)
                {
                    AssertSafe();

                    using (mWritingToOriginControlFlag.StartUsing())
                    {
                        ctlOrigin.Subject = Pattern;
                    }
                }
            );
        }

        #endregion

        #region cboZoneAngleDecomposition
        private void InitializeCboZoneAngleDecomposition()
        {
            // load up the possible choices specific to this control
            Hashtable hash = new Hashtable();
            // Maps the two decomposition enum values this combo offers to localized text. The map
            // goes to the combo through Tag, like the other enum combos.
            hash[Cog3DAlignZoneAngleDecompositionConstants.EulerPELVILIA] = LocalizeString(Cog3DResourceKeys.RkAlignEditEulerPELVILIA);
            hash[Cog3DAlignZoneAngleDecompositionConstants.EulerZYZMovingAxes] = LocalizeString(Cog3DResourceKeys.RkAlignEditEulerZYZMovingAxes);
            cboZoneAngleDecomposition.Tag = hash;
        }
        #endregion

        #region InitializeLblZoneAngleFirstSecondThird
        private void InitializeLblZoneAngleFirstSecondThird()
        {
            // refresh the tip text of the controls that may change if zone angle decomposition changes
            ICogGate gate = CreateGate("RunParams.ZoneAngleDecomposition");
            // Relabels the three zone-angle rows and their tips whenever the decomposition run
            // parameter changes.
            gate.Changed += new CogChangedEventHandler(lblZoneAngleFirstSecondThird_Changed);
        }
        private void lblZoneAngleFirstSecondThird_Changed(object sender, CogChangedEventArgs e)
        {
            // While in use, or without a subject or run params, the handler returns and the labels
            // keep their current texts.
            if (SubjectInUse)
                return;

            if (Subject == null)
                return;

            if (Subject.RunParams == null)
                return;

            Cog3DAlignZoneAngleDecompositionConstants decomposition = Subject.RunParams.ZoneAngleDecomposition;

            // The first, second and third labels and tips follow the decomposition. PELVILIA uses X, Y,
            // Z, and the moving-axes ZYZ uses Z, Y, Z-moved. Any other value leaves the texts as
            // they are.
            switch (decomposition)
            {
                case Cog3DAlignZoneAngleDecompositionConstants.EulerPELVILIA:
                    // change the tiptext
                    lblZoneAngleFirst.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditEulerX);
                    lblZoneAngleSecond.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditEulerY);
                    lblZoneAngleThird.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditEulerZ);

                    // ToolTipJam is used rather than ToolTipSet so that the new tip takes effect
                    // at once, even if the pointer is already over the control.
                    ToolTipJam(lblZoneAngleFirst, Cog3DResourceKeys.RkAlignEditFirstPELVILIATipText);
                    ToolTipJam(numZoneAngleFirstLow, Cog3DResourceKeys.RkAlignEditFirstPELVILIALowTipText);
                    ToolTipJam(numZoneAngleFirstHigh, Cog3DResourceKeys.RkAlignEditFirstPELVILIAHighTipText);
                    ToolTipJam(numZoneAngleFirstOverlap, Cog3DResourceKeys.RkAlignEditFirstPELVILIAOverlapTipText);

                    ToolTipJam(lblZoneAngleSecond, Cog3DResourceKeys.RkAlignEditSecondPELVILIATipText);
                    ToolTipJam(numZoneAngleSecondLow, Cog3DResourceKeys.RkAlignEditSecondPELVILIALowTipText);
                    ToolTipJam(numZoneAngleSecondHigh, Cog3DResourceKeys.RkAlignEditSecondPELVILIAHighTipText);
                    ToolTipJam(numZoneAngleSecondOverlap, Cog3DResourceKeys.RkAlignEditSecondPELVILIAOverlapTipText);

                    ToolTipJam(lblZoneAngleThird, Cog3DResourceKeys.RkAlignEditThirdPELVILIATipText);
                    ToolTipJam(numZoneAngleThirdLow, Cog3DResourceKeys.RkAlignEditThirdPELVILIALowTipText);
                    ToolTipJam(numZoneAngleThirdHigh, Cog3DResourceKeys.RkAlignEditThirdPELVILIAHighTipText);
                    ToolTipJam(numZoneAngleThirdOverlap, Cog3DResourceKeys.RkAlignEditThirdPELVILIAOverlapTipText);

                    break;
                case Cog3DAlignZoneAngleDecompositionConstants.EulerZYZMovingAxes:
                    // change the tiptext
                    lblZoneAngleFirst.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditEulerZ);
                    lblZoneAngleSecond.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditEulerY);
                    lblZoneAngleThird.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditEulerZMoved);

                    ToolTipJam(lblZoneAngleFirst, Cog3DResourceKeys.RkAlignEditFirstZYZMovingAxesTipText);
                    ToolTipJam(numZoneAngleFirstLow, Cog3DResourceKeys.RkAlignEditFirstZYZMovingAxesLowTipText);
                    ToolTipJam(numZoneAngleFirstHigh, Cog3DResourceKeys.RkAlignEditFirstZYZMovingAxesHighTipText);
                    ToolTipJam(numZoneAngleFirstOverlap, Cog3DResourceKeys.RkAlignEditFirstZYZMovingAxesOverlapTipText);

                    ToolTipJam(lblZoneAngleSecond, Cog3DResourceKeys.RkAlignEditSecondZYZMovingAxesTipText);
                    ToolTipJam(numZoneAngleSecondLow, Cog3DResourceKeys.RkAlignEditSecondZYZMovingAxesLowTipText);
                    ToolTipJam(numZoneAngleSecondHigh, Cog3DResourceKeys.RkAlignEditSecondZYZMovingAxesHighTipText);
                    ToolTipJam(numZoneAngleSecondOverlap, Cog3DResourceKeys.RkAlignEditSecondZYZMovingAxesOverlapTipText);

                    ToolTipJam(lblZoneAngleThird, Cog3DResourceKeys.RkAlignEditThirdZYZMovingAxesTipText);
                    ToolTipJam(numZoneAngleThirdLow, Cog3DResourceKeys.RkAlignEditThirdZYZMovingAxesLowTipText);
                    ToolTipJam(numZoneAngleThirdHigh, Cog3DResourceKeys.RkAlignEditThirdZYZMovingAxesHighTipText);
                    ToolTipJam(numZoneAngleThirdOverlap, Cog3DResourceKeys.RkAlignEditThirdZYZMovingAxesOverlapTipText);

                    break;
            }
        }
        #endregion

        #region numTimeout
        private void InitializeNumTimeout()
        {
            ICogGate gate = CreateGate("RunParams.TimeoutEnabled");
            gate.Changed += delegate(object param0, CogChangedEventArgs param1)
            { // delegate
                AssertSafe();
                // The timeout value is forced off when run-timeout is disabled. A null RunParams
                // forces nothing.
                bool test = (RunParams != null) && !RunParams.TimeoutEnabled;
                mPropertyProvider.SetForceDisabled(numTimeout, test);
            };
        }
        #endregion

        #region InitializeCboLocationConstraintModeConstants
        private void InitializeCboLocationConstraintMode()
        {
            // load up the possible choices specific to this control
            Hashtable hash = new Hashtable();
            // Maps the three location-constraint enum values to localized text, handed to the
            // combo through Tag.
            hash[Cog3DAlignLocationConstraintModeConstants.Origin] = LocalizeString(Cog3DResourceKeys.RkAlignEditOrigin);
            hash[Cog3DAlignLocationConstraintModeConstants.BoundingBoxCorners] = LocalizeString(Cog3DResourceKeys.RkAlignEditBoundingBoxCorners);
            hash[Cog3DAlignLocationConstraintModeConstants.None] = LocalizeString(Cog3DResourceKeys.RkAlignEditNone);
            cboLocationConstraintMode.Tag = hash;
        }
        #endregion

        #region InitializeNumZoneAngle
        /// <summary>
        /// Puts all nine zone-angle inputs into degree display with a step of one degree. The tool
        /// holds radians, and the converter scales by 180/π for display, so a stored 0.5236 shows
        /// as 30 and a typed 45 is stored as 0.7854.
        /// </summary>
        void InitializeZoneAngleControls()
        {
            // set the value converter to the custom radian/degree converter
            numZoneAngleFirstLow.ValueConverter = mRadToDegConverter;
            numZoneAngleFirstLow.Increment = 1.0;

            numZoneAngleFirstHigh.ValueConverter = mRadToDegConverter;
            numZoneAngleFirstHigh.Increment = 1.0;

            numZoneAngleFirstOverlap.ValueConverter = mRadToDegConverter;
            numZoneAngleFirstOverlap.Increment = 1.0;

            numZoneAngleSecondLow.ValueConverter = mRadToDegConverter;
            numZoneAngleSecondLow.Increment = 1.0;

            numZoneAngleSecondHigh.ValueConverter = mRadToDegConverter;
            numZoneAngleSecondHigh.Increment = 1.0;

            numZoneAngleSecondOverlap.ValueConverter = mRadToDegConverter;
            numZoneAngleSecondOverlap.Increment = 1.0;

            numZoneAngleThirdLow.ValueConverter = mRadToDegConverter;
            numZoneAngleThirdLow.Increment = 1.0;

            numZoneAngleThirdHigh.ValueConverter = mRadToDegConverter;
            numZoneAngleThirdHigh.Increment = 1.0;

            numZoneAngleThirdOverlap.ValueConverter = mRadToDegConverter;
            numZoneAngleThirdOverlap.Increment = 1.0;


        }
        
        #endregion

        #region InitializeBtnZoneAngleDegRad
        private void InitializeBtnZoneAngleDegRad()
        {
            // these are the open/close controls we will initialize with the subject gates
            // and later update when we get enabled/disabled events
            CogChangedEventHandler onPassBadChanged
                = new CogChangedEventHandler
                (
                delegate(object sender, CogChangedEventArgs e)
                {
                    // The unit toggle needs only a subject that is not in use.
                    btnZoneAngleDegRad.Enabled = !SubjectInUse && Subject != null;
                }
            );
            EventHandler onBtnZoneAngleDegRad_Click = new EventHandler(btnZoneAngleDegRad_Click);
            InitializeButton(btnZoneAngleDegRad, onPassBadChanged, onBtnZoneAngleDegRad_Click);
        }
        /// <summary>
        /// The first low input's converter stands for all nine inputs. Non-null means degrees are
        /// showing, so the click switches every input to radians, and the reverse. All nine must
        /// therefore be switched together.
        /// </summary>
        private void btnZoneAngleDegRad_Click(object sender, EventArgs e)
        {
            // Toggle my value converter between null and mRadToDegConverter
            bool useRad = (numZoneAngleFirstLow.ValueConverter != null);

            ICogDoubleConverter converter = useRad ? null
                    : mRadToDegConverter;
            // In radians the step is π/180, about 0.01745, which is exactly one degree. Each arrow
            // click therefore moves the same angle in either unit.
            double increment = useRad ? Math.PI / Math.Abs(180.0)
                    : 1.0;
            // The button text names the unit that is now showing: the radian text after switching
            // to radians, the degree text after switching back.
            var newText = useRad ? CogLocalizer.GetString(typeof(CogControlsResourceKeys), CogControlsResourceKeys.RkRad)
                    : CogLocalizer.GetString(typeof(CogControlsResourceKeys), CogControlsResourceKeys.RkDeg);

            // A null converter means the raw stored radian value is shown and typed.
            numZoneAngleFirstLow.ValueConverter = converter;
            numZoneAngleFirstLow.Increment = increment;

            numZoneAngleFirstHigh.ValueConverter = converter;
            numZoneAngleFirstHigh.Increment = increment;

            numZoneAngleFirstOverlap.ValueConverter = converter;
            numZoneAngleFirstOverlap.Increment = increment;

            numZoneAngleSecondLow.ValueConverter = converter;
            numZoneAngleSecondLow.Increment = increment;

            numZoneAngleSecondHigh.ValueConverter = converter;
            numZoneAngleSecondHigh.Increment = increment;

            numZoneAngleSecondOverlap.ValueConverter = converter;
            numZoneAngleSecondOverlap.Increment = increment;

            numZoneAngleThirdLow.ValueConverter = converter;
            numZoneAngleThirdLow.Increment = increment;

            numZoneAngleThirdHigh.ValueConverter = converter;
            numZoneAngleThirdHigh.Increment = increment;

            numZoneAngleThirdOverlap.ValueConverter = converter;
            numZoneAngleThirdOverlap.Increment = increment;

            btnZoneAngleDegRad.Text = newText;
        }
        #endregion


        #region ctlSearchRegion

        private void InitializeCtlSearchRegion()
        {
            // Registers the search-region control and sets its caption from the localized
            // search-data text.
            RegisterComponent(ctlSearchRegion, true, true);
            ctlSearchRegion.Caption = LocalizeString(Cog3DResourceKeys.RkAlignEditSearchVisionDataCaption);

            /// search region
            // find search region path from the Subject to the search region subject
            // every time a change happens, update the control state accordingly
            ICogGate enabler = CreateGate("SearchRegion");
            enabler.Changed += new CogChangedEventHandler
                (
                delegate(object param0, CogChangedEventArgs param1)
                {
                    AssertSafe();

                    using (mWritingToSearchRegionControlFlag.StartUsing())
                    {
                        // Pushes the tool's search region into the control while holding the write
                        // flag. A null subject clears the control.
                        ctlSearchRegion.Subject = (Subject != null) ? Subject.SearchRegion : null;
                    }
                }
            );

            ICogGate enabler2 = CreateGate("InputVisionData");
            enabler2.Changed += new CogChangedEventHandler
                (
                delegate(object param0, CogChangedEventArgs param1)
                {
                    AssertSafe();

                    using (mWritingToSearchRegionControlFlag.StartUsing())
                    {
                        // The same guarded push for the input data that the search-region control
                        // displays.
                        ctlSearchRegion.VisionData = (Subject != null) ? Subject.InputVisionData : null;
                    }
                }
            );
            // also add the changed event from the shape control to the shape subject
            ctlSearchRegion.SubjectChanged += new EventHandler(ctlSearchRegion_SubjectChanged);
        }

        void ctlSearchRegion_SubjectChanged(object sender, EventArgs e)
        {
            if (SubjectInUse)
                return;

            // if they are writing out the control's subject, don't do anything
            if (mWritingToSearchRegionControlFlag.InUse)
                return;

            // Writes the edited shape to Subject.SearchRegion. When the electric provider is
            // active, it also runs the property provider's electric delegate, so a region edit
            // gets the same response as the electric-bound inputs in the designer.
            ICog3DShape shape = ctlSearchRegion.Subject;
            if (Subject != null)
            {
                Subject.SearchRegion = shape;
                if (mElectricProvider.Active)
                {
                    mPropertyProvider.ExecuteElectricDelegate();
                }
            }
        }

        #endregion //ctlSearchRegion

        #region InitializeResultsControl
        private void InitializeResultsControl()
        {
            // fill controls from the subject
            // update experimental results
            CogChangedEventHandler enabler = delegate(object sender, CogChangedEventArgs e)
            {
                // Acts only when the state flags include the value 4096. Then both the local
                // results control and the floating results control receive the tool's current
                // Results.
                if ((e.StateFlags & 4096L) != 0)
                {
                    AssertSafe();

                    // update display
                    ctlResultsLocal.SetSubjectAndInitialize(Results);
                    SetFloatingResultsSubject(Results);
                }
            };

            // Registers the local results control with this editor before it is first filled.
            RegisterComponent(ctlResultsLocal);

            AssertSubjectNotInUseBecauseInConstructor();
            // Runs once immediately so the results controls show whatever the tool already holds.
            // A -1 flag value has every bit set, so the 4096 test passes.
            enabler(this, new CogChangedEventArgs(-1));
            // Later updates come from subject initialization and from value-change notifications.
            mInitializeFromSubjectDelegate += enabler;
            mSubjectValuesChangedDelegate += enabler;


            // register change in the selector to update the floating display
            ctlResultsLocal.ResultSelector.SelectedIDChanged += OnCtlResultsLocalSelectedIDChanged;

        }

        private void OnCtlResultsLocalSelectedIDChanged(object sender, EventArgs e)
        {
            // update the display graphics
            ResultsFloatingDisplayGeometryGraphicsRefresh();
            // A new selection changes which result's pose, box and model are drawn, so both
            // overlay layers are rebuilt. The input data graphic stays.
            ResultsFloatingDisplayVisionDataGraphicRefresh();
        }
        #endregion

        #region InitializeResultsFloatingDisplay
        private void InitializeResultsFloatingDisplay()
        {
            // clear out the 3D floating display
            mResultsFloatingDisplayForm = null;

            // whenever the subject initializes, update the display
            mInitializeFromSubjectDelegate += new CogChangedEventHandler(OnResultsFloatingDisplayChanged);
            mSubjectValuesChangedDelegate += new CogChangedEventHandler(OnResultsFloatingDisplayChanged);
        }

        void OnResultsFloatingDisplayChanged(object sender, CogChangedEventArgs e)
        {
            // A full rebuild of the floating window happens only when the state flags include the
            // value 2. Other changes leave that window as it is.
            if ((e.StateFlags & 2L) != 0)
                // update display
                ResultsFloatingDisplayRefresh();
        }
        #endregion

        #region InitializeBtnResultsFloatingDisplay
        private void InitializeBtnResultsFloatingDisplay()
        {
            // define delegate
            CogChangedEventHandler enabler
                = new CogChangedEventHandler
                (
                delegate(object sender, CogChangedEventArgs e)
                {
                    // The floating-display button needs only a subject that is not in use.
                    bool isEnabled = true;

                    if (SubjectInUse)
                        isEnabled = false;
                    else if (Subject == null)
                        isEnabled = false;

                    btnResultsFloatingDisplay.Enabled = isEnabled;
                }
            );
            // do init
            enabler(this, new CogChangedEventArgs(-1));
            // Re-evaluated on in-use, queuing and subject-initialization changes. No gate is
            // needed because only Subject and SubjectInUse matter.
            mSubjectInUseChangedDelegate += enabler;
            mEnableDelegateQueuingChangedDelegate += enabler;
            mInitializeFromSubjectDelegate += enabler;

            // register for the click event
            btnResultsFloatingDisplay.Click += new EventHandler(OnBtnResultsFloatingDisplayClick);

        }

        void OnBtnResultsFloatingDisplayClick(object sender, EventArgs e)
        {
            #region Security / Sanity
            if (SubjectInUse)
                return;

            if (Subject == null)
                return;

            // Only one floating window exists at a time. The field is cleared again when the form
            // closes.
            if (mResultsFloatingDisplayForm != null)
                return;
            #endregion

            try
            {
                // Steps run in this order: create the form, apply the surface or vertices mode,
                // fill the display, then show the form modelessly. The mode step needs the field
                // already set, or it returns early.
                using (CogWaitCursor waitCursor = new CogWaitCursor())
                {
                    // create modeless 3D display
                    mResultsFloatingDisplayForm = new Cog3DDisplayV2Form();
                    mResultsFloatingDisplayForm.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditResultsCaption);
                    // The closed handler resets the field, which lets a later click open a new
                    // window.
                    mResultsFloatingDisplayForm.FormClosed += new FormClosedEventHandler(OnResultsFloatingDisplayFormClosed);

                    // set display mode
                    OnResultDisplayModeChanged(this, new EventArgs());

                    // refresh contents
                    ResultsFloatingDisplayRefresh();

                    // show it
                    mResultsFloatingDisplayForm.Show();
                }
            }
            catch (Exception x)
            {
                // An error from creating or filling the window is reported in a message box rather
                // than thrown.
                MessageBox.Show(x.Message, LocalizeString(Cog3DResourceKeys.RkAlignEditCaption), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Detaches itself from the closing form and clears the field, so a later click can open a
        /// fresh window.
        /// </summary>
        void OnResultsFloatingDisplayFormClosed(object sender, FormClosedEventArgs e)
        {
            // remove delegate
            if (mResultsFloatingDisplayForm != null)
                mResultsFloatingDisplayForm.FormClosed -= new FormClosedEventHandler(OnResultsFloatingDisplayFormClosed);

            // clean up
            mResultsFloatingDisplayForm = null;
        }

        #endregion

        #region InitializeChkResultControls
        private void InitializeChkResultControls()
        {
            // default values
            chkResultShowPose.Checked = true;
            // Defaults are pose on, bounding box off and trained model on, matching the designer.
            // They are set before the CheckedChanged handlers are attached below, so no refresh
            // runs during construction.
            chkResultShowBoundingBox.Checked = false;
            chkResultShowTrainedModel.Checked = true;

            // update enabled states
            CogChangedEventHandler updater = delegate(object sender, CogChangedEventArgs e)
            {
                // The three overlay checkboxes are enabled only with a subject that is not in use.
                AssertSafe();

                bool isEnabled = true;

                if (SubjectInUse)
                    isEnabled = false;
                else if (Subject == null)
                    isEnabled = false;

                chkResultShowPose.Enabled = isEnabled;
                chkResultShowBoundingBox.Enabled = isEnabled;
                chkResultShowTrainedModel.Enabled = isEnabled;
            };
            // do init
            updater(this, new CogChangedEventArgs(-1));
            mSubjectInUseChangedDelegate += updater;
            mEnableDelegateQueuingChangedDelegate += updater;
            mInitializeFromSubjectDelegate += updater;

            // register for the click events
            chkResultShowPose.CheckedChanged += new EventHandler(OnChkResultGeometryCheckChanged);
            // Pose and box affect only the geometry layer, and the trained-model box affects only
            // the vision-data layer. Each therefore triggers just its own partial refresh.
            chkResultShowBoundingBox.CheckedChanged += new EventHandler(OnChkResultGeometryCheckChanged);
            chkResultShowTrainedModel.CheckedChanged += new EventHandler(OnChkResultVisionDataCheckChanged);

        }

        void OnChkResultGeometryCheckChanged(object sender, EventArgs e)
        {
            if (SubjectInUse)
                return;

            // Outside these conditions the checkbox state is kept and is applied on the next
            // refresh.
            if (Subject == null)
                return;

            ResultsFloatingDisplayGeometryGraphicsRefresh();
        }
        void OnChkResultVisionDataCheckChanged(object sender, EventArgs e)
        {
            if (SubjectInUse)
                return;

            if (Subject == null)
                return;

            ResultsFloatingDisplayVisionDataGraphicRefresh();
        }

        #endregion

        #region InitializeOpacityResultControls
        /// <summary>
        /// The opacity default of 0.4 is set before ValueChanged is attached, so nothing redraws
        /// during construction.
        /// </summary>
        private void InitializeOpacityResultControls()
        {
            // default values
            numResultOpacity.Value = 0.4;

            // update enabled states
            CogChangedEventHandler updater = delegate(object sender, CogChangedEventArgs e)
            {
                AssertSafe();

                bool isEnabled = true;

                if (SubjectInUse)
                    isEnabled = false;
                else if (Subject == null)
                    isEnabled = false;

                numResultOpacity.Enabled = isEnabled;
            };
            // do init
            updater(this, new CogChangedEventArgs(-1));
            mSubjectInUseChangedDelegate += updater;
            mEnableDelegateQueuingChangedDelegate += updater;
            mInitializeFromSubjectDelegate += updater;

            // register for the change 
            numResultOpacity.ValueChanged += new EventHandler(OnNumResultOpacityValueChanged);

        }

        void OnNumResultOpacityValueChanged(object sender, EventArgs e)
        {
            if (SubjectInUse)
                return;

            // Opacity is applied only when the input data graphic is created, so a change needs
            // the full rebuild rather than a partial refresh.
            ResultsFloatingDisplayRefresh();
        }

        #endregion

        #region InitializeRadResultDisplayControls
        private void InitializeRadResultDisplayControls()
        {
            // default values
            radResultDisplayVertices.Checked = false;
            radResultDisplaySurface.Checked = true;

            // hide the display mode choice on a VC5 configuration
            bool isVC5 = IsVC5();
            // The surface/vertices choice is visible only when IsVC5 returns false. When it is
            // hidden, the Surface default stays in effect for the floating window.
            bool isVC5Rare = !isVC5;
            radResultDisplayVertices.Visible = isVC5Rare;
            radResultDisplaySurface.Visible = isVC5Rare;

            // update enabled states
            CogChangedEventHandler updater = delegate(object sender, CogChangedEventArgs e)
            {
                // The two display-mode radios are enabled only with a subject that is not in use.
                AssertSafe();

                bool isEnabled = true;

                if (SubjectInUse)
                    isEnabled = false;
                else if (Subject == null)
                    isEnabled = false;

                radResultDisplaySurface.Enabled = isEnabled;
                radResultDisplayVertices.Enabled = isEnabled;
            };
            // do init
            updater(this, new CogChangedEventArgs(-1));
            mSubjectInUseChangedDelegate += updater;
            mEnableDelegateQueuingChangedDelegate += updater;
            mInitializeFromSubjectDelegate += updater;

            // register for the click events
            radResultDisplaySurface.CheckedChanged += new EventHandler(OnResultDisplayModeChanged);
            // Switching radios fires CheckedChanged on both buttons, one unchecking and one
            // checking. The handler only reapplies the mode, so running twice gives the same
            // result.
            radResultDisplayVertices.CheckedChanged += new EventHandler(OnResultDisplayModeChanged);

        }
        //test for a VC5 typical configuration
        private static bool IsVC()
        {
            // Returns true if any comm card's name contains "24A". No match, or an exception while
            // enumerating, gives false.
            bool isVC5 = false;
            try
            {
                CogCommCards commCards = new CogCommCards();
                foreach (CogCommCard card in commCards)
                {
                    // for VC cards the name includes 24A
                    if (card.Name.Contains("24A"))
                    {
                        isVC5 = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }

            return isVC5;
        }
        private static bool IsI5()
        {
            bool isI5 = false;
            try
            {
                // Queries processors through WMI and returns true if any reported Name contains "
                // i5-". Entries without a string Name are skipped, and any exception gives false.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_Processor");
                ManagementObjectCollection processors = searcher.Get();
                foreach (ManagementObject mo in processors)
                {
                    string processorName = mo["Name"] as string;
                    if (processorName != null && processorName.Contains(" i5-"))
                    {
                        isI5 = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
            return isI5;
        }

        private static bool IsVC5()
        {
            bool isVC5 = false;
            try
            {
                // Both checks must pass. IsI5 and its WMI query run only when IsVC is true,
                // because && short-circuits.
                if (IsVC() && IsI5())
                {
                    isVC5 = true;
                }
            }
            catch (Exception)
            {
            }
            return isVC5;
        }

        /// <summary>
        /// Applies the radio choice to the floating window's display. It returns early while in
        /// use, without a subject, or with no window open, which is why the open handler calls it
        /// only after creating the window.
        /// </summary>
        void OnResultDisplayModeChanged(object sender, EventArgs e)
        {
            #region Security / Sanity
            if (SubjectInUse)
                return;

            if (Subject == null)
                return;

            if (mResultsFloatingDisplayForm == null)
                return;
            #endregion

            bool wantSurface = radResultDisplaySurface.Checked;
            bool wantVertices = radResultDisplayVertices.Checked;

            try
            {
                Cog3DDisplayV2WF display = mResultsFloatingDisplayForm.Display;
                // Surface wins if it is checked. With neither radio checked the display mode is
                // left as it is.
                if (wantSurface)
                    display.DisplayMode = DisplayModes.Surface;
                else if (wantVertices)
                    display.DisplayMode = DisplayModes.Vertices;
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, LocalizeString(Cog3DResourceKeys.RkAlignEditCaption), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region ResultsFloatingDisplayGeometryGraphicsRefresh
        /// <summary>
        /// Rebuilds the geometry overlay of the floating window. It removes every geometry graphic
        /// and then, if the input data graphic exists at vision-data index 0, attaches pose axes
        /// and/or the result's bounding box to it.
        /// </summary>
        private void ResultsFloatingDisplayGeometryGraphicsRefresh()
        {
            #region Security / Sanity
            // ensure floating display is open
            if (mResultsFloatingDisplayForm == null)
                return;
            #endregion

            try
            {
                Cog3DDisplayV2WF display = mResultsFloatingDisplayForm.Display;

                // remove old geometry graphics
                int geomGraphicsCount = display.GeometryGraphicsCount;
                // Removing index 0 count times empties the list, because each removal shifts the
                // rest down. With 3 graphics, three removals of index 0 leave none.
                for (int i = 0; i < geomGraphicsCount; ++i)
                    display.RemoveGeometryGraphicByIndex(0);

                // get last run vision data
                Cog3DVisionDataGraphicBase visionDataGraphicBase = null;
                if (display.VisionDataGraphicsCount > 0)
                    visionDataGraphicBase = display.GetVisionDataGraphic(0);
                // Without the input data graphic there is nothing to attach overlays to, so the
                // view is left with no geometry.
                if (visionDataGraphicBase == null)
                    return;

                // anything to do?
                bool wantPose = chkResultShowPose.Checked;
                bool wantBox = chkResultShowBoundingBox.Checked;
                if (!(wantPose || wantBox))
                    return;

                // get results
                if (Subject == null)
                    return;

                // get last result
                Cog3DAlignResult result = null;
                int resultId = ctlResultsLocal.ResultSelector.SelectedID;
                int result_count = 0;
                if (Subject.Results != null)
                    result_count = Subject.Results.Count;
                // The selector ID is used as an index only when it is in range. With 2 results,
                // IDs 0 and 1 pick a result, while -1 or 2 draw nothing.
                if ((resultId >= 0) && (resultId < result_count))
                    result = Subject.Results[resultId];
                if (result == null)
                    return;

                // add results - pose
                if (wantPose)
                {
                    // create graphic X-axis
                    Cog3DTransformRigid poseInVisDataGraphBase = result.GetPose();
                    // The pose is drawn as three 50-unit axes from the pose origin, each end
                    // mapped through the result pose: X in blue, Y in green, Z in red.
                    Cog3DVect3 randomOrigin = new Cog3DVect3(0, 0, 0);
                    Cog3DVect3 x = new Cog3DVect3(50, 0, 0);
                    Cog3DVect3 y = new Cog3DVect3(0, 50, 0);
                    Cog3DVect3 z = new Cog3DVect3(0, 0, 50);
                    Cog3DVect3 randomOriginInVisDataGraphBase = poseInVisDataGraphBase.MapPoint(randomOrigin);
                    Cog3DVect3 xInVisDataGraphBase = poseInVisDataGraphBase.MapPoint(x);
                    Cog3DVect3 yInVisDataGraphBase = poseInVisDataGraphBase.MapPoint(y);
                    Cog3DVect3 zInVisDataGraphBase = poseInVisDataGraphBase.MapPoint(z);
                    Cog3DLineSeg lineSegX = new Cog3DLineSeg(randomOriginInVisDataGraphBase, xInVisDataGraphBase, Cog3DShapeStateConstants.Good);
                    Cog3DLineSeg lineSegY = new Cog3DLineSeg(randomOriginInVisDataGraphBase, yInVisDataGraphBase, Cog3DShapeStateConstants.Good);
                    Cog3DLineSeg lineSegZ = new Cog3DLineSeg(randomOriginInVisDataGraphBase, zInVisDataGraphBase, Cog3DShapeStateConstants.Good);
                    Cog3DLineSegGraphic graphicX = new Cog3DLineSegGraphic(lineSegX);
                    graphicX.Color = CogColorConstants.Blue;
                    Cog3DLineSegGraphic graphicY = new Cog3DLineSegGraphic(lineSegY);
                    graphicY.Color = CogColorConstants.Green;
                    Cog3DLineSegGraphic graphicZ = new Cog3DLineSegGraphic(lineSegZ);
                    graphicZ.Color = CogColorConstants.Red;

                    // add graphics
                    display.Add(graphicX, visionDataGraphicBase, "__default");
                    display.Add(graphicY, visionDataGraphicBase, "__default");
                    display.Add(graphicZ, visionDataGraphicBase, "__default");
                }

                // add results - bounding box
                if (wantBox)
                {
                    // get bounding box
                    Cog3DBox boundingBoxInVisData = result.GetBoundingBox();

                    // create and add graphic
                    Cog3DBoxGraphic boxGraphic = new Cog3DBoxGraphic(boundingBoxInVisData);
                    // The result box is drawn dark green, with surface and edges, at 0.3 opacity,
                    // and attached to the input data graphic like the axes.
                    boxGraphic.Color = CogColorConstants.DarkGreen;
                    boxGraphic.DisplayState = Cog3DGraphicDisplayStateConstants.SurfaceAndEdges;
                    boxGraphic.Opacity = 0.3;
                    display.Add(boxGraphic, visionDataGraphicBase, "__default");
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, LocalizeString(Cog3DResourceKeys.RkAlignEditCaption), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region ResultsFloatingDisplayVisionDataGraphicRefresh
        /// <summary>
        /// Rebuilds the trained-model layer. It keeps vision-data graphic 0, the input data, and
        /// removes everything after it. Then, if the trained-model box is checked, it adds the
        /// selected result's vision data in green.
        /// </summary>
        private void ResultsFloatingDisplayVisionDataGraphicRefresh()
        {
            #region Security / Sanity
            // ensure floating display is open
            if (mResultsFloatingDisplayForm == null)
                return;
            #endregion

            try
            {
                Cog3DDisplayV2WF display = mResultsFloatingDisplayForm.Display;

                // remove old vision data graphics - leave 1st vision data
                int visualizaitonGraphicsCount = display.VisionDataGraphicsCount;
                if (visualizaitonGraphicsCount < 1)
                    return;
                // Removing index 1 repeatedly shifts later graphics down. With 3 vision-data
                // graphics, two removals leave only the input at index 0.
                for (int i = 1; i < visualizaitonGraphicsCount; ++i)
                    display.RemoveVisionDataGraphicByIndex(1);

                bool wantTrainedModel = chkResultShowTrainedModel.Checked;
                if (!wantTrainedModel)
                    return;

                // get results
                if (Subject == null)
                    return;

                // get last result
                Cog3DAlignResult result = null;
                // Same in-range check on the selector ID as in the geometry refresh.
                int resultId = ctlResultsLocal.ResultSelector.SelectedID;
                int result_count = 0;
                if (Subject.Results != null)
                    result_count = Subject.Results.Count;
                if ((resultId >= 0) && (resultId < result_count))
                    result = Subject.Results[resultId];
                if (result == null)
                    return;

                // get the trained model
                IPellaRioData trainedData = result.GetVisionData();
                // GetVisionData can return null for a result. Nothing is added in that case.
                if (trainedData == null)
                    return;

                Cog3DVisionDataGraphicBase visionDataGraphicAfterTransform = Cog3DGraphicFactory.Create(trainedData, false);
                visionDataGraphicAfterTransform.Color = Cognex.VisionPro.CogColorConstants.Green;
                display.Add(visionDataGraphicAfterTransform, "__default");
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, LocalizeString(Cog3DResourceKeys.RkAlignEditCaption), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region ResultsFloatingDisplayRefresh
        /// <summary>
        /// Full rebuild of the floating window. It clears everything and adds the last run's input
        /// data at the chosen opacity. It then calls the two partial refreshes, which rely on that
        /// input being vision-data graphic 0, and finally fits the view.
        /// </summary>
        private void ResultsFloatingDisplayRefresh()
        {
            #region Security / Sanity
            // ensure floating display is open
            if (mResultsFloatingDisplayForm == null)
                return;
            #endregion

            try
            {
                Cog3DDisplayV2WF display = mResultsFloatingDisplayForm.Display;

                // start with an empty display
                display.Clear();


                // get subject
                if (Subject == null)
                    return;

                // get last run vision data
                ICogRecord lastRunRecord = Subject.CreateLastRunRecord();

                IPellaRioData data = null;

                // Input data comes from the "InputImage" sub-record of a freshly created last-run
                // record. A null record, a missing key, or content of another type leaves the view
                // empty.
                if (lastRunRecord != null)
                {
                    // get the input vision data
                    if (lastRunRecord.SubRecords.ContainsKey("InputImage"))
                        data = lastRunRecord.SubRecords["InputImage"].Content as IPellaRioData;
                }
                if (data == null)
                    return;

                // create and add vision data graphic
                Cog3DVisionDataGraphicBase visionDataGraphic = Cog3DGraphicFactory.Create(data, false);
                // At the default 0.4 the input data is drawn at 40% opacity. Only this graphic
                // uses the opacity setting.
                double opacity = numResultOpacity.Value;
                visionDataGraphic.Opacity = opacity;
                display.Add(visionDataGraphic, "__default");

                // add geometry graphics
                ResultsFloatingDisplayGeometryGraphicsRefresh();
                // add vison data goegraphic
                ResultsFloatingDisplayVisionDataGraphicRefresh();
                // view
                display.FitView();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, LocalizeString(Cog3DResourceKeys.RkAlignEditCaption), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region LocalizeStrings
#pragma warning disable 109
        /// <summary>
        /// Replaces the designer's "~" placeholder texts with localized strings and sets tooltips.
        /// Some of these are changed later: the zone-angle labels and tips by
        /// lblZoneAngleFirstSecondThird_Changed, and the unit text by btnZoneAngleDegRad_Click.
        /// </summary>
        void LocalizeStrings()
        {
            tpgSettings.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditTrainParamsTab);

            tpgTrainRegion.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditTrainRegionTab);
            tpgOrigin.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditOriginTab);
            tpgRunParams.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditRunParamsTab);
            tpgSearchRegion.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditSearchRegionTab);
            tpgGraphics.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditGraphicsTab);
            tpgResults.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditResultsTab);

            lblPattern.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditPattern);
            btnLoadPattern.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditLoadPattern);
            btnSavePattern.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditSavePattern);

            lblTrainAlgorithm.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditTrainAlgorithm);

            lblSubsamplingCubeSize.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditSubsamplingCubeSize);

            chkTrainTimeoutEnabled.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditTrainTimeout);

            lblTrainMilliseconds.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditMilliseconds);
            chkSubsamplingCubeSizeAutoSelect.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditAuto);

            btnTrain.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditTrain);
            btnGrabTrainVisionData.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditGrabTrainVisionData);
            btnTrain2.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditTrain);
            btnCenterOrigin.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditCenterOrigin);

            lblNumberToFind.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditNumberToFind);
            lblAcceptThreshold.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditAcceptThreshold);
            lblClutterMultiplier.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditClutterMultiplier);

            lblZoneAngleDecomposition.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditZoneAngleDecomposition);
            // These are the PELVILIA defaults. lblZoneAngleFirstSecondThird_Changed replaces them when
            // the decomposition changes.
            lblZoneAngleFirst.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditEulerX);
            lblZoneAngleSecond.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditEulerY);
            lblZoneAngleThird.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditEulerZ);

            chkTimeoutEnabled.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditTimeout);
            lblMilliseconds.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditMilliseconds);

            lblLocationConstraintMode.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditLocationConstraintMode);

            chkSaveTrainedVisionDataInResults.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditSaveTrainedVisionDataInResults);

            lblZoneAngle.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditZoneAngle);
            lblZoneAngleLow.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditLow);
            lblZoneAngleHigh.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditHigh);
            lblZoneAngleOverlap.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditOverlap);
            lblPELVILIAOverlap.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditPELVILIAOverlap);
            // The unit button starts on the degree text, matching the degree converter that
            // InitializeZoneAngleControls installed.
            btnZoneAngleDegRad.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), CogControlsResourceKeys.RkDeg);

            grpDiagnostics.Text = LocalizeString(Cog3DResourceKeys.RkDiagnostics);
            chkShowInputVisionDataByReference.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditShowInputVisionDataByReference);

            btnResultsFloatingDisplay.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditFloatingDisplay);
            chkResultShowPose.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditResultShowPose);
            chkResultShowBoundingBox.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditResultShowBoundingBox);
            chkResultShowTrainedModel.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditResultShowTrainedModel);
            radResultDisplayVertices.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditResultDisplayVertices);
            radResultDisplaySurface.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditResultDisplaySurface);

            lblResultOpacity.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditResultOpacity);

            ToolTipSet(lblPattern, Cog3DResourceKeys.RkAlignEditPatternTipText);
            ToolTipSet(lblTrainAlgorithm, Cog3DResourceKeys.RkAlignEditTrainAlgorithmTipText);
            ToolTipSet(cboTrainAlgorithm, Cog3DResourceKeys.RkAlignEditTrainAlgorithmTipText);
            ToolTipSet(chkSubsamplingCubeSizeAutoSelect, Cog3DResourceKeys.RkAlignEditSubsamplingCubeSizeAutoSelectTipText);
            ToolTipSet(lblSubsamplingCubeSize, Cog3DResourceKeys.RkAlignEditSubsamplingCubeSizeTipText);
            ToolTipSet(numSubsamplingCubeSize, Cog3DResourceKeys.RkAlignEditSubsamplingCubeSizeTipText);
            ToolTipSet(chkTrainTimeoutEnabled, Cog3DResourceKeys.RkAlignEditTrainTimeoutEnabledTipText);
            ToolTipSet(numTrainTimeout, Cog3DResourceKeys.RkAlignEditTrainTimeoutTipText);
            ToolTipSet(btnTrain, Cog3DResourceKeys.RkAlignEditTrainTipText);
            ToolTipSet(btnGrabTrainVisionData, Cog3DResourceKeys.RkAlignEditGrabTrainVisionDataTipText);
            ToolTipSet(btnLoadPattern, Cog3DResourceKeys.RkAlignEditLoadPatternTipText);
            ToolTipSet(btnSavePattern, Cog3DResourceKeys.RkAlignEditSavePatternTipText);
            ToolTipSet(btnTrain2, Cog3DResourceKeys.RkAlignEditTrainTipText);
            ToolTipSet(btnCenterOrigin, Cog3DResourceKeys.RkAlignEditCenterOriginTipText);
            // These tooltips reach into the region and origin controls for a child named
            // "btnFloatingDisplay", so they depend on that child keeping that name.
            ToolTipSet(ctlTrainRegion.Controls["btnFloatingDisplay"], Cog3DResourceKeys.RkAlignEditLaunchFloating3DDisplayTrainRegionTipText);
            ToolTipSet(ctlOrigin.Controls["btnFloatingDisplay"], Cog3DResourceKeys.RkAlignEditLaunchFloating3DDisplayOriginTipText);

            ToolTipSet(lblNumberToFind, Cog3DResourceKeys.RkAlignEditNumberToFindTipText);
            ToolTipSet(numNumberToFind, Cog3DResourceKeys.RkAlignEditNumberToFindTipText);
            ToolTipSet(lblAcceptThreshold, Cog3DResourceKeys.RkAlignEditAcceptThresholdTipText);
            ToolTipSet(numAcceptThreshold, Cog3DResourceKeys.RkAlignEditAcceptThresholdTipText);
            ToolTipSet(lblClutterMultiplier, Cog3DResourceKeys.RkAlignEditClutterMultiplierTipText);
            ToolTipSet(numClutterMultiplier, Cog3DResourceKeys.RkAlignEditClutterMultiplierTipText);
            ToolTipSet(chkTimeoutEnabled, Cog3DResourceKeys.RkAlignEditTimeoutEnabledTipText);
            ToolTipSet(numTimeout, Cog3DResourceKeys.RkAlignEditTimeoutTipText);
            ToolTipSet(lblLocationConstraintMode, Cog3DResourceKeys.RkAlignEditLocationConstraintModeTipText);
            ToolTipSet(cboLocationConstraintMode, Cog3DResourceKeys.RkAlignEditLocationConstraintModeTipText);
            ToolTipSet(chkSaveTrainedVisionDataInResults, Cog3DResourceKeys.RkAlignEditSaveTrainedVisionDataInResultsTipText);
            ToolTipSet(lblZoneAngleDecomposition, Cog3DResourceKeys.RkAlignEditZoneAngleDecompositionTipText);
            ToolTipSet(cboZoneAngleDecomposition, Cog3DResourceKeys.RkAlignEditZoneAngleDecompositionTipText);
            ToolTipSet(btnZoneAngleDegRad, Cog3DResourceKeys.RkAlignEditDegRadTipText);
            // The initial zone-angle tips assume PELVILIA, matching the labels set above.
            ToolTipSet(lblZoneAngleFirst, Cog3DResourceKeys.RkAlignEditFirstPELVILIATipText);
            ToolTipSet(numZoneAngleFirstLow, Cog3DResourceKeys.RkAlignEditFirstPELVILIALowTipText);
            ToolTipSet(numZoneAngleFirstHigh, Cog3DResourceKeys.RkAlignEditFirstPELVILIAHighTipText);
            ToolTipSet(numZoneAngleFirstOverlap, Cog3DResourceKeys.RkAlignEditFirstPELVILIAOverlapTipText);
            ToolTipSet(lblZoneAngleSecond, Cog3DResourceKeys.RkAlignEditSecondPELVILIATipText);
            ToolTipSet(numZoneAngleSecondLow, Cog3DResourceKeys.RkAlignEditSecondPELVILIALowTipText);
            ToolTipSet(numZoneAngleSecondHigh, Cog3DResourceKeys.RkAlignEditSecondPELVILIAHighTipText);
            ToolTipSet(numZoneAngleSecondOverlap, Cog3DResourceKeys.RkAlignEditSecondPELVILIAOverlapTipText);
            ToolTipSet(lblZoneAngleThird, Cog3DResourceKeys.RkAlignEditThirdPELVILIATipText);
            ToolTipSet(numZoneAngleThirdLow, Cog3DResourceKeys.RkAlignEditThirdPELVILIALowTipText);
            ToolTipSet(numZoneAngleThirdHigh, Cog3DResourceKeys.RkAlignEditThirdPELVILIAHighTipText);
            ToolTipSet(numZoneAngleThirdOverlap, Cog3DResourceKeys.RkAlignEditThirdPELVILIAOverlapTipText);
            ToolTipSet(lblPELVILIAOverlap, Cog3DResourceKeys.RkAlignEditPELVILIAOverlapTipText);
            ToolTipSet(numPELVILIAOverlap, Cog3DResourceKeys.RkAlignEditPELVILIAOverlapTipText);
            ToolTipSet(ctlSearchRegion.Controls["btnFloatingDisplay"], Cog3DResourceKeys.RkAlignEditLaunchFloating3DDisplaySearchRegionTipText);

            ToolTipSet(grpDiagnostics, Cog3DResourceKeys.RkGraphicsDiagsTip);
            ToolTipSet(chkShowInputVisionDataByReference, Cog3DResourceKeys.RkAlignEditDiagnosticsShowInputVisionDataByReferenceTipText);

            ToolTipSet(btnResultsFloatingDisplay, Cog3DResourceKeys.RkAlignEditLaunchFloating3DDisplayResultsTipText);

            ToolTipSet(chkResultShowPose, Cog3DResourceKeys.RkAlignEditResultShowPoseTipText);
            ToolTipSet(chkResultShowBoundingBox, Cog3DResourceKeys.RkAlignEditResultShowBoundingBoxTipText);
            ToolTipSet(chkResultShowTrainedModel, Cog3DResourceKeys.RkAlignEditResultShowTrainedModelTipText);
            ToolTipSet(radResultDisplayVertices, Cog3DResourceKeys.RkAlignEditResultDisplayVerticesTipText);
            ToolTipSet(radResultDisplaySurface, Cog3DResourceKeys.RkAlignEditResultDisplaySurfaceTipText);
            ToolTipSet(lblResultOpacity, Cog3DResourceKeys.RkAlignEditResultOpacityTipText);
            ToolTipSet(numResultOpacity, Cog3DResourceKeys.RkAlignEditResultOpacityTipText);
        }
#pragma warning restore 109
        #endregion

        #region Utility shortcut properties and methods

        /// <summary>
        /// Null when there is no subject. Unlike the properties below, it does not assert.
        /// </summary>
        private Cog3DAlignRunParams RunParams
        {
            get
            {
                if (Subject == null)
                    return null;
                else
                    return Subject.RunParams;
            }
        }
        /// <summary>
        /// Pattern, InputVisionData and Results assert first and return null when there is no
        /// subject. Callers therefore check the returned value for null rather than checking
        /// Subject.
        /// </summary>
        Cog3DAlignPattern Pattern
        {
            get
            {
                AssertSafe();
                if (Subject == null)
                    return null;
                return Subject.Pattern;
            }
        }
        IPellaRioData InputVisionData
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
        /// Goes through Pattern, so it also asserts. It returns null when either the subject or the
        /// pattern is missing.
        /// </summary>
        IPellaRioData TrainVisionData
        {
            get
            {
                if (Pattern == null)
                    return null;
                return Pattern.TrainVisionData;
            }
        }
        Cog3DAlignResults Results
        {
            get
            {
                AssertSafe();
                if (Subject == null)
                    return null;
                return Subject.Results;
            }
        }

        /// <summary>
        /// Call this to setup an init/subject-in-use condition enabled control
        /// </summary>
        private void InitializeControl(CogChangedEventHandler OnEnable)
        {
            // Runs the handler once now for the initial state, then again on every in-use, queuing
            // and subject-initialization change.
            AssertSubjectNotInUseBecauseInConstructor();

            // setup/ initialize
            OnEnable(this, new CogChangedEventArgs(-1));
            mSubjectInUseChangedDelegate += OnEnable;
            mEnableDelegateQueuingChangedDelegate += OnEnable;
            mInitializeFromSubjectDelegate += OnEnable;
        }

        /// <summary>
        /// Call this to setup a gate condition enabled control
        /// </summary>
        private void InitializeControl(ICogGate enabler, CogChangedEventHandler OnEnable)
        {
            // Gate version: the handler also runs on gate changes but is not added to the
            // initialization chain. The gate itself gets the new subject in InitializeFromSubject.
            AssertSubjectNotInUseBecauseInConstructor();

            // setup/ initialize
            OnEnable(this, new CogChangedEventArgs(-1));
            enabler.Changed += OnEnable;
            mSubjectInUseChangedDelegate += OnEnable;
            mEnableDelegateQueuingChangedDelegate += OnEnable;
        }

        /// <summary>
        /// Call this to setup a subject-in-use condition enabled button
        /// the OnClick event does not use SafeCall...
        /// </summary>
        private void InitializeButton(Button button, CogChangedEventHandler OnEnable, EventHandler OnClick)
        {
            InitializeControl(OnEnable);
            // The click handler is attached directly. Each click handler checks for itself
            // whatever state it needs.
            button.Click += OnClick;
        }

        /// <summary>
        /// Call this to setup a gate condition enabled button
        /// the OnClick event does not use SafeCall...
        /// </summary>
        private void InitializeButton(Button button, ICogGate enabler, CogChangedEventHandler OnEnable, EventHandler OnClick)
        {
            InitializeControl(enabler, OnEnable);
            button.Click += OnClick;
        }

        /// <summary>
        /// Get localized version of this string
        /// </summary>
        private static string LocalizeString(string key)
        {
            // Looks up the key in the 3D resource table.
            return CogLocalizer.GetString(typeof(Cog3DResourceKeys), key);
        }
        /// <summary>
        /// Get localized version of this string and wrap it every 100 columns
        /// </summary>
        private static string WrapLocalizeString(string key)
        {
            return CogHandy.WrapText(LocalizeString(key), 100);
        }

        void ToolTipSet(System.Windows.Forms.Control target, string key)
        {
            // Wraps tooltip text at 100 columns before setting it.
            mToolTips.SetToolTip(target, CogHandy.WrapText(CogLocalizer.GetString(typeof(Cog3DResourceKeys), key), 100));
        }
        // Force control to update its tooltip - MouseHover event doesn't occur soon enough sometime
        [DllImport("user32.dll")]
        static extern int SendMessage(IntPtr hWnd, int wMsg, Int32 wParam, IntPtr lParam);
        void SendMessageMouseMove(Control ctlTarget)
        {
            const int WM_MOUSEMOVE = 0x200;
            // Sends WM_MOUSEMOVE (0x200) with zero arguments straight to the control's window.
            // Reading Handle creates the window if it does not exist yet.
            SendMessage(ctlTarget.Handle, WM_MOUSEMOVE, (int)0, new IntPtr());
        }
        void ToolTipJam(System.Windows.Forms.Control target, string key)
        {
            // Clears the tip first, then sets the wrapped text and sends the control a mouse-move,
            // so the tooltip updates while the pointer is still over it.
            mToolTips.SetToolTip(target, null);
            string text = CogLocalizer.GetString(typeof(Cog3DResourceKeys), key);
            string textWrapped = CogHandy.WrapText(text, 100);
            mToolTips.SetToolTip(target, textWrapped);
            SendMessageMouseMove(target);
        }
        /// <summary>
        /// Create a gate and remember to dispose of it later in our Dispose();
        /// </summary>        
        private ICogGate CreateGate(params string[] path)
        {
            // Every gate is kept in mGates. InitializeFromSubject can then point it at a new
            // subject, and Dispose can release it. A gate starts with the subject current when it
            // is created.
            AssertSafe();
            ICogGate gate = new CogGate(this, Subject, path);
            mGates.Add(gate);
            return gate;
        }
        private void AssertSubjectNotInUseBecauseInConstructor()
        {
        }
        #endregion

        #region Object Members

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the gates first, then the selector binding, the pattern display, the
            // floating window and the designer components. The base class disposes the rest last.
            if (disposing)
            {
                // we have to clean up our gates...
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
                if (mResultsFloatingDisplayForm != null)
                {
                    mResultsFloatingDisplayForm.Dispose();
                    mResultsFloatingDisplayForm = null;
                }
                  if (components != null) 
                {
                    components.Dispose ();
                }
             }

            base.Dispose(disposing);            
        }
        #endregion

        #endregion

        #region RadToDegConverter
        /// <summary>
        /// Shows radian values in degrees.
        /// </summary>
        private class RadToDegConverter : ICogDoubleConverter
        {
            /// <summary>
            /// Shows a stored radian value in degrees; for example, π/4 gives 45.
            /// </summary>
            public double ConvertTo(double radianValue)
            {
                return radianValue * mRadToDegFactor;
            }
            /// <summary>
            /// Stores a typed degree value as radians; for example, 180 gives π.
            /// </summary>
            public double ConvertFrom(double degreeValue)
            {
                return degreeValue * mDegToRadFactor;
            }
        }
        #endregion

    }
}
