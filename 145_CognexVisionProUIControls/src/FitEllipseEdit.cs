/*
 * Hosts an editor for a fit-ellipse tool: a settings page with rotation-constraint controls bound
 * to run-parameter paths, and a results page with an embedded FitEllipseResultEdit, plus an
 * optional floating copy of it. Private wrapper classes adapt the tool, its run parameters, its
 * point list and its result to the generic FitShape types that FitShapeEditBase works with.
 * Setting Subject, resetting or loading rebuilds the tool wrapper before the base initializes, and
 * InitializeFromSubject then calls the wrapper's Initialize, which builds the run-parameter and
 * result wrappers and subscribes to the tool's Changed event. Later Changed events rebuild
 * whichever wrapper their flags name and forward the flags to listeners. Gates on the
 * RotationConstraintEnabled path keep the rotation label and numeric box enabled only while the
 * constraint is on.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MivaNix;
using ArgumentNullException = System.ArgumentNullException;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using Cognex.VisionProUI.Controls.Properties;
using Cognex.VisionProUI.Implementation.Internal;
using GeometryImplementation = MivaNix.Geometry.Implementation;
using Vision = MivaNix;

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// The Cognex.VisionProUI.Controls.FitEllipseEdit allows you to modify the run
    /// parameters of a <see cref="FitEllipseTool"/>, run it, and monitor the results.
    /// </summary>
    [ToolboxItem(true)]
    [System.Drawing.ToolboxBitmap(typeof(FitEllipseEdit))]
    [Cognex.VisionProUI.Implementation.ToolToToolEditorMapAttribute(typeof(MivaNix.Geometry.FitEllipseTool), typeof(FitEllipseEdit),typeof(Cognex.VisionProUI.Controls.Properties.Resources), "FitEllipseEdit", "Geometry - Finding & Fitting")]
    public partial class FitEllipseEdit : FitShapeEditBase
    {
        #region Fields

        /// <summary>
        /// Wrapper for the current tool, or null when there is no tool. It is created eagerly by
        /// the setter, reset and load, or lazily by InternalSubject. It is owned here and disposed
        /// by WrapSubject when replaced, or in Dispose.
        /// </summary>
        private FitEllipseToolWrapper _internalSubject;
        /// <summary>
        /// Both this and the next binding feed the same embedded ResultPointsSelector, one from the
        /// used-point graphics and one from the ignored-point graphics of the last run's input
        /// image. They are created once in the constructor and disposed in Dispose.
        /// </summary>
        private SelectorBinding _mUsedPointsSelectorBinding;
        private SelectorBinding _mIgnoredPointsSelectorBinding;
        /// <summary>
        /// Non-null only while the floating results window is open: set in OnFloatingResultsOpened,
        /// then disposed and nulled in OnFloatingResultsClosed so a reopen builds a fresh one.
        /// </summary>
        private SelectorBinding _mFloatingResultSelectorBinding;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FitEllipseEdit"/> class.
        /// </summary>
        public FitEllipseEdit()
            : base(new FitEllipseEditSettings())
        {
            // Must run first, because every following initializer and LocalizeStrings touches
            // controls it creates. LocalizeStrings runs last, so its resource texts replace the
            // designer's placeholder texts.
            InitializeComponent();
            InitializeLblRotationConstraint();
            InitializeNumRotationConstraint();
            InitializeBtnRotationConstraint();
            InitializeCtrlFitEllipseResultEdit();
            LocalizeStrings();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the FitEllipseTool that is the subject of this FitEllipseEdit.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Vision.Geometry.FitEllipseTool Subject
        {
            // Returns null when no subject is set; the cast throws if the base holds an object of
            // another type.
            get
            {
                return (Vision.Geometry.FitEllipseTool)GetSubject();
            }

            set
            {
                // The wrapper is rebuilt before SetSubject so that InitializeFromSubject, reached
                // through the base, sees a wrapper for the new tool and not the old one; a null
                // tool gives a null wrapper. The same tool again keeps its wrapper.
                if (!ReferenceEquals(value, GetSubject()))
                    _internalSubject = WrapSubject(value);
                SetSubject(value);
            }
        }

        #endregion

        /// <summary>
        /// Initializes the edit.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            // Reading InternalSubject may create the wrapper lazily. Initialize is guarded by its
            // own flag, so repeated calls never subscribe twice. It runs before the base so that
            // the base's initialization finds the run-parameter and result wrappers already built.
            if (InternalSubject != null)
            {
                InternalSubject.Initialize();
            }

            base.InitializeFromSubject();
        }

        /// <summary>
        /// Creates the floating results control.
        /// </summary>
        /// <returns>The FitShapeResultsEdit to show in the floating results control.</returns>
        protected override Control CreateFloatingResultsControl()
        {
            // The floating copy receives this editor's in-use state and queuing flag. It is
            // registered here and unregistered in OnFloatingResultsClosed.
            FitEllipseResultEdit control = new FitEllipseResultEdit(SubjectInUse, EnableDelegateQueuing);
            RegisterComponent(control);

            return control;
        }

        /// <summary>
        /// Gets the run parameters.
        /// </summary>
        /// <returns>The FitBase instance.</returns>
        protected override GeometryImplementation.FitBase GetRunParams()
        {
            // Precondition: Subject is non-null; with no tool this line throws
            // NullReferenceException.
            return Subject.RunParams;
        }

        /// <summary>
        /// Called when the floating results control is opened.
        /// </summary>
        /// <param name="resultsControl">The results control.</param>
        protected override void OnFloatingResultsOpened(Control resultsControl)
        {
            // The floating control is registered under the same "Result" path as the embedded one,
            // which GetCustomSubControlSubject maps to the tool wrapper.
            RegisterSubcontrolPath((EditControlBase)(object)resultsControl, "Result");

            // Links the embedded control's point selector with the floating control's selector for
            // as long as the window is open.
            _mFloatingResultSelectorBinding = new SelectorBinding(ctrlFitEllipseResultEdit.ResultPointsSelector, ((FitEllipseResultEdit)resultsControl).ResultPointsSelector);

            base.OnFloatingResultsOpened(resultsControl);
        }

        /// <summary>
        /// Called when the floating results control is closed.
        /// </summary>
        /// <param name="resultsControl">The results control.</param>
        protected override void OnFloatingResultsClosed(Control resultsControl)
        {
            // Teardown mirrors OnFloatingResultsOpened: unregister the component and path, drop
            // the binding, then let the base finish closing.
            UnregisterComponent((IMultiThreadedComponent)(object)resultsControl);
            UnregisterSubcontrolPath((EditControlBase)(object)resultsControl);

            _mFloatingResultSelectorBinding.Dispose(false, false);
            _mFloatingResultSelectorBinding = null;

            base.OnFloatingResultsClosed(resultsControl);
        }

        /// <summary>
        /// Called when the subject is reset.
        /// </summary>
        /// <param name="subjectType">Must be of type FitEllipseTool.</param>
        /// <returns>A new FitEllipseTool.</returns>
        protected override object OnResetSubject(Type subjectType)
        {
            // The base may return null. The cast throws if it returns something other than a
            // FitEllipseTool.
            Vision.Geometry.FitEllipseTool externalSubject = (Vision.Geometry.FitEllipseTool)base.OnResetSubject(subjectType);
            // A reset produces a new tool, so the wrapper must be rebuilt or it would keep
            // reporting on the previous tool. A cancelled reset keeps the tool and its wrapper.
            if (externalSubject != null)
                _internalSubject = WrapSubject(externalSubject);

            return externalSubject;
        }

        /// <summary>
        /// Called when the subject is loaded from a file.
        /// </summary>
        /// <param name="filename">The complete path of the file.</param>
        /// <returns>The FitEllipseTool.</returns>
        protected override object OnLoadSubject(string filename)
        {
            Vision.Geometry.FitEllipseTool externalSubject = (Vision.Geometry.FitEllipseTool)base.OnLoadSubject(filename);
            // A load from file replaces the tool, so the wrapper is rebuilt in the same way as on
            // reset. A failed load keeps the tool and its wrapper.
            if (externalSubject != null)
                _internalSubject = WrapSubject(externalSubject);

            return externalSubject;
        }

        /// <summary>
        /// Called when the subject is saved to a file.
        /// </summary>
        /// <param name="subject">The subject to save.</param>
        /// <param name="path">The complete path of the file to save to.</param>
        /// <param name="serializationOptions">Specifies the SerializerOptions to use.</param>
        protected override void OnSaveSubject(object subject, string path, Vision.SerializerOptionsConstants serializationOptions)
        {
            // Pure pass-through: saving does not replace the tool, so the wrapper stays as it is.
            base.OnSaveSubject(subject, path, serializationOptions);
        }

        /// <summary>
        /// Called when the help button is clicked.
        /// </summary>
        protected override void OnHelpClick()
        {
            // Help is looked up by the editor name together with its resource key.
            ShowBrowsigatorHelp("FitEllipseEdit", Resources.RkBrowsigatorCogFitEllipseEdit);
        }

        /// <summary>
        /// Called when the ToolTips button is clicked.
        /// </summary>
        protected override void OnToolTipsClick(bool pressed)
        {
            // The base applies the setting to this editor. The embedded results control is a
            // separate edit control with its own ShowToolTips flag, so it has to be set
            // explicitly.
            base.OnToolTipsClick(pressed);
            ctrlFitEllipseResultEdit.ShowToolTips = pressed;
        }

        /// <summary>
        /// Custom subcontrols to include in help.
        /// </summary>
        /// <param name="path">Path to test.</param>
        /// <returns>Subject, or null if not replacing with a custom subject</returns>
        protected override object GetCustomSubControlSubject(string path)
        {
            // Exact string match. For these two paths the FitShape-typed wrapper is handed out in
            // place of the raw tool. Any other path returns null, so the base keeps its default
            // subject.
            if (path == "RunParams.Points" || path == "Result")
            {
                return InternalSubject;
            }

            return null;
        }

        #region Private Methods

        private void InitializeLblRotationConstraint()
        {
            // The gate raises Changed whenever the RotationConstraintEnabled path changes, and the
            // handler then re-evaluates the label.
            var stateDependentEnablement = CreateGate(new[] { "RunParams.RotationConstraintEnabled" });

            stateDependentEnablement.Changed += lblRotationConstraintEnablement_Changed;
            // A manual first call sets the label state before any change event arrives. The -1
            // argument has every flag bit set, so any flag test in a handler passes.
            lblRotationConstraintEnablement_Changed(stateDependentEnablement, new ChangedEventArgs(-1));
        }

        private void lblRotationConstraintEnablement_Changed(object sender, ChangedEventArgs e)
        {
            AssertSafe();
            // Disabled when there is no tool, no run parameters, or the constraint is off. For
            // example, a tool with RotationConstraintEnabled false greys out the label.
            lblRotationConstraint.Enabled = ((Subject != null) &&
                                             (Subject.RunParams != null) &&
                                             (Subject.RunParams.RotationConstraintEnabled));
        }

        private void InitializeNumRotationConstraint()
        {
            // The condition is the exact inverse of the label's: the box is forced disabled when
            // the tool or its run parameters are missing, or when the constraint is off. It goes
            // through mPropertyProvider, which also binds this box to its path.
            EventHandler<ChangedEventArgs> lDelegate = ((sender, e) =>
            {
                AssertSafe();
                mPropertyProvider.SetForceDisabled(numRotationConstraint, ((Subject == null) ||
                                                                           (Subject.RunParams == null) ||
                                                                           (!Subject.RunParams.RotationConstraintEnabled)));
            });

            // A separate gate on the same path so the numeric box follows the checkbox
            // independently of the label. It is evaluated once immediately, like the label's gate.
            var externalControlEnablement = CreateGate(new[] { "RunParams.RotationConstraintEnabled" });
            externalControlEnablement.Changed += lDelegate;
            lDelegate(externalControlEnablement, new ChangedEventArgs(-1));
        }

        private void InitializeBtnRotationConstraint()
        {
            // Gives the button the numeric box as its NumericControl. Both controls must already
            // exist, so this runs after InitializeComponent.
            btnRotationConstraint.NumericControl = numRotationConstraint;
        }

        private void InitializeCtrlFitEllipseResultEdit()
        {
            // The embedded results control is registered under the "Result" path, the same path
            // the floating copy uses later.
            RegisterComponent(ctrlFitEllipseResultEdit);
            RegisterSubcontrolPath(ctrlFitEllipseResultEdit, "Result");

            // Two adapters, on the UsedPoints and IgnoredPoints paths of the last run, both bind
            // to the single ResultPointsSelector.
            _mUsedPointsSelectorBinding = new SelectorBinding(new GraphicCollectionToIDSelectorAdapter(this, "LastRun.InputImage.UsedPoints"), ctrlFitEllipseResultEdit.ResultPointsSelector);
            _mIgnoredPointsSelectorBinding = new SelectorBinding(new GraphicCollectionToIDSelectorAdapter(this, "LastRun.InputImage.IgnoredPoints"), ctrlFitEllipseResultEdit.ResultPointsSelector);
        }

        private void LocalizeStrings()
        {
            // Resource strings replace the designer texts; the label and the numeric box share one
            // tooltip.
            chkRotationConstraint.Text = Cognex.VisionProUI.Controls.Properties.Resources.RkFitEllipse1015;
            lblRotationConstraint.Text = Cognex.VisionProUI.Controls.Properties.Resources.RkRectangleAffineRotation;
            mToolTips.SetToolTip(chkRotationConstraint, Cognex.VisionProUI.Controls.Properties.Resources.RkFitEllipse1059);
            mToolTips.SetToolTip(lblRotationConstraint, Cognex.VisionProUI.Controls.Properties.Resources.RkFitEllipse1057);
            mToolTips.SetToolTip(numRotationConstraint, Cognex.VisionProUI.Controls.Properties.Resources.RkFitEllipse1057);
        }

        /// <summary>
        /// Returns null for a null tool. Callers must store the returned value in _internalSubject,
        /// because the old wrapper is disposed here but the field is not cleared.
        /// </summary>
        private FitEllipseToolWrapper WrapSubject(Vision.Geometry.FitEllipseTool externalSubject)
        {
            // The wrapper being replaced is released so its Changed handlers are detached.
            if (_internalSubject != null)
            {
                _internalSubject.Dispose();
            }

            return (externalSubject != null) ? new FitEllipseToolWrapper(externalSubject) : null;
        }

        private FitEllipseToolWrapper InternalSubject
        {
            get
            {
                // Lazy creation: when the field is null the current subject is wrapped. With no
                // subject the result stays null, and the next access tries again.
                return _internalSubject ?? (_internalSubject = WrapSubject((Vision.Geometry.FitEllipseTool)GetSubject()));
            }
        }

        private FitEllipseResultWrapper InternalResult
        {
            get
            {
                // Null when there is no tool. Otherwise it is the wrapper's result, which is
                // itself null before Initialize or when the tool has no result; the cast holds
                // because the tool wrapper only stores FitEllipseResultWrapper.
                AssertSafe();

                if (InternalSubject == null)
                {
                    return null;
                }
                else
                {
                    return (FitEllipseResultWrapper)InternalSubject.Result;
                }
            }
        }

        #endregion

        /// <summary>
        /// On disposing, the two point bindings are released, then the tool wrapper and the
        /// designer components, before the base disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_mUsedPointsSelectorBinding != null)
                {
                    _mUsedPointsSelectorBinding.Dispose();
                }
                if (_mIgnoredPointsSelectorBinding != null)
                {
                    _mIgnoredPointsSelectorBinding.Dispose();
                }

                if (InternalSubject != null)
                    InternalSubject.Dispose();

                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        internal class FitEllipseEditSettings : FitShapeEditSettings
        {
            /// <summary>
            /// Five is the number of points that determines a general conic, so fewer cannot define
            /// an ellipse. These settings are shared with FitEllipseResultEdit.
            /// </summary>
            public override int MinPoints => 5;
            public override string ShapeDisplayName => Cognex.VisionProUI.Controls.Properties.Resources.RkFitEllipse1050;
        }

        #region FitEllipseToolWrapper Class

        private class FitEllipseToolWrapper : FitShapeTool
        {
            #region Fields

            /// <summary>
            /// Bit masks 256 and 1024, tested against the tool's Changed flags and raised together
            /// by Initialize.
            /// </summary>
            private const long SfToolResult = 1L << 8;
            private const long SfToolRunParams = 1L << 10;

            /// <summary>
            /// Set once by Initialize. Dispose uses it to tell whether the Changed handler is
            /// attached and the sub-wrappers exist.
            /// </summary>
            private bool _mInitialized;
            private FitEllipseResultWrapper _mResultWrapper;
            private FitEllipseRunParamsWrapper _mRunParamsWrapper;

            #endregion

            #region Constructors

            public FitEllipseToolWrapper(Vision.Geometry.FitEllipseTool subject)
                : base(subject)
            {
                // The base constructor has already received the argument by the time this null
                // check runs.
                if (subject == null)
                {
                    throw new ArgumentNullException(nameof(subject));
                }

                Subject = subject;
            }

            #endregion

            #region Public Methods

            protected override void Dispose(bool disposing)
            {
                // The handler is only attached by Initialize, so an uninitialized wrapper has
                // nothing to detach.
                if (_mInitialized)
                {
                    Subject.Changed -= mSubject_Changed;

                    if (_mRunParamsWrapper != null)
                    {
                        _mRunParamsWrapper.Dispose();
                        _mRunParamsWrapper = null;
                    }
                }

                base.Dispose(disposing);
            }

            #endregion

            #region Properties

            /// <summary>
            /// These three properties convert between the FitShape and FitEllipse enums by numeric
            /// value, which requires the two enum types to share their member values.
            /// </summary>
            public override FitShapeCurrentRecordConstants CurrentRecordEnable
            {
                get
                {
                    return (FitShapeCurrentRecordConstants)Subject.CurrentRecordEnable;
                }
                set
                {
                    Subject.CurrentRecordEnable = (MivaNix.Geometry.FitEllipseCurrentRecordConstants)value;
                }
            }

            public override FitShapeLastRunRecordDiagConstants LastRunRecordDiagEnable
            {
                get
                {
                    return (FitShapeLastRunRecordDiagConstants)Subject.LastRunRecordDiagEnable;
                }
                set
                {
                    Subject.LastRunRecordDiagEnable = (MivaNix.Geometry.FitEllipseLastRunRecordDiagConstants)value;
                }
            }

            public override FitShapeLastRunRecordConstants LastRunRecordEnable
            {
                get
                {
                    return (FitShapeLastRunRecordConstants)Subject.LastRunRecordEnable;
                }
                set
                {
                    Subject.LastRunRecordEnable = (MivaNix.Geometry.FitEllipseLastRunRecordConstants)value;
                }
            }

            /// <summary>
            /// Null before Initialize. It is replaced whenever the tool raises the result flag.
            /// </summary>
            public override FitShapeResult Result
            {
                get
                {
                    return _mResultWrapper;
                }
            }

            public override FitShapeRunParams RunParams
            {
                get
                {
                    return _mRunParamsWrapper;
                }
            }

            public Vision.Geometry.FitEllipseTool Subject { get; }

            #endregion

            /// <summary>
            /// Idempotent. The wrappers are built from the tool's current state, and then both
            /// flags are raised (1024 | 256 = 1280) so that listeners re-read RunParams and Result.
            /// </summary>
            public void Initialize()
            {
                if (!_mInitialized)
                {
                    _mRunParamsWrapper = (Subject.RunParams != null) ? new FitEllipseRunParamsWrapper(Subject.RunParams) : null;
                    _mResultWrapper = (Subject.Result != null) ? new FitEllipseResultWrapper(Subject.Result) : null;
                    _mInitialized = true;
                    Subject.Changed += mSubject_Changed;

                    OnChanged(SfToolRunParams | SfToolResult);
                }
            }

            #region Private Methods

            /// <summary>
            /// A run-parameter change disposes the old wrapper, detaching it from the old
            /// parameters, before building the new one. The result wrapper is simply replaced. The
            /// original flags are forwarded last, so listeners already see the new wrappers.
            /// </summary>
            private void mSubject_Changed(object sender, ChangedEventArgs e)
            {
                // RunParams created
                if ((e.StateFlags & SfToolRunParams) != 0)
                {
                    if (_mRunParamsWrapper != null)
                    {
                        _mRunParamsWrapper.Dispose();
                    }

                    _mRunParamsWrapper = (Subject.RunParams != null) ? new FitEllipseRunParamsWrapper(Subject.RunParams) : null;
                }

                // Result created
                if ((e.StateFlags & SfToolResult) != 0)
                {
                    _mResultWrapper = (Subject.Result != null) ? new FitEllipseResultWrapper(Subject.Result) : null;
                }

                OnChanged(e.StateFlags);
            }

            #endregion
        }

        #endregion

        #region FitEllipseRunParamsWrapper

        private class FitEllipseRunParamsWrapper : FitShapeRunParams
        {
            #region Fields

            /// <summary>
            /// Created once in the constructor over an adapter for the same run parameters; both
            /// fields stay fixed for the wrapper's lifetime.
            /// </summary>
            private readonly FitShapePointCollection _mPoints;
            private readonly Vision.Geometry.FitEllipse _mSubject;

            #endregion

            #region State Flags

            private const long Sf0 = 1 << 2;

            /// <summary>
            /// State flag mask. Bits set to indicate changes to a FitEllipseRunParams' RotationConstraintEnabled property.
            /// </summary>
            public const long SfRotationConstraintEnabled = 1 << 2;

            /// <summary>
            /// State flag mask. Bits set to indicate changes to a FitEllipseRunParams' RotationConstraint property.
            /// </summary>
            public const long SfRotationConstraint = 1 << 3;

            /// <summary>
            /// Value 16; mSubject_Changed uses it as a mask on the incoming flags.
            /// </summary>
            protected const long SfNextSf = 1 << 4;

            #endregion

            #region Constructors

            public FitEllipseRunParamsWrapper(Vision.Geometry.FitEllipse subject)
            {
                if (subject == null)
                {
                    throw new ArgumentNullException(nameof(subject));
                }

                _mSubject = subject;
                _mPoints = new FitShapePointCollection(new FitEllipseRunParamsPointsAdapter(_mSubject));

                // Subscription lasts until Dispose(true) detaches it.
                _mSubject.Changed += mSubject_Changed;
            }

            #endregion

            #region Public Properties

            /// <summary>
            /// Detaches from the run parameters and disposes the points collection; nothing is
            /// released when called with false.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    _mSubject.Changed -= mSubject_Changed;
                    _mPoints.Dispose();
                }
            }

            /// <summary>
            /// Pass-through; any range checks happen in the underlying run parameters.
            /// </summary>
            public override int NumToIgnore
            {
                get
                {
                    return _mSubject.NumToIgnore;
                }
                set
                {
                    _mSubject.NumToIgnore = value;
                }
            }

            public override FitShapePointCollection Points
            {
                get
                {
                    return _mPoints;
                }
            }

            /// <summary>
            /// Gets or sets a referential orientation value.
            /// </summary>
            public double RotationConstraint
            {
                get
                {
                    return _mSubject.RotationConstraint;
                }
                set
                {
                    _mSubject.RotationConstraint = value;
                }
            }

            /// <summary>
            /// Gets or sets a value that determines whether a rotation constraint is enabled during ellipse finding.
            /// </summary>
            public bool RotationConstraintEnabled
            {
                get
                {
                    return _mSubject.RotationConstraintEnabled;
                }
                set
                {
                    _mSubject.RotationConstraintEnabled = value;
                }
            }

            #endregion

            #region Private Methods

            /// <summary>
            /// Translates incoming flags into this wrapper's own bits: 8 raises 1, 16 raises 4, and
            /// 32 raises 8; other bits are dropped. For example, flags 24 (8 | 16) raise 1 and 4.
            /// The using block disposes the suspender when the block ends, even if a handler
            /// throws.
            /// </summary>
            private void mSubject_Changed(object sender, ChangedEventArgs e)
            {
                using (new ChangedEventSuspender(this))
                {
                    if ((e.StateFlags & 8L) != 0)
                    {
                        OnChanged(1L);
                    }

                    if ((e.StateFlags & SfNextSf) != 0)
                    {
                        OnChanged(4L);
                    }

                    if ((e.StateFlags & 32L) != 0)
                    {
                        OnChanged(8L);
                    }
                }
            }

            #endregion
        }

        private class FitEllipseRunParamsPointsAdapter : FitShapeRunParamsPointsAdapter
        {
            #region Fields

            private readonly Vision.Geometry.FitEllipse _mRunParams;

            #endregion

            #region Constructors

            public FitEllipseRunParamsPointsAdapter(Vision.Geometry.FitEllipse runParams)
            {
                // The constructor subscribes first and then calls the handler with -1, so flags 1,
                // 2 and 4 are raised at once and the collection starts in step with the run
                // parameters.
                if (runParams == null)
                {
                    throw new ArgumentNullException(nameof(runParams));
                }

                _mRunParams = runParams;
                _mRunParams.Changed += mRunParams_Changed;
                mRunParams_Changed(runParams, new ChangedEventArgs(-1));
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// Only detaches from the run parameters; the base performs the remaining cleanup.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    _mRunParams.Changed -= mRunParams_Changed;
                }

                base.Dispose(disposing);
            }

            public override int NumPoints
            {
                get
                {
                    return _mRunParams.NumPoints;
                }
                set
                {
                    _mRunParams.NumPoints = value;
                }
            }

            /// <summary>
            /// This and the neighbouring point members forward directly to the run parameters,
            /// which handle index checking and change notification.
            /// </summary>
            public override void AddPoint(double x, double y)
            {
                _mRunParams.AddPoint(x, y);
            }

            public override void DeletePoint(int index)
            {
                _mRunParams.DeletePoint(index);
            }

            public override double GetX(int index)
            {
                return _mRunParams.GetX(index);
            }

            public override double GetY(int index)
            {
                return _mRunParams.GetY(index);
            }

            public override void SetPoint(int index, double x, double y)
            {
                _mRunParams.SetPoint(index, x, y);
            }

            public override void SetX(int index, double x)
            {
                _mRunParams.SetX(index, x);
            }

            public override void SetY(int index, double y)
            {
                _mRunParams.SetY(index, y);
            }

            #endregion

            #region Private Methods

            /// <summary>
            /// Bits 1, 2 and 4 are forwarded one-to-one and the rest are dropped. For example,
            /// flags 6 raise 2 and 4, and -1 raises all three.
            /// </summary>
            private void mRunParams_Changed(object sender, ChangedEventArgs e)
            {
                using (new ChangedEventSuspender(this))
                {
                    if ((e.StateFlags & 1L) != 0)
                    {
                        OnChanged(1L);
                    }

                    if ((e.StateFlags & 2L) != 0)
                    {
                        OnChanged(2L);
                    }

                    if ((e.StateFlags & 4L) != 0)
                    {
                        OnChanged(4L);
                    }
                }
            }

            #endregion
        }

        #endregion

        #region FitEllipseResultWrapper

        /// <summary>
        /// Internal rather than private because FitEllipseResultEdit uses it as its subject type.
        /// </summary>
        internal class FitEllipseResultWrapper : FitShapeResult
        {
            #region Fields

            /// <summary>
            /// A snapshot built once at construction. It does not follow later changes; the tool
            /// wrapper creates a new result wrapper when the tool raises its result flag.
            /// </summary>
            private readonly System.Collections.Generic.IList<FitShapeResultPoint> _mPoints;
            private readonly Vision.Geometry.FitEllipseResult _mSubject;

            #endregion

            #region Constructors

            public FitEllipseResultWrapper(Vision.Geometry.FitEllipseResult subject)
            {
                if (subject == null)
                {
                    throw new ArgumentNullException(nameof(subject));
                }

                _mSubject = subject;

                _mPoints = new System.Collections.Generic.List<FitShapeResultPoint>();

                _mPoints.Clear();
                // A result with zero points gives an empty list.
                for (int i = 0; i < _mSubject.NumPoints; i++)
                {
                    // Each point reads its used flag, distance and coordinates immediately, so the
                    // list holds copied values.
                    _mPoints.Add(new FitEllipseResultPoint(subject, i));
                }
            }

            #endregion

            #region Public Properties

            /// <summary>
            /// Gets the fitted elliptical results.
            /// </summary>
            public Vision.Ellipse Ellipse
            {
                get
                {
                    // Read from the underlying result on each access, not cached.
                    return _mSubject.GetEllipse();
                }
            }

            public override System.Collections.Generic.IList<FitShapeResultPoint> Points
            {
                get
                {
                    return _mPoints;
                }
            }

            public override double RmsError
            {
                get
                {
                    return _mSubject.RMSError;
                }
            }

            #endregion
        }

        private class FitEllipseResultPoint : FitShapeResultPoint
        {
            /// <summary>
            /// The base arguments are evaluated in order, and each helper validates the result and
            /// index before reading.
            /// </summary>
            public FitEllipseResultPoint(Vision.Geometry.FitEllipseResult result, int index)
                : base(GetIsUsed(result, index), GetDistance(result, index), GetX(result, index), GetY(result, index))
            {
            }

            private static double GetDistance(Vision.Geometry.FitEllipseResult result, int index)
            {
                ValidatePoint(result, index);
                return result.GetDistance(index);
            }

            private static bool GetIsUsed(Vision.Geometry.FitEllipseResult result, int index)
            {
                ValidatePoint(result, index);
                return result.GetUsed(index);
            }

            private static double GetX(Vision.Geometry.FitEllipseResult result, int index)
            {
                ValidatePoint(result, index);
                return result.GetX(index);
            }

            private static double GetY(Vision.Geometry.FitEllipseResult result, int index)
            {
                ValidatePoint(result, index);
                return result.GetY(index);
            }

            /// <summary>
            /// Throws ArgumentNullException for a null result and IndexOutOfRangeException outside
            /// 0..NumPoints-1. For example, with NumPoints 5, indexes 0 to 4 are accepted and 5
            /// throws.
            /// </summary>
            private static void ValidatePoint(Vision.Geometry.FitEllipseResult result, int index)
            {
                if (result == null)
                {
                    throw new ArgumentNullException(nameof(result));
                }
                else if (index < 0 || index >= result.NumPoints)
                {
                    throw new IndexOutOfRangeException();
                }
            }
        }

        #endregion
    }
}
