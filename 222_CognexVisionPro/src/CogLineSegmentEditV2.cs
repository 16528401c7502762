/*
 * Provides a Windows Forms editor that shows a CogLineSegment either as start and end points or as
 * start point, length and rotation, and the user picks the form with a pair of radio buttons. The
 * segment is wrapped in a private change-event object. Four numeric fields are bound to that
 * wrapper's properties by path name through mPropertyProvider, and the wrapper's handler turns the
 * segment's Changed flags into its own flag set. Setting Subject or calling
 * SetSubjectAndInitialize installs a new wrapper before releasing the old one, and assigning the
 * segment already wrapped keeps the current wrapper. InitializeFromSubject caches the segment's
 * Interactive and GraphicDOFEnable values. SetupEnablement combines them with ReadOnly,
 * SubjectInUse, the image and the current mode to decide which fields are forced read-only and
 * whether fitting is allowed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A V2 control for displaying and editing values relating to a
    /// <see cref="CogLineSegment"/>.
    /// </summary>
    [ToolboxBitmap(typeof(CogLineSegmentEditV2), "Bitmaps.CogLineSegmentEditV2.bmp")]
    [ToolboxItem(true)]
    public class CogLineSegmentEditV2 : CogShapeEditControlBaseV2
    {
        //----------------------------------------------------------------
        // Private classes
        //----------------------------------------------------------------
        /// <summary>
        /// Private class implmenting a CogChangedEvent wrapping a CogLineSegment
        /// </summary>
        private class CogLineSegmentPrivate : CogChangedEventBase
        {
            // State flags
            private const long Sf0 = 1 << 0;
            /// <summary>
            /// Each flag is a distinct bit, so several can be combined in one OnChanged call. The
            /// start-point flags come in pairs because the same coordinate is exposed once per
            /// display mode under different property names.
            /// </summary>
            public const long SfStartXTwoPoints = Sf0;                         // Start X for two points mode
            public const long SfStartYTwoPoints = Sf0 << 1;                    // Start Y for two points mode
            public const long SfStartXPointLength = Sf0 << 2;                  // Start X for point length mode
            public const long SfStartYPointLength = Sf0 << 3;                  // Start Y for point length mode
            public const long SfEndX = Sf0 << 4;                               // End X
            public const long SfEndY = Sf0 << 5;                               // End Y 
            public const long SfLength = Sf0 << 6;                             // Length
            public const long SfRotation = Sf0 << 7;                           // Rotation
            /// <summary>
            /// This flag is raised for three different segment flag bits in mLineSegment_Changed.
            /// SetHelper has no case for it, so it only reports changes.
            /// </summary>
            public const long SfDOFInteractive = Sf0 << 8;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="linesegment">CogLineSegment to wrap</param>
            public CogLineSegmentPrivate(CogLineSegment linesegment)
            {
                // The field is assigned even for null, so LineSegment can return null. The early
                // return then skips the subscription, and Release checks for null before
                // unsubscribing.
                mLineSegment = linesegment;
                if (mLineSegment == null)
                    return;
                // The segment's event now holds a delegate to this wrapper, so an outgoing wrapper
                // needs Release, or it keeps receiving the segment's changes and raising its own
                // Changed.
                mLineSegment.Changed += new CogChangedEventHandler(mLineSegment_Changed);
            }

            /// <summary>
            /// Detaches the Changed handler from the wrapped segment when the wrapper is replaced.
            /// </summary>
            internal void Release()
            {
                // Removing a newly built delegate works because delegates compare equal by target
                // and method, so this detaches the handler added in the constructor.
                if (mLineSegment != null)
                    mLineSegment.Changed -= new CogChangedEventHandler(mLineSegment_Changed);
            }

            /// <summary>
            /// LineSegment property. Gets the wrapped LineSegment.
            /// </summary>
            public CogLineSegment LineSegment
            {
                get
                {
                    return mLineSegment;
                }
            }

            /// <summary>
            /// Sets the same value
            /// According to the statFlag and other data
            /// </summary>
            /// <param name="stateFlag">State flags</param>
            /// <param name="dValue">The value obtained from the control</param>
            private void SetHelper(long stateFlag, double dValue)
            {
                // Get the current data
                double startX, startY, endX, endY;
                // Both representations are read on every call so that a single edited value is
                // combined with the rest of the current geometry rather than with stale values.
                mLineSegment.GetStartEnd(out startX, out startY, out endX, out endY);
                double start_length = 0, start_y = 0, length = 0, rotation = 0;
                // Exact equality marks a zero-length segment. In that case the segment is not
                // asked for length and rotation; the start point with length 0 and rotation 0 is
                // used instead, which matches what the Rotation getter reports.
                bool startEqualEnd = (startX == endX && startY == endY);
                if (!startEqualEnd)
                {
                    mLineSegment.GetStartLengthRotation(out start_length, out start_y, out length, out rotation);
                }
                else
                {
                    // For example, with start and end both at (10, 20), setting Length to 5 ends
                    // in SetStartLengthRotation(10, 20, 5, 0).
                    start_length = startX;
                    start_y = startY;
                    length = 0;
                    rotation = 0;
                }

                // Each branch writes only if the new value differs from the value read, so
                // re-entering the same number leaves the segment untouched. SfEndX, SfEndY and
                // SfDOFInteractive have no case and are ignored here.
                switch (stateFlag)
                {
                    // Two-point mode writes the single start coordinate through the segment's own
                    // property rather than through the start/length/rotation form.
                    case SfStartXTwoPoints:
                        if (startX != dValue)
                        {
                            mLineSegment.StartX = dValue;
                        }
                        break;
                    case SfStartYTwoPoints:
                        if (startY != dValue)
                        {
                            mLineSegment.StartY = dValue;
                        }
                        break;
                    // Point/length mode compares against the start X returned by
                    // GetStartLengthRotation, held in start_length. It rewrites all four values
                    // together, passing length and rotation as they were read.
                    case SfStartXPointLength:
                        if (start_length != dValue)
                        {
                            start_length = dValue;
                            mLineSegment.SetStartLengthRotation(start_length, start_y, length, rotation);
                        }
                        break;
                    case SfStartYPointLength:
                        if (start_y != dValue)
                        {
                            start_y = dValue;
                            mLineSegment.SetStartLengthRotation(start_length, start_y, length, rotation);
                        }
                        break;
                    // On a zero-length segment the comparison is against 0, so any non-zero length
                    // is written with rotation 0 from the start point.
                    case SfLength:
                        if (length != dValue)
                        {
                            length = dValue;
                            mLineSegment.SetStartLengthRotation(start_length, start_y, length, rotation);
                        }
                        break;
                    // On a zero-length segment the new rotation is written with length 0, as read.
                    case SfRotation:
                        if (rotation != dValue)
                        {
                            rotation = dValue;
                            mLineSegment.SetStartLengthRotation(start_length, start_y, length, rotation);
                        }
                        break;
                }
            }

            /// <summary>
            /// StartXTwoPoints property. Gets and sets the X coordinate of the start point.
            /// Dispaly and edit the shape in two points from the user input data.
            /// </summary>
            public double StartXTwoPoints
            {
                get
                {
                    // Both start-X variants read the same segment value and differ only in the
                    // path SetHelper takes when writing.
                    return mLineSegment.StartX;
                }
                set
                {
                    SetHelper(SfStartXTwoPoints, value);
                }
            }

            /// <summary>
            /// StartYTwoPoints property. Gets and sets the Y coordinate of the start point.
            /// Dispaly and edit the shape in two points from the user input data.
            /// </summary>
            public double StartYTwoPoints
            {
                get
                {
                    return mLineSegment.StartY;
                }
                set
                {
                    SetHelper(SfStartYTwoPoints, value);
                }
            }

            /// <summary>
            /// StartXPointLength property. Gets and sets the X coordinate of the start point.
            /// Dispaly and edit the shape in the form of "Point/Length" as a mode from the user input data.
            /// </summary>
            public double StartXPointLength
            {
                get
                {
                    return mLineSegment.StartX;
                }
                set
                {
                    SetHelper(SfStartXPointLength, value);
                }
            }

            /// <summary>
            /// StartYPointLength property. Gets and sets the Y coordinate of the start point.
            /// Dispaly and edit the shape in the form of "Point/Length" as a mode from the user input data.
            /// </summary>
            public double StartYPointLength
            {
                get
                {
                    return mLineSegment.StartY;
                }
                set
                {
                    SetHelper(SfStartYPointLength, value);
                }
            }

            /// <summary>
            /// EndX property. Gets and sets the X coordinate of the end point.
            /// </summary>
            public double EndX
            {
                get
                {
                    return mLineSegment.EndX;
                }
                set
                {
                    // End coordinates bypass SetHelper and write straight to the segment with no
                    // equality check.
                    mLineSegment.EndX = value;
                }
            }

            /// <summary>
            /// EndY property. Gets and sets the Y coordinate of the end point.
            /// </summary>
            public double EndY
            {
                get
                {
                    return mLineSegment.EndY;
                }
                set
                {
                    mLineSegment.EndY = value;
                }
            }

            /// <summary>
            /// Length property. Gets and sets the length of the shape from the start point.
            /// </summary>
            public double Length
            {
                get
                {
                    return mLineSegment.Length;
                }
                set
                {
                    SetHelper(SfLength, value);
                }
            }

            /// <summary>
            /// Rotation property. Gets and sets the rotation of the shape from the start point.
            /// </summary>
            public double Rotation
            {
                get
                {
                    // A zero-length segment reports rotation 0 here instead of querying the
                    // segment, matching the values SetHelper assumes in that case.
                    if (mLineSegment.StartX == mLineSegment.EndX
                        && mLineSegment.StartY == mLineSegment.EndY)
                        return 0;
                    return mLineSegment.Rotation;
                }
                set
                {
                    SetHelper(SfRotation, value);
                }
            }

            /// <summary>
            /// mLineSegment_Changed. Handles the changes in the LineSegment
            /// </summary>
            /// <param name="sender">subject sending the event</param>
            /// <param name="e">event information</param>
            private void mLineSegment_Changed(object sender, CogChangedEventArgs e)
            {
                // This handler translates the segment's StateFlags into this wrapper's Sf flags,
                // and each tested bit sets one or more wrapper flags. The start X and start Y bits
                // each set both mode variants, so fields bound in either mode refresh.
                long stateFlags = 0;
                long state = e.StateFlags;
                if ((state & 17179869184L) != 0)
                    stateFlags |= SfStartXTwoPoints | SfStartXPointLength;
                if ((state & 34359738368L) != 0)
                    stateFlags |= SfStartYTwoPoints | SfStartYPointLength;
                if ((state & 68719476736L) != 0)
                    stateFlags |= SfEndX;
                if ((state & 137438953472L) != 0)
                    stateFlags |= SfEndY;
                if ((state & 2199023255552L) != 0)
                    stateFlags |= SfLength;
                if ((state & 1099511627776L) != 0)
                    stateFlags |= SfRotation;
                // Three separate source bits all collapse into SfDOFInteractive, so a listener
                // sees one flag whichever of them changed.
                if ((state & 32768L) != 0)
                    stateFlags |= SfDOFInteractive;
                if ((state & 8589934592L) != 0)
                    stateFlags |= SfDOFInteractive;
                if ((state & 32L) != 0)
                    stateFlags |= SfDOFInteractive;
                // OnChanged is raised only if at least one tested bit was set; changes in all
                // other bits of the segment are dropped.
                if (stateFlags != 0)
                    OnChanged(stateFlags);
            }

            /// <summary>
            /// Member
            /// </summary>
            private CogLineSegment mLineSegment;
        }

        /// <summary>
        /// Display mode
        /// </summary>
        private enum CogLineSegmentDisplayMode 
        { 
            /// <summary>
            /// mDisplayMode holds the mode whose paths, labels and tooltips are currently applied,
            /// and SetupMode compares the radio selection against it.
            /// </summary>
            TwoPoints = 1,    // Start/end point
            PointLength = 2   // Start point/length/rotation
        };

        /// <summary>
        /// Create a default CogLineSegmentEditV2
        /// </summary>
        public CogLineSegmentEditV2()
            : this(false, false)
        {
        }

        /// <summary>
        /// Create a default CogLineSegmentEditV2 with specific subject in use
        /// and whether to enable delegate queuing
        /// </summary>
        /// <param name="subjectInUse">
        /// True if we are working with one of the CogSubjectInUseModeConstants that
        /// deals with SubjectInUse, otherwise false
        /// </param>
        /// <param name="enableDelegateQueuing">
        /// True if we are working with CogSubjectInUseModeConstants.UseDelegateQueuing
        /// on one of the properties, otherwise false
        /// </param>
        public CogLineSegmentEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // Required by Designer
            InitializeComponent();

            // Starting in TwoPoints matches the paths assigned in InitializeComponent and the
            // checked radTwoPoints, so the first SetupMode returns without rebinding.
            mDisplayMode = CogLineSegmentDisplayMode.TwoPoints;

            // These copy the values the base holds at this point; the subjectInUse argument is
            // only applied at the end of the constructor.
            ctrlSelectedSpaceNameEdit.EnableDelegateQueuing = EnableDelegateQueuing;
            ctrlSelectedSpaceNameEdit.SubjectInUse = SubjectInUse;

            RegisterComponent(ctrlSelectedSpaceNameEdit);

            mPropertyProvider.ErrorProvider.SetIconAlignment(numStartX, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numStartY, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numEndXLength, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numEndYRotation, ErrorIconAlignment.MiddleLeft);
  
            // LocalizeGUI fills the cached caption and tip strings that SetupMode later copies, so
            // it must run before any mode switch.
            LocalizeGUI();
            SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// LocalizeGUI
        /// </summary>
        private void LocalizeGUI()
        {
            // The mode-dependent captions and tips are cached in fields because SetupMode swaps
            // them on each mode change; the remaining texts are set once here.
            mStartXText = GetLocalText("Rk1201");
            mStartYText = GetLocalText("Rk1202");
            mEndXText = GetLocalText("Rk1203");
            mEndYText = GetLocalText("Rk1204");
            mLengthText = GetLocalText("Rk1205");
            mRotationText = GetLocalText("RkRectangleAffineRotation");
            mStartXTip = GetLocalText("Rk1300");
            mStartYTip = GetLocalText("Rk1301");
            mEndXTip = GetLocalText("Rk1302");
            mEndYTip = GetLocalText("Rk1303");
            mLengthTip = GetLocalText("Rk1304");
            mRotationTip = GetLocalText("Rk1305");

            grpSelectMode.Text = GetLocalText("RkRectangleAffineSelectMode");
            radTwoPoints.Text = GetLocalText("Rk1207");
            radPointLength.Text = GetLocalText("Rk1208");
            // The initial captions are the two-point ones, matching the initial mDisplayMode.
            lblStartX.Text = mStartXText;
            lblStartY.Text = mStartYText;
            lblEndXLength.Text = mEndXText;
            lblEndYRotation.Text = mEndYText;
            btnFitInImage.Text = GetLocalText("RkCircleFitInImage");

            mToolTips.SetToolTip(grpSelectMode, GetLocalText("Rk1308"));
            mToolTips.SetToolTip(radTwoPoints, GetLocalText("Rk1306"));
            mToolTips.SetToolTip(radPointLength, GetLocalText("Rk1307"));
            mToolTips.SetToolTip(lblStartX, mStartXTip);
            mToolTips.SetToolTip(lblStartY, mStartYTip);
            mToolTips.SetToolTip(lblEndXLength, mEndXTip);
            mToolTips.SetToolTip(lblEndYRotation, mEndYTip);
            mToolTips.SetToolTip(numStartX, mStartXTip);
            mToolTips.SetToolTip(numStartY, mStartYTip);
            mToolTips.SetToolTip(numEndXLength, mEndXTip);
            mToolTips.SetToolTip(numEndYRotation, mEndYTip);
            mToolTips.SetToolTip(btnFitInImage, GetLocalText("RkCircleTipFitInImage"));
        }

        /// <summary>
        /// Get local text
        /// </summary>
        /// <param name="sKeyString">Resource key</param>
        /// <returns>String</returns>
        private string GetLocalText(string sKeyString)
        {
            return CogLocalizer.GetString(typeof(CogControlsResourceKeys), sKeyString);
        }

        /// <summary>
        /// Gets and sets the subject of the CogLineSegmentEditV2, a CogLineSegment.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CogLineSegment Subject
        {
            get
            {
                // The stored subject is the private wrapper, so the getter unwraps it, and the
                // cast throws if any other object were stored.
                CogLineSegmentPrivate privObj = (CogLineSegmentPrivate)GetSubject();
                if (privObj == null)
                    return null;
                return privObj.LineSegment;
            }
            set
            {
                if (value == null)
                {
                    // The old wrapper is fetched before SetSubject(null) so it can still be
                    // released after the base no longer holds it.
                    CogLineSegmentPrivate oldObj = (CogLineSegmentPrivate)GetSubject();
                    SetSubject(null);
                    if (oldObj != null)
                        oldObj.Release();
                }
                else
                {
                    // Assigning the segment already wrapped keeps the existing wrapper and its
                    // subscription; a different segment gets a fresh wrapper.
                    CogLineSegmentPrivate privObj = (CogLineSegmentPrivate)GetSubject();
                    if (privObj == null)
                    {
                        // No current private object, so set one
                        SetSubject(new CogLineSegmentPrivate(value));
                    }
                    else
                    {
                        // There is a current private object
                        // If it contains the same object we are setting
                        // the subject to, do nothing (it will convert to being
                        // consolidated into the same subject when appropriate but
                        // until then the user is already accessing it as this subject).
                        // Otherwise, make a new private object and use it.
                        if (privObj.LineSegment != value)
                        {
                            // Set to a new private object
                            SetSubject(new CogLineSegmentPrivate(value));
                            // The new wrapper is installed before the old one is released, so the
                            // old one detaches only once it is no longer the subject.
                            privObj.Release();
                        }
                    }
                }
            }
        }

        //----------------------------------------------------------------
        // Protected or internal methods for derived classes
        //----------------------------------------------------------------        
        /// <summary>
        /// Initialize the display from the properties of the subject
        /// </summary>
        protected override void InitializeFromSubject()
        {
            // The base runs first. The selected-space editor then receives the unwrapped segment
            // rather than the wrapper.
            base.InitializeFromSubject();

            ctrlSelectedSpaceNameEdit.SetSubjectAndInitialize(Subject);

            if (Subject != null)
            {
                // These are cached because SetupEnablement reads these fields instead of the
                // subject; with a null Subject the previously cached values remain.
                mInteractive = Subject.Interactive;
                mGraphicDOFEnable = Subject.GraphicDOFEnable;
            }
            // SetupControl applies mode, layout and enablement in that order, so enablement sees
            // the mode just chosen.
            SetupControl();
        }

        /// <summary>
        /// OnSubjectInUSe is changed
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            // Field read-only state, the mode selector and the fit button all depend on
            // SubjectInUse, so enablement is recomputed after the base handles the change.
            SetupEnablement();
        }

        /// <summary>
        /// The values of the subject have been changed.
        /// </summary>
        /// <param name="sender">The object that sent the event</param>
        /// <param name="e">The event parameters</param>
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            // 256 is the value of the wrapper's SfDOFInteractive (Sf0 << 8). When that bit is set,
            // the cached Interactive and GraphicDOFEnable are refreshed before enablement is
            // recomputed; other flags are left to the base.
            if ((e.StateFlags & 256L) != 0)
            {
                mInteractive = Subject.Interactive;
                mGraphicDOFEnable = Subject.GraphicDOFEnable;
                SetupEnablement();
                return;
            }
        }

        /// <summary>
        /// The image has changed
        /// </summary>
        protected override void OnImageChanged()
        {
            // The selected-space editor gets the new image, and enablement is redone because the
            // fit button needs a non-null Image.
            ctrlSelectedSpaceNameEdit.Image = Image;
            SetupEnablement();
        }

        /// <summary>
        /// OnReadOnlyChanged
        /// </summary>
        protected override void OnReadOnlyChanged()
        {
            // ReadOnly forces every numeric field read-only and disables fitting, so enablement is
            // redone.
            SetupEnablement();
        }

        /// <summary>
        /// OnHideSelectedSpaceNameChanged
        /// </summary>
        protected override void OnHideSelectedSpaceNameChanged()
        {
            // Hiding or showing the space-name editor both moves the table and changes visibility,
            // so the whole setup runs rather than only enablement.
            SetupControl();
        }

        /// <summary>
        /// OnHideFitInImage
        /// </summary>
        protected override void OnHideFitInImageChanged()
        {
            // Only the visibility of btnFitInImage depends on this, and SetupEnablement sets it.
            SetupEnablement();
        }
        //----------------------------------------------------------------
        // Internal members for derived classes
        //----------------------------------------------------------------

        /// <summary>
        /// OnFitToImage
        /// </summary>
        protected override void OnFitToImage()
        {
            // Nothing happens without both a subject and an image, and the fit is applied to the
            // segment itself, not the wrapper.
            if (Subject == null || Image == null)
                return;

            Subject.FitToImage(Image, 0.5, 0.5);
        }

        /// <summary>
        /// Set the subject and initialize from the subject
        /// </summary>
        /// <param name="newSubject">The new subject</param>
        public override void SetSubjectAndInitialize(object newSubject)
        {
            // This mirrors the Subject setter but goes through the base SetSubjectAndInitialize,
            // so the display is reinitialized too. newSubject must be a CogLineSegment or the cast
            // throws.
            if (newSubject == null)
            {
                CogLineSegmentPrivate oldObj = (CogLineSegmentPrivate)GetSubject();
                base.SetSubjectAndInitialize(null);
                if (oldObj != null)
                    oldObj.Release();
            }
            else
            {
                CogLineSegmentPrivate privObj = (CogLineSegmentPrivate)GetSubject();
                if (privObj == null)
                {
                    // No current private object, so set one
                    base.SetSubjectAndInitialize(new CogLineSegmentPrivate((CogLineSegment)newSubject));
                }
                else
                {
                    // There is a current private object
                    // If it contains the same object we are setting
                    // the subject to, do nothing (it will convert to being
                    // consolidated into the same subject when appropriate but
                    // until then the user is already accessing it as this subject).
                    // Otherwise, make a new private object and use it.
                    if (privObj.LineSegment != newSubject)
                    {
                        // Set to a new private object
                        base.SetSubjectAndInitialize(new CogLineSegmentPrivate((CogLineSegment)newSubject));
                        // As in the Subject setter, the old wrapper is released only after the new
                        // one is in place.
                        privObj.Release();
                    }
                }
            }
        }

        /// <summary>
        /// Setup mode
        /// </summary>
        private void SetupMode()
        {
            // Both radio handlers call this, so it can run more than once per switch. Comparing
            // with mDisplayMode makes every call after the first return without rebinding.
            if (radTwoPoints.Checked == true)
            {
                if (mDisplayMode == CogLineSegmentDisplayMode.TwoPoints)
                    return;
                // Rebinding by path points each numeric field at a different wrapper property. The
                // start fields use the two-point variants, whose setters write the coordinate
                // directly.
                mPropertyProvider.SetPath(numStartX, "StartXTwoPoints");
                mPropertyProvider.SetPath(numStartY, "StartYTwoPoints");
                mPropertyProvider.SetPath(numEndXLength, "EndX");
                mPropertyProvider.SetPath(numEndYRotation, "EndY");
                // Removing the positive-length minimum lets the reused third field accept any X
                // coordinate, down to the most negative double.
                numEndXLength.Minimum = Double.MinValue;
                numEndXLength.MinimumInclusive = true;
                // The degree/radian button is detached and hidden because the fourth field now
                // holds End Y, not an angle.
                btnRotation.NumericControl = null;
                btnRotation.Visible = false;
                lblStartX.Text = mStartXText;
                lblStartY.Text = mStartYText;
                lblEndXLength.Text = mEndXText;
                lblEndYRotation.Text = mEndYText;

                mToolTips.SetToolTip(lblStartX, mStartXTip);
                mToolTips.SetToolTip(numStartX, mStartXTip);
                mToolTips.SetToolTip(lblStartY, mStartYTip);
                mToolTips.SetToolTip(numStartY, mStartYTip);
                mToolTips.SetToolTip(lblEndXLength, mEndXTip);
                mToolTips.SetToolTip(numEndXLength, mEndXTip);
                mToolTips.SetToolTip(lblEndYRotation, mEndYTip);
                mToolTips.SetToolTip(numEndYRotation, mEndYTip);

                mDisplayMode = CogLineSegmentDisplayMode.TwoPoints;
            }
            else if (radPointLength.Checked == true)
            {
                if (mDisplayMode == CogLineSegmentDisplayMode.PointLength)
                    return;
                // In this mode the third and fourth fields show Length and Rotation, and the start
                // fields use setters that rewrite start, length and rotation together.
                mPropertyProvider.SetPath(numStartX, "StartXPointLength");
                mPropertyProvider.SetPath(numStartY, "StartYPointLength");
                mPropertyProvider.SetPath(numEndXLength, "Length");
                mPropertyProvider.SetPath(numEndYRotation, "Rotation");
                numEndXLength.Minimum = 1E-08;       // Length must be postive
                numEndXLength.MinimumInclusive = true;
                // The degree/radian button is tied to the fourth field and shown only while that
                // field holds Rotation.
                btnRotation.NumericControl = numEndYRotation;
                btnRotation.Visible = true;

                lblStartX.Text = mStartXText;
                lblStartY.Text = mStartYText;
                lblEndXLength.Text = mLengthText;
                lblEndYRotation.Text = mRotationText;

                mToolTips.SetToolTip(lblStartX, mStartXTip);
                mToolTips.SetToolTip(numStartX, mStartXTip);
                mToolTips.SetToolTip(lblStartY, mStartYTip);
                mToolTips.SetToolTip(numStartY, mStartYTip);
                mToolTips.SetToolTip(lblEndXLength, mLengthTip);
                mToolTips.SetToolTip(numEndXLength, mLengthTip);
                mToolTips.SetToolTip(lblEndYRotation, mRotationTip);
                mToolTips.SetToolTip(numEndYRotation, mRotationTip);
                mDisplayMode = CogLineSegmentDisplayMode.PointLength;
            }
        }

        /// <summary>
        /// Setup Layout
        /// </summary>
        private void SetupLayout()
        {
            // 34 is the height given to ctrlSelectedSpaceNameEdit in InitializeComponent. The
            // table sits just below that editor when it is shown and moves to the top when it is
            // hidden.
            if (HideSelectedSpaceName)
            {
                if (tlpLineSegment.Top != 0)
                {
                    tlpLineSegment.Top = 0;
                }
            }
            else
            {
                if (tlpLineSegment.Top != 34)
                {
                    tlpLineSegment.Top = 34;
                }
            }
            return;
        }

        /// <summary>
        /// Setup Enablement
        /// </summary>
        private void SetupEnablement()
        {
            // The space-name editor follows HideSelectedSpaceName and ReadOnly whether or not
            // there is a subject.
            ctrlSelectedSpaceNameEdit.Visible = !HideSelectedSpaceName;
            ctrlSelectedSpaceNameEdit.ReadOnly = ReadOnly;

            bool bEnabled = true;
            // The mode selector is disabled with no subject or while the subject is in use.
            if (SubjectInUse || Subject == null)
            {
                bEnabled = false;
            }
            grpSelectMode.Enabled = bEnabled; 
            btnFitInImage.Visible = !HideFitInImage;

            bool bStartXY = false;
            bool bEndXY = false;

            // bStartXY and bEndXY mean force read-only. Each is true when ReadOnly is set, when a
            // subject exists but is not interactive, or when the tested bits of mGraphicDOFEnable
            // are all clear. With no subject the interactive test is skipped.
            if (mDisplayMode == CogLineSegmentDisplayMode.TwoPoints)
            {
                //Check Start X Y
                bStartXY = (((ReadOnly) ||
                       ((Subject != null) && (!(mInteractive))) ||
                       (((int)mGraphicDOFEnable & 1) == 0)) ? true : false);

                // With (int)mGraphicDOFEnable equal to 1 in two-point mode, 1 & 1 is non-zero, so
                // the start fields stay editable. 1 & 2 is 0, so both end fields are forced
                // read-only.
                bEndXY = (((ReadOnly) ||
                       ((Subject != null) && (!(mInteractive))) ||
                       (((int)mGraphicDOFEnable & 2) == 0)) ? true : false);
            }            
            else
            {
                //Check (PointLength)
                bStartXY = (((ReadOnly) ||
                       ((Subject != null) && (!(mInteractive))) ||
                       (((int)mGraphicDOFEnable & unchecked((int)0x80000001)) == 0)) ? true : false);

                // In point/length mode the start fields stay editable if either bit of 0x80000001
                // is set, while length and rotation use the same bit 2 test as the end point in
                // two-point mode.
                bEndXY = (((ReadOnly) ||
                       ((Subject != null) && (!(mInteractive))) ||
                       (((int)mGraphicDOFEnable & 2) == 0)) ? true : false);
            }

            // Each pair of fields shares one flag, so X and Y, or length and rotation, are locked
            // and unlocked together.
            mPropertyProvider.SetForceReadOnly(numStartX, bStartXY);
            mPropertyProvider.SetForceReadOnly(numStartY, bStartXY);

            mPropertyProvider.SetForceReadOnly(numEndXLength, bEndXY);
            mPropertyProvider.SetForceReadOnly(numEndYRotation, bEndXY);

            bool bFitToImage = true;
            // Fitting needs both low bits set: values 1 or 2 give 1 & 3 = 1 or 2 & 3 = 2, neither
            // equal to 3, so the button is disabled.
            if (((int)mGraphicDOFEnable & 3) != 3)
            {
                bFitToImage = false;
            }

            // The button also needs a subject not in use, an editable control, an interactive
            // segment and an image. HideFitInImage only hides the button and does not enter this
            // test.
            btnFitInImage.Enabled = (((Subject != null) &&
                                    (!SubjectInUse) &&
                                    (!ReadOnly) &&
                                    (mInteractive) &&
                                    (Image != null)) && bFitToImage);
        }

        /// <summary>
        /// Setup the entire control
        /// </summary>
        private void SetupControl()
        {
            // Mode comes first because SetupEnablement picks its bit tests from mDisplayMode.
            SetupMode();
            SetupLayout();
            SetupEnablement();
        }

        /// <summary>
        /// Radio Two Points is changed
        /// </summary>
        /// <param name="sender">The object that sent the event</param>
        /// <param name="e">The event parameters</param>
        private void mRadTwoPoints_CheckedChanged(object sender, System.EventArgs e)
        {
            // Enablement is recomputed after the switch because the read-only bit tests differ per
            // mode.
            SetupMode();
            SetupEnablement();
        }

        /// <summary>
        /// Radio Point/Length is changed
        /// </summary>
        /// <param name="sender">The object that sent the event</param>
        /// <param name="e">The event parameters</param>
        private void mRadPointLength_CheckedChanged(object sender, System.EventArgs e)
        {
            SetupMode();
            SetupEnablement();
        }

        /// <summary>
        /// dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the controls in Controls are
            // disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            ctrlSelectedSpaceNameEdit = new CogSelectedSpaceNameEditV2();
            numStartY = new CogNumericUpDown();
            numEndXLength = new CogNumericUpDown();
            numStartX = new CogNumericUpDown();
            numEndYRotation = new CogNumericUpDown();
            lblEndYRotation = new System.Windows.Forms.Label();
            btnRotation = new CogDegRadButton();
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
            // btnFitInImage
            // 
            btnFitInImage.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            mElectricProvider.SetElectric(btnFitInImage, true);
            btnFitInImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnFitInImage.Location = new System.Drawing.Point(82, 121);
            btnFitInImage.Size = new System.Drawing.Size(103, 20);
            btnFitInImage.UseCompatibleTextRendering = true;
            btnFitInImage.UseVisualStyleBackColor = false;

            // 
            // ctrlSelectedSpaceNameEdit
            // 
            ctrlSelectedSpaceNameEdit.Location = new System.Drawing.Point(0, 0);
            ctrlSelectedSpaceNameEdit.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            ctrlSelectedSpaceNameEdit.Name = "ctrlSelectedSpaceNameEdit";
            ctrlSelectedSpaceNameEdit.ReadOnly = false;
            ctrlSelectedSpaceNameEdit.Size = new System.Drawing.Size(211, 34);
            ctrlSelectedSpaceNameEdit.TabIndex = 0;
            // 
            // numStartY
            // 
            mElectricProvider.SetElectric(numStartY, true);
            numStartY.HideSpinnersWhenReadOnly = true;
            numStartY.Location = new System.Drawing.Point(82, 56);
            numStartY.Margin = new System.Windows.Forms.Padding(0);
            numStartY.Name = "numStartY";
            mPropertyProvider.SetPath(numStartY, "StartYTwoPoints");
            numStartY.Size = new System.Drawing.Size(103, 20);
            mPropertyProvider.SetSubjectInUseMode(numStartY, CogSubjectInUseModeConstants.Queue);
            numStartY.TabIndex = 0;
            numStartY.Value = 1.0;
            // 
            // numEndXLength
            // 
            mElectricProvider.SetElectric(numEndXLength, true);
            numEndXLength.HideSpinnersWhenReadOnly = true;
            numEndXLength.Location = new System.Drawing.Point(82, 76);
            numEndXLength.Margin = new System.Windows.Forms.Padding(0);
            numEndXLength.Name = "numEndXLength";
            mPropertyProvider.SetPath(numEndXLength, "EndX");
            numEndXLength.Size = new System.Drawing.Size(103, 20);
            mPropertyProvider.SetSubjectInUseMode(numEndXLength, CogSubjectInUseModeConstants.Queue);
            numEndXLength.TabIndex = 0;
            numEndXLength.Value = 1.0;
            // 
            // numStartX
            // 
            mElectricProvider.SetElectric(numStartX, true);
            numStartX.HideSpinnersWhenReadOnly = true;
            numStartX.Location = new System.Drawing.Point(82, 36);
            numStartX.Margin = new System.Windows.Forms.Padding(0);
            numStartX.Name = "numStartX";
            mPropertyProvider.SetPath(numStartX, "StartXTwoPoints");
            numStartX.Size = new System.Drawing.Size(103, 20);
            mPropertyProvider.SetSubjectInUseMode(numStartX, CogSubjectInUseModeConstants.Queue);
            numStartX.TabIndex = 0;
            numStartX.Value = 1.0;
            // 
            // numEndYRotation
            // 
            mElectricProvider.SetElectric(numEndYRotation, true);
            numEndYRotation.HideSpinnersWhenReadOnly = true;
            numEndYRotation.Location = new System.Drawing.Point(82, 96);
            numEndYRotation.Margin = new System.Windows.Forms.Padding(0);
            numEndYRotation.Name = "numEndYRotation";
            mPropertyProvider.SetPath(numEndYRotation, "EndY");
            numEndYRotation.Size = new System.Drawing.Size(103, 20);
            mPropertyProvider.SetSubjectInUseMode(numEndYRotation, CogSubjectInUseModeConstants.Queue);
            numEndYRotation.TabIndex = 0;
            numEndYRotation.Value = 1.0;
            // 
            // lblEndYRotation
            // 
            lblEndYRotation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblEndYRotation.AutoSize = true;
            lblEndYRotation.Location = new System.Drawing.Point(9, 99);
            lblEndYRotation.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            lblEndYRotation.Name = "lblEndYRotation";
            lblEndYRotation.Size = new System.Drawing.Size(49, 13);
            lblEndYRotation.TabIndex = 0;
            lblEndYRotation.Text = "~End Y: ";
            // 
            // btnRotation
            // 
            btnRotation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnRotation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnRotation.Location = new System.Drawing.Point(187, 96);
            btnRotation.Margin = new System.Windows.Forms.Padding(0);
            btnRotation.Name = "btnRotation";
            btnRotation.Size = new System.Drawing.Size(28, 20);
            btnRotation.TabIndex = 0;
            btnRotation.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            btnRotation.UseCompatibleTextRendering = true;
            btnRotation.UseVisualStyleBackColor = false;
            btnRotation.Visible = false;
            // 
            // lblEndXLength
            // 
            lblEndXLength.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblEndXLength.AutoSize = true;
            lblEndXLength.Location = new System.Drawing.Point(9, 79);
            lblEndXLength.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            lblEndXLength.Name = "lblEndXLength";
            lblEndXLength.Size = new System.Drawing.Size(49, 13);
            lblEndXLength.TabIndex = 0;
            lblEndXLength.Text = "~End X: ";
            // 
            // lblStartY
            // 
            lblStartY.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblStartY.AutoSize = true;
            lblStartY.Location = new System.Drawing.Point(9, 59);
            lblStartY.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            lblStartY.Name = "lblStartY";
            lblStartY.Size = new System.Drawing.Size(49, 13);
            lblStartY.TabIndex = 0;
            lblStartY.Text = "~Start Y:";
            // 
            // lblStartX
            // 
            lblStartX.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblStartX.AutoSize = true;
            lblStartX.Location = new System.Drawing.Point(9, 39);
            lblStartX.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            lblStartX.Name = "lblStartX";
            lblStartX.Size = new System.Drawing.Size(52, 13);
            lblStartX.TabIndex = 0;
            lblStartX.Text = "~Start X: ";
            // 
            // grpSelectMode
            // 
            tlpLineSegment.SetColumnSpan(grpSelectMode, 3);
            grpSelectMode.Controls.Add(radPointLength);
            grpSelectMode.Controls.Add(radTwoPoints);
            grpSelectMode.Enabled = false;
            grpSelectMode.Location = new System.Drawing.Point(9, 0);
            grpSelectMode.Margin = new System.Windows.Forms.Padding(9, 0, 0, 0);
            grpSelectMode.Name = "grpSelectMode";
            grpSelectMode.Padding = new System.Windows.Forms.Padding(0);
            grpSelectMode.Size = new System.Drawing.Size(201, 34);
            grpSelectMode.TabIndex = 1;
            grpSelectMode.TabStop = false;
            grpSelectMode.Text = "~Select Mode";
            // 
            // radPointLength
            // 
            radPointLength.AutoSize = true;
            radPointLength.Location = new System.Drawing.Point(96, 13);
            radPointLength.Name = "radPointLength";
            radPointLength.Size = new System.Drawing.Size(94, 17);
            radPointLength.TabIndex = 0;
            radPointLength.Text = "~Point/Length";
            radPointLength.UseVisualStyleBackColor = true;
            radPointLength.CheckedChanged += new System.EventHandler(mRadPointLength_CheckedChanged);
            // 
            // radTwoPoints
            // 
            radTwoPoints.AutoSize = true;
            radTwoPoints.Checked = true;
            radTwoPoints.Location = new System.Drawing.Point(7, 13);
            radTwoPoints.Name = "radTwoPoints";
            radTwoPoints.Size = new System.Drawing.Size(70, 17);
            radTwoPoints.TabIndex = 0;
            radTwoPoints.TabStop = true;
            radTwoPoints.Text = "~2 Points";
            radTwoPoints.UseVisualStyleBackColor = true;
            radTwoPoints.CheckedChanged += new System.EventHandler(mRadTwoPoints_CheckedChanged);
            // 
            // tlpLineSegment
            // 
            tlpLineSegment.ColumnCount = 3;
            tlpLineSegment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            tlpLineSegment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            tlpLineSegment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tlpLineSegment.Controls.Add(grpSelectMode, 0, 0);
            tlpLineSegment.Controls.Add(lblStartX, 0, 1);
            tlpLineSegment.Controls.Add(lblStartY, 0, 2);
            tlpLineSegment.Controls.Add(lblEndXLength, 0, 3);
            tlpLineSegment.Controls.Add(btnFitInImage, 1, 5);
            tlpLineSegment.Controls.Add(btnRotation, 2, 4);
            tlpLineSegment.Controls.Add(lblEndYRotation, 0, 4);
            tlpLineSegment.Controls.Add(numEndYRotation, 1, 4);
            tlpLineSegment.Controls.Add(numStartX, 1, 1);
            tlpLineSegment.Controls.Add(numEndXLength, 1, 3);
            tlpLineSegment.Controls.Add(numStartY, 1, 2);
            tlpLineSegment.Location = new System.Drawing.Point(0, 34);
            tlpLineSegment.Margin = new System.Windows.Forms.Padding(0);
            tlpLineSegment.Name = "tlpLineSegment";
            tlpLineSegment.RowCount = 6;
            tlpLineSegment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tlpLineSegment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpLineSegment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpLineSegment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpLineSegment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpLineSegment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tlpLineSegment.Size = new System.Drawing.Size(215, 141);
            tlpLineSegment.TabIndex = 2;
            tlpLineSegment.Controls.SetChildIndex(numStartY, 0);
            tlpLineSegment.Controls.SetChildIndex(numEndXLength, 0);
            tlpLineSegment.Controls.SetChildIndex(numStartX, 0);
            tlpLineSegment.Controls.SetChildIndex(numEndYRotation, 0);
            tlpLineSegment.Controls.SetChildIndex(lblEndYRotation, 0);
            tlpLineSegment.Controls.SetChildIndex(btnRotation, 0);
            tlpLineSegment.Controls.SetChildIndex(btnFitInImage, 0);
            tlpLineSegment.Controls.SetChildIndex(lblEndXLength, 0);
            tlpLineSegment.Controls.SetChildIndex(lblStartY, 0);
            tlpLineSegment.Controls.SetChildIndex(lblStartX, 0);
            tlpLineSegment.Controls.SetChildIndex(grpSelectMode, 0);
            // 
            // CogLineSegmentEditV2
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(tlpLineSegment);
            Controls.Add(ctrlSelectedSpaceNameEdit);
            Name = "CogLineSegmentEditV2";
            Size = new System.Drawing.Size(217, 176);
            grpSelectMode.ResumeLayout(false);
            grpSelectMode.PerformLayout();
            tlpLineSegment.ResumeLayout(false);
            tlpLineSegment.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Local data members
        /// </summary>
        private CogLineSegmentDisplayMode mDisplayMode;
        /// <summary>
        /// LocalizeGUI fills these strings once, and SetupMode copies them onto the labels and
        /// tooltips on each mode change.
        /// </summary>
        private string mStartXText;
        private string mStartXTip;
        private string mStartYText;
        private string mStartYTip;
        private string mEndXText;
        private string mEndXTip;
        private string mEndYText;
        private string mEndYTip;
        private string mLengthText;
        private string mLengthTip;
        private string mRotationText;
        private string mRotationTip;

        // data
        private bool mInteractive;
        /// <summary>
        /// mInteractive and mGraphicDOFEnable are copies of the segment's values, taken in
        /// InitializeFromSubject and SubjectValuesChanged; SetupEnablement reads only these copies.
        /// </summary>
        private CogLineSegmentDOFConstants mGraphicDOFEnable;

        private IContainer components;
        private CogSelectedSpaceNameEditV2 ctrlSelectedSpaceNameEdit;
        /// <summary>
        /// The four numeric fields are reused across modes, and the property each one is bound to
        /// changes with mDisplayMode, so their names cover both meanings.
        /// </summary>
        private CogNumericUpDown numStartY;
        private CogNumericUpDown numEndXLength;
        private CogNumericUpDown numStartX;
        private CogNumericUpDown numEndYRotation;
        private System.Windows.Forms.Label lblEndYRotation;
        /// <summary>
        /// This button is visible and attached to numEndYRotation only in point/length mode.
        /// </summary>
        private CogDegRadButton btnRotation;
        private System.Windows.Forms.Label lblEndXLength;
        private System.Windows.Forms.Label lblStartY;
        private System.Windows.Forms.Label lblStartX;
        private System.Windows.Forms.GroupBox grpSelectMode;
        private System.Windows.Forms.TableLayoutPanel tlpLineSegment;
        private System.Windows.Forms.RadioButton radPointLength;
        private System.Windows.Forms.RadioButton radTwoPoints;
    }
}
