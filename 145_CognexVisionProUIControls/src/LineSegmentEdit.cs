/*
 * Provides a Windows Forms editor for a line segment shape. Its four numeric fields are bound
 * either to the start and end coordinates or to the start point, length and rotation, and two
 * radio buttons choose which. The segment is wrapped in the nested LineSegmentPrivate class, which
 * becomes the base control's subject. The wrapper's properties are what the fields bind to, its
 * setters turn length and rotation edits back into the segment, and its change handler turns the
 * segment's flags into local flags that it raises again. InitializeFromSubject caches the
 * segment's Interactive and degree-of-freedom values, and SetupControl then runs SetupMode,
 * SetupLayout and SetupEnablement in that order. Later changes to read-only state, the image,
 * subject use or those cached values run SetupEnablement again.
 */
using System;
using MivaNix;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using Cognex.VisionProUI.Implementation;
using Cognex.VisionProUI.Implementation.Internal;
using Vision = MivaNix;

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// Allows the user to edit a <see cref="LineSegment"/>.
    /// </summary>
    [
    System.ComponentModel.ToolboxItem(true),
    System.Drawing.ToolboxBitmap(typeof(LineSegmentEdit), "Bitmaps.LineSegmentEdit.bmp"),
    EditorFor(typeof(Vision.LineSegment), typeof(LineSegmentEdit))
    ]
    public class LineSegmentEdit : ShapeEditControlBase
    {
        /// <summary>
        /// LineSegment Display Modes
        /// </summary>
        private enum LineSegmentDisplayMode
        {
            /// <summary>
            /// TwoPoints binds the four fields to StartX, StartY, EndX and EndY; this is the mode
            /// set in the constructor and the radio button checked by default.
            /// </summary>
            TwoPoints = (1),
            /// <summary>
            /// PointLength binds the same four fields to start X, start Y, Length and Rotation
            /// instead.
            /// </summary>
            PointLength = (2),
        }

        #region Subject Class
        /// <summary>
        /// Used to broadcast changes to the associated LineSegmentls or
        /// to push changes to the LineSegmentls from the GUI.
        /// </summary>
        class LineSegmentPrivate : VisionProUI.Implementation.Internal.ChangedEventBase
        {
            /// <summary>
            /// Each flag is a distinct power of two, so several can be combined with OR into the
            /// single long passed to OnChanged.
            /// </summary>
            public const long SfStartXTwoPoints = 1L;
            public const long SfStartYTwoPoints = 2L;
            /// <summary>
            /// The point-length start flags are separate from the two-point ones even though both
            /// read the same StartX and StartY, because their setters go through SetHelper
            /// differently.
            /// </summary>
            public const long SfStartXPointLength = 4L;
            public const long SfStartYPointLength = 8L;
            public const long SfEndX = 16L;
            public const long SfEndY = 32L;
            public const long SfLength = 64L;
            public const long SfRotation = 128L;
            /// <summary>
            /// Set when any of three incoming bits is seen; SubjectValuesChanged in the outer
            /// control tests this flag to refresh the enablement state.
            /// </summary>
            public const long SfDofInteractive = 256L;

            /// <summary>
            /// A null segment is accepted; the wrapper then has no event subscription, and every
            /// property getter would dereference null.
            /// </summary>
            public LineSegmentPrivate(Vision.LineSegment linesegment)
            {
                LineSegment = linesegment;
                if (null == LineSegment)
                    return;
                ((ChangedEventShareableBase)LineSegment).Changed += new System.EventHandler<ChangedEventArgs>(this.mLineSegment_Changed);
            }

            /// <summary>
            /// Unsubscribes from the segment's Changed event. A new delegate for the same target
            /// and method compares equal, so the removal matches the one added in the constructor.
            /// </summary>
            internal void Release()
            {
                if (null != LineSegment)
                    ((ChangedEventShareableBase)LineSegment).Changed -= new System.EventHandler<ChangedEventArgs>(this.mLineSegment_Changed);
            }

            public double EndX
            {
                get { return LineSegment.EndX; }
                set { LineSegment.EndX = value; }
            }

            public double EndY
            {
                get { return LineSegment.EndY; }
                set { LineSegment.EndY = value; }
            }

            /// <summary>
            /// The getter reads the segment directly, while the setter goes through SetHelper so
            /// the start point and rotation are kept.
            /// </summary>
            public double Length
            {
                get { return LineSegment.Length; }
                set { SetHelper(SfLength, value); }
            }

            /// <summary>
            /// Fixed at construction, so each wrapper serves exactly one segment; the Subject
            /// setter builds a new wrapper when the segment changes.
            /// </summary>
            public Vision.LineSegment LineSegment { get; }

            public double Rotation
            {
                // When start equals end, 0.0 is reported instead of the segment's own rotation,
                // which matches the 0.0 that SetHelper assumes for a zero-length segment.
                get 
                {                     
                    // Rotation is undefined if Length is zero.
                    if (LineSegment.StartX == LineSegment.EndX && LineSegment.StartY == LineSegment.EndY)
                        return 0.0;
                    else
                        return LineSegment.Rotation;
                }
                set { SetHelper(SfRotation, value); }
            }

            /// <summary>
            /// Point-length setters rebuild the segment from start, length and rotation, so moving
            /// the start also moves the end.
            /// </summary>
            public double StartXPointLength
            {
                get { return LineSegment.StartX; }
                set { SetHelper(SfStartXPointLength, value); }
            }

            /// <summary>
            /// Two-point setters write one start coordinate only, leaving the end point where it
            /// was.
            /// </summary>
            public double StartXTwoPoints
            {
                get { return LineSegment.StartX; }
                set { SetHelper(SfStartXTwoPoints, value); }
            }

            public double StartYPointLength
            {
                get { return LineSegment.StartY; }
                set { SetHelper(SfStartYPointLength, value); }
            }

            public double StartYTwoPoints
            {
                get { return LineSegment.StartY; }
                set { SetHelper(SfStartYTwoPoints, value); }
            }

            /// <summary>
            /// Translates the segment's change flags into this wrapper's Sf flags and raises them
            /// through OnChanged.
            /// </summary>
            private void mLineSegment_Changed(object sender, ChangedEventArgs e)
            {
                long stateFlags = 0;
                long eflags = e.StateFlags;

                // One incoming bit sets both the two-point and the point-length flag for start X,
                // since both wrapper properties read StartX; the same holds for start Y below.
                if ((eflags & 0x00800000L) > 0)
                {
                    stateFlags |= SfStartXTwoPoints;
                    stateFlags |= SfStartXPointLength;
                }

                if ((eflags & 0x01000000L) > 0)
                {
                    stateFlags |= SfStartYTwoPoints;
                    stateFlags |= SfStartYPointLength;
                }

                if ((eflags & 0x02000000L) > 0)
                    stateFlags |= SfEndX;

                if ((eflags & 0x04000000L) > 0)
                    stateFlags |= SfEndY;

                if ((eflags & 0x40000000L) > 0)
                    stateFlags |= SfLength;

                if ((eflags & 0x20000000L) > 0)
                    stateFlags |= SfRotation;

                // Three different incoming bits all map to SfDofInteractive; the outer control
                // uses it to re-read Interactive and GraphicDOFEnable.
                if ((eflags & 0x00008000L) > 0)
                    stateFlags |= SfDofInteractive;

                if ((eflags & 0x00080000L) > 0)
                    stateFlags |= SfDofInteractive;

                if ((eflags & 0x00000020L) > 0)
                    stateFlags |= SfDofInteractive;

                // OnChanged is called only if at least one mapped bit was present, so segment
                // changes touching none of these bits are not passed on.
                if (stateFlags != 0)
                    OnChanged(stateFlags);
            }

            /// <summary>
            /// Applies one edited value through the representation its flag belongs to. For
            /// example, with start (0,0) and end (3,4), giving SfStartXPointLength the value 2
            /// keeps length 5 and the rotation, so the segment becomes (2,0) to (5,4). The same
            /// value through SfStartXTwoPoints gives (2,0) to (3,4). SfEndX and SfEndY are not
            /// handled here, since those setters write the segment directly.
            /// </summary>
            private void SetHelper(long stateFlag, double dValue)
            {
                double startX;
                double startY;
                double endX;
                double endY;
                LineSegment.GetStartEnd(out startX, out startY, out endX, out endY);
                double originX;
                double originY;
                double length;
                double rotation;

                // Length and rotation are read only for a non-degenerate segment; when start
                // equals end they are taken as 0.0, and the start point serves as origin.
                if (startX != endX || startY != endY)
                    LineSegment.GetStartLengthRotation(out originX, out originY, out length, out rotation);
                else
                {
                    originX = startX;
                    originY = startY;
                    length = 0.0;
                    rotation = 0.0;
                }

                // This method is used for the conversion of each flag.
                switch (stateFlag)
                {
                    // Each case skips the write when the stored value already equals the new one,
                    // so an unchanged field leaves the segment untouched.
                    case SfStartXTwoPoints:
                        if (startX != dValue)
                            LineSegment.StartX = dValue;
                        break;

                    case SfStartYTwoPoints:
                        if (startY != dValue)
                            LineSegment.StartY = dValue;
                        break;

                    case SfStartXPointLength:
                        if (originX != dValue)
                        {
                            originX = dValue;
                            LineSegment.SetStartLengthRotation(originX, originY, length, rotation);
                        }
                        break;

                    case SfStartYPointLength:
                        if (originY != dValue)
                        {
                            originY = dValue;
                            LineSegment.SetStartLengthRotation(originX, originY, length, rotation);
                        }
                        break;

                    // For a zero-length segment the stored rotation is 0.0. Setting length 5 on a
                    // point at (1,1) therefore extends the segment along rotation 0 from (1,1).
                    case SfLength:
                        if (length != dValue)
                        {
                            length = dValue;
                            LineSegment.SetStartLengthRotation(originX, originY, length, rotation);
                        }
                        break;

                    case SfRotation:
                        if (rotation != dValue)
                        {
                            rotation = dValue;
                            LineSegment.SetStartLengthRotation(originX, originY, length, rotation);
                        }
                        break;
                }
            }
        }
        #endregion Subject Class

        #region Private Fields
        /// <summary>
        /// Records which property set the fields are bound to. SetupMode compares it with the radio
        /// buttons and skips rebinding when they already agree, and SetupEnablement uses it to
        /// choose which DOF bit governs the first pair of fields.
        /// </summary>
        private LineSegmentDisplayMode _mDisplayMode;
        /// <summary>
        /// The label and tooltip strings are cached by LocalizeGui so SetupMode can swap texts on
        /// every mode change without rereading resources.
        /// </summary>
        private string _mEndXText;
        private string _mEndXTip;
        private string _mEndYText;
        private string _mEndYTip;
        /// <summary>
        /// Degree-of-freedom mask copied from the subject; SetupEnablement tests its bits to decide
        /// which fields can be edited and whether fit-in-image is allowed.
        /// </summary>
        private LineSegmentDOFConstants _mGraphicDofEnable;
        /// <summary>
        /// Copy of the subject's Interactive flag; it keeps its last value while no subject is set.
        /// </summary>
        private bool _mInteractive;
        private string _mLengthText;
        private string _mLengthTip;
        private string _mRotationText;
        private string _mRotationTip;
        private string _mStartXText;
        private string _mStartXTip;
        private string _mStartYText;
        private string _mStartYTip;
        #endregion Private Fields

        #region Initialization Data
        public LineSegmentEdit() :
            this(false, false)
        {
        }

        /// <summary>
        /// The base is always built with subjectInUse false; the requested value is applied as the
        /// last step, after the child controls and their texts exist.
        /// </summary>
        public LineSegmentEdit(bool subjectInUse, bool enableDelegateQueuing) :
            base(false, enableDelegateQueuing, true)
        {
            InitializeComponent();

            _mDisplayMode = LineSegmentDisplayMode.TwoPoints;

            // The space-name editor is registered as a component so it follows this control's
            // queuing and subject-in-use behavior.
            ctrlSelectedSpaceNameEdit.EnableDelegateQueuing = EnableDelegateQueuing;
            ctrlSelectedSpaceNameEdit.SubjectInUse = SubjectInUse;
            RegisterComponent(ctrlSelectedSpaceNameEdit);

            // Error icons sit to the left of the numeric fields, since the right-hand column holds
            // the rotation button.
            mPropertyProvider.ErrorProvider.SetIconAlignment(numStartX, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numStartY, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numEndXLength, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numEndYRotation, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);

            LocalizeGui();

            SubjectInUse = subjectInUse;
        }
        #endregion Initialization Data

        /// <summary>
        /// Gets/Sets the Subject of the <see cref="LineSegmentEdit"/>.
        /// </summary>
        [
            System.ComponentModel.Browsable(false),
            System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)
        ]
        public Vision.LineSegment Subject
        {
            get
            {
                // The base stores the LineSegmentPrivate wrapper, so the getter unwraps it to
                // return the segment itself.
                LineSegmentPrivate subject = (LineSegmentPrivate)GetSubject();
                return subject != null ? subject.LineSegment : null;
            }
            set
            {
                // The old wrapper is read before the base drops it, so it can still be released
                // afterwards.
                if (value == null)
                {
                    LineSegmentPrivate oldSubject = (LineSegmentPrivate)GetSubject();
                    SetSubject(null);
                    if (null != oldSubject)
                        oldSubject.Release();
                    return;
                }

                // Assigning the segment already held does nothing. Otherwise the new wrapper is
                // installed first, and then the old one is unsubscribed from its segment.
                LineSegmentPrivate subject = (LineSegmentPrivate)GetSubject();
                if (null == subject)
                    SetSubject(new LineSegmentPrivate(value));
                else if (!StaticUtilities.IsSameReference(subject.LineSegment, value))
                {
                    SetSubject(new LineSegmentPrivate(value));
                    subject.Release();
                }
            }
        }

        /// <summary>
        /// Use this method, when you need to set the <see cref="ShapeEditControlBase.Subject"/>
        /// and initialize the UI immediately, and perform an event to inform interested parties
        /// last. The <see cref="ShapeEditControlBase.Subject"/> property has this side-effect
        /// intentionally disabled.
        /// </summary>
        /// <param name="newSubject">The new <see cref="ShapeEditControlBase.Subject"/> for
        /// this control.</param>
        /// <remarks>This method should only be sue in situations where other threads need
        /// to play with their copy of the Subject. This method is meant to be invoked
        /// from the GUI thread, and when the worker thread has stopped manipulating the Subject.
        /// </remarks>
        public override void SetSubjectAndInitialize(object newSubject)
        {
            // Mirrors the Subject setter but goes through the base's SetSubjectAndInitialize,
            // releasing the old wrapper only after the base has switched.
            if (newSubject == null)
            {
                LineSegmentPrivate oldSubject = (LineSegmentPrivate)GetSubject();
                base.SetSubjectAndInitialize(null);
                if (null != oldSubject)
                    oldSubject.Release();
                return;
            }

            LineSegmentPrivate subject = (LineSegmentPrivate)GetSubject();
            if (null == subject)
                base.SetSubjectAndInitialize(new LineSegmentPrivate((Vision.LineSegment)newSubject));
            else if (!StaticUtilities.IsSameReference(subject.LineSegment, newSubject))
            {
                // The cast means a non-null argument must be a line segment, or an
                // InvalidCastException is thrown.
                base.SetSubjectAndInitialize(new LineSegmentPrivate((Vision.LineSegment)newSubject));
                subject.Release();
            }
        }


        /// <summary>
        /// Initializes the GUI with the Subject.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            // The space-name editor is given the segment itself, not the wrapper.
            ctrlSelectedSpaceNameEdit.SetSubjectAndInitialize(Subject);

            // With no subject the cached Interactive and DOF values are left as they were.
            if (null != Subject)
            {
                _mInteractive = Subject.Interactive;
                _mGraphicDofEnable = Subject.GraphicDOFEnable;
            }

            // Runs mode, layout and enablement in that order, so enablement sees the display mode
            // just chosen.
            SetupControl();
        }

        /// <summary>
        /// Cover method to allow controls to perform a FitToImage on their respective subject,
        /// when the user clicks the Fit in Image button.
        /// </summary>
        protected override void OnFitToImage()
        {
            // Fitting needs both a segment and an image; otherwise the button press has no effect.
            if (null == Subject || null == Image)
                return;

            Subject.FitToImage(Image, 0.5, 0.5);
        }

        /// <summary>
        /// Override this to do any special works on the controls when the 
        /// HideFitInImage property changes.
        /// </summary>
        protected override void OnHideFitInImageChanged()
        {
            SetupEnablement();
        }

        /// <summary>
        /// Override this to do any special works on the controls when the
        /// HideSelectedSpaceName property changes,
        /// </summary>
        protected override void OnHideSelectedSpaceNameChanged()
        {
            SetupControl();
        }

        /// <summary>
        /// Override this to do any special works on the controls when Image
        /// property changes.
        /// </summary>
        protected override void OnImageChanged()
        {
            // The image is passed on to the space-name editor before enablement is recomputed,
            // because the fit button depends on Image being non-null.
            ctrlSelectedSpaceNameEdit.Image = Image;
            SetupEnablement();
        }

        /// <summary>
        /// Override this to do any special works on the controls when the 
        /// ReadOnly property changes.
        /// </summary>
        protected override void OnReadOnlyChanged()
        {
            SetupEnablement();
        }

        /// <summary>
        /// Updates the enablement of the controls when the SubjectInUse property changes.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            SetupEnablement();
        }


        /// <summary>
        /// Handler for Subject values changed.
        /// </summary>
        /// <param name="sender">The Subject.</param>
        /// <param name="e">Event data.</param>
        protected override void SubjectValuesChanged(object sender, Vision.ChangedEventArgs e)
        {
            // The base handles the other flags; only the DOF/interactive flag triggers a re-read
            // of the cached values here.
            base.SubjectValuesChanged(sender, e);

            if ((e.StateFlags & LineSegmentEdit.LineSegmentPrivate.SfDofInteractive) != 0)
            {
                _mInteractive = Subject.Interactive;
                _mGraphicDofEnable = Subject.GraphicDOFEnable;
                SetupEnablement();
            }
        }


        /// <summary>
        /// Uses resource strings to localize the GUI.
        /// </summary>
        private void LocalizeGui()
        {
            // Texts for the end and length/rotation fields are stored rather than applied here,
            // and SetupMode picks which pair to show.
            _mStartXText = Properties.Resources.Rk1201;
            _mStartYText = Properties.Resources.Rk1202;
            _mEndXText = Properties.Resources.Rk1203;
            _mEndYText = Properties.Resources.Rk1204;
            _mLengthText = Properties.Resources.Rk1205;
            _mRotationText = Properties.Resources.RkRectangleAffineRotation;

            _mStartXTip = Properties.Resources.Rk1300;
            _mStartYTip = Properties.Resources.Rk1301;
            _mEndXTip = Properties.Resources.Rk1302;
            _mEndYTip = Properties.Resources.Rk1303;
            _mLengthTip = Properties.Resources.Rk1304;
            _mRotationTip = Properties.Resources.Rk1305;

            grpSelectMode.Text = Properties.Resources.RkRectangleAffineSelectMode;
            radTwoPoints.Text = Properties.Resources.Rk1207;
            radPointLength.Text = Properties.Resources.Rk1208;

            // The labels start with the two-point texts, matching the initial TwoPoints mode.
            lblStartX.Text = _mStartXText;
            lblStartY.Text = _mStartYText;
            lblEndXLength.Text = _mEndXText;
            lblEndYRotation.Text = _mEndYText;

            BtnFitInImage.Text = Properties.Resources.RkCircleFitInImage;

            mToolTips.SetToolTip(grpSelectMode, Properties.Resources.Rk1308);
            mToolTips.SetToolTip(radTwoPoints, Properties.Resources.Rk1306);
            mToolTips.SetToolTip(radPointLength, Properties.Resources.Rk1307);

            mToolTips.SetToolTip(lblStartX, _mStartXTip);
            mToolTips.SetToolTip(lblStartY, _mStartYTip);
            mToolTips.SetToolTip(lblEndXLength, _mEndXTip);
            mToolTips.SetToolTip(lblEndYRotation, _mEndYTip);
            mToolTips.SetToolTip(numStartX, _mStartXTip);
            mToolTips.SetToolTip(numStartY, _mStartYTip);
            mToolTips.SetToolTip(numEndXLength, _mEndXTip);
            mToolTips.SetToolTip(numEndYRotation, _mEndYTip);
            mToolTips.SetToolTip(BtnFitInImage, Properties.Resources.RkCircleTipFitInImage);
        }


        /// <summary>
        /// Both radio handlers do the same work. SetupMode reads the radio state itself, and its
        /// early return makes a repeat call for the same switch do nothing.
        /// </summary>
        private void mRadPointLength_CheckedChanged(object sender, System.EventArgs e)
        {
            SetupMode();
            SetupEnablement();
        }

        private void mRadTwoPoints_CheckedChanged(object sender, System.EventArgs e)
        {
            SetupMode();
            SetupEnablement();
        }


        private void SetupControl()
        {
            SetupMode();
            SetupLayout(); 
            SetupEnablement();
        }

        /// <summary>
        /// Works out editability of each field pair, whether the mode group is enabled, and whether
        /// the fit button is shown and enabled, all from ReadOnly, SubjectInUse, Subject, Image and
        /// the cached values.
        /// </summary>
        private void SetupEnablement()
        {
            ctrlSelectedSpaceNameEdit.Visible = !HideSelectedSpaceName;
            ctrlSelectedSpaceNameEdit.ReadOnly = ReadOnly;

            // The mode can be switched only when a subject exists and is not in use by another
            // party.
            bool bSelectMode = true;
            if ((SubjectInUse) || (null == Subject))
                bSelectMode = false;
            grpSelectMode.Enabled = bSelectMode;

            BtnFitInImage.Visible = !HideFitInImage;

            bool bReadOnly1;
            // The first pair is governed by the StartX DOF bit in two-point mode and by the Length
            // bit in point-length mode. The second pair always uses the EndX bit. For example,
            // with a mask holding StartX but not EndX in two-point mode, the start fields stay
            // editable and the end fields become read-only.
            if (LineSegmentDisplayMode.TwoPoints == _mDisplayMode)
                bReadOnly1 = ReadOnly || (null != Subject && !_mInteractive) ||
                             ((_mGraphicDofEnable & LineSegmentDOFConstants.StartX) == LineSegmentDOFConstants.None);
            else
                bReadOnly1 = ReadOnly || (null != Subject && !_mInteractive) ||
                             ((_mGraphicDofEnable & LineSegmentDOFConstants.Length) == LineSegmentDOFConstants.None);

            // With no subject, Interactive is ignored, so only ReadOnly and the cached mask
            // decide.
            bool bReadOnly2 = ReadOnly ||
                              (null != Subject && !_mInteractive) ||
                              ((_mGraphicDofEnable & LineSegmentDOFConstants.EndX) == LineSegmentDOFConstants.None);

            mPropertyProvider.SetForceReadOnly(numStartX, bReadOnly1);
            mPropertyProvider.SetForceReadOnly(numStartY, bReadOnly1);
            mPropertyProvider.SetForceReadOnly(numEndXLength, bReadOnly2);
            mPropertyProvider.SetForceReadOnly(numEndYRotation, bReadOnly2);

            // Enable fit in image only if both X and Y DOF axes are enabled for editing.
            bool bDoFBitsAreSet = true;
            // Every bit of BothAxes must be present; a mask with only some of them disables the
            // fit button.
            if ((_mGraphicDofEnable & (LineSegmentDOFConstants.BothAxes)) != (LineSegmentDOFConstants.BothAxes))
            {
                bDoFBitsAreSet = false;
            }
            // Fitting also requires an interactive subject that is not in use, an image, and a
            // control that is not read-only.
            BtnFitInImage.Enabled = null != Subject && !SubjectInUse && !ReadOnly && _mInteractive && null != Image && bDoFBitsAreSet;
        }

        /// <summary>
        /// Moves the table to the top when the space-name editor is hidden, and otherwise places it
        /// 34 pixels down, the designer height of that editor.
        /// </summary>
        private void SetupLayout()
        {
            if (HideSelectedSpaceName)
            {
                if (tlpLineSegment.Top != 0)
                    tlpLineSegment.Top = 0;
            }
            else
            {
                if (tlpLineSegment.Top != 34)
                    tlpLineSegment.Top = 34;
            }
        }

        private void SetupMode()
        {
            // When neither radio button is checked, nothing is rebound.
            if (radTwoPoints.Checked)
            {
                // At construction the mode is already TwoPoints and that radio is checked, so this
                // returns early and the designer's two-point paths stay in effect.
                if (_mDisplayMode == LineSegmentDisplayMode.TwoPoints)
                    return;

                // The path strings name properties of LineSegmentPrivate, the wrapper the base
                // holds as subject.
                mPropertyProvider.SetPath(numStartX, "StartXTwoPoints");
                mPropertyProvider.SetPath(numStartY, "StartYTwoPoints");
                mPropertyProvider.SetPath(numEndXLength, "EndX");
                mPropertyProvider.SetPath(numEndYRotation, "EndY");
                // End X can take any value, so the lower bound is lifted.
                numEndXLength.Minimum = System.Double.MinValue;
                numEndXLength.MinimumInclusive = true;
                // The degree/radian button is detached and hidden because end Y is not an angle.
                btnRotation.NumericControl = null;
                btnRotation.Visible = false;

                lblStartX.Text = _mStartXText;
                lblStartY.Text = _mStartYText;
                lblEndXLength.Text = _mEndXText;
                lblEndYRotation.Text = _mEndYText;

                mToolTips.SetToolTip(lblStartX, _mStartXTip);
                mToolTips.SetToolTip(numStartX, _mStartXTip);
                mToolTips.SetToolTip(lblStartY, _mStartYTip);
                mToolTips.SetToolTip(numStartY, _mStartYTip);
                mToolTips.SetToolTip(lblEndXLength, _mEndXTip);
                mToolTips.SetToolTip(numEndXLength, _mEndXTip);
                mToolTips.SetToolTip(lblEndYRotation, _mEndYTip);
                mToolTips.SetToolTip(numEndYRotation, _mEndYTip);

                _mDisplayMode = LineSegmentDisplayMode.TwoPoints;
            }
            else if (radPointLength.Checked)
            {
                if (_mDisplayMode == LineSegmentDisplayMode.PointLength)
                    return;

                // Start fields bind to the point-length properties, which keep length and rotation
                // when the start moves.
                mPropertyProvider.SetPath(numStartX, "StartXPointLength");
                mPropertyProvider.SetPath(numStartY, "StartYPointLength");
                mPropertyProvider.SetPath(numEndXLength, "Length");
                mPropertyProvider.SetPath(numEndYRotation, "Rotation");
                // Length must be at least 1E-8, which keeps the segment from collapsing to the
                // zero-length case that the Rotation getter and SetHelper treat separately.
                numEndXLength.Minimum = 1E-8;
                numEndXLength.MinimumInclusive = true;
                // The degree/radian button is attached to the rotation field only in this mode.
                btnRotation.NumericControl = numEndYRotation;
                btnRotation.Visible = true;

                lblStartX.Text = _mStartXText;
                lblStartY.Text = _mStartYText;
                lblEndXLength.Text = _mLengthText;
                lblEndYRotation.Text = _mRotationText;

                mToolTips.SetToolTip(lblStartX, _mStartXTip);
                mToolTips.SetToolTip(numStartX, _mStartXTip);
                mToolTips.SetToolTip(lblStartY, _mStartYTip);
                mToolTips.SetToolTip(numStartY, _mStartYTip);
                mToolTips.SetToolTip(lblEndXLength, _mLengthTip);
                mToolTips.SetToolTip(numEndXLength, _mLengthTip);
                mToolTips.SetToolTip(lblEndYRotation, _mRotationTip);
                mToolTips.SetToolTip(numEndYRotation, _mRotationTip);

                _mDisplayMode = LineSegmentDisplayMode.PointLength;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal; the base always runs
            // afterwards.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose (disposing);
        }

        /// <summary>
        /// Builds the child controls and lays them out in a three-column, six-row table. Labels go
        /// in column 0, numeric fields in column 1, the rotation button in column 2 of row 4, and
        /// the fit button in row 5. The fields start with the two-point paths, queued
        /// subject-in-use mode and no-spinner read-only display. The placeholder texts prefixed
        /// with "~" are replaced by LocalizeGui.
        /// </summary>
        private void InitializeComponent()
        {
            ctrlSelectedSpaceNameEdit = new SelectedSpaceNameEdit();
            numStartY = new NumericUpDown();
            numEndXLength = new NumericUpDown();
            numStartX = new NumericUpDown();
            numEndYRotation = new NumericUpDown();
            lblEndYRotation = new System.Windows.Forms.Label();
            btnRotation = new DegRadButton();
            lblEndXLength = new System.Windows.Forms.Label();
            lblStartY = new System.Windows.Forms.Label();
            lblStartX = new System.Windows.Forms.Label();
            grpSelectMode = new System.Windows.Forms.GroupBox();
            radPointLength = new System.Windows.Forms.RadioButton();
            radTwoPoints = new System.Windows.Forms.RadioButton();
            tlpLineSegment = new System.Windows.Forms.TableLayoutPanel();
            grpSelectMode.SuspendLayout();
            tlpLineSegment.SuspendLayout();
            SuspendLayout();
            // 
            // BtnFitInImage
            // 
            this.BtnFitInImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            MElectricProvider.SetElectric(BtnFitInImage, true);
            this.BtnFitInImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnFitInImage.Location = new System.Drawing.Point(82, 121);
            this.BtnFitInImage.Size = new System.Drawing.Size(103, 20);
            this.BtnFitInImage.UseCompatibleTextRendering = true;
            this.BtnFitInImage.UseVisualStyleBackColor = false;
            // 
            // ctrlSelectedSpaceNameEdit
            // 
            this.ctrlSelectedSpaceNameEdit.Location = new System.Drawing.Point(0, 0);
            this.ctrlSelectedSpaceNameEdit.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.ctrlSelectedSpaceNameEdit.Name = "ctrlSelectedSpaceNameEdit";
            this.ctrlSelectedSpaceNameEdit.ReadOnly = false;
            this.ctrlSelectedSpaceNameEdit.Size = new System.Drawing.Size(211, 34);
            this.ctrlSelectedSpaceNameEdit.TabIndex = 0;
            // 
            // numStartY
            // 
            MElectricProvider.SetElectric(numStartY, true);
            numStartY.HideSpinnersWhenReadOnly = true;
            numStartY.Location = new System.Drawing.Point(82, 56);
            numStartY.Margin = new System.Windows.Forms.Padding(0);
            numStartY.Name = "numStartY";
            mPropertyProvider.SetPath(this.numStartY, "StartYTwoPoints");
            numStartY.Size = new System.Drawing.Size(103, 20);
            mPropertyProvider.SetSubjectInUseMode(this.numStartY, SubjectInUseModeConstants.Queue);
            numStartY.TabIndex = 0;
            numStartY.Value = 1D;
            // 
            // numEndXLength
            // 
            MElectricProvider.SetElectric(numEndXLength, true);
            numEndXLength.HideSpinnersWhenReadOnly = true;
            numEndXLength.Location = new System.Drawing.Point(82, 76);
            numEndXLength.Margin = new System.Windows.Forms.Padding(0);
            numEndXLength.Name = "numEndXLength";
            mPropertyProvider.SetPath(this.numEndXLength, "EndX");
            numEndXLength.Size = new System.Drawing.Size(103, 20);
            mPropertyProvider.SetSubjectInUseMode(this.numEndXLength, SubjectInUseModeConstants.Queue);
            numEndXLength.TabIndex = 0;
            numEndXLength.Value = 1D;
            // 
            // numStartX
            // 
            MElectricProvider.SetElectric(numStartX, true);
            numStartX.HideSpinnersWhenReadOnly = true;
            numStartX.Location = new System.Drawing.Point(82, 36);
            numStartX.Margin = new System.Windows.Forms.Padding(0);
            numStartX.Name = "numStartX";
            mPropertyProvider.SetPath(this.numStartX, "StartXTwoPoints");
            numStartX.Size = new System.Drawing.Size(103, 20);
            mPropertyProvider.SetSubjectInUseMode(this.numStartX, SubjectInUseModeConstants.Queue);
            numStartX.TabIndex = 0;
            numStartX.Value = 1D;
            // 
            // numEndYRotation
            // 
            MElectricProvider.SetElectric(numEndYRotation, true);
            numEndYRotation.HideSpinnersWhenReadOnly = true;
            numEndYRotation.Location = new System.Drawing.Point(82, 96);
            numEndYRotation.Margin = new System.Windows.Forms.Padding(0);
            numEndYRotation.Name = "numEndYRotation";
            mPropertyProvider.SetPath(this.numEndYRotation, "EndY");
            numEndYRotation.Size = new System.Drawing.Size(103, 20);
            mPropertyProvider.SetSubjectInUseMode(this.numEndYRotation, SubjectInUseModeConstants.Queue);
            numEndYRotation.TabIndex = 0;
            numEndYRotation.Value = 1D;
            // 
            // lblEndYRotation
            // 
            this.lblEndYRotation.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblEndYRotation.AutoSize = true;
            this.lblEndYRotation.Location = new System.Drawing.Point(9, 99);
            this.lblEndYRotation.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            this.lblEndYRotation.Name = "lblEndYRotation";
            this.lblEndYRotation.Size = new System.Drawing.Size(49, 13);
            this.lblEndYRotation.TabIndex = 0;
            this.lblEndYRotation.Text = "~End Y: ";
            // 
            // btnRotation
            // 
            this.btnRotation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRotation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRotation.Location = new System.Drawing.Point(187, 96);
            this.btnRotation.Margin = new System.Windows.Forms.Padding(0);
            this.btnRotation.Name = "btnRotation";
            this.btnRotation.Size = new System.Drawing.Size(28, 20);
            this.btnRotation.TabIndex = 0;
            this.btnRotation.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnRotation.UseCompatibleTextRendering = true;
            this.btnRotation.UseVisualStyleBackColor = false;
            this.btnRotation.Visible = false;
            // 
            // lblEndXLength
            // 
            this.lblEndXLength.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblEndXLength.AutoSize = true;
            this.lblEndXLength.Location = new System.Drawing.Point(9, 79);
            this.lblEndXLength.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            this.lblEndXLength.Name = "lblEndXLength";
            this.lblEndXLength.Size = new System.Drawing.Size(49, 13);
            this.lblEndXLength.TabIndex = 0;
            this.lblEndXLength.Text = "~End X: ";
            // 
            // lblStartY
            // 
            this.lblStartY.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblStartY.AutoSize = true;
            this.lblStartY.Location = new System.Drawing.Point(9, 59);
            this.lblStartY.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            this.lblStartY.Name = "lblStartY";
            this.lblStartY.Size = new System.Drawing.Size(49, 13);
            this.lblStartY.TabIndex = 0;
            this.lblStartY.Text = "~Start Y:";
            // 
            // lblStartX
            // 
            this.lblStartX.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblStartX.AutoSize = true;
            this.lblStartX.Location = new System.Drawing.Point(9, 39);
            this.lblStartX.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            this.lblStartX.Name = "lblStartX";
            this.lblStartX.Size = new System.Drawing.Size(52, 13);
            this.lblStartX.TabIndex = 0;
            this.lblStartX.Text = "~Start X: ";
            // 
            // grpSelectMode
            // 
            this.tlpLineSegment.SetColumnSpan(this.grpSelectMode, 3);
            this.grpSelectMode.Controls.Add(this.radPointLength);
            this.grpSelectMode.Controls.Add(this.radTwoPoints);
            this.grpSelectMode.Enabled = false;
            this.grpSelectMode.Location = new System.Drawing.Point(9, 0);
            this.grpSelectMode.Margin = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.grpSelectMode.Name = "grpSelectMode";
            this.grpSelectMode.Padding = new System.Windows.Forms.Padding(0);
            this.grpSelectMode.Size = new System.Drawing.Size(201, 34);
            this.grpSelectMode.TabIndex = 1;
            this.grpSelectMode.TabStop = false;
            this.grpSelectMode.Text = "~Select Mode";
            // 
            // radPointLength
            // 
            this.radPointLength.AutoSize = true;
            this.radPointLength.Location = new System.Drawing.Point(96, 13);
            this.radPointLength.Name = "radPointLength";
            this.radPointLength.Size = new System.Drawing.Size(94, 17);
            this.radPointLength.TabIndex = 0;
            this.radPointLength.Text = "~Point/Length";
            this.radPointLength.UseVisualStyleBackColor = true;
            this.radPointLength.CheckedChanged += new System.EventHandler(this.mRadPointLength_CheckedChanged);
            // 
            // radTwoPoints
            // 
            this.radTwoPoints.AutoSize = true;
            this.radTwoPoints.Checked = true;
            this.radTwoPoints.Location = new System.Drawing.Point(7, 13);
            this.radTwoPoints.Name = "radTwoPoints";
            this.radTwoPoints.Size = new System.Drawing.Size(70, 17);
            this.radTwoPoints.TabIndex = 0;
            this.radTwoPoints.TabStop = true;
            this.radTwoPoints.Text = "~2 Points";
            this.radTwoPoints.UseVisualStyleBackColor = true;
            this.radTwoPoints.CheckedChanged += new System.EventHandler(this.mRadTwoPoints_CheckedChanged);
            // 
            // tlpLineSegment
            // 
            this.tlpLineSegment.ColumnCount = 3;
            this.tlpLineSegment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tlpLineSegment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.tlpLineSegment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpLineSegment.Controls.Add(this.grpSelectMode, 0, 0);
            this.tlpLineSegment.Controls.Add(this.lblStartX, 0, 1);
            this.tlpLineSegment.Controls.Add(this.lblStartY, 0, 2);
            this.tlpLineSegment.Controls.Add(this.lblEndXLength, 0, 3);
            this.tlpLineSegment.Controls.Add(this.BtnFitInImage, 1, 5);
            this.tlpLineSegment.Controls.Add(this.btnRotation, 2, 4);
            this.tlpLineSegment.Controls.Add(this.lblEndYRotation, 0, 4);
            this.tlpLineSegment.Controls.Add(this.numEndYRotation, 1, 4);
            this.tlpLineSegment.Controls.Add(this.numStartX, 1, 1);
            this.tlpLineSegment.Controls.Add(this.numEndXLength, 1, 3);
            this.tlpLineSegment.Controls.Add(this.numStartY, 1, 2);
            this.tlpLineSegment.Location = new System.Drawing.Point(0, 34);
            this.tlpLineSegment.Margin = new System.Windows.Forms.Padding(0);
            this.tlpLineSegment.Name = "tlpLineSegment";
            this.tlpLineSegment.RowCount = 6;
            this.tlpLineSegment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpLineSegment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpLineSegment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpLineSegment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpLineSegment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpLineSegment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpLineSegment.Size = new System.Drawing.Size(215, 141);
            this.tlpLineSegment.TabIndex = 2;
            this.tlpLineSegment.Controls.SetChildIndex(this.numStartY, 0);
            this.tlpLineSegment.Controls.SetChildIndex(this.numEndXLength, 0);
            this.tlpLineSegment.Controls.SetChildIndex(this.numStartX, 0);
            this.tlpLineSegment.Controls.SetChildIndex(this.numEndYRotation, 0);
            this.tlpLineSegment.Controls.SetChildIndex(this.lblEndYRotation, 0);
            this.tlpLineSegment.Controls.SetChildIndex(this.btnRotation, 0);
            this.tlpLineSegment.Controls.SetChildIndex(this.BtnFitInImage, 0);
            this.tlpLineSegment.Controls.SetChildIndex(this.lblEndXLength, 0);
            this.tlpLineSegment.Controls.SetChildIndex(this.lblStartY, 0);
            this.tlpLineSegment.Controls.SetChildIndex(this.lblStartX, 0);
            this.tlpLineSegment.Controls.SetChildIndex(this.grpSelectMode, 0);
            // 
            // LineSegmentEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tlpLineSegment);
            this.Controls.Add(ctrlSelectedSpaceNameEdit);
            this.Name = "LineSegmentEdit";
            this.Size = new System.Drawing.Size(217, 176);
            this.grpSelectMode.ResumeLayout(false);
            this.grpSelectMode.PerformLayout();
            this.tlpLineSegment.ResumeLayout(false);
            this.tlpLineSegment.PerformLayout();
            ResumeLayout(false);

        }
        /// <summary>
        /// Holds designer components; Dispose releases it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private SelectedSpaceNameEdit ctrlSelectedSpaceNameEdit;
        /// <summary>
        /// The four numeric fields keep their positions in both modes; only their bound paths,
        /// labels, tooltips and limits change.
        /// </summary>
        private NumericUpDown numStartY;
        private NumericUpDown numEndXLength;
        private NumericUpDown numStartX;
        private NumericUpDown numEndYRotation;
        private System.Windows.Forms.Label lblEndYRotation;
        /// <summary>
        /// Visible and linked to the rotation field only in point-length mode.
        /// </summary>
        private DegRadButton btnRotation;
        private System.Windows.Forms.Label lblEndXLength;
        private System.Windows.Forms.Label lblStartY;
        private System.Windows.Forms.Label lblStartX;
        private System.Windows.Forms.GroupBox grpSelectMode;
        private System.Windows.Forms.TableLayoutPanel tlpLineSegment;
        private System.Windows.Forms.RadioButton radPointLength;
        private System.Windows.Forms.RadioButton radTwoPoints;
    }
}
