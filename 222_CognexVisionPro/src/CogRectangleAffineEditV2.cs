/*
 * Provides a WinForms editing control for an affine rectangle graphic: six numeric boxes whose
 * meaning depends on the selected mode, which is origin with lengths, rotation and skew, center
 * with lengths, rotation and skew, or origin plus two corner points. A private wrapper class sits
 * between the control and the rectangle and exposes one double property per facet, which the
 * property provider binds to by name. Each wrapper setter reads the full parameter set in one
 * form, replaces one value and writes the whole set back. Change flags raised by the rectangle are
 * re-raised as the wrapper's own facet flags, and interactivity flags make the control recompute
 * which boxes are editable. SetupControl applies mode binding, layout and enablement in that order
 * whenever the subject is initialized.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.VisionPro;
using System.Data;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// Editor control registered for the toolbox. It holds the wrapped subject through the base
    /// class's GetSubject and SetSubject, and caches the subject's interactive and
    /// degree-of-freedom state so enablement can be recomputed without querying the rectangle each
    /// time.
    /// </summary>
    [ToolboxItem(true), System.Drawing.ToolboxBitmap(typeof(Cognex.VisionPro.CogRectangleAffineEditV2), "Bitmaps.CogRectangleAffineEditV2.bmp")]
    public class CogRectangleAffineEditV2 : Cognex.VisionPro.CogShapeEditControlBaseV2
    {
        /// <summary>
        /// Default constructor for the designer and toolbox. It builds the control with the subject
        /// not in use and delegate queuing off.
        /// </summary>
        public CogRectangleAffineEditV2() : this(false, false) { }
        /// <summary>
        /// The base is always constructed with subjectInUse false. The requested value is assigned
        /// only as the last statement, after the child controls, localized texts and tooltips
        /// exist, so anything the setter touches finds the control fully built.
        /// </summary>
        public CogRectangleAffineEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // local members init
            this.mDisplayMode = CogRectangleAffineDisplayMode.Initial;

            // init the selected space name control
            this.ctrlSelectedSpaceNameEdit.EnableDelegateQueuing = this.EnableDelegateQueuing;
            // The space-name child copies the flags now, while SubjectInUse still holds the base's
            // initial value. Registering it afterwards lets the base class manage it together with
            // this control.
            this.ctrlSelectedSpaceNameEdit.SubjectInUse = this.SubjectInUse;
            this.RegisterComponent(this.ctrlSelectedSpaceNameEdit);

            // setup Cognex.VisionPro.Implementation.ErrorProvider
            base.mPropertyProvider.ErrorProvider.SetIconAlignment(this.numFirst, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            // Every numeric box gets its error icon on the left, so the icon does not cover the
            // deg/rad buttons in the right-hand column.
            base.mPropertyProvider.ErrorProvider.SetIconAlignment(this.numSecond, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            base.mPropertyProvider.ErrorProvider.SetIconAlignment(this.numThird, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            base.mPropertyProvider.ErrorProvider.SetIconAlignment(this.numFourth, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            base.mPropertyProvider.ErrorProvider.SetIconAlignment(this.numFifth, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            base.mPropertyProvider.ErrorProvider.SetIconAlignment(this.numSixth, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);

            // init the numFifth && numSixth degRadButtons
            this.btnFifthDegRad.NumericControl = this.numFifth;
            // Only the fifth and sixth boxes get a deg/rad toggle, because only those rows hold
            // angles in origin and center modes. SetupMode detaches both toggles in three-point
            // mode.
            this.btnSixthDegRad.NumericControl = this.numSixth;

            // ResourceKeys strings init
            this.mOriginXText = this.GetLocalText("RkRectangleAffineOriginX");
            // Label and tooltip strings for every mode are loaded once here and kept in fields, so
            // SetupMode only swaps cached strings when the mode changes.
            this.mOriginYText = this.GetLocalText("RkRectangleAffineOriginY");
            this.mLengthXText = this.GetLocalText("RkRectangleAffineLengthX");
            this.mLengthYText = this.GetLocalText("RkRectangleAffineLengthY");
            this.mRotationText = this.GetLocalText("RkRectangleAffineRotation");
            this.mSkewText = this.GetLocalText("RkRectangleAffineSkew");
            // The center labels and tooltips reuse the circle editor's resource keys, not
            // rectangle-specific ones.
            this.mCenterXText = this.GetLocalText("RkCircleCenterX");
            this.mCenterYText = this.GetLocalText("RkCircleCenterY");
            this.mCornerXXText = this.GetLocalText("RkRectangleAffineCornerXX");
            this.mCornerXYText = this.GetLocalText("RkRectangleAffineCornerXY");
            this.mCornerYXText = this.GetLocalText("RkRectangleAffineCornerYX");
            this.mCornerYYText = this.GetLocalText("RkRectangleAffineCornerYY");
            this.mOriginXTip = this.GetLocalText("RkRectangleAffineTipOriginX");
            this.mOriginYTip = this.GetLocalText("RkRectangleAffineTipOriginY");
            this.mLengthXTip = this.GetLocalText("RkRectangleAffineTipLengthX");
            this.mLengthYTip = this.GetLocalText("RkRectangleAffineTipLengthY");
            this.mRotationTip = this.GetLocalText("RkRectangleAffineTipRotation");
            this.mSkewTip = this.GetLocalText("RkRectangleAffineTipSkew");
            this.mCenterXTip = this.GetLocalText("RkCircleTipCenterX");
            this.mCenterYTip = this.GetLocalText("RkCircleTipCenterY");
            this.mCornerXXTip = this.GetLocalText("RkRectangleAffineTipCornerXX");
            this.mCornerXYTip = this.GetLocalText("RkRectangleAffineTipCornerXY");
            this.mCornerYXTip = this.GetLocalText("RkRectangleAffineTipCornerYX");
            this.mCornerYYTip = this.GetLocalText("RkRectangleAffineTipCornerYY");
            // The radio group caption and the radio button texts are set once, because they stay
            // the same in every mode.
            this.grpSelectMode.Text = this.GetLocalText("RkRectangleAffineSelectMode");
            this.radOrigin.Text = this.GetLocalText("RkRectangleAffineOrigin");
            this.radCenter.Text = this.GetLocalText("RkRectangleAffineCenter");
            this.rad3Points.Text = this.GetLocalText("RkRectangleAffine3Points");
            // The initial labels match origin mode, which is the radio button checked by default
            // in InitializeComponent.
            this.lblFirst.Text = this.mOriginXText;
            this.lblSecond.Text = this.mOriginYText;
            this.lblThird.Text = this.mLengthXText;
            this.lblFourth.Text = this.mLengthYText;
            this.lblFifth.Text = this.mRotationText;
            this.lblSixth.Text = this.mSkewText;
            this.btnFitInImage.Text = this.GetLocalText("RkCircleFitInImage");
            this.mToolTips.SetToolTip(this.grpSelectMode, this.GetLocalText("RkRectangleAffineTipSelectMode"));
            this.mToolTips.SetToolTip(this.radOrigin, this.GetLocalText("RkRectangleAffineTipOrigin"));
            this.mToolTips.SetToolTip(this.radCenter, this.GetLocalText("RkRectangleAffineTipCenter"));
            this.mToolTips.SetToolTip(this.rad3Points, this.GetLocalText("RkRectangleAffineTip3Points"));
            // Each label and its numeric box share one tooltip, so hovering either part of a row
            // gives the same help. SetupMode resets these pairs when the mode changes.
            this.mToolTips.SetToolTip(this.lblFirst, this.mOriginXTip);
            this.mToolTips.SetToolTip(this.numFirst, this.mOriginXTip);
            this.mToolTips.SetToolTip(this.lblSecond, this.mOriginYTip);
            this.mToolTips.SetToolTip(this.numSecond, this.mOriginYTip);
            this.mToolTips.SetToolTip(this.lblThird, this.mLengthXTip);
            this.mToolTips.SetToolTip(this.numThird, this.mLengthXTip);
            this.mToolTips.SetToolTip(this.lblFourth, this.mLengthYTip);
            this.mToolTips.SetToolTip(this.numFourth, this.mLengthYTip);
            this.mToolTips.SetToolTip(this.lblFifth, this.mRotationTip);
            this.mToolTips.SetToolTip(this.numFifth, this.mRotationTip);
            this.mToolTips.SetToolTip(this.lblSixth, this.mSkewTip);
            this.mToolTips.SetToolTip(this.numSixth, this.mSkewTip);
            this.mToolTips.SetToolTip(this.btnFitInImage, this.GetLocalText("RkCircleTipFitInImage"));

            // Assigned last, so that any enablement work it causes runs against initialized
            // controls and loaded strings.
            this.SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Looks up a localized string by resource key in the shared controls resource table. Every
        /// label, tooltip and caption in this control is loaded through this method.
        /// </summary>
        private string GetLocalText(string sKeyString)
        {
            return CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), sKeyString);
        }

        #region local support routines
        /// <summary>
        /// Hidden from the designer and the property grid because the subject is a runtime object.
        /// Callers see the raw rectangle, while the base class stores the private wrapper.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CogRectangleAffine Subject
        {
            get
            {
                // The stored subject is always a CogRectangleAffinePrivate or null, because every
                // path that sets it wraps the rectangle first. That makes the cast valid, and the
                // getter returns null when no subject is set.
                CogRectangleAffinePrivate privateSubject = (CogRectangleAffinePrivate)(this.GetSubject());

                return (privateSubject != null ? privateSubject.RectangleAffine : null);
            }
            set
            {
                // Each assignment builds a new wrapper, which subscribes to the rectangle's
                // Changed event at once. OnSubjectChanging unhooks the previous wrapper, so a
                // rectangle assigned repeatedly does not collect stale handlers.
                this.SetSubject(value != null ? new CogRectangleAffinePrivate(value) : null);
            }
        }

        /// <summary>
        /// Runs the base initialization first, then hands the unwrapped rectangle to the space-name
        /// child. The cached DOF state is refreshed only when a subject exists, so after the
        /// subject is cleared the last cached values stay in place. SetupControl then applies mode,
        /// layout and enablement.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            this.ctrlSelectedSpaceNameEdit.SetSubjectAndInitialize(this.Subject);
            if (this.Subject != null)
            {
                this.mInteractive = this.Subject.Interactive;
                this.mGraphicDOFEnable = this.Subject.GraphicDOFEnable;
            }
            this.SetupControl();
        }
        /// <summary>
        /// When the subject becomes in use or free again, only enablement changes. Mode and layout
        /// do not depend on this flag.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            this.SetupEnablement();
        }
        /// <summary>
        /// The base handles ordinary value refreshes. Only the wrapper's SfDOFInteractive bit,
        /// which mRectangleAffine_Changed raises for three raw subject flags, makes the control
        /// re-read Interactive and GraphicDOFEnable and recompute enablement.
        /// </summary>
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            if (0 != (e.StateFlags & CogRectangleAffinePrivate.SfDOFInteractive))
            {
                this.mInteractive = this.Subject.Interactive;
                this.mGraphicDOFEnable = this.Subject.GraphicDOFEnable;
                this.SetupEnablement();
            }
        }
        /// <summary>
        /// Wraps the incoming object before the base stores it, which keeps the cast in the Subject
        /// getter valid. Passing anything other than a CogRectangleAffine throws
        /// InvalidCastException here.
        /// </summary>
        public override void SetSubjectAndInitialize(object newSubject)
        {
            base.SetSubjectAndInitialize(newSubject != null ? new CogRectangleAffinePrivate((CogRectangleAffine)newSubject) : null);
        }
        /// <summary>
        /// Unhooks the outgoing wrapper from its rectangle before the subject is replaced. Without
        /// this, a rectangle that outlives this control would keep the old wrapper subscribed and
        /// would keep raising change events through it.
        /// </summary>
        protected override void OnSubjectChanging(EventArgs e)
        {
            base.OnSubjectChanging(e);
            CogRectangleAffinePrivate privateSubject = (CogRectangleAffinePrivate)(this.GetSubject());
            if (privateSubject != null) privateSubject.UnhookChangedEvent();
        }
        /// <summary>
        /// The space-name child gets the same image, and enablement is recomputed because Fit In
        /// Image requires an image.
        /// </summary>
        protected override void OnImageChanged()
        {
            this.ctrlSelectedSpaceNameEdit.Image = this.Image;
            SetupEnablement();
        }
        protected override void OnReadOnlyChanged()
        {
            SetupEnablement();
        }
        /// <summary>
        /// Hiding or showing the space-name editor moves the table, so the full setup runs, not
        /// just enablement.
        /// </summary>
        protected override void OnHideSelectedSpaceNameChanged()
        {
            SetupControl();
        }
        protected override void OnHideFitInImageChanged()
        {
            SetupEnablement();
        }

        /// <summary>
        /// Returns silently when there is no subject or no image. Otherwise it asks the rectangle
        /// to fit itself to the image with the fixed arguments 0.5 and 0.5. The resulting changes
        /// come back through the wrapper's change translation, so the boxes update.
        /// </summary>
        protected override void OnFitToImage()
        {
            if (this.Subject == null)
                return;
            if (this.Image == null)
                return;
            this.Subject.FitToImage(this.Image, 0.5, 0.5);
        }

        /// <summary>
        /// Binds the six boxes to the wrapper properties for the checked radio button and sets the
        /// matching labels, tooltips, length minimums and deg/rad buttons. Each branch returns
        /// early when mDisplayMode already equals its mode. Because it reads which button is
        /// checked, not which one fired, the handlers of both the button losing and the button
        /// gaining the check can call it, and the rebinding happens once.
        /// </summary>
        private void SetupMode()
        {
            if (this.radOrigin.Checked)
            {
                // The constructor sets mDisplayMode to Initial, so the first call does not return
                // here. It rebinds and replaces the designer's minimum of 0 exclusive on the
                // length boxes.
                if (this.mDisplayMode == CogRectangleAffineDisplayMode.Origin)
                    return;

                // origin radbutton
                this.mPropertyProvider.SetPath(this.numFirst, "OriginXFixedLengths");
                // In this mode the property names end in FixedLengths or FixedOrigin. Each setter
                // therefore goes through SetOriginHelper, which keeps the other origin-form
                // values, such as lengths, rotation and skew, while one value changes.
                this.mPropertyProvider.SetPath(this.numSecond, "OriginYFixedLengths");
                this.mPropertyProvider.SetPath(this.numThird, "LengthXFixedOrigin");
                this.mPropertyProvider.SetPath(this.numFourth, "LengthYFixedOrigin");
                this.mPropertyProvider.SetPath(this.numFifth, "RotationFixedOrigin");
                this.mPropertyProvider.SetPath(this.numSixth, "SkewFixedOrigin");
                // A minimum of 0.00000001, inclusive, keeps lengths strictly positive: an entry of
                // 0 falls below the bound, while 0.00000001 itself is accepted.
                this.numThird.Minimum = 0.00000001;
                this.numThird.MinimumInclusive = true;
                this.numFourth.Minimum = 0.00000001;
                this.numFourth.MinimumInclusive = true;

                // setup labels
                this.lblFirst.Text = this.mOriginXText;
                this.lblSecond.Text = this.mOriginYText;
                this.lblThird.Text = this.mLengthXText;
                this.lblFourth.Text = this.mLengthYText;
                this.lblFifth.Text = this.mRotationText;
                this.lblSixth.Text = this.mSkewText;

                this.mToolTips.SetToolTip(this.lblFirst, this.mOriginXTip);
                this.mToolTips.SetToolTip(this.numFirst, this.mOriginXTip);
                this.mToolTips.SetToolTip(this.lblSecond, this.mOriginYTip);
                this.mToolTips.SetToolTip(this.numSecond, this.mOriginYTip);
                this.mToolTips.SetToolTip(this.lblThird, this.mLengthXTip);
                this.mToolTips.SetToolTip(this.numThird, this.mLengthXTip);
                this.mToolTips.SetToolTip(this.lblFourth, this.mLengthYTip);
                this.mToolTips.SetToolTip(this.numFourth, this.mLengthYTip);
                this.mToolTips.SetToolTip(this.lblFifth, this.mRotationTip);
                this.mToolTips.SetToolTip(this.numFifth, this.mRotationTip);
                this.mToolTips.SetToolTip(this.lblSixth, this.mSkewTip);
                this.mToolTips.SetToolTip(this.numSixth, this.mSkewTip);
                this.btnFifthDegRad.NumericControl = this.numFifth;
                this.btnFifthDegRad.Visible = true;
                this.btnSixthDegRad.NumericControl = this.numSixth;
                // The fifth and sixth rows hold rotation and skew here, so both toggles are
                // reattached and shown. This restores them after three-point mode has detached
                // them.
                this.btnSixthDegRad.Visible = true;
                this.mDisplayMode = CogRectangleAffineDisplayMode.Origin;
            }
            else if (this.radCenter.Checked)
            {
                // Same early-exit rule as origin mode: a repeated CheckedChanged for center mode
                // changes nothing.
                if (this.mDisplayMode == CogRectangleAffineDisplayMode.Center)
                    return;

                // center radbutton
                this.mPropertyProvider.SetPath(this.numFirst, "CenterX");
                // The Center and FixedCenter paths all go through SetCenterHelper. Changing a
                // length, rotation or skew here keeps the center point fixed, whereas the same
                // edit in origin mode keeps the origin fixed.
                this.mPropertyProvider.SetPath(this.numSecond, "CenterY");
                this.mPropertyProvider.SetPath(this.numThird, "LengthXFixedCenter");
                this.mPropertyProvider.SetPath(this.numFourth, "LengthYFixedCenter");
                this.mPropertyProvider.SetPath(this.numFifth, "RotationFixedCenter");
                this.mPropertyProvider.SetPath(this.numSixth, "SkewFixedCenter");
                // Lengths keep the same positive lower bound as in origin mode.
                this.numThird.Minimum = 0.00000001;
                this.numThird.MinimumInclusive = true;
                this.numFourth.Minimum = 0.00000001;
                this.numFourth.MinimumInclusive = true;

                // setup labels
                this.lblFirst.Text = this.mCenterXText;
                this.lblSecond.Text = this.mCenterYText;
                this.lblThird.Text = this.mLengthXText;
                this.lblFourth.Text = this.mLengthYText;
                this.lblFifth.Text = this.mRotationText;
                this.lblSixth.Text = this.mSkewText;

                this.mToolTips.SetToolTip(this.lblFirst, this.mCenterXTip);
                this.mToolTips.SetToolTip(this.numFirst, this.mCenterXTip);
                this.mToolTips.SetToolTip(this.lblSecond, this.mCenterYTip);
                this.mToolTips.SetToolTip(this.numSecond, this.mCenterYTip);
                this.mToolTips.SetToolTip(this.lblThird, this.mLengthXTip);
                this.mToolTips.SetToolTip(this.numThird, this.mLengthXTip);
                this.mToolTips.SetToolTip(this.lblFourth, this.mLengthYTip);
                this.mToolTips.SetToolTip(this.numFourth, this.mLengthYTip);
                this.mToolTips.SetToolTip(this.lblFifth, this.mRotationTip);
                this.mToolTips.SetToolTip(this.numFifth, this.mRotationTip);
                this.mToolTips.SetToolTip(this.lblSixth, this.mSkewTip);
                this.mToolTips.SetToolTip(this.numSixth, this.mSkewTip);
                this.btnFifthDegRad.NumericControl = this.numFifth;
                this.btnFifthDegRad.Visible = true;
                this.btnSixthDegRad.NumericControl = this.numSixth;
                this.btnSixthDegRad.Visible = true;
                this.mDisplayMode = CogRectangleAffineDisplayMode.Center;
            }
            else
            {
                // The fallback branch covers three-point mode, which is used whenever neither
                // origin nor center is checked.
                if (this.mDisplayMode == CogRectangleAffineDisplayMode.ThreePoint)
                    return;

                // 3Points radbutton
                this.mPropertyProvider.SetPath(this.numFirst, "OriginXFixedCorners");
                // All six paths here go through SetCornerHelper, which reads and writes the
                // origin-and-two-corners form of the rectangle.
                this.mPropertyProvider.SetPath(this.numSecond, "OriginYFixedCorners");
                this.mPropertyProvider.SetPath(this.numThird, "CornerXX");
                this.mPropertyProvider.SetPath(this.numFourth, "CornerXY");
                this.mPropertyProvider.SetPath(this.numFifth, "CornerYX");
                this.mPropertyProvider.SetPath(this.numSixth, "CornerYY");
                // Rows three and four now hold corner coordinates, which may be negative, so the
                // positive length bound is replaced by double.MinValue.
                this.numThird.Minimum = double.MinValue;
                this.numThird.MinimumInclusive = true;
                this.numFourth.Minimum = double.MinValue;
                this.numFourth.MinimumInclusive = true;

                // setup labels
                this.lblFirst.Text = this.mOriginXText;
                this.lblSecond.Text = this.mOriginYText;
                this.lblThird.Text = this.mCornerXXText;
                this.lblFourth.Text = this.mCornerXYText;
                this.lblFifth.Text = this.mCornerYXText;
                this.lblSixth.Text = this.mCornerYYText;

                this.mToolTips.SetToolTip(this.lblFirst, this.mOriginXTip);
                this.mToolTips.SetToolTip(this.numFirst, this.mOriginXTip);
                this.mToolTips.SetToolTip(this.lblSecond, this.mOriginYTip);
                this.mToolTips.SetToolTip(this.numSecond, this.mOriginYTip);
                this.mToolTips.SetToolTip(this.lblThird, this.mCornerXXTip);
                this.mToolTips.SetToolTip(this.numThird, this.mCornerXXTip);
                this.mToolTips.SetToolTip(this.lblFourth, this.mCornerXYTip);
                this.mToolTips.SetToolTip(this.numFourth, this.mCornerXYTip);
                this.mToolTips.SetToolTip(this.lblFifth, this.mCornerYXTip);
                this.mToolTips.SetToolTip(this.numFifth, this.mCornerYXTip);
                this.mToolTips.SetToolTip(this.lblSixth, this.mCornerYYTip);
                this.mToolTips.SetToolTip(this.numSixth, this.mCornerYYTip);
                // No row holds an angle in this mode, so both toggles are hidden and unlinked from
                // their boxes. This keeps a toggle from converting a coordinate as if it were an
                // angle.
                this.btnFifthDegRad.Visible = false;
                this.btnFifthDegRad.NumericControl = null;
                this.btnSixthDegRad.Visible = false;
                this.btnSixthDegRad.NumericControl = null;
                this.mDisplayMode = CogRectangleAffineDisplayMode.ThreePoint;
            }
        }

        /// <summary>
        /// Places the table directly under the space-name editor when that editor is shown, or at
        /// the top of the control when it is hidden. Top is assigned only when it differs, so
        /// repeated calls do not relayout.
        /// </summary>
        private void SetupLayout()
        {
            if (this.HideSelectedSpaceName)   // Hide Selected Space Name
            {
                if (this.tlpRectangleAffineEdit.Top != 0)
                    this.tlpRectangleAffineEdit.Top = 0;
            }
            else     // Show Selected Space Name
            {
                // The shown position is 34, which is 33 for the space-name editor plus 1 of
                // padding above grpSelectMode. The comparison and the assignment must be changed
                // together, or the table will be moved on every call.
                if (this.tlpRectangleAffineEdit.Top != 34)      // 33 for ctrlSelectedSpaceNameEdit; 1 for grpSelectMode
                    this.tlpRectangleAffineEdit.Top = 33 + 1;      // specified padding for grpSelectMode
            }
        }


        // manage the enableds of the numeric text boxes and Fit In Image button
        private void SetupEnablement()
        {
            // process enablement
            bool fNumFirstIsReadOnly = true;
            // All flags start read-only, and each one is then computed below from the same three
            // conditions.
            bool fNumSecondIsReadOnly = true;
            bool fNumThirdIsReadOnly = true;
            bool fNumFourthIsReadOnly = true;
            bool fNumFifthIsReadOnly = true;
            bool fNumSixthIsReadOnly = true;
            bool fFitInImageIsReadOnly = true;
            this.ctrlSelectedSpaceNameEdit.Visible = !HideSelectedSpaceName;
            this.ctrlSelectedSpaceNameEdit.ReadOnly = this.ReadOnly;
            // Modes cannot be switched while the subject is in use or when there is no subject.
            if (this.SubjectInUse || this.Subject == null)
            {
                this.grpSelectMode.Enabled = false;
            }
            else
            {
                this.grpSelectMode.Enabled = true;
            }            
            this.btnFitInImage.Visible = !HideFitInImage;
            // A box is read-only when the control is read-only, when a subject exists but is not
            // interactive, or when the cached DOF mask lacks the bits that box needs. The first
            // two boxes need any bit in All; the third and fourth need Position or Size. With no
            // subject ever set, mGraphicDOFEnable keeps its default of zero, so every box is
            // read-only.
            fNumFirstIsReadOnly = this.ReadOnly || (this.Subject != null && !this.mInteractive) || (0 == (this.mGraphicDOFEnable & CogRectangleAffineDOFConstants.All));
            fNumSecondIsReadOnly = this.ReadOnly || (this.Subject != null && !this.mInteractive) || (0 == (this.mGraphicDOFEnable & CogRectangleAffineDOFConstants.All));
            fNumThirdIsReadOnly = this.ReadOnly || (this.Subject != null && !this.mInteractive) || (0 == (this.mGraphicDOFEnable & (CogRectangleAffineDOFConstants.Position | CogRectangleAffineDOFConstants.Size)));
            fNumFourthIsReadOnly = this.ReadOnly || (this.Subject != null && !this.mInteractive) || (0 == (this.mGraphicDOFEnable & (CogRectangleAffineDOFConstants.Position | CogRectangleAffineDOFConstants.Size)));
            // The fifth box tests Rotation and the sixth tests Skew, in every mode. In three-point
            // mode these tests still decide whether the corner coordinates shown in those rows can
            // be edited. For example, a mask with Rotation but without Skew leaves the fifth box
            // editable and the sixth read-only.
            fNumFifthIsReadOnly = this.ReadOnly || (this.Subject != null && !this.mInteractive) || (0 == (this.mGraphicDOFEnable & CogRectangleAffineDOFConstants.Rotation));
            fNumSixthIsReadOnly = this.ReadOnly || (this.Subject != null && !this.mInteractive) || (0 == (this.mGraphicDOFEnable & CogRectangleAffineDOFConstants.Skew));
            // Read-only is forced through the property provider rather than set on the boxes
            // directly.
            this.mPropertyProvider.SetForceReadOnly(this.numFirst, fNumFirstIsReadOnly);
            this.mPropertyProvider.SetForceReadOnly(this.numSecond, fNumSecondIsReadOnly);
            this.mPropertyProvider.SetForceReadOnly(this.numThird, fNumThirdIsReadOnly);
            this.mPropertyProvider.SetForceReadOnly(this.numFourth, fNumFourthIsReadOnly);
            this.mPropertyProvider.SetForceReadOnly(this.numFifth, fNumFifthIsReadOnly);
            this.mPropertyProvider.SetForceReadOnly(this.numSixth, fNumSixthIsReadOnly);
            // Fit In Image is allowed only if all six boxes are editable and the mask has the
            // Position bit. In the example above, the read-only sixth box alone disables the
            // button.
            fFitInImageIsReadOnly = (fNumFirstIsReadOnly || fNumSecondIsReadOnly || fNumThirdIsReadOnly || fNumFourthIsReadOnly || fNumFifthIsReadOnly || fNumSixthIsReadOnly);
            if (0 == (this.mGraphicDOFEnable & CogRectangleAffineDOFConstants.Position))
                fFitInImageIsReadOnly = true;
            // Beyond the box checks, the button also needs a subject that is not in use and an
            // image to fit to.
            this.btnFitInImage.Enabled = ((this.Subject != null && !this.SubjectInUse) && (this.Image != null)) && (!fFitInImageIsReadOnly);
        }

        /// <summary>
        /// Order matters: SetupMode binds the boxes before SetupEnablement forces their read-only
        /// state, and SetupLayout places the table first.
        /// </summary>
        private void SetupControl()
        {
            SetupMode();
            SetupLayout();
            SetupEnablement();
        }

        /// <summary>
        /// All three radio handlers call the same SetupMode, which reads the current checked state
        /// itself.
        /// </summary>
        private void radOrigin_CheckedChanged(object sender, System.EventArgs e)
        {
            SetupMode();
        }

        private void radCenter_CheckedChanged(object sender, System.EventArgs e)
        {
            SetupMode();
        }

        private void rad3Points_CheckedChanged(object sender, System.EventArgs e)
        {
            SetupMode();
        }

        #endregion

        #region local classes

        //---------------------------------------------------
        // CogRectangleAffinePrivate helper class
        private class CogRectangleAffinePrivate : CogChangedEventBase
        {
            /// <summary>
            /// The wrapped rectangle. It is fixed for the wrapper's lifetime, so a new subject
            /// always means a new wrapper.
            /// </summary>
            private Cognex.VisionPro.CogRectangleAffine mRectangleAffine;

            /// <summary>
            /// Subscribes at once, so the wrapper starts forwarding changes from construction. Each
            /// wrapper must later be unhooked exactly once, either in OnSubjectChanging or in
            /// Dispose.
            /// </summary>
            public CogRectangleAffinePrivate(Cognex.VisionPro.CogRectangleAffine rectangleAffine)
            {
                this.mRectangleAffine = rectangleAffine;
                this.mRectangleAffine.Changed += new CogChangedEventHandler(this.mRectangleAffine_Changed);
            }

            public void UnhookChangedEvent()
            {
                // A new delegate built from the same instance method compares equal to the one
                // added in the constructor, so this removes that subscription.
                this.mRectangleAffine.Changed -= new CogChangedEventHandler(this.mRectangleAffine_Changed);
            }

            public Cognex.VisionPro.CogRectangleAffine RectangleAffine
            {
                get { return this.mRectangleAffine; }
            }

            // state flags raised by the subject rectangle
            private const long SfSubjectCenterX = 0x200000000L;
            private const long SfSubjectCenterY = 0x400000000L;
            private const long SfSubjectOriginX = 0x800000000L;
            private const long SfSubjectOriginY = 0x1000000000L;
            private const long SfSubjectCorner00X = 0x2000000000L;
            private const long SfSubjectCorner00Y = 0x4000000000L;
            private const long SfSubjectCorner10X = 0x8000000000L;
            private const long SfSubjectCorner10Y = 0x10000000000L;
            private const long SfSubjectLengthX = 0x80000000000L;
            private const long SfSubjectLengthY = 0x100000000000L;
            private const long SfSubjectRotation = 0x800000000000L;
            private const long SfSubjectSkew = 0x1000000000000L;

            /// <summary>
            /// Translates each raw subject flag into the facet flags of every mode that displays
            /// that value. For example, an OriginX change sets SfOriginXFixedCorners |
            /// SfOriginXFixedLengths, which is 0x1 | 0x4 = 0x5, so the first box refreshes in both
            /// origin and three-point modes. Corner flags map one-to-one, and the three unnamed raw
            /// bits tested last each map to SfDOFInteractive.
            /// </summary>
            void mRectangleAffine_Changed(object sender, CogChangedEventArgs e)
            {
                long sf = 0L;
                long cmf = e.StateFlags;
                if ((cmf & SfSubjectOriginX) != 0)
                    sf |= SfOriginXFixedCorners | SfOriginXFixedLengths;
                if ((cmf & SfSubjectOriginY) != 0)
                    sf |= SfOriginYFixedCorners | SfOriginYFixedLengths;
                if ((cmf & SfSubjectLengthX) != 0)
                    sf |= SfLengthXFixedOrigin | SfLengthXFixedCenter;
                if ((cmf & SfSubjectLengthY) != 0)
                    sf |= SfLengthYFixedOrigin | SfLengthYFixedCenter;
                if ((cmf & SfSubjectRotation) != 0)
                    sf |= SfRotationFixedOrigin | SfRotationFixedCenter;
                if ((cmf & SfSubjectSkew) != 0)
                    sf |= SfSkewFixedOrigin | SfSkewFixedCenter;
                if ((cmf & SfSubjectCenterX) != 0)
                    sf |= SfCenterX;
                if ((cmf & SfSubjectCenterY) != 0)
                    sf |= SfCenterY;
                if ((cmf & SfSubjectCorner00X) != 0)
                    sf |= SfCornerXX;
                if ((cmf & SfSubjectCorner00Y) != 0)
                    sf |= SfCornerXY;
                if ((cmf & SfSubjectCorner10X) != 0)
                    sf |= SfCornerYX;
                if ((cmf & SfSubjectCorner10Y) != 0)
                    sf |= SfCornerYY;
                // Each of these three raw bits, whichever one is set, raises SfDOFInteractive,
                // which makes the control re-read Interactive and GraphicDOFEnable in
                // SubjectValuesChanged.
                if ((cmf & 0x8000L) != 0)
                    sf |= CogRectangleAffinePrivate.SfDOFInteractive;
                if ((cmf & 0x100000000L) != 0)
                    sf |= CogRectangleAffinePrivate.SfDOFInteractive;
                if ((cmf & 0x20L) != 0)
                    sf |= CogRectangleAffinePrivate.SfDOFInteractive;
                // Nothing is raised when no tested bit matched, so unrelated rectangle changes do
                // not cause a refresh.
                if (sf != 0)
                    base.OnChanged(sf);
            }

            /// <summary>
            /// Fetches the rectangle's parameters in the form that the flag belongs to, then
            /// returns the one component the flag names. Center-form lengths, rotation and skew are
            /// read into the variables named for the origin form, because only one form is fetched
            /// per call. An unrecognized flag skips both switches and returns 0.0.
            /// </summary>
            private double GetHelper(long stateFlag)
            {
                // set up local vars
                double originX = 0.0, originY = 0.0;
                double centerX = 0.0, centerY = 0.0;
                double lengthXFixedOrigin = 0.0, lengthYFixedOrigin = 0.0;
                double rotationFixedOrigin = 0.0, skewFixedOrigin = 0.0;
                double cornerXX = 0.0, cornerXY = 0.0, cornerYX = 0.0, cornerYY = 0.0;

                // get current values
                switch (stateFlag)
                {
                    // Flags for origin-plus-corners facets use the corner form of the rectangle.
                    case SfOriginXFixedCorners:
                    case SfOriginYFixedCorners:
                    case SfCornerXY:
                    case SfCornerXX:
                    case SfCornerYX:
                    case SfCornerYY:
                        this.mRectangleAffine.GetOriginCornerXCornerY(out originX, out originY, out cornerXX, out cornerXY, out cornerYX, out cornerYY);
                        break;
                    // Flags for origin facets use the origin form with lengths, rotation and skew.
                    case SfOriginXFixedLengths:
                    case SfOriginYFixedLengths:
                    case SfLengthXFixedOrigin:
                    case SfLengthYFixedOrigin:
                    case SfRotationFixedOrigin:
                    case SfSkewFixedOrigin:
                        this.mRectangleAffine.GetOriginLengthsRotationSkew(out originX, out originY, out lengthXFixedOrigin, out lengthYFixedOrigin, out rotationFixedOrigin, out skewFixedOrigin);
                        break;
                    // Flags for center facets use the center form. Its length, rotation and skew
                    // outputs land in the same locals as the origin form's.
                    case SfCenterX:
                    case SfCenterY:
                    case SfLengthXFixedCenter:
                    case SfLengthYFixedCenter:
                    case SfRotationFixedCenter:
                    case SfSkewFixedCenter:
                        this.mRectangleAffine.GetCenterLengthsRotationSkew(out centerX, out centerY, out lengthXFixedOrigin, out lengthYFixedOrigin, out rotationFixedOrigin, out skewFixedOrigin);
                        break;
                }

                // return requested value
                switch (stateFlag)
                {
                    case SfOriginXFixedCorners: return originX;
                    case SfOriginYFixedCorners: return originY;
                    case SfOriginXFixedLengths: return originX;
                    case SfOriginYFixedLengths: return originY;
                    case SfLengthXFixedOrigin: return lengthXFixedOrigin;
                    case SfLengthYFixedOrigin: return lengthYFixedOrigin;
                    case SfLengthXFixedCenter: return lengthXFixedOrigin;
                    case SfLengthYFixedCenter: return lengthYFixedOrigin;
                    case SfRotationFixedOrigin: return rotationFixedOrigin;
                    case SfRotationFixedCenter: return rotationFixedOrigin;
                    case SfSkewFixedOrigin: return skewFixedOrigin;
                    case SfSkewFixedCenter: return skewFixedOrigin;

                    case SfCenterX: return centerX;
                    case SfCenterY: return centerY;
                    case SfCornerXX: return cornerXX;
                    case SfCornerXY: return cornerXY;
                    case SfCornerYX: return cornerYX;
                    case SfCornerYY: return cornerYY;
                }

                return 0.0;     // dummy
            }
            /// <summary>
            /// Read-modify-write on the center form: it reads all six values, replaces one and
            /// writes all six back, so the center stays where it was unless the center itself is
            /// being set. If the new value equals the current one, it returns without calling the
            /// setter, so no Changed event is raised. Flags outside the center form are ignored.
            /// </summary>
            private void SetCenterHelper(long stateFlag, double dValue)
            {
                // set up state vars
                double centerX, centerY;
                double lengthX;
                double lengthY;
                double rotation;
                double skew;

                // retrieve current graphic parameters
                this.mRectangleAffine.GetCenterLengthsRotationSkew(out centerX, out centerY, out lengthX, out lengthY, out rotation, out skew);

                // poke the new value
                switch (stateFlag)
                {
                    case SfLengthXFixedCenter:
                        // Exact equality means a box that writes back the value it just read does
                        // not touch the rectangle.
                        if (lengthX != dValue) lengthX = dValue;
                        else return;
                        break;
                    case SfLengthYFixedCenter:
                        if (lengthY != dValue) lengthY = dValue;
                        else return;
                        break;
                    case SfRotationFixedCenter:
                        if (rotation != dValue) rotation = dValue;
                        else return;
                        break;
                    case SfSkewFixedCenter:
                        if (skew != dValue) skew = dValue;
                        else return;
                        break;

                    case SfCenterX:
                        if (centerX != dValue) centerX = dValue;
                        else return;
                        break;
                    case SfCenterY:
                        if (centerY != dValue) centerY = dValue;
                        else return;
                        break;
                    default:
                        return;
                }

                // apply values into the subject graphic
                this.mRectangleAffine.SetCenterLengthsRotationSkew(centerX, centerY, lengthX, lengthY, rotation, skew);
            }
            /// <summary>
            /// Same read-modify-write pattern on the origin form. Editing length, rotation or skew
            /// here keeps the origin corner fixed. Returns early on equal values and ignores flags
            /// outside this form.
            /// </summary>
            private void SetOriginHelper(long stateFlag, double dValue)
            {
                // set up state vars
                double originX;
                double originY;
                double lengthX;
                double lengthY;
                double rotation;
                double skew;

                // retrieve current graphic parameters
                this.mRectangleAffine.GetOriginLengthsRotationSkew(out originX, out originY, out lengthX, out lengthY, out rotation, out skew);

                // poke the new value
                switch (stateFlag)
                {
                    case SfOriginXFixedLengths:
                        if (originX != dValue) originX = dValue;
                        else return;
                        break;
                    case SfOriginYFixedLengths:
                        if (originY != dValue) originY = dValue;
                        else return;
                        break;
                    case SfLengthXFixedOrigin:
                        if (lengthX != dValue) lengthX = dValue;
                        else return;
                        break;
                    case SfLengthYFixedOrigin:
                        if (lengthY != dValue) lengthY = dValue;
                        else return;
                        break;
                    case SfRotationFixedOrigin:
                        if (rotation != dValue) rotation = dValue;
                        else return;
                        break;
                    case SfSkewFixedOrigin:
                        if (skew != dValue) skew = dValue;
                        else return;
                        break;
                    default:
                        return;
                }

                // apply values into the subject graphic
                this.mRectangleAffine.SetOriginLengthsRotationSkew(originX, originY, lengthX, lengthY, rotation, skew);
            }
            /// <summary>
            /// Same read-modify-write pattern on the origin-and-two-corners form. Changing the
            /// origin here writes back the corner values unchanged as read.
            /// </summary>
            private void SetCornerHelper(long stateFlag, double dValue)
            {
                // set up state vars
                double originX;
                double originY;
                double cornerXX;
                double cornerXY;
                double cornerYX;
                double cornerYY;

                // retrieve current graphic parameters
                this.mRectangleAffine.GetOriginCornerXCornerY(out originX, out originY, out cornerXX, out cornerXY, out cornerYX, out cornerYY);

                // poke the new value
                switch (stateFlag)
                {
                    case SfOriginXFixedCorners:
                        if (originX != dValue) originX = dValue;
                        else return;
                        break;
                    case SfOriginYFixedCorners:
                        if (originY != dValue) originY = dValue;
                        else return;
                        break;
                    case SfCornerXX:
                        if (cornerXX != dValue) cornerXX = dValue;
                        else return;
                        break;
                    case SfCornerXY:
                        if (cornerXY != dValue) cornerXY = dValue;
                        else return;
                        break;
                    case SfCornerYX:
                        if (cornerYX != dValue) cornerYX = dValue;
                        else return;
                        break;
                    case SfCornerYY:
                        if (cornerYY != dValue) cornerYY = dValue;
                        else return;
                        break;
                    default:
                        return;
                }

                // apply values into the subject graphic
                this.mRectangleAffine.SetOriginCornerXCornerY(originX, originY, cornerXX, cornerXY, cornerYX, cornerYY);
            }
            /// <summary>
            /// Routes a facet flag to the helper for its parameter form. The grouping must match
            /// GetHelper's first switch, so that a property reads and writes the same form. Unknown
            /// flags do nothing.
            /// </summary>
            private void SetHelper(long stateFlag, double dValue)
            {
                switch (stateFlag)
                {
                    // origin/corner facets
                    case SfOriginXFixedCorners:
                    case SfOriginYFixedCorners:
                    case SfCornerXY:
                    case SfCornerXX:
                    case SfCornerYX:
                    case SfCornerYY:
                        SetCornerHelper(stateFlag, dValue);
                        break;

                    // origin/length facets
                    case SfOriginXFixedLengths:
                    case SfOriginYFixedLengths:
                    case SfLengthXFixedOrigin:
                    case SfLengthYFixedOrigin:
                    case SfRotationFixedOrigin:
                    case SfSkewFixedOrigin:
                        SetOriginHelper(stateFlag, dValue);
                        break;

                    // center/length facets
                    case SfCenterX:
                    case SfCenterY:
                    case SfLengthXFixedCenter:
                    case SfLengthYFixedCenter:
                    case SfRotationFixedCenter:
                    case SfSkewFixedCenter:
                        SetCenterHelper(stateFlag, dValue);
                        break;
                }
            }
            /// <summary>
            /// Each facet flag is a distinct single bit, so several can be OR-ed into one change
            /// notification and tested separately with &amp;. SfDOFInteractive sits just above the
            /// highest facet bit.
            /// </summary>
            public const long SfOriginXFixedCorners = 0x00000001L;
            public const long SfOriginYFixedCorners = 0x00000002L;
            public const long SfOriginXFixedLengths = 0x00000004L;
            public const long SfOriginYFixedLengths = 0x00000008L;
            public const long SfLengthXFixedOrigin = 0x00000010L;
            public const long SfLengthYFixedOrigin = 0x00000020L;
            public const long SfLengthXFixedCenter = 0x00000040L;
            public const long SfLengthYFixedCenter = 0x00000080L;
            public const long SfRotationFixedOrigin = 0x00000100L;
            public const long SfRotationFixedCenter = 0x00000200L;
            public const long SfSkewFixedOrigin = 0x00000400L;
            public const long SfSkewFixedCenter = 0x00000800L;
            public const long SfCenterX = 0x00001000L;
            public const long SfCenterY = 0x00002000L;
            public const long SfCornerXX = 0x00004000L;
            public const long SfCornerXY = 0x00008000L;
            public const long SfCornerYX = 0x00010000L;
            public const long SfCornerYY = 0x00020000L;
            public const long SfDOFInteractive = 0x00040000L;

            #region properties (for the property provider to get/set for the control)
            /// <summary>
            /// Each property pairs a facet flag with GetHelper and SetHelper. The property provider
            /// finds these properties by the string paths given in SetupMode and
            /// InitializeComponent, so renaming one breaks its binding.
            /// </summary>
            public double OriginXFixedCorners { get { return this.GetHelper(SfOriginXFixedCorners); } set { this.SetHelper(SfOriginXFixedCorners, value); } }
            public double OriginXFixedLengths { get { return this.GetHelper(SfOriginXFixedLengths); } set { this.SetHelper(SfOriginXFixedLengths, value); } }
            public double OriginYFixedCorners { get { return this.GetHelper(SfOriginYFixedCorners); } set { this.SetHelper(SfOriginYFixedCorners, value); } }
            public double OriginYFixedLengths { get { return this.GetHelper(SfOriginYFixedLengths); } set { this.SetHelper(SfOriginYFixedLengths, value); } }
            public double LengthXFixedOrigin { get { return this.GetHelper(SfLengthXFixedOrigin); } set { this.SetHelper(SfLengthXFixedOrigin, value); } }
            public double LengthXFixedCenter { get { return this.GetHelper(SfLengthXFixedCenter); } set { this.SetHelper(SfLengthXFixedCenter, value); } }
            public double LengthYFixedOrigin { get { return this.GetHelper(SfLengthYFixedOrigin); } set { this.SetHelper(SfLengthYFixedOrigin, value); } }
            public double LengthYFixedCenter { get { return this.GetHelper(SfLengthYFixedCenter); } set { this.SetHelper(SfLengthYFixedCenter, value); } }
            /// <summary>
            /// The radian adapter is applied only to the four rotation and skew properties,
            /// matching the boxes that have deg/rad toggles.
            /// </summary>
            [CogPropertyTypeAdapter(typeof(CogRadian))]
            public double RotationFixedOrigin { get { return this.GetHelper(SfRotationFixedOrigin); } set { this.SetHelper(SfRotationFixedOrigin, value); } }
            [CogPropertyTypeAdapter(typeof(CogRadian))]
            public double RotationFixedCenter { get { return this.GetHelper(SfRotationFixedCenter); } set { this.SetHelper(SfRotationFixedCenter, value); } }
            [CogPropertyTypeAdapter(typeof(CogRadian))]
            public double SkewFixedOrigin { get { return this.GetHelper(SfSkewFixedOrigin); } set { this.SetHelper(SfSkewFixedOrigin, value); } }
            [CogPropertyTypeAdapter(typeof(CogRadian))]
            public double SkewFixedCenter { get { return this.GetHelper(SfSkewFixedCenter); } set { this.SetHelper(SfSkewFixedCenter, value); } }
            public double CenterX { get { return this.GetHelper(SfCenterX); } set { this.SetHelper(SfCenterX, value); } }
            public double CenterY { get { return this.GetHelper(SfCenterY); } set { this.SetHelper(SfCenterY, value); } }
            public double CornerXX { get { return this.GetHelper(SfCornerXX); } set { this.SetHelper(SfCornerXX, value); } }
            public double CornerXY { get { return this.GetHelper(SfCornerXY); } set { this.SetHelper(SfCornerXY, value); } }
            public double CornerYX { get { return this.GetHelper(SfCornerYX); } set { this.SetHelper(SfCornerYX, value); } }
            public double CornerYY { get { return this.GetHelper(SfCornerYY); } set { this.SetHelper(SfCornerYY, value); } }
            #endregion properties (for the property provider to get/set for the control)
        }

        /// <summary>
        /// Tracks which binding SetupMode last applied, so repeated calls for the same mode exit
        /// early.
        /// </summary>
        enum CogRectangleAffineDisplayMode
        {
            /// <summary>
            /// Matches no radio button, so the first SetupMode call always applies a full binding.
            /// </summary>
            Initial         = 0,        // default
            Origin          = 1,        // origin/length/skew/rotation
            Center          = 2,        // center/length/skew/rotation
            ThreePoint      = 3         // origin/corner00X/corner00Y/corner10X/corner10Y
        }

        #endregion

        #region local Vars
        /// <summary>
        /// Cached copy of the subject's Interactive flag. It is false until a subject is first
        /// initialized, and it keeps its last value when the subject is cleared.
        /// </summary>
        private Boolean mInteractive;
        /// <summary>
        /// Cached DOF mask used by SetupEnablement. It is zero until a subject is initialized, and
        /// zero makes every box read-only.
        /// </summary>
        private Cognex.VisionPro.CogRectangleAffineDOFConstants mGraphicDOFEnable;
        /// <summary>
        /// Current binding mode. It is set in the constructor and updated only by SetupMode.
        /// </summary>
        private CogRectangleAffineDisplayMode mDisplayMode;
        /// <summary>
        /// Localized label and tooltip strings, loaded once in the constructor and swapped in by
        /// SetupMode.
        /// </summary>
        private string mOriginXText;
        private string mOriginXTip;
        private string mOriginYText;
        private string mOriginYTip;
        private string mLengthXText;
        private string mLengthXTip;
        private string mLengthYText;
        private string mLengthYTip;
        private string mRotationText;
        private string mRotationTip;
        private string mSkewText;
        private string mSkewTip;
        private string mCenterXText;
        private string mCenterXTip;
        private string mCenterYText;
        private string mCenterYTip;
        private string mCornerXXText;
        private string mCornerXXTip;
        private string mCornerXYText;
        private string mCornerXYTip;
        private string mCornerYXText;
        private string mCornerYXTip;
        private string mCornerYYText;
        private string mCornerYYTip;
        #endregion local Vars

        #region auto-generated

        /// <summary>
        /// Designer container. Dispose releases it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Dispose
        /// <summary>
        /// On explicit disposal, the current wrapper is unhooked from its rectangle before the
        /// components are disposed, so a rectangle that outlives this control no longer holds a
        /// reference to the wrapper.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CogRectangleAffinePrivate privateSubject = (CogRectangleAffinePrivate)(this.GetSubject());
                if (privateSubject != null) privateSubject.UnhookChangedEvent();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows.Forms.Designer generated code
        /// <summary>
        /// The space-name editor sits above the table. SetupEnablement hides it when
        /// HideSelectedSpaceName is set, and SetupLayout then moves the table up.
        /// </summary>
        private Cognex.VisionPro.CogSelectedSpaceNameEditV2 ctrlSelectedSpaceNameEdit;
        private System.Windows.Forms.GroupBox grpSelectMode;
        private System.Windows.Forms.RadioButton radOrigin;
        private System.Windows.Forms.RadioButton rad3Points;
        private System.Windows.Forms.RadioButton radCenter;
        /// <summary>
        /// Six generic numeric boxes. Their meaning comes only from the property path SetupMode
        /// binds to each one, not from their names.
        /// </summary>
        private Cognex.VisionPro.Implementation.CogNumericUpDown numFirst;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numSecond;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numThird;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numFourth;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numFifth;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numSixth;
        private System.Windows.Forms.Label lblFirst;
        private System.Windows.Forms.Label lblSecond;
        private System.Windows.Forms.Label lblThird;
        private System.Windows.Forms.Label lblFourth;
        private System.Windows.Forms.Label lblFifth;
        private System.Windows.Forms.Label lblSixth;
        /// <summary>
        /// Angle toggles for rows five and six. They are shown and linked only in origin and center
        /// modes.
        /// </summary>
        private Cognex.VisionPro.Implementation.CogDegRadButton btnFifthDegRad;
        private Cognex.VisionPro.Implementation.CogDegRadButton btnSixthDegRad;
        /// <summary>
        /// Three-column table of labels, boxes and toggles. SetupLayout moves it vertically.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpRectangleAffineEdit;
        /// <summary>
        /// Builds the child controls and the table layout. radOrigin is checked before its
        /// CheckedChanged handler is attached, so SetupMode is not called during construction. The
        /// origin-mode paths and the length boxes' minimum of 0 exclusive and value 1 set here are
        /// replaced when SetupMode first runs. grpSelectMode starts disabled until SetupEnablement
        /// finds a subject that is not in use.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctrlSelectedSpaceNameEdit = new Cognex.VisionPro.CogSelectedSpaceNameEditV2();
            this.grpSelectMode = new System.Windows.Forms.GroupBox();
            this.rad3Points = new System.Windows.Forms.RadioButton();
            this.radCenter = new System.Windows.Forms.RadioButton();
            this.radOrigin = new System.Windows.Forms.RadioButton();
            this.numFirst = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numSecond = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numThird = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numFourth = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numFifth = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numSixth = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblFirst = new System.Windows.Forms.Label();
            this.lblSecond = new System.Windows.Forms.Label();
            this.lblThird = new System.Windows.Forms.Label();
            this.lblFourth = new System.Windows.Forms.Label();
            this.lblFifth = new System.Windows.Forms.Label();
            this.lblSixth = new System.Windows.Forms.Label();
            this.btnFifthDegRad = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.btnSixthDegRad = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.tlpRectangleAffineEdit = new System.Windows.Forms.TableLayoutPanel();
            this.grpSelectMode.SuspendLayout();
            this.tlpRectangleAffineEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnFitInImage
            // 
            this.btnFitInImage.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            mElectricProvider.SetElectric(this.btnFitInImage, true);
            this.btnFitInImage.Location = new System.Drawing.Point(82, 157);
            this.btnFitInImage.TabIndex = 15;
            // 
            // ctrlSelectedSpaceNameEdit
            // 
            this.ctrlSelectedSpaceNameEdit.Location = new System.Drawing.Point(0, 1);
            this.ctrlSelectedSpaceNameEdit.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.ctrlSelectedSpaceNameEdit.Name = "ctrlSelectedSpaceNameEdit";
            this.ctrlSelectedSpaceNameEdit.ReadOnly = false;
            this.ctrlSelectedSpaceNameEdit.Size = new System.Drawing.Size(223, 34);
            this.ctrlSelectedSpaceNameEdit.TabIndex = 0;
            // 
            // grpSelectMode
            // 
            this.grpSelectMode.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tlpRectangleAffineEdit.SetColumnSpan(this.grpSelectMode, 3);
            this.grpSelectMode.Controls.Add(this.rad3Points);
            this.grpSelectMode.Controls.Add(this.radCenter);
            this.grpSelectMode.Controls.Add(this.radOrigin);
            this.grpSelectMode.Enabled = false;
            this.grpSelectMode.Location = new System.Drawing.Point(0, 0);
            this.grpSelectMode.Margin = new System.Windows.Forms.Padding(0);
            this.grpSelectMode.Name = "grpSelectMode";
            this.grpSelectMode.Padding = new System.Windows.Forms.Padding(0);
            this.grpSelectMode.Size = new System.Drawing.Size(220, 33);
            this.grpSelectMode.TabIndex = 0;
            this.grpSelectMode.TabStop = false;
            this.grpSelectMode.Text = "~Select Mode";
            // 
            // rad3Points
            // 
            this.rad3Points.AutoSize = true;
            this.rad3Points.Location = new System.Drawing.Point(149, 16);
            this.rad3Points.Name = "rad3Points";
            this.rad3Points.Size = new System.Drawing.Size(70, 17);
            this.rad3Points.TabIndex = 2;
            this.rad3Points.Text = "~3 Points";
            this.rad3Points.UseVisualStyleBackColor = true;
            this.rad3Points.CheckedChanged += new System.EventHandler(this.rad3Points_CheckedChanged);
            // 
            // radCenter
            // 
            this.radCenter.AutoSize = true;
            this.radCenter.Location = new System.Drawing.Point(75, 16);
            this.radCenter.Name = "radCenter";
            this.radCenter.Size = new System.Drawing.Size(63, 17);
            this.radCenter.TabIndex = 1;
            this.radCenter.Text = "~Center";
            this.radCenter.UseVisualStyleBackColor = true;
            this.radCenter.CheckedChanged += new System.EventHandler(this.radCenter_CheckedChanged);
            // 
            // radOrigin
            // 
            this.radOrigin.AutoSize = true;
            this.radOrigin.Checked = true;
            this.radOrigin.Location = new System.Drawing.Point(9, 16);
            this.radOrigin.Name = "radOrigin";
            this.radOrigin.Size = new System.Drawing.Size(59, 17);
            this.radOrigin.TabIndex = 0;
            this.radOrigin.TabStop = true;
            this.radOrigin.Text = "~Origin";
            this.radOrigin.UseVisualStyleBackColor = true;
            this.radOrigin.CheckedChanged += new System.EventHandler(this.radOrigin_CheckedChanged);
            // 
            // numFirst
            // 
            this.numFirst.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            mElectricProvider.SetElectric(this.numFirst, true);
            this.numFirst.HideSpinnersWhenReadOnly = true;
            this.numFirst.Location = new System.Drawing.Point(82, 35);
            this.numFirst.Margin = new System.Windows.Forms.Padding(0);
            this.numFirst.Name = "numFirst";
            mPropertyProvider.SetPath(this.numFirst, "OriginXFixedLengths");
            this.numFirst.Size = new System.Drawing.Size(100, 20);
            mPropertyProvider.SetSubjectInUseMode(this.numFirst, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numFirst.TabIndex = 2;
            // 
            // numSecond
            // 
            mElectricProvider.SetElectric(this.numSecond, true);
            this.numSecond.HideSpinnersWhenReadOnly = true;
            this.numSecond.Location = new System.Drawing.Point(82, 55);
            this.numSecond.Margin = new System.Windows.Forms.Padding(0);
            this.numSecond.Name = "numSecond";
            mPropertyProvider.SetPath(this.numSecond, "OriginYFixedLengths");
            this.numSecond.Size = new System.Drawing.Size(100, 20);
            mPropertyProvider.SetSubjectInUseMode(this.numSecond, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numSecond.TabIndex = 4;
            // 
            // numThird
            // 
            mElectricProvider.SetElectric(this.numThird, true);
            this.numThird.HideSpinnersWhenReadOnly = true;
            this.numThird.Location = new System.Drawing.Point(82, 75);
            this.numThird.Margin = new System.Windows.Forms.Padding(0);
            this.numThird.Minimum = 0;
            this.numThird.MinimumInclusive = false;
            this.numThird.Name = "numThird";
            mPropertyProvider.SetPath(this.numThird, "LengthXFixedOrigin");
            this.numThird.Size = new System.Drawing.Size(100, 20);
            mPropertyProvider.SetSubjectInUseMode(this.numThird, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numThird.TabIndex = 6;
            this.numThird.Value = 1;
            // 
            // numFourth
            // 
            mElectricProvider.SetElectric(this.numFourth, true);
            this.numFourth.HideSpinnersWhenReadOnly = true;
            this.numFourth.Location = new System.Drawing.Point(82, 95);
            this.numFourth.Margin = new System.Windows.Forms.Padding(0);
            this.numFourth.Minimum = 0;
            this.numFourth.MinimumInclusive = false;
            this.numFourth.Name = "numFourth";
            mPropertyProvider.SetPath(this.numFourth, "LengthYFixedOrigin");
            this.numFourth.Size = new System.Drawing.Size(100, 20);
            mPropertyProvider.SetSubjectInUseMode(this.numFourth, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numFourth.TabIndex = 8;
            this.numFourth.Value = 1;
            // 
            // numFifth
            // 
            mElectricProvider.SetElectric(this.numFifth, true);
            this.numFifth.HideSpinnersWhenReadOnly = true;
            this.numFifth.Location = new System.Drawing.Point(82, 115);
            this.numFifth.Margin = new System.Windows.Forms.Padding(0);
            this.numFifth.Name = "numFifth";
            mPropertyProvider.SetPath(this.numFifth, "RotationFixedOrigin");
            this.numFifth.Size = new System.Drawing.Size(100, 20);
            mPropertyProvider.SetSubjectInUseMode(this.numFifth, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numFifth.TabIndex = 10;
            // 
            // numSixth
            // 
            mElectricProvider.SetElectric(this.numSixth, true);
            this.numSixth.HideSpinnersWhenReadOnly = true;
            this.numSixth.Location = new System.Drawing.Point(82, 135);
            this.numSixth.Margin = new System.Windows.Forms.Padding(0);
            this.numSixth.Name = "numSixth";
            mPropertyProvider.SetPath(this.numSixth, "SkewFixedOrigin");
            this.numSixth.Size = new System.Drawing.Size(100, 20);
            mPropertyProvider.SetSubjectInUseMode(this.numSixth, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numSixth.TabIndex = 13;
            // 
            // lblFirst
            // 
            this.lblFirst.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFirst.AutoSize = true;
            this.lblFirst.Location = new System.Drawing.Point(3, 38);
            this.lblFirst.Name = "lblFirst";
            this.lblFirst.Size = new System.Drawing.Size(54, 13);
            this.lblFirst.TabIndex = 1;
            this.lblFirst.Text = "~Origin X:";
            // 
            // lblSecond
            // 
            this.lblSecond.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSecond.AutoSize = true;
            this.lblSecond.Location = new System.Drawing.Point(3, 58);
            this.lblSecond.Name = "lblSecond";
            this.lblSecond.Size = new System.Drawing.Size(54, 13);
            this.lblSecond.TabIndex = 3;
            this.lblSecond.Text = "~Origin Y:";
            // 
            // lblThird
            // 
            this.lblThird.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblThird.AutoSize = true;
            this.lblThird.Location = new System.Drawing.Point(3, 78);
            this.lblThird.Name = "lblThird";
            this.lblThird.Size = new System.Drawing.Size(60, 13);
            this.lblThird.TabIndex = 5;
            this.lblThird.Text = "~Length X:";
            // 
            // lblFourth
            // 
            this.lblFourth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFourth.AutoSize = true;
            this.lblFourth.Location = new System.Drawing.Point(3, 98);
            this.lblFourth.Name = "lblFourth";
            this.lblFourth.Size = new System.Drawing.Size(60, 13);
            this.lblFourth.TabIndex = 7;
            this.lblFourth.Text = "~Length Y:";
            // 
            // lblFifth
            // 
            this.lblFifth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFifth.AutoSize = true;
            this.lblFifth.Location = new System.Drawing.Point(3, 118);
            this.lblFifth.Name = "lblFifth";
            this.lblFifth.Size = new System.Drawing.Size(57, 13);
            this.lblFifth.TabIndex = 9;
            this.lblFifth.Text = "~Rotation:";
            // 
            // lblSixth
            // 
            this.lblSixth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSixth.AutoSize = true;
            this.lblSixth.Location = new System.Drawing.Point(3, 138);
            this.lblSixth.Name = "lblSixth";
            this.lblSixth.Size = new System.Drawing.Size(44, 13);
            this.lblSixth.TabIndex = 12;
            this.lblSixth.Text = "~Skew:";
            // 
            // btnFifthDegRad
            // 
            this.btnFifthDegRad.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnFifthDegRad.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFifthDegRad.Location = new System.Drawing.Point(187, 115);
            this.btnFifthDegRad.Margin = new System.Windows.Forms.Padding(0);
            this.btnFifthDegRad.Name = "btnFifthDegRad";
            this.btnFifthDegRad.Size = new System.Drawing.Size(33, 20);
            this.btnFifthDegRad.TabIndex = 11;
            this.btnFifthDegRad.UseVisualStyleBackColor = true;
            // 
            // btnSixthDegRad
            // 
            this.btnSixthDegRad.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSixthDegRad.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSixthDegRad.Location = new System.Drawing.Point(187, 135);
            this.btnSixthDegRad.Margin = new System.Windows.Forms.Padding(0);
            this.btnSixthDegRad.Name = "btnSixthDegRad";
            this.btnSixthDegRad.Size = new System.Drawing.Size(33, 20);
            this.btnSixthDegRad.TabIndex = 14;
            this.btnSixthDegRad.UseVisualStyleBackColor = true;
            // 
            // tlpRectangleAffineEdit
            // 
            this.tlpRectangleAffineEdit.ColumnCount = 3;
            this.tlpRectangleAffineEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));   // this column holds the labels
            this.tlpRectangleAffineEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));   // this column holds the edit boxes
            this.tlpRectangleAffineEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));  // this column holds the degreeradians button(s)
            this.tlpRectangleAffineEdit.Controls.Add(this.btnSixthDegRad, 2, 6);
            this.tlpRectangleAffineEdit.Controls.Add(this.btnFifthDegRad, 2, 5);
            this.tlpRectangleAffineEdit.Controls.Add(this.numSecond, 1, 2);
            this.tlpRectangleAffineEdit.Controls.Add(this.lblSixth, 0, 6);
            this.tlpRectangleAffineEdit.Controls.Add(this.btnFitInImage, 1, 7);
            this.tlpRectangleAffineEdit.Controls.Add(this.lblFifth, 0, 5);
            this.tlpRectangleAffineEdit.Controls.Add(this.numThird, 1, 3);
            this.tlpRectangleAffineEdit.Controls.Add(this.lblFourth, 0, 4);
            this.tlpRectangleAffineEdit.Controls.Add(this.numFourth, 1, 4);
            this.tlpRectangleAffineEdit.Controls.Add(this.lblThird, 0, 3);
            this.tlpRectangleAffineEdit.Controls.Add(this.numFifth, 1, 5);
            this.tlpRectangleAffineEdit.Controls.Add(this.lblSecond, 0, 2);
            this.tlpRectangleAffineEdit.Controls.Add(this.numSixth, 1, 6);
            this.tlpRectangleAffineEdit.Controls.Add(this.lblFirst, 0, 1);
            this.tlpRectangleAffineEdit.Controls.Add(this.numFirst, 1, 1);
            this.tlpRectangleAffineEdit.Controls.Add(this.grpSelectMode, 0, 0);
            this.tlpRectangleAffineEdit.Location = new System.Drawing.Point(3, 33);
            this.tlpRectangleAffineEdit.Margin = new System.Windows.Forms.Padding(0);
            this.tlpRectangleAffineEdit.Name = "tlpRectangleAffineEdit";
            this.tlpRectangleAffineEdit.RowCount = 8;
            this.tlpRectangleAffineEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tlpRectangleAffineEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tlpRectangleAffineEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpRectangleAffineEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpRectangleAffineEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpRectangleAffineEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpRectangleAffineEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpRectangleAffineEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlpRectangleAffineEdit.Size = new System.Drawing.Size(220, 178);
            this.tlpRectangleAffineEdit.TabIndex = 17;
            // setup z-orders
            this.tlpRectangleAffineEdit.Controls.SetChildIndex((System.Windows.Forms.Control) this.grpSelectMode, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex((System.Windows.Forms.Control) this.numFirst, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex((System.Windows.Forms.Control) this.lblFirst, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex((System.Windows.Forms.Control) this.numSixth, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex((System.Windows.Forms.Control) this.lblSecond, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex((System.Windows.Forms.Control) this.numFifth, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex((System.Windows.Forms.Control) this.lblThird, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex((System.Windows.Forms.Control) this.numFourth, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex((System.Windows.Forms.Control) this.lblFourth, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex((System.Windows.Forms.Control) this.numThird, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex((System.Windows.Forms.Control) this.lblFifth, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex((System.Windows.Forms.Control) this.btnFitInImage, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex((System.Windows.Forms.Control) this.lblSixth, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex((System.Windows.Forms.Control) this.numSecond, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex((System.Windows.Forms.Control) this.btnFifthDegRad, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex((System.Windows.Forms.Control) this.btnSixthDegRad, 0);
            // 
            // CogRectangleAffineEditV2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ctrlSelectedSpaceNameEdit);
            this.Controls.Add(this.tlpRectangleAffineEdit);
            this.Name = "CogRectangleAffineEditV2";
            this.Size = new System.Drawing.Size(223, 213);
            this.grpSelectMode.ResumeLayout(false);
            this.grpSelectMode.PerformLayout();
            this.tlpRectangleAffineEdit.ResumeLayout(false);
            this.tlpRectangleAffineEdit.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
