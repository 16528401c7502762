/*
 * Provides the editor panel for a CogLineMaxTool: designer-built tabs whose controls bind to tool
 * properties by path, plus hand-wired parts that path binding alone doesn't cover. The constructor
 * builds the layout, then wires the toolbar, the expected-line-normal diagram, the fit-in-image
 * button, enable rules, the region control and the results controls, mostly by creating gates on
 * property paths whose Changed events refresh one widget. InitializeFromSubject points every gate
 * at the new Subject and then raises the private _initializeFromSubject event, which the mask
 * editor, region control and results control listen on. The other private events relay in-use,
 * value-change and tooltip notices in the same way. A license check, repeated in several places,
 * decides whether the multi-line results control or a single-result editor is used.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.LineMax;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.LineMax.Implementation.Internal;

namespace Cognex.VisionPro.LineMax
{
    /// <summary>
    /// ToolboxBitmap with a type loads the toolbox image from this type's own embedded resources.
    /// </summary>
    [ToolboxItem(true), System.Drawing.ToolboxBitmap(typeof(CogLineMaxEditV2))]
    public class CogLineMaxEditV2 : CogToolEditControlBaseV2
    {
        #region Construction

        /// <summary>
        /// Binds the docked results list's selector to the last run's composite result graphics; it
        /// exists only in multi-line mode, is null otherwise, and is disposed in Dispose.
        /// </summary>
        private Cognex.VisionPro.Implementation.CogSelectorBinding _localResultSelectorBinding;
        /// <summary>
        /// Binds the docked and floating result selectors while a multi-line floating results
        /// window is open; it is null at all other times.
        /// </summary>
        private Cognex.VisionPro.Implementation.CogSelectorBinding _floatingResultSelectorBinding;
        /// <summary>
        /// Drives the Fit In Image button from the current record's image and line-normal graphic;
        /// OnCurrentRecordChanged feeds it and the in-use relay can force it off.
        /// </summary>
        private CogFitInImageFacade _fitInImageFacade;
        /// <summary>
        /// Whichever editor sits on the Results tab: the designer's multi-line control or the
        /// single-result replacement built in InitializeResultsControl.
        /// </summary>
        private CogEditControlBaseV2 _resultsControl;

        /// <summary>
        /// These private events fan base-class notices out to handlers added during construction
        /// and by the mask editor; each one is raised with this control as sender and stays null
        /// until something subscribes.
        /// </summary>
        private event CogChangedEventHandler _initializeFromSubject;
        private event CogChangedEventHandler _subjectValuesChanged;
        private event CogChangedEventHandler _subjectInUseChanged;
        private event EventHandler _showToolTipsChanged;

        /// <summary>
        /// The base receives the multi-line license result, so SupportsMultiLine has to be static
        /// to be callable in this initializer.
        /// </summary>
        public CogLineMaxEditV2()
            : base(SupportsMultiLine())
        {
            // InitializeComponent must run first, because every later step uses the controls it
            // creates.
            InitializeComponent();

            // Most of these steps create gates while no Subject is set yet; InitializeFromSubject
            // later points all of them at the real tool, so their order only matters for the order
            // in which handlers run.
            InitializeToolbar();
            InitializeExpectedLineNormalDrawingControl();
            InitializeExpectedLineNormalSSNControl();
            InitializeFitInImageControl();

            // Finding more than one line needs the multi-line license, so the max-lines caption
            // and box are hidden without it.
            _lineMaxCountCaption.Visible = _lineMaxCountControl.Visible = SupportsMultiLine();

            InitializeLinePolarityControl();
            InitializeEdgeDistanceControl();
            InitializeFitAssuranceControl();
            InitializeTimeoutControl();
            InitializeRegionModeControl();
            InitializeRegionControl();

            InitializeResultsControl();

            // Localization runs last so that it overwrites the designer's '~'-prefixed texts and
            // also sets the tip of the toolbar button created in InitializeToolbar.
            LocalizeStrings();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Typed view of the base subject; the cast throws if the base ever holds an object that is
        /// not a CogLineMaxTool.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CogLineMaxTool Subject
        {
            get
            {
                return (CogLineMaxTool)GetSubject();
            }
            set
            {
                SetSubject(value);
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The base initializes first and the gates are retargeted next, so handlers of
        /// _initializeFromSubject read gates and a Subject that already agree; the -1 argument
        /// passes every state-flag test, including the one in OnResultsReplaced.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            foreach (ICogGate gate in _gates)
                gate.Subject = Subject;
            if (_initializeFromSubject != null)
                _initializeFromSubject(this, new CogChangedEventArgs(-1));
        }

        /// <summary>
        /// Drives the mask-editor button, the open mask editor and the fit-in-image facade through
        /// _subjectInUseChanged after the base has updated SubjectInUse.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            if (_subjectInUseChanged != null)
                _subjectInUseChanged(this, new CogChangedEventArgs(-1));
        }

        protected override void EnableDelegateQueuingChanged()
        {
            base.EnableDelegateQueuingChanged();
        }

        /// <summary>
        /// The base's arguments are forwarded unchanged so that OnResultsReplaced can test their
        /// state flags.
        /// </summary>
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            if (_subjectValuesChanged != null)
                _subjectValuesChanged(this, e);
        }

        /// <summary>
        /// Keeps an open mask editor's tooltip setting in step with this control's setting.
        /// </summary>
        protected override void ShowToolTipsChanged()
        {
            base.ShowToolTipsChanged();
            if (_showToolTipsChanged != null)
                _showToolTipsChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The mask-editor button is handled entirely here and returns early, so the base never
        /// sees it. The code treats Pushed as the state after the click: pushed opens the editor,
        /// released closes it.
        /// </summary>
        protected override void tbrButtons_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            if (e.Button == _imageMaskEditorTBB)
            {
                if (_imageMaskEditorTBB.Pushed)
                    OpenImageMaskEditor();
                else
                    CloseImageMaskEditor();
                return;
            }
            base.tbrButtons_ButtonClick(sender, e);
        }

        /// <summary>
        /// Non-null only while the mask editor window exists; _imageMaskEditor_Closed clears it, so
        /// the next press builds a new window.
        /// </summary>
        private CogLineMaxIMEForm _imageMaskEditor;
        /// <summary>
        /// The adapter currently given to the space-name editor, kept so that its subscription on
        /// the angle can be removed when it is replaced or when the control is disposed.
        /// </summary>
        private CogShapeAdapter _expectedLineNormalAdapter;
        private ToolBarButton _imageMaskEditorTBB;

        /// <summary>
        /// A second press while the window is open only activates it. Otherwise the relays and the
        /// Apply and Closed handlers are attached before the Subject is loaded and the window is
        /// shown modeless, so the window follows subject, in-use and tooltip changes from the
        /// start.
        /// </summary>
        private void OpenImageMaskEditor()
        {
            if (_imageMaskEditor != null)
                _imageMaskEditor.Activate();
            else
            {
                _imageMaskEditor = new CogLineMaxIMEForm();
                _initializeFromSubject += new CogChangedEventHandler(_imageMaskEditor_RefreshSubject);
                _subjectInUseChanged += new CogChangedEventHandler(_imageMaskEditor_RefreshSubjectInUse);
                _showToolTipsChanged += new EventHandler(_imageMaskEditor_RefreshShowToolTips);
                _imageMaskEditor.Apply += new EventHandler(_imageMaskEditor_Apply);
                _imageMaskEditor.Closed += new EventHandler(_imageMaskEditor_Closed);
                _imageMaskEditor.SetSubjectAndInitialize(Subject);
                _imageMaskEditor.ShowToolTips = ShowToolTips;
                _imageMaskEditor.Show();
            }
        }

        /// <summary>
        /// Close leads to the Closed handler, which does all the cleanup; when no window is open
        /// nothing happens.
        /// </summary>
        private void CloseImageMaskEditor()
        {
            if (_imageMaskEditor != null)
                _imageMaskEditor.Close();
        }

        /// <summary>
        /// The null check covers notices that arrive when no editor exists; the handler reloads the
        /// editor whenever this control is initialized from a new Subject.
        /// </summary>
        private void _imageMaskEditor_RefreshSubject(object sender, CogChangedEventArgs args)
        {
            if (_imageMaskEditor != null)
                _imageMaskEditor.SetSubjectAndInitialize(Subject);
        }

        /// <summary>
        /// The editor's buttons are enabled only while the tool is not in use, matching the rule
        /// for the toolbar button.
        /// </summary>
        private void _imageMaskEditor_RefreshSubjectInUse(object sender, CogChangedEventArgs args)
        {
            if (_imageMaskEditor != null)
                _imageMaskEditor.ChangeButtonStates(!SubjectInUse);
        }

        private void _imageMaskEditor_RefreshShowToolTips(object sender, EventArgs args)
        {
            if (_imageMaskEditor != null)
                _imageMaskEditor.ShowToolTips = ShowToolTips;
        }

        /// <summary>
        /// The mask and offsets are read from the editor at once. While the tool is in use they are
        /// queued on the property provider's delegate queue for later, otherwise they are applied
        /// now; because the values are captured here, the queued call does not depend on the editor
        /// still being open.
        /// </summary>
        private void _imageMaskEditor_Apply(object sender, EventArgs e)
        {
            // Get the mask and its offsets.
            CogImage8Grey mask = _imageMaskEditor.imeControl.MaskImage;

            int offsetX, offsetY;
            _imageMaskEditor.imeControl.GetXYOffsets(out offsetX, out offsetY);

            if (SubjectInUse)
            {
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new Action<CogImage8Grey, int, int>(ApplyIMEData),
                    new object[] { mask, offsetX, offsetY }));
            }
            else
            {
                ApplyIMEData(mask, offsetX, offsetY);
            }
        }

        /// <summary>
        /// Checks thread access first; with no Subject the values are dropped. The mask and both
        /// offsets are written as three separate property sets.
        /// </summary>
        private void ApplyIMEData(CogImage8Grey mask, int offsetX, int offsetY)
        {
            AssertSafe();
            if (Subject != null)
            {
                Subject.InputImageMask = mask;
                Subject.InputImageMaskOffsetX = offsetX;
                Subject.InputImageMaskOffsetY = offsetY;
            }
        }

        /// <summary>
        /// Undoes OpenImageMaskEditor: the toggle is released, and every handler is removed with a
        /// new delegate, which works because delegates compare equal by target and method. The
        /// editor's subject is then cleared, the editor is disposed and the field is nulled.
        /// </summary>
        private void _imageMaskEditor_Closed(object sender, EventArgs e)
        {
            _imageMaskEditorTBB.Pushed = false;
            _initializeFromSubject -= new CogChangedEventHandler(_imageMaskEditor_RefreshSubject);
            _subjectInUseChanged -= new CogChangedEventHandler(_imageMaskEditor_RefreshSubjectInUse);
            _showToolTipsChanged -= new EventHandler(_imageMaskEditor_RefreshShowToolTips);
            _imageMaskEditor.Apply -= new EventHandler(_imageMaskEditor_Apply);
            _imageMaskEditor.Closed -= new EventHandler(_imageMaskEditor_Closed);
            _imageMaskEditor.SetSubjectAndInitialize(null);
            _imageMaskEditor.Dispose();
            _imageMaskEditor = null;
        }

        /// <summary>
        /// Uses the same license test as the docked results: a single-result editor without the
        /// multi-line license and a multi-line editor with it, each created with the current in-use
        /// and delegate-queuing state.
        /// </summary>
        protected override Control CreateFloatingResultsControl()
        {
            if (!SupportsMultiLine())
                return new CogLineMaxResultEditV2(SubjectInUse, EnableDelegateQueuing);
            return new CogLineMaxResultsEditV2(SubjectInUse, EnableDelegateQueuing);
        }

        /// <summary>
        /// Registers the window and its "Results" subcontrol path. For the multi-line type it also
        /// creates a selector binding between the docked and floating selectors; the base runs
        /// last.
        /// </summary>
        protected override void OnFloatingResultsOpened(Control resultsControl)
        {
            RegisterComponent((CogEditControlBaseV2)resultsControl);
            RegisterSubcontrolPath((CogEditControlBaseV2)resultsControl, "Results");
            if (resultsControl is CogLineMaxResultsEditV2)
            {
                _floatingResultSelectorBinding = new Cognex.VisionPro.Implementation.CogSelectorBinding(
                    this.custLocalResults.ResultSelector,
                    (resultsControl as CogLineMaxResultsEditV2).ResultSelector);
            }
            base.OnFloatingResultsOpened(resultsControl);
        }

        /// <summary>
        /// Reverses OnFloatingResultsOpened. The binding is disposed only if one was made, because
        /// single-result windows never get one.
        /// </summary>
        protected override void OnFloatingResultsClosed(Control resultsControl)
        {
            UnregisterComponent((ICogMultithreadedComponent)resultsControl);
            UnregisterSubcontrolPath((CogEditControlBaseV2)resultsControl);
            if (_floatingResultSelectorBinding != null)
            {
                _floatingResultSelectorBinding.Dispose(false, false);
                _floatingResultSelectorBinding = null;
            }
            base.OnFloatingResultsClosed(resultsControl);
        }

        /// <summary>
        /// Shows the LineMax topic from the control reference help file under a localized title.
        /// </summary>
        protected override void OnHelpClick()
        {
            ShowBrowsigatorHelp("CogLineMaxEditV2",
CogLocalizer.GetString(typeof(Cognex.VisionPro.LineMax.Controls.Resources.CogResourceKeys), "RkBrowsigatorLineMax"),
                "ControlReference.chm", "CognexLineMax.LineMax.html");
        }

        /// <summary>
        /// Takes the input image and its ExpectedLineNormal subrecord out of the current record for
        /// the fit-in-image facade. A missing record or subrecord gives null, which disables the
        /// button; the casts throw if a record's content is of another type. The base runs after
        /// the facade is updated.
        /// </summary>
        protected override void OnCurrentRecordChanged()
        {
            ICogRecord inputImageRecord;
            ICogRecord expectedLineNormalRecord;
            if (CurrentRecord != null && CurrentRecord.SubRecords.ContainsKey("InputImage"))
            {
                inputImageRecord = CurrentRecord.SubRecords["InputImage"];
                expectedLineNormalRecord = inputImageRecord.SubRecords.ContainsKey("ExpectedLineNormal") ? inputImageRecord.SubRecords["ExpectedLineNormal"] : null;
            }
            else
            {
                inputImageRecord = null;
                expectedLineNormalRecord = null;
            }
            _fitInImageFacade.Image = inputImageRecord != null ? (ICogImage)inputImageRecord.Content : null;
            _fitInImageFacade.Graphic = expectedLineNormalRecord != null ? (CogCompositeShape)expectedLineNormalRecord.Content : null;

            base.OnCurrentRecordChanged();
        }

        #endregion

        #region Toolbar and toolbar help

        /// <summary>
        /// Inserts the mask-editor toggle at toolbar position 10 using image 11, the image-list
        /// entry keyed "maskeditor.ico". Its enabled state is recomputed on InputImage and in-use
        /// changes, and once right away so that it starts correct.
        /// </summary>
        private void InitializeToolbar()
        {
            _imageMaskEditorTBB = new ToolBarButton();
            _imageMaskEditorTBB.ImageIndex = 11;
            _imageMaskEditorTBB.Name = "_imageMaskEditorTBB";
            _imageMaskEditorTBB.Style = ToolBarButtonStyle.ToggleButton;
            _imageMaskEditorTBB.Tag = "ImageMaskEdit";
            this.tbrButtons.Buttons.Insert(10, _imageMaskEditorTBB);

            CreateGate("InputImage").Changed += new CogChangedEventHandler(_imageMaskEditorTBB_PrerequisitesChanged);
            _subjectInUseChanged += new CogChangedEventHandler(_imageMaskEditorTBB_PrerequisitesChanged);
            _imageMaskEditorTBB_PrerequisitesChanged(this, new CogChangedEventArgs(-1));
        }

        /// <summary>
        /// Enabled only with a Subject that has an input image and is not in use; for example, a
        /// tool with no InputImage leaves the button greyed.
        /// </summary>
        private void _imageMaskEditorTBB_PrerequisitesChanged(object sender, CogChangedEventArgs args)
        {
            AssertSafe();
            _imageMaskEditorTBB.Enabled = Subject != null && Subject.InputImage != null && !SubjectInUse;
        }

        #endregion

        #region Expected line normal diagram view

        /// <summary>
        /// Puts a WPF LineNormal diagram in the ElementHost and keeps it two-way with
        /// RunParams.ExpectedLineNormal.Angle: gate changes set view.Angle, and drags in the view
        /// write the angle back through the same gate.
        /// </summary>
        private void InitializeExpectedLineNormalDrawingControl()
        {
            var view = new LineNormal
            {
                Foreground = System.Windows.Media.Brushes.DarkSlateGray
            };
            ICogGate searchDirGate = CreateGate("RunParams.ExpectedLineNormal.Angle");
            searchDirGate.Changed += (sender, args) =>
            {
                // Nothing is read while the proxy is not connected, so the view keeps its last
                // angle.
                if (searchDirGate.ValueProxy.IsConnected)
                    view.Angle = (double)searchDirGate.ValueProxy.Value;
            };
            view.AngleManipulated += (sender, args) =>
            {
                if (searchDirGate.ValueProxy.IsConnected)
                {
                    searchDirGate.ValueProxy.Value = args.ManipulatedAngle;
                    // Each drag step writes the value, but RunIfElectric is called only on the
                    // final step; the container is marked electric in the designer.
                    if (args.ManipulationFinished)
                        RunIfElectric(_expectedLineNormalViewContainer);
                }
            };

            // Recomputes the diagram's image-from-client transform when the angle's space name or
            // the image's selected space, root transform or space tree changes. The space is tried
            // in order: the angle's own space, then "." if the image's selected space resolves,
            // then the tree root. Without a Subject, image or tree, a default-constructed
            // transform is used.
            CreateGate("RunParams.ExpectedLineNormal.SelectedSpaceName",
                "InputImage.SelectedSpaceName", "InputImage.PixelFromRootTransform", "InputImage.CoordinateSpaceTree"
                ).Changed += (sender, args) =>
                 {
                     string spaceName = null;
                     if (Subject != null && Subject.InputImage != null && Subject.InputImage.CoordinateSpaceTree != null)
                     {
                         if (this.RunParams != null && this.RunParams.ExpectedLineNormal != null)
                         {
                             string csaSSN = this.RunParams.ExpectedLineNormal.SelectedSpaceName;
                             if (LookupSpace(Subject.InputImage, csaSSN))
                                 spaceName = csaSSN;
                         }
                         // fall back to inputImage selected space name
                         if (spaceName == null)
                         {
                             // "." is stored instead of the name itself; LookupSpace has just
                             // shown that it resolves to the image's selected space.
                             string iiSSN = Subject.InputImage.SelectedSpaceName;
                             if (LookupSpace(Subject.InputImage, iiSSN))
                                 spaceName = ".";
                         }
                         // fall back to root
                         if (spaceName == null)
                             spaceName = Subject.InputImage.CoordinateSpaceTree.RootName;
                     }
                     // Only the linear part evaluated at the origin is taken from pixel space "#"
                     // to the chosen space, and both offsets are passed as 0, so the diagram can
                     // rotate, scale or flip but never shifts.
                     CogTransform2DLinear transform;
                     if (spaceName != null)
                         transform = Subject.InputImage.GetTransform("#", spaceName)
                            .LinearTransform(0, 0);
                     else
                         transform = new CogTransform2DLinear();
                     // WPF's MatrixTransform takes M11, M12, M21, M22, offsetX, offsetY, so
                     // element (1,0) goes to M12 and element (0,1) goes to M21.
                     view.ImageFromClientTransform = new System.Windows.Media.MatrixTransform(transform.GetMatrixElement(0, 0),
                         transform.GetMatrixElement(1, 0), transform.GetMatrixElement(0, 1), transform.GetMatrixElement(1, 1),
                         0, 0);
                 };

            _expectedLineNormalViewContainer.Child = view;
        }

        /// <summary>
        /// The shorthands "." (the image's selected space) and "@" (the tree root) are resolved to
        /// real names before the check; any other name is checked as given.
        /// </summary>
        private static bool LookupSpace(ICogImage spaceProvider, string spaceName)
        {
            if (spaceName == ".") spaceName = spaceProvider.SelectedSpaceName;
            else if (spaceName == "@") spaceName = spaceProvider.CoordinateSpaceTree.RootName;
            return VerifySpaceName(spaceProvider, spaceName);
        }

        // This logic is needed because I could not otherwise find the name of the exception,
        // so I could explicitely catch it.  Ugly, but it works.
        [System.Diagnostics.DebuggerNonUserCode]
        private static bool VerifySpaceName(ICogImage spaceProvider, string spaceName)
        {
            // A null transform and any exception from GetTransform both count as an unknown space.
            // DebuggerNonUserCode marks the method as non-user code, so with Just My Code on, the
            // debugger steps over it.
            try
            {
                return spaceProvider.GetTransform("#", spaceName) != null;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region Expected line normal SSN control

        /// <summary>
        /// The space-name editor is registered as a component; its subject follows
        /// ExpectedLineNormal replacements and its image follows InputImage changes.
        /// </summary>
        private void InitializeExpectedLineNormalSSNControl()
        {
            RegisterComponent(_expectedLineNormalSSNControl);
            CreateGate("RunParams.ExpectedLineNormal").Changed += OnRefreshExpectedLineNormalSSNControlSubject;
            CreateGate("InputImage").Changed += OnRefreshExpectedLineNormalSSNControlImage;
        }

        /// <summary>
        /// Wraps the current angle in a fresh adapter and hands it to the editor, then detaches the
        /// previous adapter so it stops forwarding. With no RunParams or ExpectedLineNormal the
        /// editor gets null, and the old adapter is still detached.
        /// </summary>
        private void OnRefreshExpectedLineNormalSSNControlSubject(object sender, CogChangedEventArgs e)
        {
            var csa = this.RunParams != null ? this.RunParams.ExpectedLineNormal : null;
            ICogShape shape = csa != null ? new CogShapeAdapter(csa) : null;
            _expectedLineNormalSSNControl.SetSubjectAndInitialize(shape);
            if (_expectedLineNormalAdapter != null)
                _expectedLineNormalAdapter.Detach();
            _expectedLineNormalAdapter = (CogShapeAdapter)shape;
        }

        /// <summary>
        /// The editor lists spaces from the input image, which is cleared when there is no Subject.
        /// </summary>
        private void OnRefreshExpectedLineNormalSSNControlImage(object sender, CogChangedEventArgs e)
        {
            AssertSafe();
            _expectedLineNormalSSNControl.Image = Subject != null ? Subject.InputImage : null;
        }

        #region - CogShapeAdapter -

        /// <summary>
        /// Presents a CogCoordinateSpaceAngle as an ICogShape so that the selected-space-name
        /// editor can edit it. Only SelectedSpaceName and the change-event members are implemented;
        /// every geometric member throws NotSupportedException, so the adapter may only reach code
        /// that uses those two parts.
        /// </summary>
        private class CogShapeAdapter : ICogShape, ICogChangedEvent
        {
            #region - Sub-flags -

            /// <summary>
            /// Bit 0x1 is the only flag this adapter ever raises on its Changed event.
            /// </summary>
            public const long SfSelectedSpaceName = 0x1;
            #endregion
            // The shape adapted to
            private readonly CogCoordinateSpaceAngle _csAngle;

            // Change event impl
            private CogChangedEventImpl _changedImpl = new CogChangedEventImpl();

            /// <summary>
            /// Through the handler the angle holds a reference to this adapter until Detach is
            /// called.
            /// </summary>
            public CogShapeAdapter(CogCoordinateSpaceAngle csAngle)
            {
                _csAngle = csAngle;

                // The subscription is removed by Detach when the adapter is replaced.
                _csAngle.Changed += _csAngle_Changed;
            }

            /// <summary>
            /// Calling Detach twice is harmless, because removing a handler that is not subscribed
            /// does nothing.
            /// </summary>
            public void Detach()
            {
                _csAngle.Changed -= _csAngle_Changed;
            }

            double ICogShape.DistanceToPoint(double x, double y)
            {
                throw new NotSupportedException();
            }

            CogRectangle ICogShape.EnclosingRectangle(CogCopyShapeConstants copyFlags)
            {
                throw new NotSupportedException();
            }

            void ICogShape.FitToBoundingBox(CogRectangle boundingRectangle)
            {
                throw new NotSupportedException();
            }

            void ICogShape.FitToImage(ICogImage image, double xScale, double yScale)
            {
                throw new NotSupportedException();
            }

            ICogShape ICogShape.Map(ICogTransform2D transform, CogCopyShapeConstants copyFlags)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Reads and writes pass straight to the angle; a write makes the angle raise its own
            /// change, which _csAngle_Changed turns into this adapter's event.
            /// </summary>
            string ICogShape.SelectedSpaceName
            {
                get
                {
                    if (_csAngle != null)
                        return _csAngle.SelectedSpaceName;
                    else
                        return string.Empty;
                }
                set
                {
                    if (_csAngle != null)
                        _csAngle.SelectedSpaceName = value;
                }
            }

            /// <summary>
            /// Subscriptions are kept in _changedImpl, which raises the event and tracks suspension
            /// and state flags.
            /// </summary>
            event CogChangedEventHandler ICogChangedEvent.Changed
            {
                add
                {
                    _changedImpl.Changed += value;
                }
                remove
                {
                    _changedImpl.Changed -= value;
                }
            }

            void ICogChangedEvent.SuspendChangedEvent()
            {
                _changedImpl.SuspendChangedEvent();
            }

            /// <summary>
            /// Pending changes are raised with this adapter, not the angle, as the sender.
            /// </summary>
            void ICogChangedEvent.ResumeAndRaiseChangedEvent()
            {
                _changedImpl.ResumeAndRaiseChangedEvent(this);
            }

            int ICogChangedEvent.ChangedEventSuspended
            {
                get { return _changedImpl.ChangedEventSuspended; }
            }

            StateFlagsCollection ICogChangedEvent.StateFlags
            {
                get { return _changedImpl.StateFlags; }
            }
            /// <summary>
            /// Only bit 0x1 of the angle's flags is forwarded, re-raised as SfSelectedSpaceName
            /// alone. A change without that bit raises nothing, and one carrying it with other bits
            /// loses the other bits.
            /// </summary>
            private void _csAngle_Changed(object sender, CogChangedEventArgs e)
            {
                if ((e.StateFlags & SfSelectedSpaceName) != 0)
                    _changedImpl.OnChanged(this, SfSelectedSpaceName);
            }
        }
        #endregion

        #region - FitInImageFacade -

        /// <summary>
        /// The facade takes over the button's Click and Enabled. The lambda keeps it force-disabled
        /// while the tool is in use.
        /// </summary>
        private void InitializeFitInImageControl()
        {
            _fitInImageFacade = new CogFitInImageFacade(_fitInImage);
            _subjectInUseChanged += (s, e) => _fitInImageFacade.ForceDisabled = SubjectInUse;
        }

        /// <summary>
        /// Holds the current record's image and line-normal graphic plus an in-use override. The
        /// button is enabled only when both objects are present and no override is set, and
        /// clicking fits the graphic into the image.
        /// </summary>
        private class CogFitInImageFacade : CogChangedEventBase
        {
            #region - Sub-flags -

            /// <summary>
            /// Each flag is one bit: Graphic 1, Image 2, ForceDisabled 4, and SfNextSf 8 is the
            /// next free bit.
            /// </summary>
            private const long Sf0 = 1L;
            public const long SfGraphic = Sf0;
            public const long SfImage = (Sf0 << 1);
            public const long SfForceDisabled = (Sf0 << 2);
            protected const long SfNextSf = (Sf0 << 3);
            #endregion

            private readonly Button _button;
            private CogCompositeShape _graphic;
            private ICogImage _image;
            private bool _forceDisabled;

            // Constructor.
            public CogFitInImageFacade(Button button)
            {
                if (button == null)
                    throw new ArgumentNullException("button");

                // The button is kept and its Click is hooked for the facade's lifetime; nothing
                // here unhooks it.
                _button = button;
                _button.Click += _button_Click;
            }

            /// <summary>
            /// Each setter raises a change only when the value differs, by reference for the
            /// objects, so assigning the same record content again does nothing.
            /// </summary>
            public CogCompositeShape Graphic
            {
                get
                {
                    return _graphic;
                }
                set
                {
                    if (value != _graphic)
                    {
                        _graphic = value;
                        OnChanged(SfGraphic);
                    }
                }
            }

            public ICogImage Image
            {
                get
                {
                    return _image;
                }
                set
                {
                    if (value != _image)
                    {
                        _image = value;
                        OnChanged(SfImage);
                    }
                }
            }

            public bool ForceDisabled
            {
                get
                {
                    return _forceDisabled;
                }
                set
                {
                    if (value != _forceDisabled)
                    {
                        _forceDisabled = value;
                        OnChanged(SfForceDisabled);
                    }
                }
            }

            /// <summary>
            /// Any of the three UI flags updates Enabled before the base raises the event, so
            /// listeners already see the button in its new state.
            /// </summary>
            protected override void OnChanged(CogChangedEventArgs e)
            {
                const long uiFlags = SfGraphic | SfImage | SfForceDisabled;
                if ((e.StateFlags & uiFlags) != 0)
                    _button.Enabled = ComputeEnabled();

                base.OnChanged(e);
            }

            /// <summary>
            /// Does nothing without both a graphic and an image. The graphic is fitted into a
            /// square centred on the image whose side is half the shorter dimension; for a 640x480
            /// image the side is 240 and the centre is (320, 240).
            /// </summary>
            private void _button_Click(object sender, EventArgs e)
            {
                if (Graphic == null)
                    return;
                if (Image == null)
                    return;

                var toPixelTx = (CogTransform2DLinear)Image.GetTransform("#", ".");
                var fromPixelTx = (CogTransform2DLinear)Image.GetTransform(".", "#");

                CogRectangle box;
                const double pixelMargin = .5;
                var min = Math.Min(Image.Width, Image.Height) * pixelMargin;
                box = new CogRectangle();
                box.SetCenterWidthHeight(Image.Width / 2.0, Image.Height / 2.0, min, min);
                Graphic.FitToBoundingBox(box);
            }

            // For the component's specific use
            private bool ComputeEnabled()
            {
                return !_forceDisabled && _graphic != null && _image != null;
            }
        }
        #endregion

        #endregion

        #region Edge constraints settings

        /// <summary>
        /// Maps each of the four polarity values to its localized text and stores the table in the
        /// drop-down's Tag; the texts are fixed when the control is built.
        /// </summary>
        private void InitializeLinePolarityControl()
        {
            Hashtable table = new Hashtable();
            table[CogLineMaxPolarityConstants.DarkToLight] = LocalizeString("RkDarkToLight");
            table[CogLineMaxPolarityConstants.LightToDark] = LocalizeString("RkLightToDark");
            table[CogLineMaxPolarityConstants.Either] = LocalizeString("RkEither");
            table[CogLineMaxPolarityConstants.Mixed] = LocalizeString("RkMixed");
            _edgePolarityControl.Tag = table;
        }

        /// <summary>
        /// The distance-units toggle takes its coordinate spaces from the input image.
        /// </summary>
        private void InitializeEdgeDistanceControl()
        {
            CreateGate("InputImage").Changed += RefreshEdgeDistanceControlImage;
        }

        /// <summary>
        /// With no Subject the toggle loses its space provider.
        /// </summary>
        private void RefreshEdgeDistanceControlImage(object sender, CogChangedEventArgs e)
        {
            AssertSafe();
            _edgeDistanceToleranceUnits.SpaceTreeProvider = Subject != null ? Subject.InputImage : null;
        }
        #endregion

        #region Line constraints settings

        /// <summary>
        /// The designer makes the upper bound exclusive (Maximum 1, MaximumInclusive false). This
        /// turns it into an inclusive bound 1e-6 lower, so the highest accepted value is 0.999999.
        /// The check ensures the bound is lowered only once.
        /// </summary>
        private void InitializeFitAssuranceControl()
        {
            if (!_fitAssuranceControl.MaximumInclusive)
            {
                _fitAssuranceControl.Maximum -= 1e-6;
                _fitAssuranceControl.MaximumInclusive = true;
            }

            // Assurance is editable only in RANSAC fitting mode; otherwise the caption is disabled
            // and the box is force-disabled through the property provider, and an unconnected gate
            // counts as not RANSAC.
            ICogGate modeWatcher = CreateGate("RunParams.FittingMode");
            modeWatcher.Changed += (sender, args) =>
            {
                var enabled = modeWatcher.ValueProxy.IsConnected &&
                (CogLineMaxFittingModeConstants)modeWatcher.ValueProxy.Value == CogLineMaxFittingModeConstants.RANSAC;
                _fitAssuranceCaption.Enabled = enabled;
                mPropertyProvider.SetForceDisabled(_fitAssuranceControl, !enabled);
            };
        }

        /// <summary>
        /// The timeout box and its "ms" caption are enabled only while TimeoutEnabled is true; an
        /// unconnected gate counts as disabled.
        /// </summary>
        private void InitializeTimeoutControl()
        {
            ICogGate enabledWatcher = CreateGate("RunParams.TimeoutEnabled");
            enabledWatcher.Changed += (sender, args) =>
            {
                var enabled = enabledWatcher.ValueProxy.IsConnected && (bool)enabledWatcher.ValueProxy.Value;
                mPropertyProvider.SetForceDisabled(_timeoutValueControl, !enabled);
                _timeoutUnitsCaption.Enabled = enabled;
            };
        }

        /// <summary>
        /// Only these two region modes are given texts for the region-mode drop-down.
        /// </summary>
        private void InitializeRegionModeControl()
        {
            Hashtable table = new Hashtable();
            table[CogRegionModeConstants.PixelAlignedBoundingBox] = LocalizeString("RkPixelAlignedBoundingBox");
            table[CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask] = LocalizeString("RkPixelAlignedBoundingBoxAdjustMask");
            _regionModeControl.Tag = table;
        }

        #endregion

        #region - Region control -

        /// <summary>
        /// The region editor gets the whole tool as its subject on each InitializeFromSubject and
        /// its image from InputImage changes; its "Region" path is set in the designer.
        /// </summary>
        private void InitializeRegionControl()
        {
            RegisterComponent(_regionControl);
            _initializeFromSubject += (sender, args) => _regionControl.SetSubjectAndInitialize(Subject);
            CreateGate("InputImage").Changed += RefreshRegionControlImage;
        }

        private void RefreshRegionControlImage(object sender, CogChangedEventArgs e)
        {
            AssertSafe();
            _regionControl.Image = Subject != null ? Subject.InputImage : null;
        }
        #endregion

        #region - Results control -

        /// <summary>
        /// Tested in OnResultsReplaced. A -1 mask has every bit set and therefore always passes
        /// this test.
        /// </summary>
        private const long LocalResultsReplacedFlag = 0x200;

        /// <summary>
        /// In multi-line mode the designer's control stays and its selector is bound to the last
        /// run's composite result graphics. Otherwise that control is removed from the Results tab
        /// and replaced by a single-result editor that copies its dock, location, name, padding and
        /// size. Either way the chosen control is registered and refreshed from Subject.Results.
        /// </summary>
        private void InitializeResultsControl()
        {
            AssertSafe();

            if (SupportsMultiLine())
            {
                _resultsControl = custLocalResults;
                _localResultSelectorBinding = new CogSelectorBinding(
                    new CogGraphicCollectionToIDSelectorAdapter(this, "LastRun.InputImage.CompositeResultGraphics"),
                    custLocalResults.ResultSelector
                    );
            }
            else
            {
                tpgResults.Controls.Remove(custLocalResults);
                _resultsControl = new CogLineMaxResultEditV2
                {
                    Dock = custLocalResults.Dock,
                    Location = custLocalResults.Location,
                    Name = custLocalResults.Name,
                    Padding = custLocalResults.Padding,
                    Size = custLocalResults.Size,
                };
                tpgResults.Controls.Add(_resultsControl);
                _localResultSelectorBinding = null;
            }

            RegisterComponent(_resultsControl);
            // Both relays lead to OnResultsReplaced, which ignores any value change that lacks the
            // flag.
            _initializeFromSubject += OnResultsReplaced;
            _subjectValuesChanged += OnResultsReplaced;
            // The first call with -1 loads the current results at construction time.
            OnResultsReplaced(this, new CogChangedEventArgs(-1));
        }

        /// <summary>
        /// Pushes the tool's Results, or null with no Subject, to the docked control and to any
        /// floating results window, but only for changes that carry LocalResultsReplacedFlag.
        /// </summary>
        private void OnResultsReplaced(object sender, CogChangedEventArgs e)
        {
            if ((e.StateFlags & LocalResultsReplacedFlag) != 0)
            {
                var results = Subject != null ? Subject.Results : null;
                _resultsControl.SetSubjectAndInitialize(results);
                this.SetFloatingResultsSubject(results);
            }
        }

        #endregion

        #region Localization

        /// <summary>
        /// Every text in this control is looked up by key from the LineMax control resources.
        /// </summary>
        private static string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(LineMax.Controls.Resources.CogResourceKeys), key);
        }

        /// <summary>
        /// Sets tab, group, caption and tooltip texts tab by tab. A caption and its value control
        /// share one tip key, so both show the same tip.
        /// </summary>
        private void LocalizeStrings()
        {
            this._imageMaskEditorTBB.ToolTipText = LocalizeString("RkImageMaskEditor");

            // Settings tab
            tpgSettings.Text = LocalizeString("RkSettings");
            _expectedLineNormalGroup.Text = LocalizeString("RkExpectedLineNormal");
            _expectedLineNormalAngleCaption.Text = LocalizeString("RkAngle_");
            _fitInImage.Text = LocalizeString("RkFitInImage");

            _edgePointExtractionGroup.Text = LocalizeString("RkEdgePointExtraction");
            _gradientKernelSizeCaption.Text = LocalizeString("RkGradientKernelSize");
            _projectionLengthCaption.Text = LocalizeString("RkProjectionLength");
            _contrastThresholdCaption.Text = LocalizeString("RkContrastThreshold");
            _normalizedContrastThresholdCaption.Text = LocalizeString("RkNormalizedContrastThreshold");

            mToolTips.SetToolTip(_expectedLineNormalViewContainer, LocalizeString("RkTipExpectedLineNormal"));
            mToolTips.SetToolTip(_expectedLineNormalSSNControl, LocalizeString("RkTipExpectedLineNormalSSN"));
            mToolTips.SetToolTip(_expectedLineNormalAngleCaption, LocalizeString("RkTipExpectedLineNormal"));
            mToolTips.SetToolTip(_expectedLineNormalAngleControl, LocalizeString("RkTipExpectedLineNormal"));
            mToolTips.SetToolTip(_fitInImage, LocalizeString("RkTipFitInImage"));
            mToolTips.SetToolTip(_gradientKernelSizeCaption, LocalizeString("RkTipGradientKernelSize"));
            mToolTips.SetToolTip(_gradientKernelSizeControl, LocalizeString("RkTipGradientKernelSize"));
            mToolTips.SetToolTip(_projectionLengthCaption, LocalizeString("RkTipProjectionLength"));
            mToolTips.SetToolTip(_projectionLengthControl, LocalizeString("RkTipProjectionLength"));
            mToolTips.SetToolTip(_contrastThresholdCaption, LocalizeString("RkTipContrastThreshold"));
            mToolTips.SetToolTip(_contrastThresholdControl, LocalizeString("RkTipContrastThreshold"));
            mToolTips.SetToolTip(_normalizedContrastThresholdCaption, LocalizeString("RkTipNormalizedContrastThreshold"));
            mToolTips.SetToolTip(_normalizedContrastThresholdControl, LocalizeString("RkTipNormalizedContrastThreshold"));

            // Line Fitting Tab
            tpgLineFitting.Text = LocalizeString("RkLineFitting");

            _edgeConstraintsGroup.Text = LocalizeString("RkEdgeConstraints");
            _edgePolarityCaption.Text = LocalizeString("RkEdgePolarity");
            _edgeAngleToleranceCaption.Text = LocalizeString("RkEdgeAngleTolerance");
            _edgeDistanceToleranceCaption.Text = LocalizeString("RkEdgeDistanceTolerance");

            _lineConstraintsGroup.Text = LocalizeString("RkLineSegmentConstraints");
            _lineMaxCountCaption.Text = LocalizeString("RkMaxNumLines");
            _lineAngleToleranceCaption.Text = LocalizeString("RkLineAngleTolerance");
            _lineCoverageThresholdCaption.Text = LocalizeString("RkCoverageThreshold");
            _lineLengthThresholdCaption.Text = LocalizeString("RkLengthThreshold");

            _fitAlgorithmGroup.Text = LocalizeString("RkFittingAlgorithm");
            _fitModeExhaustiveControl.Text = LocalizeString("RkExhaustiveMode");
            _fitModeRANSACControl.Text = LocalizeString("RkRANSACMode");
            _fitAssuranceCaption.Text = LocalizeString("RkAssurance");

            _timeoutEnabledControl.Text = LocalizeString("RkTimeout");
            _timeoutUnitsCaption.Text = LocalizeString("RkMs");

            mToolTips.SetToolTip(_edgePolarityCaption, LocalizeString("RkTipEdgePolarity"));
            mToolTips.SetToolTip(_edgePolarityControl, LocalizeString("RkTipEdgePolarity"));

            mToolTips.SetToolTip(_edgeAngleToleranceCaption, LocalizeString("RkTipEdgeAngleTolerance"));
            mToolTips.SetToolTip(_edgeAngleToleranceControl, LocalizeString("RkTipEdgeAngleTolerance"));

            mToolTips.SetToolTip(_edgeDistanceToleranceCaption, LocalizeString("RkTipEdgeDistanceTolerance"));
            mToolTips.SetToolTip(_edgeDistanceToleranceControl, LocalizeString("RkTipEdgeDistanceTolerance"));

            mToolTips.SetToolTip(_lineMaxCountCaption, LocalizeString("RkTipMaxNumLines"));
            mToolTips.SetToolTip(_lineMaxCountControl, LocalizeString("RkTipMaxNumLines"));

            mToolTips.SetToolTip(_lineAngleToleranceCaption, LocalizeString("RkTipLineAngleTolerance"));
            mToolTips.SetToolTip(_lineAngleToleranceControl, LocalizeString("RkTipLineAngleTolerance"));

            mToolTips.SetToolTip(_lineCoverageThresholdCaption, LocalizeString("RkTipLineCoverageThreshold"));
            mToolTips.SetToolTip(_lineCoverageThresholdControl, LocalizeString("RkTipLineCoverageThreshold"));

            mToolTips.SetToolTip(_lineLengthThresholdCaption, LocalizeString("RkTipLineLengthThreshold"));
            mToolTips.SetToolTip(_lineLengthThresholdControl, LocalizeString("RkTipLineLengthThreshold"));

            mToolTips.SetToolTip(_fitModeExhaustiveControl, LocalizeString("RkTipFitMode"));
            mToolTips.SetToolTip(_fitModeRANSACControl, LocalizeString("RkTipFitMode"));

            mToolTips.SetToolTip(_fitAssuranceCaption, LocalizeString("RkTipFitAssurance"));
            mToolTips.SetToolTip(_fitAssuranceControl, LocalizeString("RkTipFitAssurance"));

            mToolTips.SetToolTip(_timeoutEnabledControl, LocalizeString("RkTipTimeoutEnabled"));
            mToolTips.SetToolTip(_timeoutValueControl, LocalizeString("RkTipTimeout"));
            mToolTips.SetToolTip(_timeoutUnitsCaption, LocalizeString("RkTipTimeout"));

            // Region tab
            tpgRegion.Text = LocalizeString("RkRegion");
            _regionModeCaption.Text = LocalizeString("RkRegionMode");
            mToolTips.SetToolTip(_regionModeCaption, LocalizeString("RkTipRegionMode"));
            mToolTips.SetToolTip(_regionModeControl, LocalizeString("RkTipRegionMode"));

            // Graphics tab
            tpgGraphics.Text = LocalizeString("RkGraphics");

            _currentRecordEnableGroup.Text = LocalizeString("RkInputs");
            _currentRecordEnableExpectedLineNormalBit.Text = LocalizeString("RkShowExpectedLineNormal");
            _currentRecordEnableInputImageMaskBit.Text = LocalizeString("RkShowInputImageMask");

            _lastRunRecordEnableGroup.Text = LocalizeString("RkResults");
            _lastRunRecordEnableInliersBit.Text = LocalizeString("RkShowInliers");
            // Singular or plural keys follow the same license test that chose the results control,
            // so the texts match the number of lines the tool can find.
            _lastRunRecordEnableFoundLinesBit.Text = LocalizeString(SupportsMultiLine() ? "RkShowFoundLines" : "RkShowFoundLine");
            _lastRunRecordEnableFoundLineSegmentsBit.Text = LocalizeString(SupportsMultiLine() ?
                "RkShowFoundLineSegments" : "RkShowFoundLineSegment");

            _lastRunRecordDiagEnableGroup.Text = LocalizeString("RkDiagnostics");
            _lastRunRecordDiagEnableCopyModeBitsCaption.Text = LocalizeString("RkShowInputImage");
            _lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.Text = LocalizeString("RkWithCopy");
            _lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.Text = LocalizeString("RkWithoutCopy");
            _lastRunRecordDiagEnableUnsetImageBits.Text = LocalizeString("RkNone");
            _lastRunRecordDiagEnableRegionBit.Text = LocalizeString("RkShowRegion");
            _lastRunRecordDiagEnableInputImageMaskBit.Text = LocalizeString("RkShowDiagnosticInputImageMask");
            _lastRunRecordDiagEnableOutliersBit.Text = LocalizeString("RkShowOutliers");

            mToolTips.SetToolTip(_currentRecordEnableGroup, LocalizeString("RkTipInputs"));
            mToolTips.SetToolTip(_currentRecordEnableExpectedLineNormalBit, LocalizeString("RkTipShowExpectedLineNormal"));
            mToolTips.SetToolTip(_currentRecordEnableInputImageMaskBit, LocalizeString("RkTipShowInputImageMask"));

            mToolTips.SetToolTip(_lastRunRecordEnableGroup, LocalizeString("RkTipResults"));
            mToolTips.SetToolTip(_lastRunRecordEnableInliersBit, LocalizeString("RkTipShowInliers"));
            // Tooltips use the same singular or plural choice as the checkbox texts above.
            mToolTips.SetToolTip(_lastRunRecordEnableFoundLinesBit,
                LocalizeString(SupportsMultiLine() ? "RkTipShowFoundLines" : "RkTipShowFoundLine"));
            mToolTips.SetToolTip(_lastRunRecordEnableFoundLineSegmentsBit,
                LocalizeString(SupportsMultiLine() ? "RkTipShowFoundLineSegments" : "RkTipShowFoundLineSegment"));

            mToolTips.SetToolTip(_lastRunRecordDiagEnableGroup, LocalizeString("RkTipDiagnostics"));
            mToolTips.SetToolTip(_lastRunRecordDiagEnableCopyModeBitsCaption, LocalizeString("RkTipShowInputImage"));
            mToolTips.SetToolTip(_lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, LocalizeString("RkTipWithCopy"));
            mToolTips.SetToolTip(_lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, LocalizeString("RkTipWithoutCopy"));
            mToolTips.SetToolTip(_lastRunRecordDiagEnableUnsetImageBits, LocalizeString("RkTipNone"));
            mToolTips.SetToolTip(_lastRunRecordDiagEnableRegionBit, LocalizeString("RkTipShowRegion"));
            mToolTips.SetToolTip(_lastRunRecordDiagEnableInputImageMaskBit, LocalizeString("RkTipShowDiagnosticInputImageMask"));
            mToolTips.SetToolTip(_lastRunRecordDiagEnableOutliersBit, LocalizeString("RkTipShowOutliers"));

            // Results tab
            tpgResults.Text = LocalizeString("RkResults");
        }

        #endregion

        #region - Helpers -

        /// <summary>
        /// Holds every gate from CreateGate, so gates made before any Subject exists are still
        /// retargeted by InitializeFromSubject and disposed in Dispose.
        /// </summary>
        private readonly List<ICogGate> _gates = new List<ICogGate>();

        /// <summary>
        /// Must run on the control's thread. The new gate starts on the current Subject with the
        /// given property paths and is recorded before it is returned.
        /// </summary>
        private ICogGate CreateGate(params string[] path)
        {
            AssertSafe();
            ICogGate gate = new CogGate(this, Subject, path);
            _gates.Add(gate);
            return gate;
        }

        /// <summary>
        /// Returns the Subject's RunParams, or null when there is no Subject, so handlers can test
        /// a single value.
        /// </summary>
        private CogLineMax RunParams
        {
            get
            {
                if (Subject == null)
                    return null;
                return Subject.RunParams;
            }
        }

        /// <summary>
        /// Returns true if the current application has been licensed for a tool which supports
        /// finding more than one line instead of only one.
        /// </summary>
        private static bool SupportsMultiLine()
        {
            // Called separately from the constructor, the results setup, the floating-results
            // factory and localization; each call queries the license again.
            return CogLicense.IsLicenseEnabled(CogLicenseConstants.LineMax, false);
        }
        #endregion

        #region - Dispose, InitializeComponents -

        /// <summary>
        /// The mask editor is closed first, so its Closed cleanup runs while the relays still
        /// exist. Then the space-name editor is unregistered, the adapter is detached, every gate
        /// is disposed through IDisposable, and the local selector binding is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CloseImageMaskEditor();
                UnregisterComponent(_expectedLineNormalSSNControl);
                if (_expectedLineNormalAdapter != null)
                {
                    _expectedLineNormalAdapter.Detach();
                    _expectedLineNormalAdapter = null;
                }
                foreach (var gate in _gates)
                    ((IDisposable)gate).Dispose();
                if (_localResultSelectorBinding != null)
                {
                    _localResultSelectorBinding.Dispose(true, false);
                    _localResultSelectorBinding = null;
                }
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox _lastRunRecordEnableFoundLinesBit;
        private System.Windows.Forms.CheckBox _lastRunRecordEnableFoundLineSegmentsBit;
        private System.Windows.Forms.GroupBox _lastRunRecordEnableGroup;
        private System.Windows.Forms.Label _lastRunRecordDiagEnableCopyModeBitsCaption;
        private System.Windows.Forms.RadioButton _lastRunRecordDiagEnableUnsetImageBits;
        private System.Windows.Forms.RadioButton _lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit;
        private System.Windows.Forms.RadioButton _lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit;
        private System.Windows.Forms.CheckBox _lastRunRecordDiagEnableRegionBit;
        private System.Windows.Forms.GroupBox _lastRunRecordDiagEnableGroup;
        private System.Windows.Forms.ComboBox _regionModeControl;
        private System.Windows.Forms.Label _regionModeCaption;
        private System.Windows.Forms.ComboBox _edgePolarityControl;
        private System.Windows.Forms.Label _edgePolarityCaption;
        /// <summary>
        /// Hidden by the constructor when the multi-line license is absent.
        /// </summary>
        private Cognex.VisionPro.Implementation.CogNumericUpDown _lineMaxCountControl;
        private System.Windows.Forms.Label _lineMaxCountCaption;
        private System.Windows.Forms.TabPage tpgRegion;
        private System.Windows.Forms.TabPage tpgGraphics;
        private System.Windows.Forms.TabPage tpgResults;
        private Cognex.VisionPro.CogToolRegionEditV2 _regionControl;
        /// <summary>
        /// In single-result mode this control is taken off the Results tab by
        /// InitializeResultsControl and replaced.
        /// </summary>
        private Cognex.VisionPro.LineMax.Implementation.Internal.CogLineMaxResultsEditV2 custLocalResults;
        private Cognex.VisionPro.Implementation.CogNumericUpDown _expectedLineNormalAngleControl;
        private Cognex.VisionPro.Implementation.CogDegRadButton _expectedLineNormalAngleUnits;
        private System.Windows.Forms.Label _lineAngleToleranceCaption;
        private Cognex.VisionPro.Implementation.CogDegRadButton _edgeAngleToleranceUnits;
        private Cognex.VisionPro.Implementation.CogNumericUpDown _edgeAngleToleranceControl;
        private Cognex.VisionPro.Implementation.CogDegRadButton _lineAngleToleranceUnits;
        private Cognex.VisionPro.Implementation.CogNumericUpDown _lineAngleToleranceControl;
        private System.Windows.Forms.Label _edgeAngleToleranceCaption;
        private Cognex.VisionPro.Implementation.CogNumericUpDown _edgeDistanceToleranceControl;
        private System.Windows.Forms.Label _edgeDistanceToleranceCaption;
        private System.Windows.Forms.Label _fitAssuranceCaption;
        /// <summary>
        /// Range and inclusiveness set in the designer are changed again by
        /// InitializeFitAssuranceControl.
        /// </summary>
        private Cognex.VisionPro.Implementation.CogNumericUpDown _fitAssuranceControl;
        private System.Windows.Forms.Label _normalizedContrastThresholdCaption;
        private Cognex.VisionPro.Implementation.CogNumericUpDown _normalizedContrastThresholdControl;
        private System.Windows.Forms.Label _contrastThresholdCaption;
        private Cognex.VisionPro.Implementation.CogNumericUpDown _contrastThresholdControl;
        private System.Windows.Forms.Label _projectionLengthCaption;
        private Cognex.VisionPro.Implementation.CogNumericUpDown _projectionLengthControl;
        private System.Windows.Forms.Label _gradientKernelSizeCaption;
        private Cognex.VisionPro.Implementation.CogNumericUpDown _gradientKernelSizeControl;
        private System.Windows.Forms.GroupBox _currentRecordEnableGroup;
        private System.Windows.Forms.CheckBox _currentRecordEnableInputImageMaskBit;
        private System.Windows.Forms.CheckBox _lastRunRecordEnableInliersBit;
        private System.Windows.Forms.CheckBox _lastRunRecordDiagEnableOutliersBit;
        private System.Windows.Forms.CheckBox _lastRunRecordDiagEnableInputImageMaskBit;
        private System.Windows.Forms.GroupBox _edgeConstraintsGroup;
        private System.Windows.Forms.GroupBox _lineConstraintsGroup;
        private System.Windows.Forms.GroupBox _edgePointExtractionGroup;
        private System.Windows.Forms.GroupBox _expectedLineNormalGroup;
        private Cognex.VisionPro.Implementation.CogNumericUpDown _timeoutValueControl;
        private System.Windows.Forms.Label _timeoutUnitsCaption;
        private System.Windows.Forms.CheckBox _timeoutEnabledControl;
        /// <summary>
        /// Hosts the WPF LineNormal view, which InitializeExpectedLineNormalDrawingControl assigns
        /// as its Child.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost _expectedLineNormalViewContainer;
        private System.Windows.Forms.RadioButton _fitModeRANSACControl;
        private System.Windows.Forms.RadioButton _fitModeExhaustiveControl;
        private System.Windows.Forms.TabPage tpgLineFitting;
        private System.Windows.Forms.Label _lineCoverageThresholdCaption;
        private System.Windows.Forms.GroupBox _fitAlgorithmGroup;
        private Cognex.VisionPro.Implementation.CogCoordinateSpaceToggleButton _edgeDistanceToleranceUnits;
        private Cognex.VisionPro.Implementation.CogNumericUpDown _lineCoverageThresholdControl;
        private System.Windows.Forms.CheckBox _currentRecordEnableExpectedLineNormalBit;
        /// <summary>
        /// Starts disabled in the designer; after that the fit-in-image facade controls Enabled.
        /// </summary>
        private System.Windows.Forms.Button _fitInImage;
        private System.Windows.Forms.TableLayoutPanel _lineConstraintsTableLayout;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel _timeoutPanel;
        private System.Windows.Forms.TableLayoutPanel _fittingAlgorithmPanel;
        private System.Windows.Forms.Label _expectedLineNormalAngleCaption;
        /// <summary>
        /// Edits the expected normal's space name through a CogShapeAdapter.
        /// </summary>
        private Cognex.VisionPro.CogSelectedSpaceNameEditV2 _expectedLineNormalSSNControl;
        private Cognex.VisionPro.Implementation.CogNumericUpDown _lineLengthThresholdControl;
        private System.Windows.Forms.Label _lineLengthThresholdCaption;

        /// <summary>
        /// Builds the line fitting, region, graphics and results tabs next to the base's settings
        /// tab, places each control, and binds value controls to tool properties with
        /// mPropertyProvider.SetPath; SetElectric marks controls as electric. Checkboxes and radio
        /// buttons on CurrentRecordEnable, LastRunRecordEnable and LastRunRecordDiagEnable set or
        /// clear the mask bits given to them. The '~' texts are replaced by LocalizeStrings, and
        /// the image list gains "maskeditor.ico" at index 11.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogLineMaxEditV2));
            this.tpgRegion = new System.Windows.Forms.TabPage();
            this._regionControl = new Cognex.VisionPro.CogToolRegionEditV2();
            this._regionModeCaption = new System.Windows.Forms.Label();
            this._regionModeControl = new System.Windows.Forms.ComboBox();
            this.tpgGraphics = new System.Windows.Forms.TabPage();
            this._currentRecordEnableGroup = new System.Windows.Forms.GroupBox();
            this._currentRecordEnableExpectedLineNormalBit = new System.Windows.Forms.CheckBox();
            this._currentRecordEnableInputImageMaskBit = new System.Windows.Forms.CheckBox();
            this._lastRunRecordEnableGroup = new System.Windows.Forms.GroupBox();
            this._lastRunRecordEnableInliersBit = new System.Windows.Forms.CheckBox();
            this._lastRunRecordEnableFoundLinesBit = new System.Windows.Forms.CheckBox();
            this._lastRunRecordEnableFoundLineSegmentsBit = new System.Windows.Forms.CheckBox();
            this._lastRunRecordDiagEnableGroup = new System.Windows.Forms.GroupBox();
            this._lastRunRecordDiagEnableOutliersBit = new System.Windows.Forms.CheckBox();
            this._lastRunRecordDiagEnableInputImageMaskBit = new System.Windows.Forms.CheckBox();
            this._lastRunRecordDiagEnableCopyModeBitsCaption = new System.Windows.Forms.Label();
            this._lastRunRecordDiagEnableUnsetImageBits = new System.Windows.Forms.RadioButton();
            this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit = new System.Windows.Forms.RadioButton();
            this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit = new System.Windows.Forms.RadioButton();
            this._lastRunRecordDiagEnableRegionBit = new System.Windows.Forms.CheckBox();
            this.tpgResults = new System.Windows.Forms.TabPage();
            this.custLocalResults = new Cognex.VisionPro.LineMax.Implementation.Internal.CogLineMaxResultsEditV2();
            this._lineMaxCountCaption = new System.Windows.Forms.Label();
            this._lineMaxCountControl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this._edgePolarityCaption = new System.Windows.Forms.Label();
            this._edgePolarityControl = new System.Windows.Forms.ComboBox();
            this._expectedLineNormalAngleControl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this._expectedLineNormalAngleUnits = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this._lineAngleToleranceCaption = new System.Windows.Forms.Label();
            this._lineAngleToleranceControl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this._lineAngleToleranceUnits = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this._edgeAngleToleranceControl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this._edgeAngleToleranceCaption = new System.Windows.Forms.Label();
            this._edgeAngleToleranceUnits = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this._edgeDistanceToleranceControl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this._edgeDistanceToleranceCaption = new System.Windows.Forms.Label();
            this._fitAssuranceCaption = new System.Windows.Forms.Label();
            this._fitAssuranceControl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this._gradientKernelSizeCaption = new System.Windows.Forms.Label();
            this._gradientKernelSizeControl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this._projectionLengthCaption = new System.Windows.Forms.Label();
            this._projectionLengthControl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this._contrastThresholdCaption = new System.Windows.Forms.Label();
            this._contrastThresholdControl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this._normalizedContrastThresholdCaption = new System.Windows.Forms.Label();
            this._normalizedContrastThresholdControl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this._edgePointExtractionGroup = new System.Windows.Forms.GroupBox();
            this._lineConstraintsGroup = new System.Windows.Forms.GroupBox();
            this._lineConstraintsTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this._lineLengthThresholdControl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this._lineLengthThresholdCaption = new System.Windows.Forms.Label();
            this._lineCoverageThresholdControl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this._lineCoverageThresholdCaption = new System.Windows.Forms.Label();
            this._edgeConstraintsGroup = new System.Windows.Forms.GroupBox();
            this._edgeDistanceToleranceUnits = new Cognex.VisionPro.Implementation.CogCoordinateSpaceToggleButton();
            this._fitModeRANSACControl = new System.Windows.Forms.RadioButton();
            this._fitModeExhaustiveControl = new System.Windows.Forms.RadioButton();
            this._expectedLineNormalGroup = new System.Windows.Forms.GroupBox();
            this._expectedLineNormalSSNControl = new Cognex.VisionPro.CogSelectedSpaceNameEditV2();
            this._expectedLineNormalAngleCaption = new System.Windows.Forms.Label();
            this._fitInImage = new System.Windows.Forms.Button();
            this._expectedLineNormalViewContainer = new System.Windows.Forms.Integration.ElementHost();
            this._timeoutValueControl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this._timeoutEnabledControl = new System.Windows.Forms.CheckBox();
            this._timeoutUnitsCaption = new System.Windows.Forms.Label();
            this.tpgLineFitting = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._fitAlgorithmGroup = new System.Windows.Forms.GroupBox();
            this._fittingAlgorithmPanel = new System.Windows.Forms.TableLayoutPanel();
            this._timeoutPanel = new System.Windows.Forms.FlowLayoutPanel();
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
            this.tpgRegion.SuspendLayout();
            this.tpgGraphics.SuspendLayout();
            this._currentRecordEnableGroup.SuspendLayout();
            this._lastRunRecordEnableGroup.SuspendLayout();
            this._lastRunRecordDiagEnableGroup.SuspendLayout();
            this.tpgResults.SuspendLayout();
            this._edgePointExtractionGroup.SuspendLayout();
            this._lineConstraintsGroup.SuspendLayout();
            this._lineConstraintsTableLayout.SuspendLayout();
            this._edgeConstraintsGroup.SuspendLayout();
            this._expectedLineNormalGroup.SuspendLayout();
            this.tpgLineFitting.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this._fitAlgorithmGroup.SuspendLayout();
            this._fittingAlgorithmPanel.SuspendLayout();
            this._timeoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sbrStatus
            // 
            this.sbrStatus.Location = new System.Drawing.Point(0, 381);
            this.sbrStatus.Size = new System.Drawing.Size(748, 17);
            // 
            // tbrButtons
            // 
            this.tbrButtons.Size = new System.Drawing.Size(748, 28);
            // 
            // sbpStatusMessage
            // 
            this.sbpStatusMessage.Width = 485;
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
            this.imlButtons.Images.SetKeyName(11, "maskeditor.ico");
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
            this.mCogRecordsDisplay.Size = new System.Drawing.Size(255, 353);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpgLineFitting);
            this.tabControl.Controls.Add(this.tpgRegion);
            this.tabControl.Controls.Add(this.tpgGraphics);
            this.tabControl.Controls.Add(this.tpgResults);
            this.tabControl.Size = new System.Drawing.Size(489, 353);
            this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgRegion, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgLineFitting, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
            // 
            // tpgSettings
            // 
            this.tpgSettings.Controls.Add(this._expectedLineNormalGroup);
            this.tpgSettings.Controls.Add(this._edgePointExtractionGroup);
            this.tpgSettings.Location = new System.Drawing.Point(8, 27);
            this.tpgSettings.Size = new System.Drawing.Size(473, 318);
            this.tpgSettings.Text = "~Edge Extraction";
            // 
            // lblControlState
            // 
            this.lblControlState.Location = new System.Drawing.Point(8, 336);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Size = new System.Drawing.Size(748, 353);
            // 
            // tpgRegion
            // 
            this.tpgRegion.Controls.Add(this._regionControl);
            this.tpgRegion.Controls.Add(this._regionModeCaption);
            this.tpgRegion.Controls.Add(this._regionModeControl);
            this.tpgRegion.Location = new System.Drawing.Point(8, 27);
            this.tpgRegion.Name = "tpgRegion";
            this.tpgRegion.Size = new System.Drawing.Size(473, 316);
            this.tpgRegion.TabIndex = 2;
            this.tpgRegion.Text = "Region";
            // 
            // _regionControl
            // 
            this._regionControl.AllowedShapes = ((Cognex.VisionPro.CogRegionEditAllowedShapeConstants)(((((((Cognex.VisionPro.CogRegionEditAllowedShapeConstants.NoShape | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Line)
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.LineSegment)
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.CircularArc)
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Rectangle)
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Mask)
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.CompositeClosedRegion)));
            this._regionControl.Location = new System.Drawing.Point(3, 48);
            this._regionControl.Name = "_regionControl";
            this._regionControl.Path = "Region";
            this._regionControl.Size = new System.Drawing.Size(230, 278);
            this._regionControl.TabIndex = 1;
            // 
            // _regionModeCaption
            // 
            this._regionModeCaption.Location = new System.Drawing.Point(10, 8);
            this._regionModeCaption.Name = "_regionModeCaption";
            this._regionModeCaption.Size = new System.Drawing.Size(224, 15);
            this._regionModeCaption.TabIndex = 0;
            this._regionModeCaption.Text = "~Region Mode:";
            // 
            // _regionModeControl
            // 
            this._regionModeControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this._regionModeControl, true);
            this._regionModeControl.FormattingEnabled = true;
            this._regionModeControl.Location = new System.Drawing.Point(12, 25);
            this._regionModeControl.Name = "_regionModeControl";
            this.mPropertyProvider.SetPath(this._regionModeControl, "RunParams.RegionMode");
            this._regionModeControl.Size = new System.Drawing.Size(225, 21);
            this._regionModeControl.TabIndex = 0;
            // 
            // tpgGraphics
            // 
            this.tpgGraphics.Controls.Add(this._currentRecordEnableGroup);
            this.tpgGraphics.Controls.Add(this._lastRunRecordEnableGroup);
            this.tpgGraphics.Controls.Add(this._lastRunRecordDiagEnableGroup);
            this.tpgGraphics.Location = new System.Drawing.Point(8, 27);
            this.tpgGraphics.Name = "tpgGraphics";
            this.tpgGraphics.Size = new System.Drawing.Size(473, 318);
            this.tpgGraphics.TabIndex = 1;
            this.tpgGraphics.Text = "Graphics";
            // 
            // _currentRecordEnableGroup
            // 
            this._currentRecordEnableGroup.Controls.Add(this._currentRecordEnableExpectedLineNormalBit);
            this._currentRecordEnableGroup.Controls.Add(this._currentRecordEnableInputImageMaskBit);
            this._currentRecordEnableGroup.Location = new System.Drawing.Point(9, 14);
            this._currentRecordEnableGroup.Name = "_currentRecordEnableGroup";
            this._currentRecordEnableGroup.Size = new System.Drawing.Size(467, 65);
            this._currentRecordEnableGroup.TabIndex = 0;
            this._currentRecordEnableGroup.TabStop = false;
            this._currentRecordEnableGroup.Text = "~Inputs";
            // 
            // _currentRecordEnableExpectedLineNormalBit
            // 
            this._currentRecordEnableExpectedLineNormalBit.AutoSize = true;
            this._currentRecordEnableExpectedLineNormalBit.Location = new System.Drawing.Point(12, 21);
            this.mPropertyProvider.SetMask(this._currentRecordEnableExpectedLineNormalBit, 8);
            this.mPropertyProvider.SetMaskEnabled(this._currentRecordEnableExpectedLineNormalBit, true);
            this._currentRecordEnableExpectedLineNormalBit.Name = "_currentRecordEnableExpectedLineNormalBit";
            this.mPropertyProvider.SetPath(this._currentRecordEnableExpectedLineNormalBit, "CurrentRecordEnable");
            this._currentRecordEnableExpectedLineNormalBit.Size = new System.Drawing.Size(180, 27);
            this.mPropertyProvider.SetSubjectInUseMode(this._currentRecordEnableExpectedLineNormalBit, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._currentRecordEnableExpectedLineNormalBit.TabIndex = 1;
            this._currentRecordEnableExpectedLineNormalBit.Text = "~Show Expected Line Normal";
            this._currentRecordEnableExpectedLineNormalBit.UseVisualStyleBackColor = true;
            // 
            // _currentRecordEnableInputImageMaskBit
            // 
            this._currentRecordEnableInputImageMaskBit.AutoSize = true;
            this._currentRecordEnableInputImageMaskBit.Location = new System.Drawing.Point(12, 40);
            this.mPropertyProvider.SetMask(this._currentRecordEnableInputImageMaskBit, 4);
            this.mPropertyProvider.SetMaskEnabled(this._currentRecordEnableInputImageMaskBit, true);
            this._currentRecordEnableInputImageMaskBit.Name = "_currentRecordEnableInputImageMaskBit";
            this.mPropertyProvider.SetPath(this._currentRecordEnableInputImageMaskBit, "CurrentRecordEnable");
            this._currentRecordEnableInputImageMaskBit.Size = new System.Drawing.Size(161, 27);
            this.mPropertyProvider.SetSubjectInUseMode(this._currentRecordEnableInputImageMaskBit, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._currentRecordEnableInputImageMaskBit.TabIndex = 0;
            this._currentRecordEnableInputImageMaskBit.Text = "~Show Input Image Mask";
            this._currentRecordEnableInputImageMaskBit.UseVisualStyleBackColor = true;
            // 
            // _lastRunRecordEnableGroup
            // 
            this._lastRunRecordEnableGroup.Controls.Add(this._lastRunRecordEnableInliersBit);
            this._lastRunRecordEnableGroup.Controls.Add(this._lastRunRecordEnableFoundLinesBit);
            this._lastRunRecordEnableGroup.Controls.Add(this._lastRunRecordEnableFoundLineSegmentsBit);
            this._lastRunRecordEnableGroup.Location = new System.Drawing.Point(9, 85);
            this._lastRunRecordEnableGroup.Name = "_lastRunRecordEnableGroup";
            this._lastRunRecordEnableGroup.Size = new System.Drawing.Size(467, 85);
            this._lastRunRecordEnableGroup.TabIndex = 1;
            this._lastRunRecordEnableGroup.TabStop = false;
            this._lastRunRecordEnableGroup.Text = "~Results";
            // 
            // _lastRunRecordEnableInliersBit
            // 
            this._lastRunRecordEnableInliersBit.AutoSize = true;
            this._lastRunRecordEnableInliersBit.Location = new System.Drawing.Point(12, 21);
            this.mPropertyProvider.SetMask(this._lastRunRecordEnableInliersBit, 4);
            this.mPropertyProvider.SetMaskEnabled(this._lastRunRecordEnableInliersBit, true);
            this._lastRunRecordEnableInliersBit.Name = "_lastRunRecordEnableInliersBit";
            this.mPropertyProvider.SetPath(this._lastRunRecordEnableInliersBit, "LastRunRecordEnable");
            this._lastRunRecordEnableInliersBit.Size = new System.Drawing.Size(103, 27);
            this.mPropertyProvider.SetSubjectInUseMode(this._lastRunRecordEnableInliersBit, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._lastRunRecordEnableInliersBit.TabIndex = 0;
            this._lastRunRecordEnableInliersBit.Text = "~Show Inliers";
            this._lastRunRecordEnableInliersBit.UseVisualStyleBackColor = true;
            // 
            // _lastRunRecordEnableFoundLinesBit
            // 
            this._lastRunRecordEnableFoundLinesBit.AutoSize = true;
            this._lastRunRecordEnableFoundLinesBit.Location = new System.Drawing.Point(12, 40);
            this.mPropertyProvider.SetMask(this._lastRunRecordEnableFoundLinesBit, 1);
            this.mPropertyProvider.SetMaskEnabled(this._lastRunRecordEnableFoundLinesBit, true);
            this._lastRunRecordEnableFoundLinesBit.Name = "_lastRunRecordEnableFoundLinesBit";
            this.mPropertyProvider.SetPath(this._lastRunRecordEnableFoundLinesBit, "LastRunRecordEnable");
            this._lastRunRecordEnableFoundLinesBit.Size = new System.Drawing.Size(134, 27);
            this.mPropertyProvider.SetSubjectInUseMode(this._lastRunRecordEnableFoundLinesBit, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._lastRunRecordEnableFoundLinesBit.TabIndex = 1;
            this._lastRunRecordEnableFoundLinesBit.Text = "~Show Found Lines";
            this._lastRunRecordEnableFoundLinesBit.UseVisualStyleBackColor = true;
            // 
            // _lastRunRecordEnableFoundLineSegmentsBit
            // 
            this._lastRunRecordEnableFoundLineSegmentsBit.AutoSize = true;
            this._lastRunRecordEnableFoundLineSegmentsBit.Location = new System.Drawing.Point(12, 59);
            this.mPropertyProvider.SetMask(this._lastRunRecordEnableFoundLineSegmentsBit, 2);
            this.mPropertyProvider.SetMaskEnabled(this._lastRunRecordEnableFoundLineSegmentsBit, true);
            this._lastRunRecordEnableFoundLineSegmentsBit.Name = "_lastRunRecordEnableFoundLineSegmentsBit";
            this.mPropertyProvider.SetPath(this._lastRunRecordEnableFoundLineSegmentsBit, "LastRunRecordEnable");
            this._lastRunRecordEnableFoundLineSegmentsBit.Size = new System.Drawing.Size(179, 27);
            this.mPropertyProvider.SetSubjectInUseMode(this._lastRunRecordEnableFoundLineSegmentsBit, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._lastRunRecordEnableFoundLineSegmentsBit.TabIndex = 1;
            this._lastRunRecordEnableFoundLineSegmentsBit.Text = "~Show Found Line Segments";
            this._lastRunRecordEnableFoundLineSegmentsBit.UseVisualStyleBackColor = true;
            // 
            // _lastRunRecordDiagEnableGroup
            // 
            this._lastRunRecordDiagEnableGroup.Controls.Add(this._lastRunRecordDiagEnableOutliersBit);
            this._lastRunRecordDiagEnableGroup.Controls.Add(this._lastRunRecordDiagEnableInputImageMaskBit);
            this._lastRunRecordDiagEnableGroup.Controls.Add(this._lastRunRecordDiagEnableCopyModeBitsCaption);
            this._lastRunRecordDiagEnableGroup.Controls.Add(this._lastRunRecordDiagEnableUnsetImageBits);
            this._lastRunRecordDiagEnableGroup.Controls.Add(this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit);
            this._lastRunRecordDiagEnableGroup.Controls.Add(this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit);
            this._lastRunRecordDiagEnableGroup.Controls.Add(this._lastRunRecordDiagEnableRegionBit);
            this._lastRunRecordDiagEnableGroup.Location = new System.Drawing.Point(9, 176);
            this._lastRunRecordDiagEnableGroup.Name = "_lastRunRecordDiagEnableGroup";
            this._lastRunRecordDiagEnableGroup.Size = new System.Drawing.Size(467, 109);
            this._lastRunRecordDiagEnableGroup.TabIndex = 2;
            this._lastRunRecordDiagEnableGroup.TabStop = false;
            this._lastRunRecordDiagEnableGroup.Text = "~Diagnostics (re-run the tool to see the effect)";
            // 
            // _lastRunRecordDiagEnableOutliersBit
            // 
            this._lastRunRecordDiagEnableOutliersBit.AutoSize = true;
            this.mElectricProvider.SetElectric(this._lastRunRecordDiagEnableOutliersBit, true);
            this._lastRunRecordDiagEnableOutliersBit.Location = new System.Drawing.Point(12, 82);
            this.mPropertyProvider.SetMask(this._lastRunRecordDiagEnableOutliersBit, 48);
            this.mPropertyProvider.SetMaskEnabled(this._lastRunRecordDiagEnableOutliersBit, true);
            this._lastRunRecordDiagEnableOutliersBit.Name = "_lastRunRecordDiagEnableOutliersBit";
            this.mPropertyProvider.SetPath(this._lastRunRecordDiagEnableOutliersBit, "LastRunRecordDiagEnable");
            this._lastRunRecordDiagEnableOutliersBit.Size = new System.Drawing.Size(111, 27);
            this.mPropertyProvider.SetSubjectInUseMode(this._lastRunRecordDiagEnableOutliersBit, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._lastRunRecordDiagEnableOutliersBit.TabIndex = 6;
            this._lastRunRecordDiagEnableOutliersBit.Text = "~Show Outliers";
            this._lastRunRecordDiagEnableOutliersBit.UseVisualStyleBackColor = true;
            // 
            // _lastRunRecordDiagEnableInputImageMaskBit
            // 
            this._lastRunRecordDiagEnableInputImageMaskBit.AutoSize = true;
            this.mElectricProvider.SetElectric(this._lastRunRecordDiagEnableInputImageMaskBit, true);
            this._lastRunRecordDiagEnableInputImageMaskBit.Location = new System.Drawing.Point(12, 63);
            this.mPropertyProvider.SetMask(this._lastRunRecordDiagEnableInputImageMaskBit, 8);
            this.mPropertyProvider.SetMaskEnabled(this._lastRunRecordDiagEnableInputImageMaskBit, true);
            this._lastRunRecordDiagEnableInputImageMaskBit.Name = "_lastRunRecordDiagEnableInputImageMaskBit";
            this.mPropertyProvider.SetPath(this._lastRunRecordDiagEnableInputImageMaskBit, "LastRunRecordDiagEnable");
            this._lastRunRecordDiagEnableInputImageMaskBit.Size = new System.Drawing.Size(161, 27);
            this.mPropertyProvider.SetSubjectInUseMode(this._lastRunRecordDiagEnableInputImageMaskBit, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._lastRunRecordDiagEnableInputImageMaskBit.TabIndex = 5;
            this._lastRunRecordDiagEnableInputImageMaskBit.Text = "~Show Input Image Mask";
            this._lastRunRecordDiagEnableInputImageMaskBit.UseVisualStyleBackColor = true;
            // 
            // _lastRunRecordDiagEnableCopyModeBitsCaption
            // 
            this._lastRunRecordDiagEnableCopyModeBitsCaption.AutoSize = true;
            this._lastRunRecordDiagEnableCopyModeBitsCaption.Location = new System.Drawing.Point(7, 19);
            this._lastRunRecordDiagEnableCopyModeBitsCaption.Name = "_lastRunRecordDiagEnableCopyModeBitsCaption";
            this._lastRunRecordDiagEnableCopyModeBitsCaption.Size = new System.Drawing.Size(103, 13);
            this._lastRunRecordDiagEnableCopyModeBitsCaption.TabIndex = 0;
            this._lastRunRecordDiagEnableCopyModeBitsCaption.Text = "~Show Input Image:";
            // 
            // _lastRunRecordDiagEnableUnsetImageBits
            // 
            this._lastRunRecordDiagEnableUnsetImageBits.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this._lastRunRecordDiagEnableUnsetImageBits, 3);
            this.mElectricProvider.SetElectric(this._lastRunRecordDiagEnableUnsetImageBits, true);
            this.mElectricProvider.SetElectricIconHidden(this._lastRunRecordDiagEnableUnsetImageBits, true);
            this._lastRunRecordDiagEnableUnsetImageBits.Location = new System.Drawing.Point(387, 19);
            this._lastRunRecordDiagEnableUnsetImageBits.Name = "_lastRunRecordDiagEnableUnsetImageBits";
            this.mPropertyProvider.SetPath(this._lastRunRecordDiagEnableUnsetImageBits, "LastRunRecordDiagEnable");
            this._lastRunRecordDiagEnableUnsetImageBits.Size = new System.Drawing.Size(71, 26);
            this.mPropertyProvider.SetSubjectInUseMode(this._lastRunRecordDiagEnableUnsetImageBits, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._lastRunRecordDiagEnableUnsetImageBits.TabIndex = 3;
            this._lastRunRecordDiagEnableUnsetImageBits.Text = "~None";
            this._lastRunRecordDiagEnableUnsetImageBits.UseVisualStyleBackColor = true;
            // 
            // _lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit
            // 
            this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, 2);
            this.mPropertyProvider.SetBitsToSetMask(this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, 1);
            this.mElectricProvider.SetElectric(this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, true);
            this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.Location = new System.Drawing.Point(153, 19);
            this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.Name = "_lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit";
            this.mPropertyProvider.SetPath(this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, "LastRunRecordDiagEnable");
            this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.Size = new System.Drawing.Size(109, 26);
            this.mPropertyProvider.SetSubjectInUseMode(this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.TabIndex = 1;
            this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.Text = "~Without Copy";
            this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.UseVisualStyleBackColor = true;
            // 
            // _lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit
            // 
            this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, 1);
            this.mPropertyProvider.SetBitsToSetMask(this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, 2);
            this.mElectricProvider.SetElectric(this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, true);
            this.mElectricProvider.SetElectricIconHidden(this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, true);
            this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.Location = new System.Drawing.Point(280, 19);
            this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.Name = "_lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit";
            this.mPropertyProvider.SetPath(this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, "LastRunRecordDiagEnable");
            this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.Size = new System.Drawing.Size(94, 26);
            this.mPropertyProvider.SetSubjectInUseMode(this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.TabIndex = 2;
            this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.Text = "~With Copy";
            this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.UseVisualStyleBackColor = true;
            // 
            // _lastRunRecordDiagEnableRegionBit
            // 
            this._lastRunRecordDiagEnableRegionBit.AutoSize = true;
            this.mElectricProvider.SetElectric(this._lastRunRecordDiagEnableRegionBit, true);
            this._lastRunRecordDiagEnableRegionBit.Location = new System.Drawing.Point(12, 44);
            this.mPropertyProvider.SetMask(this._lastRunRecordDiagEnableRegionBit, 4);
            this.mPropertyProvider.SetMaskEnabled(this._lastRunRecordDiagEnableRegionBit, true);
            this._lastRunRecordDiagEnableRegionBit.Name = "_lastRunRecordDiagEnableRegionBit";
            this.mPropertyProvider.SetPath(this._lastRunRecordDiagEnableRegionBit, "LastRunRecordDiagEnable");
            this._lastRunRecordDiagEnableRegionBit.Size = new System.Drawing.Size(110, 27);
            this.mPropertyProvider.SetSubjectInUseMode(this._lastRunRecordDiagEnableRegionBit, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._lastRunRecordDiagEnableRegionBit.TabIndex = 4;
            this._lastRunRecordDiagEnableRegionBit.Text = "~Show Region";
            this._lastRunRecordDiagEnableRegionBit.UseVisualStyleBackColor = true;
            // 
            // tpgResults
            // 
            this.tpgResults.Controls.Add(this.custLocalResults);
            this.tpgResults.Location = new System.Drawing.Point(8, 27);
            this.tpgResults.Name = "tpgResults";
            this.tpgResults.Size = new System.Drawing.Size(473, 316);
            this.tpgResults.TabIndex = 1;
            this.tpgResults.Text = "Results";
            // 
            // custLocalResults
            // 
            this.custLocalResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.custLocalResults.Location = new System.Drawing.Point(0, 0);
            this.custLocalResults.Name = "custLocalResults";
            this.custLocalResults.Padding = new System.Windows.Forms.Padding(9, 9, 9, 27);
            this.custLocalResults.Size = new System.Drawing.Size(473, 316);
            this.custLocalResults.TabIndex = 0;
            // 
            // _lineMaxCountCaption
            // 
            this._lineMaxCountCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lineMaxCountCaption.AutoSize = true;
            this._lineMaxCountCaption.Location = new System.Drawing.Point(17, 12);
            this._lineMaxCountCaption.Name = "_lineMaxCountCaption";
            this._lineMaxCountCaption.Size = new System.Drawing.Size(90, 13);
            this._lineMaxCountCaption.TabIndex = 0;
            this._lineMaxCountCaption.Text = "~Max Num Lines:";
            // 
            // _lineMaxCountControl
            // 
            this._lineMaxCountControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mElectricProvider.SetElectric(this._lineMaxCountControl, true);
            this._lineMaxCountControl.Location = new System.Drawing.Point(136, 9);
            this._lineMaxCountControl.Minimum = 0;
            this._lineMaxCountControl.Name = "_lineMaxCountControl";
            this.mPropertyProvider.SetPath(this._lineMaxCountControl, "RunParams.MaxNumLines");
            this._lineMaxCountControl.Size = new System.Drawing.Size(65, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this._lineMaxCountControl, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._lineMaxCountControl.TabIndex = 1;
            ((CogNumericControlBase)this._lineMaxCountControl).Value = 1;
            // 
            // _edgePolarityCaption
            // 
            this._edgePolarityCaption.AutoSize = true;
            this._edgePolarityCaption.Location = new System.Drawing.Point(12, 22);
            this._edgePolarityCaption.Name = "_edgePolarityCaption";
            this._edgePolarityCaption.Size = new System.Drawing.Size(51, 13);
            this._edgePolarityCaption.TabIndex = 0;
            this._edgePolarityCaption.Text = "~Polarity:";
            // 
            // _edgePolarityControl
            // 
            this._edgePolarityControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this._edgePolarityControl, true);
            this._edgePolarityControl.FormattingEnabled = true;
            this._edgePolarityControl.Location = new System.Drawing.Point(15, 38);
            this._edgePolarityControl.Name = "_edgePolarityControl";
            this.mPropertyProvider.SetPath(this._edgePolarityControl, "RunParams.Polarity");
            this._edgePolarityControl.Size = new System.Drawing.Size(107, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this._edgePolarityControl, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._edgePolarityControl.TabIndex = 0;
            // 
            // _expectedLineNormalAngleControl
            // 
            this.mElectricProvider.SetElectric(this._expectedLineNormalAngleControl, true);
            this._expectedLineNormalAngleControl.Location = new System.Drawing.Point(61, 169);
            this._expectedLineNormalAngleControl.Name = "_expectedLineNormalAngleControl";
            this.mPropertyProvider.SetPath(this._expectedLineNormalAngleControl, "RunParams.ExpectedLineNormal.Angle");
            this._expectedLineNormalAngleControl.Size = new System.Drawing.Size(83, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this._expectedLineNormalAngleControl, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._expectedLineNormalAngleControl.TabIndex = 2;
            // 
            // _expectedLineNormalAngleUnits
            // 
            this._expectedLineNormalAngleUnits.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._expectedLineNormalAngleUnits.Location = new System.Drawing.Point(143, 169);
            this._expectedLineNormalAngleUnits.Margin = new System.Windows.Forms.Padding(2);
            this._expectedLineNormalAngleUnits.Name = "_expectedLineNormalAngleUnits";
            this._expectedLineNormalAngleUnits.NumericControl = this._expectedLineNormalAngleControl;
            this._expectedLineNormalAngleUnits.Size = new System.Drawing.Size(28, 20);
            this._expectedLineNormalAngleUnits.TabIndex = 3;
            this._expectedLineNormalAngleUnits.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this._expectedLineNormalAngleUnits.UseCompatibleTextRendering = true;
            this._expectedLineNormalAngleUnits.UseVisualStyleBackColor = false;
            // 
            // _lineAngleToleranceCaption
            // 
            this._lineAngleToleranceCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lineAngleToleranceCaption.AutoSize = true;
            this._lineAngleToleranceCaption.Location = new System.Drawing.Point(17, 38);
            this._lineAngleToleranceCaption.Name = "_lineAngleToleranceCaption";
            this._lineAngleToleranceCaption.Size = new System.Drawing.Size(95, 13);
            this._lineAngleToleranceCaption.TabIndex = 2;
            this._lineAngleToleranceCaption.Text = "~Angle Tolerance:";
            // 
            // _lineAngleToleranceControl
            // 
            this._lineAngleToleranceControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mElectricProvider.SetElectric(this._lineAngleToleranceControl, true);
            this._lineAngleToleranceControl.Location = new System.Drawing.Point(136, 35);
            this._lineAngleToleranceControl.Maximum = 90;
            this._lineAngleToleranceControl.Minimum = 0;
            this._lineAngleToleranceControl.Name = "_lineAngleToleranceControl";
            this.mPropertyProvider.SetPath(this._lineAngleToleranceControl, "RunParams.LineAngleTolerance");
            this._lineAngleToleranceControl.Size = new System.Drawing.Size(65, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this._lineAngleToleranceControl, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._lineAngleToleranceControl.TabIndex = 3;
            // 
            // _lineAngleToleranceUnits
            // 
            this._lineAngleToleranceUnits.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._lineAngleToleranceUnits.Location = new System.Drawing.Point(206, 34);
            this._lineAngleToleranceUnits.Margin = new System.Windows.Forms.Padding(2);
            this._lineAngleToleranceUnits.Name = "_lineAngleToleranceUnits";
            this._lineAngleToleranceUnits.NumericControl = this._lineAngleToleranceControl;
            this._lineAngleToleranceUnits.Size = new System.Drawing.Size(28, 20);
            this._lineAngleToleranceUnits.TabIndex = 4;
            this._lineAngleToleranceUnits.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this._lineAngleToleranceUnits.UseCompatibleTextRendering = true;
            this._lineAngleToleranceUnits.UseVisualStyleBackColor = false;
            // 
            // _edgeAngleToleranceControl
            // 
            this.mElectricProvider.SetElectric(this._edgeAngleToleranceControl, true);
            this._edgeAngleToleranceControl.Location = new System.Drawing.Point(265, 19);
            this._edgeAngleToleranceControl.Maximum = 90;
            this._edgeAngleToleranceControl.Minimum = 0;
            this._edgeAngleToleranceControl.Name = "_edgeAngleToleranceControl";
            this.mPropertyProvider.SetPath(this._edgeAngleToleranceControl, "RunParams.EdgeAngleTolerance");
            this._edgeAngleToleranceControl.Size = new System.Drawing.Size(66, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this._edgeAngleToleranceControl, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._edgeAngleToleranceControl.TabIndex = 7;
            // 
            // _edgeAngleToleranceCaption
            // 
            this._edgeAngleToleranceCaption.AutoSize = true;
            this._edgeAngleToleranceCaption.Location = new System.Drawing.Point(146, 22);
            this._edgeAngleToleranceCaption.Name = "_edgeAngleToleranceCaption";
            this._edgeAngleToleranceCaption.Size = new System.Drawing.Size(95, 13);
            this._edgeAngleToleranceCaption.TabIndex = 8;
            this._edgeAngleToleranceCaption.Text = "~Angle Tolerance:";
            // 
            // _edgeAngleToleranceUnits
            // 
            this._edgeAngleToleranceUnits.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._edgeAngleToleranceUnits.Location = new System.Drawing.Point(335, 19);
            this._edgeAngleToleranceUnits.Margin = new System.Windows.Forms.Padding(2);
            this._edgeAngleToleranceUnits.Name = "_edgeAngleToleranceUnits";
            this._edgeAngleToleranceUnits.NumericControl = this._edgeAngleToleranceControl;
            this._edgeAngleToleranceUnits.Size = new System.Drawing.Size(28, 20);
            this._edgeAngleToleranceUnits.TabIndex = 9;
            this._edgeAngleToleranceUnits.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this._edgeAngleToleranceUnits.UseCompatibleTextRendering = true;
            this._edgeAngleToleranceUnits.UseVisualStyleBackColor = false;
            // 
            // _edgeDistanceToleranceControl
            // 
            this.mElectricProvider.SetElectric(this._edgeDistanceToleranceControl, true);
            this._edgeDistanceToleranceControl.Location = new System.Drawing.Point(265, 42);
            this._edgeDistanceToleranceControl.Minimum = 0;
            this._edgeDistanceToleranceControl.Name = "_edgeDistanceToleranceControl";
            this.mPropertyProvider.SetPath(this._edgeDistanceToleranceControl, "RunParams.DistanceTolerance");
            this._edgeDistanceToleranceControl.Size = new System.Drawing.Size(66, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this._edgeDistanceToleranceControl, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._edgeDistanceToleranceControl.TabIndex = 10;
            // 
            // _edgeDistanceToleranceCaption
            // 
            this._edgeDistanceToleranceCaption.AutoSize = true;
            this._edgeDistanceToleranceCaption.Location = new System.Drawing.Point(146, 46);
            this._edgeDistanceToleranceCaption.Name = "_edgeDistanceToleranceCaption";
            this._edgeDistanceToleranceCaption.Size = new System.Drawing.Size(110, 13);
            this._edgeDistanceToleranceCaption.TabIndex = 11;
            this._edgeDistanceToleranceCaption.Text = "~Distance Tolerance:";
            // 
            // _fitAssuranceCaption
            // 
            this._fitAssuranceCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._fitAssuranceCaption.AutoSize = true;
            this._fitAssuranceCaption.Location = new System.Drawing.Point(25, 65);
            this._fitAssuranceCaption.Margin = new System.Windows.Forms.Padding(12, 0, 3, 0);
            this._fitAssuranceCaption.Name = "_fitAssuranceCaption";
            this._fitAssuranceCaption.Size = new System.Drawing.Size(67, 13);
            this._fitAssuranceCaption.TabIndex = 2;
            this._fitAssuranceCaption.Text = "~Assurance:";
            // 
            // _fitAssuranceControl
            // 
            this._fitAssuranceControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.mElectricProvider.SetElectric(this._fitAssuranceControl, true);
            this._fitAssuranceControl.Increment = 0.0001;
            this._fitAssuranceControl.Location = new System.Drawing.Point(98, 62);
            this._fitAssuranceControl.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this._fitAssuranceControl.Maximum = 1;
            this._fitAssuranceControl.MaximumInclusive = false;
            this._fitAssuranceControl.Minimum = 0;
            this._fitAssuranceControl.MinimumInclusive = false;
            this._fitAssuranceControl.Name = "_fitAssuranceControl";
            this.mPropertyProvider.SetPath(this._fitAssuranceControl, "RunParams.Assurance");
            this._fitAssuranceControl.Size = new System.Drawing.Size(66, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this._fitAssuranceControl, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._fitAssuranceControl.TabIndex = 3;
            ((CogNumericControlBase)this._fitAssuranceControl).Value = 1e-16;
            // 
            // _gradientKernelSizeCaption
            // 
            this._gradientKernelSizeCaption.AutoSize = true;
            this._gradientKernelSizeCaption.Location = new System.Drawing.Point(8, 26);
            this._gradientKernelSizeCaption.Name = "_gradientKernelSizeCaption";
            this._gradientKernelSizeCaption.Size = new System.Drawing.Size(113, 13);
            this._gradientKernelSizeCaption.TabIndex = 18;
            this._gradientKernelSizeCaption.Text = "~Gradient Kernel Size:";
            // 
            // _gradientKernelSizeControl
            // 
            this.mElectricProvider.SetElectric(this._gradientKernelSizeControl, true);
            this._gradientKernelSizeControl.Location = new System.Drawing.Point(195, 19);
            this._gradientKernelSizeControl.Minimum = 1;
            this._gradientKernelSizeControl.Maximum = 64;
            this._gradientKernelSizeControl.Name = "_gradientKernelSizeControl";
            this.mPropertyProvider.SetPath(this._gradientKernelSizeControl, "RunParams.EdgeDetectionParams.GradientKernelSizeInPixels");
            this._gradientKernelSizeControl.Size = new System.Drawing.Size(66, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this._gradientKernelSizeControl, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._gradientKernelSizeControl.TabIndex = 17;
            ((CogNumericControlBase)this._gradientKernelSizeControl).Value = 1;
            // 
            // _projectionLengthCaption
            // 
            this._projectionLengthCaption.AutoSize = true;
            this._projectionLengthCaption.Location = new System.Drawing.Point(8, 52);
            this._projectionLengthCaption.Name = "_projectionLengthCaption";
            this._projectionLengthCaption.Size = new System.Drawing.Size(100, 13);
            this._projectionLengthCaption.TabIndex = 20;
            this._projectionLengthCaption.Text = "~Projection Length:";
            // 
            // _projectionLengthControl
            // 
            this.mElectricProvider.SetElectric(this._projectionLengthControl, true);
            this._projectionLengthControl.Location = new System.Drawing.Point(195, 45);
            this._projectionLengthControl.Minimum = 1;
            this._projectionLengthControl.Name = "_projectionLengthControl";
            this.mPropertyProvider.SetPath(this._projectionLengthControl, "RunParams.EdgeDetectionParams.ProjectionLengthInPixels");
            this._projectionLengthControl.Size = new System.Drawing.Size(66, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this._projectionLengthControl, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._projectionLengthControl.TabIndex = 19;
            ((CogNumericControlBase)this._projectionLengthControl).Value = 1;
            // 
            // _contrastThresholdCaption
            // 
            this._contrastThresholdCaption.AutoSize = true;
            this._contrastThresholdCaption.Location = new System.Drawing.Point(8, 76);
            this._contrastThresholdCaption.Name = "_contrastThresholdCaption";
            this._contrastThresholdCaption.Size = new System.Drawing.Size(106, 13);
            this._contrastThresholdCaption.TabIndex = 22;
            this._contrastThresholdCaption.Text = "~Contrast Threshold:";
            // 
            // _contrastThresholdControl
            // 
            this.mElectricProvider.SetElectric(this._contrastThresholdControl, true);
            this._contrastThresholdControl.Location = new System.Drawing.Point(195, 71);
            this._contrastThresholdControl.Maximum = 65535;
            this._contrastThresholdControl.Minimum = 0;
            this._contrastThresholdControl.Name = "_contrastThresholdControl";
            this.mPropertyProvider.SetPath(this._contrastThresholdControl, "RunParams.EdgeDetectionParams.ContrastThreshold");
            this._contrastThresholdControl.Size = new System.Drawing.Size(66, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this._contrastThresholdControl, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._contrastThresholdControl.TabIndex = 21;
            // 
            // _normalizedContrastThresholdCaption
            // 
            this._normalizedContrastThresholdCaption.AutoSize = true;
            this._normalizedContrastThresholdCaption.Location = new System.Drawing.Point(8, 102);
            this._normalizedContrastThresholdCaption.Name = "_normalizedContrastThresholdCaption";
            this._normalizedContrastThresholdCaption.Size = new System.Drawing.Size(161, 13);
            this._normalizedContrastThresholdCaption.TabIndex = 24;
            this._normalizedContrastThresholdCaption.Text = "~Normalized Contrast Threshold:";
            // 
            // _normalizedContrastThresholdControl
            // 
            this.mElectricProvider.SetElectric(this._normalizedContrastThresholdControl, true);
            this._normalizedContrastThresholdControl.Increment = 0.01;
            this._normalizedContrastThresholdControl.Location = new System.Drawing.Point(195, 97);
            this._normalizedContrastThresholdControl.Maximum = 1;
            this._normalizedContrastThresholdControl.Minimum = 0;
            this._normalizedContrastThresholdControl.Name = "_normalizedContrastThresholdControl";
            this.mPropertyProvider.SetPath(this._normalizedContrastThresholdControl, "RunParams.EdgeDetectionParams.NormalizedContrastThreshold");
            this._normalizedContrastThresholdControl.Size = new System.Drawing.Size(66, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this._normalizedContrastThresholdControl, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._normalizedContrastThresholdControl.TabIndex = 23;
            // 
            // _edgePointExtractionGroup
            // 
            this._edgePointExtractionGroup.Controls.Add(this._gradientKernelSizeCaption);
            this._edgePointExtractionGroup.Controls.Add(this._normalizedContrastThresholdCaption);
            this._edgePointExtractionGroup.Controls.Add(this._gradientKernelSizeControl);
            this._edgePointExtractionGroup.Controls.Add(this._projectionLengthControl);
            this._edgePointExtractionGroup.Controls.Add(this._normalizedContrastThresholdControl);
            this._edgePointExtractionGroup.Controls.Add(this._projectionLengthCaption);
            this._edgePointExtractionGroup.Controls.Add(this._contrastThresholdCaption);
            this._edgePointExtractionGroup.Controls.Add(this._contrastThresholdControl);
            this._edgePointExtractionGroup.Location = new System.Drawing.Point(204, 10);
            this._edgePointExtractionGroup.Name = "_edgePointExtractionGroup";
            this._edgePointExtractionGroup.Size = new System.Drawing.Size(270, 132);
            this._edgePointExtractionGroup.TabIndex = 25;
            this._edgePointExtractionGroup.TabStop = false;
            this._edgePointExtractionGroup.Text = "~Edge Point Extraction";
            // 
            // _lineConstraintsGroup
            // 
            this._lineConstraintsGroup.AutoSize = true;
            this._lineConstraintsGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._lineConstraintsGroup.Controls.Add(this._lineConstraintsTableLayout);
            this._lineConstraintsGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lineConstraintsGroup.Location = new System.Drawing.Point(12, 87);
            this._lineConstraintsGroup.Name = "_lineConstraintsGroup";
            this.tableLayoutPanel1.SetRowSpan(this._lineConstraintsGroup, 2);
            this._lineConstraintsGroup.Size = new System.Drawing.Size(257, 135);
            this._lineConstraintsGroup.TabIndex = 26;
            this._lineConstraintsGroup.TabStop = false;
            this._lineConstraintsGroup.Text = "~Line Segment Constraints";
            // 
            // _lineConstraintsTableLayout
            // 
            this._lineConstraintsTableLayout.AutoSize = true;
            this._lineConstraintsTableLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._lineConstraintsTableLayout.ColumnCount = 5;
            this._lineConstraintsTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._lineConstraintsTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._lineConstraintsTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._lineConstraintsTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._lineConstraintsTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._lineConstraintsTableLayout.Controls.Add(this._lineLengthThresholdControl, 2, 4);
            this._lineConstraintsTableLayout.Controls.Add(this._lineLengthThresholdCaption, 1, 4);
            this._lineConstraintsTableLayout.Controls.Add(this._lineMaxCountCaption, 1, 1);
            this._lineConstraintsTableLayout.Controls.Add(this._lineCoverageThresholdControl, 2, 3);
            this._lineConstraintsTableLayout.Controls.Add(this._lineMaxCountControl, 2, 1);
            this._lineConstraintsTableLayout.Controls.Add(this._lineCoverageThresholdCaption, 1, 3);
            this._lineConstraintsTableLayout.Controls.Add(this._lineAngleToleranceCaption, 1, 2);
            this._lineConstraintsTableLayout.Controls.Add(this._lineAngleToleranceUnits, 3, 2);
            this._lineConstraintsTableLayout.Controls.Add(this._lineAngleToleranceControl, 2, 2);
            this._lineConstraintsTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lineConstraintsTableLayout.Location = new System.Drawing.Point(3, 16);
            this._lineConstraintsTableLayout.Name = "_lineConstraintsTableLayout";
            this._lineConstraintsTableLayout.RowCount = 6;
            this._lineConstraintsTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._lineConstraintsTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._lineConstraintsTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._lineConstraintsTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._lineConstraintsTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._lineConstraintsTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._lineConstraintsTableLayout.Size = new System.Drawing.Size(251, 116);
            this._lineConstraintsTableLayout.TabIndex = 21;
            // 
            // _lineLengthThresholdControl
            // 
            this._lineLengthThresholdControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mElectricProvider.SetElectric(this._lineLengthThresholdControl, true);
            this._lineLengthThresholdControl.Location = new System.Drawing.Point(136, 87);
            this._lineLengthThresholdControl.Minimum = 0;
            this._lineLengthThresholdControl.Name = "_lineLengthThresholdControl";
            this.mPropertyProvider.SetPath(this._lineLengthThresholdControl, "RunParams.LengthThreshold");
            this._lineLengthThresholdControl.Size = new System.Drawing.Size(65, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this._lineLengthThresholdControl, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._lineLengthThresholdControl.TabIndex = 22;
            // 
            // _lineLengthThresholdCaption
            // 
            this._lineLengthThresholdCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lineLengthThresholdCaption.AutoSize = true;
            this._lineLengthThresholdCaption.Location = new System.Drawing.Point(17, 90);
            this._lineLengthThresholdCaption.Name = "_lineLengthThresholdCaption";
            this._lineLengthThresholdCaption.Size = new System.Drawing.Size(100, 13);
            this._lineLengthThresholdCaption.TabIndex = 21;
            this._lineLengthThresholdCaption.Text = "~Length Threshold:";
            // 
            // _lineCoverageThresholdControl
            // 
            this._lineCoverageThresholdControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mElectricProvider.SetElectric(this._lineCoverageThresholdControl, true);
            this._lineCoverageThresholdControl.Increment = 0.1;
            this._lineCoverageThresholdControl.Location = new System.Drawing.Point(136, 61);
            this._lineCoverageThresholdControl.Maximum = 1;
            this._lineCoverageThresholdControl.Minimum = 0;
            this._lineCoverageThresholdControl.Name = "_lineCoverageThresholdControl";
            this.mPropertyProvider.SetPath(this._lineCoverageThresholdControl, "RunParams.CoverageThreshold");
            this._lineCoverageThresholdControl.Size = new System.Drawing.Size(65, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this._lineCoverageThresholdControl, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._lineCoverageThresholdControl.TabIndex = 20;
            // 
            // _lineCoverageThresholdCaption
            // 
            this._lineCoverageThresholdCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lineCoverageThresholdCaption.AutoSize = true;
            this._lineCoverageThresholdCaption.Location = new System.Drawing.Point(17, 64);
            this._lineCoverageThresholdCaption.Name = "_lineCoverageThresholdCaption";
            this._lineCoverageThresholdCaption.Size = new System.Drawing.Size(113, 13);
            this._lineCoverageThresholdCaption.TabIndex = 19;
            this._lineCoverageThresholdCaption.Text = "~Coverage Threshold:";
            // 
            // _edgeConstraintsGroup
            // 
            this.tableLayoutPanel1.SetColumnSpan(this._edgeConstraintsGroup, 2);
            this._edgeConstraintsGroup.Controls.Add(this._edgeDistanceToleranceUnits);
            this._edgeConstraintsGroup.Controls.Add(this._edgePolarityControl);
            this._edgeConstraintsGroup.Controls.Add(this._edgeAngleToleranceCaption);
            this._edgeConstraintsGroup.Controls.Add(this._edgePolarityCaption);
            this._edgeConstraintsGroup.Controls.Add(this._edgeAngleToleranceControl);
            this._edgeConstraintsGroup.Controls.Add(this._edgeAngleToleranceUnits);
            this._edgeConstraintsGroup.Controls.Add(this._edgeDistanceToleranceControl);
            this._edgeConstraintsGroup.Controls.Add(this._edgeDistanceToleranceCaption);
            this._edgeConstraintsGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this._edgeConstraintsGroup.Location = new System.Drawing.Point(12, 3);
            this._edgeConstraintsGroup.Name = "_edgeConstraintsGroup";
            this._edgeConstraintsGroup.Size = new System.Drawing.Size(449, 78);
            this._edgeConstraintsGroup.TabIndex = 27;
            this._edgeConstraintsGroup.TabStop = false;
            this._edgeConstraintsGroup.Text = "~Edge Constraints";
            // 
            // _edgeDistanceToleranceUnits
            // 
            this._edgeDistanceToleranceUnits.InAlternateUnitsMode = true;
            this._edgeDistanceToleranceUnits.Location = new System.Drawing.Point(335, 42);
            this._edgeDistanceToleranceUnits.Margin = new System.Windows.Forms.Padding(2);
            this._edgeDistanceToleranceUnits.Name = "_edgeDistanceToleranceUnits";
            this._edgeDistanceToleranceUnits.NumericControl = this._edgeDistanceToleranceControl;
            this._edgeDistanceToleranceUnits.Size = new System.Drawing.Size(111, 20);
            this._edgeDistanceToleranceUnits.SpaceTreeProvider = null;
            this._edgeDistanceToleranceUnits.TabIndex = 12;
            this._edgeDistanceToleranceUnits.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this._edgeDistanceToleranceUnits.UseCompatibleTextRendering = true;
            this._edgeDistanceToleranceUnits.UseVisualStyleBackColor = false;
            // 
            // _fitModeRANSACControl
            // 
            this._fitModeRANSACControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._fitModeRANSACControl.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this._fitModeRANSACControl, -2);
            this.mPropertyProvider.SetBitsToSetMask(this._fitModeRANSACControl, 1);
            this._fittingAlgorithmPanel.SetColumnSpan(this._fitModeRANSACControl, 2);
            this.mElectricProvider.SetElectric(this._fitModeRANSACControl, true);
            this.mElectricProvider.SetElectricIconHidden(this._fitModeRANSACControl, true);
            this._fitModeRANSACControl.Location = new System.Drawing.Point(16, 36);
            this._fitModeRANSACControl.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this._fitModeRANSACControl.Name = "_fitModeRANSACControl";
            this.mPropertyProvider.SetPath(this._fitModeRANSACControl, "RunParams.FittingMode");
            this._fitModeRANSACControl.Size = new System.Drawing.Size(119, 26);
            this.mPropertyProvider.SetSubjectInUseMode(this._fitModeRANSACControl, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._fitModeRANSACControl.TabIndex = 1;
            this._fitModeRANSACControl.TabStop = true;
            this._fitModeRANSACControl.Text = "~RANSAC Mode";
            this._fitModeRANSACControl.UseVisualStyleBackColor = true;
            // 
            // _fitModeExhaustiveControl
            // 
            this._fitModeExhaustiveControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._fitModeExhaustiveControl.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this._fitModeExhaustiveControl, -1);
            this._fittingAlgorithmPanel.SetColumnSpan(this._fitModeExhaustiveControl, 2);
            this.mElectricProvider.SetElectric(this._fitModeExhaustiveControl, true);
            this._fitModeExhaustiveControl.Location = new System.Drawing.Point(16, 4);
            this._fitModeExhaustiveControl.Name = "_fitModeExhaustiveControl";
            this.mPropertyProvider.SetPath(this._fitModeExhaustiveControl, "RunParams.FittingMode");
            this._fitModeExhaustiveControl.Size = new System.Drawing.Size(127, 26);
            this.mPropertyProvider.SetSubjectInUseMode(this._fitModeExhaustiveControl, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._fitModeExhaustiveControl.TabIndex = 0;
            this._fitModeExhaustiveControl.TabStop = true;
            this._fitModeExhaustiveControl.Text = "~Exhaustive Mode";
            this._fitModeExhaustiveControl.UseVisualStyleBackColor = true;
            // 
            // _expectedLineNormalGroup
            // 
            this._expectedLineNormalGroup.Controls.Add(this._expectedLineNormalSSNControl);
            this._expectedLineNormalGroup.Controls.Add(this._expectedLineNormalAngleCaption);
            this._expectedLineNormalGroup.Controls.Add(this._fitInImage);
            this._expectedLineNormalGroup.Controls.Add(this._expectedLineNormalViewContainer);
            this._expectedLineNormalGroup.Controls.Add(this._expectedLineNormalAngleUnits);
            this._expectedLineNormalGroup.Controls.Add(this._expectedLineNormalAngleControl);
            this._expectedLineNormalGroup.Location = new System.Drawing.Point(9, 10);
            this._expectedLineNormalGroup.Name = "_expectedLineNormalGroup";
            this._expectedLineNormalGroup.Size = new System.Drawing.Size(189, 227);
            this._expectedLineNormalGroup.TabIndex = 0;
            this._expectedLineNormalGroup.TabStop = false;
            this._expectedLineNormalGroup.Text = "~Expected Line Normal";
            // 
            // _expectedLineNormalSSNControl
            // 
            this._expectedLineNormalSSNControl.Location = new System.Drawing.Point(6, 134);
            this._expectedLineNormalSSNControl.Name = "_expectedLineNormalSSNControl";
            this._expectedLineNormalSSNControl.ReadOnly = false;
            this._expectedLineNormalSSNControl.Size = new System.Drawing.Size(167, 34);
            this._expectedLineNormalSSNControl.TabIndex = 9;
            // 
            // _expectedLineNormalAngleCaption
            // 
            this._expectedLineNormalAngleCaption.AutoSize = true;
            this._expectedLineNormalAngleCaption.Location = new System.Drawing.Point(14, 171);
            this._expectedLineNormalAngleCaption.Name = "_expectedLineNormalAngleCaption";
            this._expectedLineNormalAngleCaption.Size = new System.Drawing.Size(44, 13);
            this._expectedLineNormalAngleCaption.TabIndex = 8;
            this._expectedLineNormalAngleCaption.Text = "~Angle:";
            // 
            // _fitInImage
            // 
            this._fitInImage.Enabled = false;
            this._fitInImage.Location = new System.Drawing.Point(61, 192);
            this._fitInImage.Margin = new System.Windows.Forms.Padding(0);
            this._fitInImage.Name = "_fitInImage";
            this._fitInImage.Size = new System.Drawing.Size(110, 21);
            this._fitInImage.TabIndex = 5;
            this._fitInImage.Text = "~Fit In Image";
            this._fitInImage.UseVisualStyleBackColor = true;
            // 
            // _expectedLineNormalViewContainer
            // 
            this.mElectricProvider.SetElectric(this._expectedLineNormalViewContainer, true);
            this._expectedLineNormalViewContainer.Location = new System.Drawing.Point(40, 23);
            this._expectedLineNormalViewContainer.Name = "_expectedLineNormalViewContainer";
            this._expectedLineNormalViewContainer.Size = new System.Drawing.Size(100, 100);
            this._expectedLineNormalViewContainer.TabIndex = 1;
            this._expectedLineNormalViewContainer.Text = "elementHost1";
            this._expectedLineNormalViewContainer.Child = null;
            // 
            // _timeoutValueControl
            // 
            this._timeoutValueControl.Dock = System.Windows.Forms.DockStyle.Left;
            this._timeoutValueControl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._timeoutValueControl.Location = new System.Drawing.Point(87, 0);
            this._timeoutValueControl.Margin = new System.Windows.Forms.Padding(0);
            this._timeoutValueControl.Minimum = 0;
            this._timeoutValueControl.Name = "_timeoutValueControl";
            this.mPropertyProvider.SetPath(this._timeoutValueControl, "RunParams.Timeout");
            this._timeoutValueControl.Size = new System.Drawing.Size(66, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this._timeoutValueControl, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._timeoutValueControl.TabIndex = 5;
            // 
            // _timeoutEnabledControl
            // 
            this._timeoutEnabledControl.AutoSize = true;
            this._timeoutEnabledControl.Dock = System.Windows.Forms.DockStyle.Left;
            this._timeoutEnabledControl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._timeoutEnabledControl.Location = new System.Drawing.Point(0, 0);
            this._timeoutEnabledControl.Margin = new System.Windows.Forms.Padding(0);
            this._timeoutEnabledControl.Name = "_timeoutEnabledControl";
            this.mPropertyProvider.SetPath(this._timeoutEnabledControl, "RunParams.TimeoutEnabled");
            this._timeoutEnabledControl.Size = new System.Drawing.Size(87, 27);
            this.mPropertyProvider.SetSubjectInUseMode(this._timeoutEnabledControl, Cognex.VisionPro.CogSubjectInUseModeConstants.Clear);
            this._timeoutEnabledControl.TabIndex = 4;
            this._timeoutEnabledControl.Text = "~Timeout:";
            this._timeoutEnabledControl.UseVisualStyleBackColor = true;
            // 
            // _timeoutUnitsCaption
            // 
            this._timeoutUnitsCaption.AutoSize = true;
            this._timeoutUnitsCaption.Dock = System.Windows.Forms.DockStyle.Left;
            this._timeoutUnitsCaption.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._timeoutUnitsCaption.Location = new System.Drawing.Point(153, 0);
            this._timeoutUnitsCaption.Margin = new System.Windows.Forms.Padding(0);
            this._timeoutUnitsCaption.Name = "_timeoutUnitsCaption";
            this._timeoutUnitsCaption.Size = new System.Drawing.Size(27, 27);
            this._timeoutUnitsCaption.TabIndex = 6;
            this._timeoutUnitsCaption.Text = "~ms";
            // 
            // tpgLineFitting
            // 
            this.tpgLineFitting.Controls.Add(this.tableLayoutPanel1);
            this.tpgLineFitting.Location = new System.Drawing.Point(8, 27);
            this.tpgLineFitting.Name = "tpgLineFitting";
            this.tpgLineFitting.Size = new System.Drawing.Size(473, 316);
            this.tpgLineFitting.TabIndex = 1;
            this.tpgLineFitting.Text = "~Line Fitting";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 58F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42F));
            this.tableLayoutPanel1.Controls.Add(this._lineConstraintsGroup, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._edgeConstraintsGroup, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._fitAlgorithmGroup, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this._timeoutPanel, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(9, 0, 9, 0);
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(473, 225);
            this.tableLayoutPanel1.TabIndex = 28;
            // 
            // _fitAlgorithmGroup
            // 
            this._fitAlgorithmGroup.Controls.Add(this._fittingAlgorithmPanel);
            this._fitAlgorithmGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fitAlgorithmGroup.Location = new System.Drawing.Point(275, 87);
            this._fitAlgorithmGroup.Name = "_fitAlgorithmGroup";
            this._fitAlgorithmGroup.Size = new System.Drawing.Size(186, 102);
            this._fitAlgorithmGroup.TabIndex = 0;
            this._fitAlgorithmGroup.TabStop = false;
            this._fitAlgorithmGroup.Text = "~Fitting Algorithm";
            // 
            // _fittingAlgorithmPanel
            // 
            this._fittingAlgorithmPanel.AutoSize = true;
            this._fittingAlgorithmPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._fittingAlgorithmPanel.ColumnCount = 4;
            this._fittingAlgorithmPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._fittingAlgorithmPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._fittingAlgorithmPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._fittingAlgorithmPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._fittingAlgorithmPanel.Controls.Add(this._fitModeExhaustiveControl, 1, 1);
            this._fittingAlgorithmPanel.Controls.Add(this._fitAssuranceControl, 2, 3);
            this._fittingAlgorithmPanel.Controls.Add(this._fitModeRANSACControl, 1, 2);
            this._fittingAlgorithmPanel.Controls.Add(this._fitAssuranceCaption, 1, 3);
            this._fittingAlgorithmPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fittingAlgorithmPanel.Location = new System.Drawing.Point(3, 16);
            this._fittingAlgorithmPanel.Name = "_fittingAlgorithmPanel";
            this._fittingAlgorithmPanel.Padding = new System.Windows.Forms.Padding(9, 0, 9, 0);
            this._fittingAlgorithmPanel.RowCount = 5;
            this._fittingAlgorithmPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._fittingAlgorithmPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._fittingAlgorithmPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._fittingAlgorithmPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._fittingAlgorithmPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._fittingAlgorithmPanel.Size = new System.Drawing.Size(180, 83);
            this._fittingAlgorithmPanel.TabIndex = 4;
            // 
            // _timeoutPanel
            // 
            this._timeoutPanel.AutoSize = true;
            this._timeoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._timeoutPanel.Controls.Add(this._timeoutEnabledControl);
            this._timeoutPanel.Controls.Add(this._timeoutValueControl);
            this._timeoutPanel.Controls.Add(this._timeoutUnitsCaption);
            this._timeoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._timeoutPanel.Location = new System.Drawing.Point(275, 195);
            this._timeoutPanel.Name = "_timeoutPanel";
            this._timeoutPanel.Size = new System.Drawing.Size(186, 27);
            this._timeoutPanel.TabIndex = 27;
            this._timeoutPanel.WrapContents = false;
            // 
            // CogLineMaxEditV2
            // 
            this.Name = "CogLineMaxEditV2";
            this.Size = new System.Drawing.Size(748, 398);
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpgSettings.ResumeLayout(false);
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            this.tpgRegion.ResumeLayout(false);
            this.tpgGraphics.ResumeLayout(false);
            this._currentRecordEnableGroup.ResumeLayout(false);
            this._currentRecordEnableGroup.PerformLayout();
            this._lastRunRecordEnableGroup.ResumeLayout(false);
            this._lastRunRecordEnableGroup.PerformLayout();
            this._lastRunRecordDiagEnableGroup.ResumeLayout(false);
            this._lastRunRecordDiagEnableGroup.PerformLayout();
            this.tpgResults.ResumeLayout(false);
            this._edgePointExtractionGroup.ResumeLayout(false);
            this._edgePointExtractionGroup.PerformLayout();
            this._lineConstraintsGroup.ResumeLayout(false);
            this._lineConstraintsGroup.PerformLayout();
            this._lineConstraintsTableLayout.ResumeLayout(false);
            this._lineConstraintsTableLayout.PerformLayout();
            this._edgeConstraintsGroup.ResumeLayout(false);
            this._edgeConstraintsGroup.PerformLayout();
            this._expectedLineNormalGroup.ResumeLayout(false);
            this._expectedLineNormalGroup.PerformLayout();
            this.tpgLineFitting.ResumeLayout(false);
            this.tpgLineFitting.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this._fitAlgorithmGroup.ResumeLayout(false);
            this._fitAlgorithmGroup.PerformLayout();
            this._fittingAlgorithmPanel.ResumeLayout(false);
            this._fittingAlgorithmPanel.PerformLayout();
            this._timeoutPanel.ResumeLayout(false);
            this._timeoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
