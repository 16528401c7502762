/*
 * Edits an affine rectangle shape through six numeric fields whose meaning depends on a three-way
 * mode: Origin, Center or 3 Points. SetupMode binds each field to a small converter that reads one
 * value from the current Subject. When the field is edited, the converter writes the whole shape
 * back through a single six-argument setter, passing the other five values as they currently are.
 * InitializeFromSubject and the base-class notification overrides all end in SetupControl or
 * SetupEnablement. These recompute labels, layout and read-only state from the shared display mode
 * and the cached Interactive and GraphicDOFEnable values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MivaNix;
using EventArgs = System.EventArgs;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Properties;
using Cognex.VisionProUI.Implementation;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// Editor control registered for RectangleAffine values; the toolbox bitmap and EditorFor
    /// attributes let it be picked as the editor for that shape type.
    /// </summary>
    [ToolboxBitmap(typeof(RectangleAffineEdit), "Bitmaps.RectangleAffineEdit.bmp")]
    [ToolboxItem(true)]
    [EditorFor(typeof(RectangleAffine), typeof(RectangleAffineEdit))]
    public class RectangleAffineEdit : ShapeEditControlBase
    {
        /// <summary>
        /// Parameterless constructor for the designer and toolbox: the subject is not in use and
        /// delegate queuing is off.
        /// </summary>
        public RectangleAffineEdit()
            : this(false, false)
        {
        }

        /// <summary>
        /// The base receives false in place of subjectInUse; the real subjectInUse value is applied
        /// only in the last statement, after every child control, text and tooltip has been set up.
        /// </summary>
        public RectangleAffineEdit(bool subjectInUse, bool enableDelegateQueuing)
            : base(
                false,
                enableDelegateQueuing,
                false)
        {
            // Creates every child control, so it must run before any statement below touches
            // numFirst..numSixth, the labels or the radio buttons.
            InitializeComponent();

            // Initial makes the first SetupMode call build all eighteen converters before it
            // selects a mode branch.
            _mDisplayMode = RectangleAffineDisplayMode.Initial;

            // The embedded space-name editor copies this control's queuing and in-use settings and
            // is registered with the base, so it shares this control's subject handling.
            ctrlSelectedSpaceNameEdit.EnableDelegateQueuing = EnableDelegateQueuing;
            ctrlSelectedSpaceNameEdit.SubjectInUse = SubjectInUse;
            RegisterComponent(ctrlSelectedSpaceNameEdit);

            // Error icons go on the left of each numeric field; the right side of the fifth and
            // sixth fields is taken by the degree/radian buttons.
            mPropertyProvider.ErrorProvider.SetIconAlignment(numFirst, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numSecond, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numThird, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numFourth, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numFifth, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numSixth, ErrorIconAlignment.MiddleLeft);

            // Links the degree/radian toggles to the rotation and skew fields; the 3 Points branch
            // of SetupMode unlinks them and the other branches link them again.
            btnFifthDegRad.NumericControl = numFifth;
            btnSixthDegRad.NumericControl = numSixth;

            // Label and tooltip texts are read from resources once and kept in fields, so
            // SetupMode can swap the six captions on every mode change without reading the
            // resources again.
            _mOriginXText = Resources.RkRectangleAffineOriginX;
            _mOriginYText = Resources.RkRectangleAffineOriginY;
            _mLengthXText = Resources.RkRectangleAffineLengthX;
            _mLengthYText = Resources.RkRectangleAffineLengthY;
            _mRotationText = Resources.RkRectangleAffineRotation;
            _mSkewText = Resources.RkRectangleAffineSkew;

            // The center and corner captions are only shown by the Center and 3 Points branches of
            // SetupMode; the center X/Y captions reuse the circle editor's resource strings.
            _mCenterXText = Resources.RkCircleCenterX;
            _mCenterYText = Resources.RkCircleCenterY;
            _mCornerXxText = Resources.RkRectangleAffineCornerXX;
            _mCornerXyText = Resources.RkRectangleAffineCornerXY;
            _mCornerYxText = Resources.RkRectangleAffineCornerYX;
            _mCornerYyText = Resources.RkRectangleAffineCornerYY;

            _mOriginXTip = Resources.RkRectangleAffineTipOriginX;
            _mOriginYTip = Resources.RkRectangleAffineTipOriginY;
            _mLengthXTip = Resources.RkRectangleAffineTipLengthX;
            _mLengthYTip = Resources.RkRectangleAffineTipLengthY;
            _mRotationTip = Resources.RkRectangleAffineTipRotation;
            _mSkewTip = Resources.RkRectangleAffineTipSkew;

            _mCenterXTip = Resources.RkCircleTipCenterX;
            _mCenterYTip = Resources.RkCircleTipCenterY;
            _mCornerXxTip = Resources.RkRectangleAffineTipCornerXX;
            _mCornerXyTip = Resources.RkRectangleAffineTipCornerXY;
            _mCornerYxTip = Resources.RkRectangleAffineTipCornerYX;
            _mCornerYyTip = Resources.RkRectangleAffineTipCornerYY;

            grpSelectMode.Text = Resources.RkRectangleAffineSelectMode;
            radOrigin.Text = Resources.RkRectangleAffineOrigin;
            radCenter.Text = Resources.RkRectangleAffineCenter;
            rad3Points.Text = Resources.RkRectangleAffine3Points;
            // The starting captions match Origin mode, because the designer leaves radOrigin
            // checked.
            lblFirst.Text = _mOriginXText;
            lblSecond.Text = _mOriginYText;
            lblThird.Text = _mLengthXText;
            lblFourth.Text = _mLengthYText;
            lblFifth.Text = _mRotationText;
            lblSixth.Text = _mSkewText;
            BtnFitInImage.Text = Resources.RkCircleFitInImage;

            // Each label and its numeric field get the same tooltip, so hovering over either one
            // shows the same help.
            mToolTips.SetToolTip(grpSelectMode, Resources.RkRectangleAffineTipSelectMode);
            mToolTips.SetToolTip(radOrigin, Resources.RkRectangleAffineTipOrigin);
            mToolTips.SetToolTip(radCenter, Resources.RkRectangleAffineTipCenter);
            mToolTips.SetToolTip(rad3Points, Resources.RkRectangleAffineTip3Points);
            mToolTips.SetToolTip(lblFirst, _mOriginXTip);
            mToolTips.SetToolTip(numFirst, _mOriginXTip);
            mToolTips.SetToolTip(lblSecond, _mOriginYTip);
            mToolTips.SetToolTip(numSecond, _mOriginYTip);
            mToolTips.SetToolTip(lblThird, _mLengthXTip);
            mToolTips.SetToolTip(numThird, _mLengthXTip);
            mToolTips.SetToolTip(lblFourth, _mLengthYTip);
            mToolTips.SetToolTip(numFourth, _mLengthYTip);
            mToolTips.SetToolTip(lblFifth, _mRotationTip);
            mToolTips.SetToolTip(numFifth, _mRotationTip);
            mToolTips.SetToolTip(lblSixth, _mSkewTip);
            mToolTips.SetToolTip(numSixth, _mSkewTip);
            mToolTips.SetToolTip(BtnFitInImage, Resources.RkCircleTipFitInImage);

            // Applied last, once all controls exist, so any enablement update it causes sees a
            // fully built control.
            SubjectInUse = subjectInUse;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new RectangleAffine Subject
        {
            // Narrows the base subject to RectangleAffine; a subject of another type would make
            // this cast throw.
            get => (RectangleAffine)GetSubject();
            set => SetSubject(value);
        }

        /// <summary>
        /// Base initialization runs after the mode setup, then the space-name edit gets the same
        /// subject. The interactive and DOF values are cached before SetupControl, because
        /// SetupEnablement reads them. With a null subject the cached values keep whatever was
        /// stored last.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            // The converters are pointed at the current Subject before the base refreshes the
            // fields through them; the SetupMode call in SetupControl then returns early.
            SetupMode();
            // The base initialization runs only after SetupMode has pointed the active converter
            // set at the new Subject.
            base.InitializeFromSubject();

            ctrlSelectedSpaceNameEdit.SetSubjectAndInitialize(Subject);

            if (Subject != null)
            {
                _mInteractive = Subject.Interactive;
                _mGraphicDofEnable = Subject.GraphicDOFEnable;
            }

            // Runs last so that SetupEnablement sees the interactive and DOF values cached just
            // above.
            SetupControl();
        }

        /// <summary>
        /// Does nothing without both a subject and an image; otherwise the shape fits itself to the
        /// image, with the constant arguments 0.5 and 0.5 passed unchanged.
        /// </summary>
        protected override void OnFitToImage()
        {
            if (Subject == null)
            {
                return;
            }

            if (Image == null)
            {
                return;
            }

            Subject.FitToImage(Image, 0.5, 0.5);
        }

        /// <summary>
        /// The Fit In Image button's visibility and enabled state are both set inside
        /// SetupEnablement.
        /// </summary>
        protected override void OnHideFitInImageChanged()
        {
            SetupEnablement();
        }

        /// <summary>
        /// Hiding the space-name editor moves the field table, so a full SetupControl is needed
        /// rather than only an enablement pass.
        /// </summary>
        protected override void OnHideSelectedSpaceNameChanged()
        {
            SetupControl();
        }

        /// <summary>
        /// The image goes to the space-name editor first; then the Fit In Image button is
        /// re-enabled or disabled, because it requires a non-null image.
        /// </summary>
        protected override void OnImageChanged()
        {
            ctrlSelectedSpaceNameEdit.Image = Image;

            SetupEnablement();
        }

        protected override void OnReadOnlyChanged()
        {
            SetupEnablement();
        }

        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();

            SetupEnablement();
        }

        /// <summary>
        /// Only changes that carry one of these three state flags re-read Interactive and
        /// GraphicDOFEnable; every other change leaves the cached values and the read-only state as
        /// they are.
        /// </summary>
        protected override void SubjectValuesChanged(object sender, ChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            if (StateFlagExtensions.HasFlag(e.StateFlags, 32768L) ||
                StateFlagExtensions.HasFlag(e.StateFlags, 524288L) ||
                StateFlagExtensions.HasFlag(e.StateFlags, 32L))
            {
                // Reads Subject without a null check, so this path relies on change notifications
                // arriving only while a subject is set.
                _mInteractive = Subject.Interactive;
                _mGraphicDofEnable = Subject.GraphicDOFEnable;

                SetupEnablement();
            }
        }

        /// <summary>
        /// SetupMode decides from which radio is checked, not from the sender. During one switch
        /// both the unchecked and the checked buttons raise this event, and the repeat call ends at
        /// SetupMode's early return.
        /// </summary>
        private void rad3Points_CheckedChanged(object sender, EventArgs e)
        {
            SetupMode();
        }

        private void radCenter_CheckedChanged(object sender, EventArgs e)
        {
            SetupMode();
        }

        private void radOrigin_CheckedChanged(object sender, EventArgs e)
        {
            SetupMode();
        }

        /// <summary>
        /// The order matters: SetupMode rebinds the fields first, SetupLayout places the table, and
        /// SetupEnablement then applies read-only flags to the fields as they are now bound.
        /// </summary>
        private void SetupControl()
        {
            SetupMode();
            SetupLayout();
            SetupEnablement();
        }

        /// <summary>
        /// Derives all enable, visible and read-only state from ReadOnly, SubjectInUse, Subject,
        /// Image, HideFitInImage, HideSelectedSpaceName and the two cached subject values. Any of
        /// those changing calls back into this method.
        /// </summary>
        private void SetupEnablement()
        {
            var enabled = true;
            var readOnlyPosition = false;
            var readOnlyLength = false;
            var readOnlyRotation = false;
            var readOnlySkew = false;

            // The space-name editor follows the hide and read-only settings even when there is no
            // subject.
            ctrlSelectedSpaceNameEdit.Visible = !HideSelectedSpaceName;
            ctrlSelectedSpaceNameEdit.ReadOnly = ReadOnly;

            // The mode group can only be switched while a subject exists and is not in use.
            if (SubjectInUse || (Subject == null))
            {
                enabled = false;
            }

            grpSelectMode.Enabled = enabled;

            BtnFitInImage.Visible = !HideFitInImage;

            // For edit control UI, if the read-only condition is caused by DOF
            // or interactive setting, modify the force-read-only flag for relevant controls.
            readOnlyPosition = ReadOnly || (Subject != null && !_mInteractive || (_mGraphicDofEnable & RectangleAffineDOFConstants.Position) == 0);
            // Length has one shared flag for both length fields. If GraphicDOFEnable holds SizeY
            // but not SizeX, the masked value is nonzero and the lengths stay editable. The
            // else-if branch below still disables Fit In Image in that case.
            readOnlyLength = ReadOnly || (Subject != null && !_mInteractive || (_mGraphicDofEnable & (RectangleAffineDOFConstants.SizeX | RectangleAffineDOFConstants.SizeY)) == 0);
            readOnlyRotation = ReadOnly || (Subject != null && !_mInteractive || (_mGraphicDofEnable & RectangleAffineDOFConstants.Rotation) == 0);
            readOnlySkew = ReadOnly || (Subject != null && !_mInteractive || (_mGraphicDofEnable & RectangleAffineDOFConstants.Skew) == 0);

            // Read-only state is set per field group: position covers the first two fields, length
            // the third and fourth, rotation the fifth and skew the sixth. In 3 Points mode these
            // fields show corner values, but they keep the same read-only grouping.
            mPropertyProvider.SetForceReadOnly(numFirst, readOnlyPosition);

            mPropertyProvider.SetForceReadOnly(numSecond, readOnlyPosition);

            mPropertyProvider.SetForceReadOnly(numThird, readOnlyLength);

            mPropertyProvider.SetForceReadOnly(numFourth, readOnlyLength);

            mPropertyProvider.SetForceReadOnly(numFifth, readOnlyRotation);

            mPropertyProvider.SetForceReadOnly(numSixth, readOnlySkew);

            // Fit In Image needs every group editable and SizeX specifically enabled. For example,
            // DOF holding Position, SizeY, Rotation and Skew but not SizeX leaves the fields
            // editable and the button disabled.
            if (readOnlyPosition || readOnlyLength || readOnlyRotation || readOnlySkew)
            {
                enabled = false;
            }
            else if ((_mGraphicDofEnable & RectangleAffineDOFConstants.SizeX) == 0)
            {
                enabled = false;
            }

            // The button is also disabled when there is no subject, the subject is in use, or
            // there is no image.
            BtnFitInImage.Enabled = (Subject != null) && !SubjectInUse && (Image != null) && enabled;
        }

        /// <summary>
        /// Moves the field table to the top when the space-name editor is hidden, or to 34 pixels
        /// below the top otherwise. The 34 matches the editor's designer height and the table's
        /// designer location.
        /// </summary>
        private void SetupLayout()
        {
            // Relocate the controls depending on whether the SelectedSpaceNameEdit is shown.
            if (HideSelectedSpaceName)
            {
                // Assigns only on a real change, so repeated SetupControl calls cause no extra
                // layout passes.
                if (tlpRectangleAffineEdit.Top != 0)
                {
                    tlpRectangleAffineEdit.Top = 0;
                }
            }
            else
            {
                if (tlpRectangleAffineEdit.Top != 34)
                {
                    tlpRectangleAffineEdit.Top = 34;
                }
            }
        }

        /// <summary>
        /// Rebinds the six numeric fields for the checked mode. It sets their converters, the
        /// minimums of the third and fourth fields, the captions, the tooltips and the
        /// degree/radian buttons.
        /// </summary>
        private void SetupMode()
        {
            // Runs once, on the first call. It replaces the designer's property paths and creates
            // all three converter sets, each holding the Subject as it is at that moment; later
            // calls only reassign their _subject fields.
            if (_mDisplayMode == RectangleAffineDisplayMode.Initial)
            {
                mPropertyProvider.SetPath(numFirst, "CenterX");
                mPropertyProvider.SetPath(numSecond, "CenterY");
                mPropertyProvider.SetPath(numThird, "SideXLength");
                mPropertyProvider.SetPath(numFourth, "SideYLength");
                mPropertyProvider.SetPath(numFifth, "Rotation");
                mPropertyProvider.SetPath(numSixth, "Skew");

                _originXConverter = new RectangleAffineOriginXConverter(Subject);
                _originYConverter = new RectangleAffineOriginYConverter(Subject);
                _originLengthXConverter = new RectangleAffineOriginLengthXConverter(Subject);
                _originLengthYConverter = new RectangleAffineOriginLengthYConverter(Subject);
                _originRotationConverter = new RectangleAffineOriginRotationConverter(Subject);
                _originSkewConverter = new RectangleAffineOriginSkewConverter(Subject);

                _centerXConverter = new RectangleAffineCenterXConverter(Subject);
                _centerYConverter = new RectangleAffineCenterYConverter(Subject);
                _centerLengthXConverter = new RectangleAffineCenterLengthXConverter(Subject);
                _centerLengthYConverter = new RectangleAffineCenterLengthYConverter(Subject);
                _centerRotationConverter = new RectangleAffineCenterRotationConverter(Subject);
                _centerSkewConverter = new RectangleAffineCenterSkewConverter(Subject);

                _threePointXConverter = new RectangleAffineThreePointXConverter(Subject);
                _threePointYConverter = new RectangleAffineThreePointYConverter(Subject);
                _threePointLengthXConverter = new RectangleAffineThreePointLengthXConverter(Subject);
                _threePointLengthYConverter = new RectangleAffineThreePointLengthYConverter(Subject);
                _threePointRotationConverter = new RectangleAffineThreePointRotationConverter(Subject);
                _threePointSkewConverter = new RectangleAffineThreePointSkewConverter(Subject);
            }

            // Each branch returns early when its mode is already shown for the current Subject,
            // so the converters, minimums and labels are only rewritten when the mode or the
            // Subject really changes.
            if (radOrigin.Checked)
            {
                // Only the first converter's subject is checked, because all six in a set are
                // always assigned together. Returning here keeps a field's minimum, converter and
                // caption from being reset when nothing has changed.
                if (_mDisplayMode == RectangleAffineDisplayMode.Origin && _originXConverter._subject == Subject)
                {
                    return;
                }

                // The converters read and write through _subject directly, so each one must point
                // at the current Subject before it is attached.
                _originXConverter._subject = Subject;
                _originYConverter._subject = Subject;
                _originLengthXConverter._subject = Subject;
                _originLengthYConverter._subject = Subject;
                _originRotationConverter._subject = Subject;
                _originSkewConverter._subject = Subject;

                // Attaches the Origin converters to the fields in order: origin X, origin Y,
                // length X, length Y, rotation, skew.
                mPropertyProvider.SetControlValueConverter(numFirst, _originXConverter);
                mPropertyProvider.SetControlValueConverter(numSecond, _originYConverter);
                mPropertyProvider.SetControlValueConverter(numThird, _originLengthXConverter);
                mPropertyProvider.SetControlValueConverter(numFourth, _originLengthYConverter);
                mPropertyProvider.SetControlValueConverter(numFifth, _originRotationConverter);
                mPropertyProvider.SetControlValueConverter(numSixth, _originSkewConverter);

                // In Origin and Center modes the lengths must be at least 1e-08, which replaces
                // the designer's exclusive minimum of 0.
                numThird.Minimum = 1e-08;
                numThird.MinimumInclusive = true;

                numFourth.Minimum = 1e-08;
                numFourth.MinimumInclusive = true;

                lblFirst.Text = _mOriginXText;
                lblSecond.Text = _mOriginYText;
                lblThird.Text = _mLengthXText;
                lblFourth.Text = _mLengthYText;
                lblFifth.Text = _mRotationText;
                lblSixth.Text = _mSkewText;

                mToolTips.SetToolTip(lblFirst, _mOriginXTip);
                mToolTips.SetToolTip(numFirst, _mOriginXTip);
                mToolTips.SetToolTip(lblSecond, _mOriginYTip);
                mToolTips.SetToolTip(numSecond, _mOriginYTip);
                mToolTips.SetToolTip(lblThird, _mLengthXTip);
                mToolTips.SetToolTip(numThird, _mLengthXTip);
                mToolTips.SetToolTip(lblFourth, _mLengthYTip);
                mToolTips.SetToolTip(numFourth, _mLengthYTip);
                mToolTips.SetToolTip(lblFifth, _mRotationTip);
                mToolTips.SetToolTip(numFifth, _mRotationTip);
                mToolTips.SetToolTip(lblSixth, _mSkewTip);
                mToolTips.SetToolTip(numSixth, _mSkewTip);

                // Origin mode shows rotation and skew as angles, so both degree/radian buttons are
                // linked and shown again after a 3 Points session.
                btnFifthDegRad.NumericControl = numFifth;
                btnFifthDegRad.Visible = true;

                btnSixthDegRad.NumericControl = numSixth;
                btnSixthDegRad.Visible = true;

                // The mode is recorded last, so the guard at the top of this branch only matches
                // after a complete rebind.
                _mDisplayMode = RectangleAffineDisplayMode.Origin;
            }
            else if (radCenter.Checked)
            {
                // Same guard as the Origin branch, keyed on the Center set's first converter.
                if (_mDisplayMode == RectangleAffineDisplayMode.Center && _centerXConverter._subject == Subject)
                {
                    return;
                }

                _centerXConverter._subject = Subject;
                _centerYConverter._subject = Subject;
                _centerLengthXConverter._subject = Subject;
                _centerLengthYConverter._subject = Subject;
                _centerRotationConverter._subject = Subject;
                _centerSkewConverter._subject = Subject;

                // The Center set keeps the center point when one value is edited, instead of the
                // origin corner.
                mPropertyProvider.SetControlValueConverter(numFirst, _centerXConverter);
                mPropertyProvider.SetControlValueConverter(numSecond, _centerYConverter);
                mPropertyProvider.SetControlValueConverter(numThird, _centerLengthXConverter);
                mPropertyProvider.SetControlValueConverter(numFourth, _centerLengthYConverter);
                mPropertyProvider.SetControlValueConverter(numFifth, _centerRotationConverter);
                mPropertyProvider.SetControlValueConverter(numSixth, _centerSkewConverter);

                // Same positive length minimum as in Origin mode.
                numThird.Minimum = 1e-08;
                numThird.MinimumInclusive = true;

                numFourth.Minimum = 1e-08;
                numFourth.MinimumInclusive = true;

                // Only the first two captions differ from Origin mode; the last four stay length,
                // rotation and skew.
                lblFirst.Text = _mCenterXText;
                lblSecond.Text = _mCenterYText;
                lblThird.Text = _mLengthXText;
                lblFourth.Text = _mLengthYText;
                lblFifth.Text = _mRotationText;
                lblSixth.Text = _mSkewText;

                mToolTips.SetToolTip(lblFirst, _mCenterXTip);
                mToolTips.SetToolTip(numFirst, _mCenterXTip);
                mToolTips.SetToolTip(lblSecond, _mCenterYTip);
                mToolTips.SetToolTip(numSecond, _mCenterYTip);
                mToolTips.SetToolTip(lblThird, _mLengthXTip);
                mToolTips.SetToolTip(numThird, _mLengthXTip);
                mToolTips.SetToolTip(lblFourth, _mLengthYTip);
                mToolTips.SetToolTip(numFourth, _mLengthYTip);
                mToolTips.SetToolTip(lblFifth, _mRotationTip);
                mToolTips.SetToolTip(numFifth, _mRotationTip);
                mToolTips.SetToolTip(lblSixth, _mSkewTip);
                mToolTips.SetToolTip(numSixth, _mSkewTip);

                btnFifthDegRad.NumericControl = numFifth;
                btnFifthDegRad.Visible = true;

                btnSixthDegRad.NumericControl = numSixth;
                btnSixthDegRad.Visible = true;

                _mDisplayMode = RectangleAffineDisplayMode.Center;
            }
            else
            {
                // Same guard, for the 3 Points converter set.
                if (_mDisplayMode == RectangleAffineDisplayMode.ThreePoint && _threePointXConverter._subject == Subject)
                {
                    return;
                }

                _threePointXConverter._subject = Subject;
                _threePointYConverter._subject = Subject;
                _threePointLengthXConverter._subject = Subject;
                _threePointLengthYConverter._subject = Subject;
                _threePointRotationConverter._subject = Subject;
                _threePointSkewConverter._subject = Subject;

                // The 3 Points set edits the origin corner and the four corner components through
                // the corner-based setter.
                mPropertyProvider.SetControlValueConverter(numFirst, _threePointXConverter);
                mPropertyProvider.SetControlValueConverter(numSecond, _threePointYConverter);
                mPropertyProvider.SetControlValueConverter(numThird, _threePointLengthXConverter);
                mPropertyProvider.SetControlValueConverter(numFourth, _threePointLengthYConverter);
                mPropertyProvider.SetControlValueConverter(numFifth, _threePointRotationConverter);
                mPropertyProvider.SetControlValueConverter(numSixth, _threePointSkewConverter);

                // Corner components can be negative, so the minimum is lowered to double.MinValue.
                numThird.Minimum = double.MinValue;
                numThird.MinimumInclusive = true;

                numFourth.Minimum = double.MinValue;
                numFourth.MinimumInclusive = true;

                // The third to sixth captions become the corner components, to match what these
                // converters display.
                lblFirst.Text = _mOriginXText;
                lblSecond.Text = _mOriginYText;
                lblThird.Text = _mCornerXxText;
                lblFourth.Text = _mCornerXyText;
                lblFifth.Text = _mCornerYxText;
                lblSixth.Text = _mCornerYyText;

                mToolTips.SetToolTip(lblFirst, _mOriginXTip);
                mToolTips.SetToolTip(numFirst, _mOriginXTip);
                mToolTips.SetToolTip(lblSecond, _mOriginYTip);
                mToolTips.SetToolTip(numSecond, _mOriginYTip);
                mToolTips.SetToolTip(lblThird, _mCornerXxTip);
                mToolTips.SetToolTip(numThird, _mCornerXxTip);
                mToolTips.SetToolTip(lblFourth, _mCornerXyTip);
                mToolTips.SetToolTip(numFourth, _mCornerXyTip);
                mToolTips.SetToolTip(lblFifth, _mCornerYxTip);
                mToolTips.SetToolTip(numFifth, _mCornerYxTip);
                mToolTips.SetToolTip(lblSixth, _mCornerYyTip);
                mToolTips.SetToolTip(numSixth, _mCornerYyTip);

                // The fifth and sixth fields hold corner components rather than angles, so the
                // degree/radian toggles are hidden and unlinked.
                btnFifthDegRad.Visible = false;
                btnFifthDegRad.NumericControl = null;

                btnSixthDegRad.Visible = false;
                btnSixthDegRad.NumericControl = null;

                _mDisplayMode = RectangleAffineDisplayMode.ThreePoint;
            }
        }

        /// <summary>
        /// Disposes the designer container before the base control tears down.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls in the fixed-size table. BtnFitInImage and
        /// MElectricProvider come from the base class and are not created here. The property paths
        /// set here are replaced by SetupMode's first run. Each numeric field uses the Queue
        /// subject-in-use mode.
        /// </summary>
        private void InitializeComponent()
        {
            ctrlSelectedSpaceNameEdit = new SelectedSpaceNameEdit();
            this.grpSelectMode = new System.Windows.Forms.GroupBox();
            this.rad3Points = new System.Windows.Forms.RadioButton();
            this.radCenter = new System.Windows.Forms.RadioButton();
            this.radOrigin = new System.Windows.Forms.RadioButton();
            this.numFirst = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.numSecond = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.numThird = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.numFourth = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.numFifth = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.numSixth = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.lblFirst = new System.Windows.Forms.Label();
            this.lblSecond = new System.Windows.Forms.Label();
            this.lblThird = new System.Windows.Forms.Label();
            this.lblFourth = new System.Windows.Forms.Label();
            this.lblFifth = new System.Windows.Forms.Label();
            this.lblSixth = new System.Windows.Forms.Label();
            this.btnFifthDegRad = new Cognex.VisionProUI.Controls.Implementation.DegRadButton();
            this.btnSixthDegRad = new Cognex.VisionProUI.Controls.Implementation.DegRadButton();
            this.tlpRectangleAffineEdit = new System.Windows.Forms.TableLayoutPanel();
            this.grpSelectMode.SuspendLayout();
            this.tlpRectangleAffineEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnFitInImage
            // 
            this.BtnFitInImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.MElectricProvider.SetElectric(this.BtnFitInImage, true);
            this.BtnFitInImage.Location = new System.Drawing.Point(82, 157);
            this.BtnFitInImage.TabIndex = 15;
            // 
            // ctrlSelectedSpaceNameEdit
            // 
            this.ctrlSelectedSpaceNameEdit.Location = new System.Drawing.Point(0, 0);
            this.ctrlSelectedSpaceNameEdit.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.ctrlSelectedSpaceNameEdit.Name = "ctrlSelectedSpaceNameEdit";
            this.ctrlSelectedSpaceNameEdit.ReadOnly = false;
            this.ctrlSelectedSpaceNameEdit.Size = new System.Drawing.Size(223, 34);
            this.ctrlSelectedSpaceNameEdit.TabIndex = 0;
            // 
            // grpSelectMode
            // 
            this.grpSelectMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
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
            this.rad3Points.Location = new System.Drawing.Point(149, 11);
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
            this.radCenter.Location = new System.Drawing.Point(75, 11);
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
            this.radOrigin.Location = new System.Drawing.Point(9, 11);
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
            this.numFirst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.MElectricProvider.SetElectric(this.numFirst, true);
            this.numFirst.HideSpinnersWhenReadOnly = true;
            this.numFirst.Location = new System.Drawing.Point(82, 35);
            this.numFirst.Margin = new System.Windows.Forms.Padding(0);
            this.numFirst.Name = "numFirst";
            this.mPropertyProvider.SetPath(this.numFirst, "OriginXFixedLengths");
            this.numFirst.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numFirst, SubjectInUseModeConstants.Queue);
            this.numFirst.TabIndex = 2;
            // 
            // numSecond
            // 
            this.MElectricProvider.SetElectric(this.numSecond, true);
            this.numSecond.HideSpinnersWhenReadOnly = true;
            this.numSecond.Location = new System.Drawing.Point(82, 55);
            this.numSecond.Margin = new System.Windows.Forms.Padding(0);
            this.numSecond.Name = "numSecond";
            this.mPropertyProvider.SetPath(this.numSecond, "OriginYFixedLengths");
            this.numSecond.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numSecond, SubjectInUseModeConstants.Queue);
            this.numSecond.TabIndex = 4;
            // 
            // numThird
            // 
            this.MElectricProvider.SetElectric(this.numThird, true);
            this.numThird.HideSpinnersWhenReadOnly = true;
            this.numThird.Location = new System.Drawing.Point(82, 75);
            this.numThird.Margin = new System.Windows.Forms.Padding(0);
            this.numThird.Minimum = 0D;
            this.numThird.MinimumInclusive = false;
            this.numThird.Name = "numThird";
            this.mPropertyProvider.SetPath(this.numThird, "LengthXFixedOrigin");
            this.numThird.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numThird, SubjectInUseModeConstants.Queue);
            this.numThird.TabIndex = 6;
            this.numThird.Value = 1D;
            // 
            // numFourth
            // 
            this.MElectricProvider.SetElectric(this.numFourth, true);
            this.numFourth.HideSpinnersWhenReadOnly = true;
            this.numFourth.Location = new System.Drawing.Point(82, 95);
            this.numFourth.Margin = new System.Windows.Forms.Padding(0);
            this.numFourth.Minimum = 0D;
            this.numFourth.MinimumInclusive = false;
            this.numFourth.Name = "numFourth";
            this.mPropertyProvider.SetPath(this.numFourth, "LengthYFixedOrigin");
            this.numFourth.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numFourth, SubjectInUseModeConstants.Queue);
            this.numFourth.TabIndex = 8;
            this.numFourth.Value = 1D;
            // 
            // numFifth
            // 
            this.MElectricProvider.SetElectric(this.numFifth, true);
            this.numFifth.HideSpinnersWhenReadOnly = true;
            this.numFifth.Location = new System.Drawing.Point(82, 115);
            this.numFifth.Margin = new System.Windows.Forms.Padding(0);
            this.numFifth.Name = "numFifth";
            this.mPropertyProvider.SetPath(this.numFifth, "RotationFixedOrigin");
            this.numFifth.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numFifth, SubjectInUseModeConstants.Queue);
            this.numFifth.TabIndex = 10;
            // 
            // numSixth
            // 
            this.MElectricProvider.SetElectric(this.numSixth, true);
            this.numSixth.HideSpinnersWhenReadOnly = true;
            this.numSixth.Location = new System.Drawing.Point(82, 135);
            this.numSixth.Margin = new System.Windows.Forms.Padding(0);
            this.numSixth.Name = "numSixth";
            this.mPropertyProvider.SetPath(this.numSixth, "SkewFixedOrigin");
            this.numSixth.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numSixth, SubjectInUseModeConstants.Queue);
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
            this.btnFifthDegRad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
            this.btnSixthDegRad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
            this.tlpRectangleAffineEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tlpRectangleAffineEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpRectangleAffineEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tlpRectangleAffineEdit.Controls.Add(this.grpSelectMode, 0, 0);
            this.tlpRectangleAffineEdit.Controls.Add(this.btnSixthDegRad, 2, 6);
            this.tlpRectangleAffineEdit.Controls.Add(this.btnFifthDegRad, 2, 5);
            this.tlpRectangleAffineEdit.Controls.Add(this.numSecond, 1, 2);
            this.tlpRectangleAffineEdit.Controls.Add(this.lblSixth, 0, 6);
            this.tlpRectangleAffineEdit.Controls.Add(this.BtnFitInImage, 1, 7);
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
            this.tlpRectangleAffineEdit.Location = new System.Drawing.Point(0, 34);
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
            this.tlpRectangleAffineEdit.Controls.SetChildIndex(this.numFirst, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex(this.lblFirst, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex(this.numSixth, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex(this.lblSecond, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex(this.numFifth, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex(this.lblThird, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex(this.numFourth, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex(this.lblFourth, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex(this.numThird, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex(this.lblFifth, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex(this.BtnFitInImage, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex(this.lblSixth, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex(this.numSecond, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex(this.btnFifthDegRad, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex(this.btnSixthDegRad, 0);
            this.tlpRectangleAffineEdit.Controls.SetChildIndex(this.grpSelectMode, 0);
            // 
            // RectangleAffineEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tlpRectangleAffineEdit);
            this.Controls.Add(this.ctrlSelectedSpaceNameEdit);
            this.Name = "RectangleAffineEdit";
            this.Size = new System.Drawing.Size(223, 213);
            this.grpSelectMode.ResumeLayout(false);
            this.grpSelectMode.PerformLayout();
            this.tlpRectangleAffineEdit.ResumeLayout(false);
            this.tlpRectangleAffineEdit.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Caption and tooltip texts cached by the constructor; SetupMode copies them onto the six
        /// labels and fields to match the mode.
        /// </summary>
        private string _mCenterXText;
        private string _mCenterXTip;
        private string _mCenterYText;
        private string _mCenterYTip;
        private string _mCornerXxText;
        private string _mCornerXxTip;
        private string _mCornerXyText;
        private string _mCornerXyTip;
        private string _mCornerYxText;
        private string _mCornerYxTip;
        private string _mCornerYyText;
        private string _mCornerYyTip;
        /// <summary>
        /// Which converter set and captions are currently applied; SetupMode compares it with the
        /// checked radio to skip redundant rebinds.
        /// </summary>
        private RectangleAffineDisplayMode _mDisplayMode;
        /// <summary>
        /// Last-seen GraphicDOFEnable value; SetupEnablement masks it per field group, and it is
        /// refreshed only on initialization or on the three flagged change kinds.
        /// </summary>
        private RectangleAffineDOFConstants _mGraphicDofEnable;
        /// <summary>
        /// Last-seen Interactive value, refreshed together with the DOF flags.
        /// </summary>
        private bool _mInteractive;
        private string _mLengthXText;
        private string _mLengthXTip;
        private string _mLengthYText;
        private string _mLengthYTip;
        private string _mOriginXText;
        private string _mOriginXTip;
        private string _mOriginYText;
        private string _mOriginYTip;
        private string _mRotationText;
        private string _mRotationTip;
        private string _mSkewText;
        private string _mSkewTip;
        /// <summary>
        /// Origin-mode converters. They are created once by SetupMode and then repointed at each
        /// new Subject.
        /// </summary>
        private RectangleAffineOriginLengthXConverter _originLengthXConverter;
        private RectangleAffineOriginLengthYConverter _originLengthYConverter;
        private RectangleAffineOriginRotationConverter _originRotationConverter;
        private RectangleAffineOriginSkewConverter _originSkewConverter;
        private RectangleAffineOriginXConverter _originXConverter;
        private RectangleAffineOriginYConverter _originYConverter;

        /// <summary>
        /// Center-mode converters, created and repointed the same way.
        /// </summary>
        private RectangleAffineCenterLengthXConverter _centerLengthXConverter;
        private RectangleAffineCenterLengthYConverter _centerLengthYConverter;
        private RectangleAffineCenterRotationConverter _centerRotationConverter;
        private RectangleAffineCenterSkewConverter _centerSkewConverter;
        private RectangleAffineCenterXConverter _centerXConverter;
        private RectangleAffineCenterYConverter _centerYConverter;

        /// <summary>
        /// 3 Points-mode converters, created and repointed the same way.
        /// </summary>
        private RectangleAffineThreePointLengthXConverter _threePointLengthXConverter;
        private RectangleAffineThreePointLengthYConverter _threePointLengthYConverter;
        private RectangleAffineThreePointRotationConverter _threePointRotationConverter;
        private RectangleAffineThreePointSkewConverter _threePointSkewConverter;
        private RectangleAffineThreePointXConverter _threePointXConverter;
        private RectangleAffineThreePointYConverter _threePointYConverter;

        // System private fields.
        private IContainer components = null;

        /// <summary>
        /// Space-name editor above the field table; its visibility drives SetupLayout's table
        /// offset.
        /// </summary>
        private SelectedSpaceNameEdit ctrlSelectedSpaceNameEdit;

        private GroupBox grpSelectMode;

        private System.Windows.Forms.RadioButton radOrigin;
        private System.Windows.Forms.RadioButton rad3Points;
        private System.Windows.Forms.RadioButton radCenter;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numFirst;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numSecond;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numThird;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numFourth;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numFifth;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numSixth;
        private Label lblFirst;
        private Label lblSecond;
        private Label lblThird;
        private Label lblFourth;
        private Label lblFifth;
        private Label lblSixth;
        private DegRadButton btnFifthDegRad;
        private DegRadButton btnSixthDegRad;
        /// <summary>
        /// Table holding the mode group, labels, fields, degree/radian buttons and Fit In Image;
        /// SetupLayout moves it vertically.
        /// </summary>
        private TableLayoutPanel tlpRectangleAffineEdit;

        /// <summary>
        /// Tracks which converter set is attached; Initial exists only so the first SetupMode call
        /// creates the converters.
        /// </summary>
        private enum RectangleAffineDisplayMode
        {
            Initial = 0,
            Origin,
            Center,
            ThreePoint,
        }

        /// <summary>
        /// Shows the subject's X side length. An edit calls the origin-based setter with the
        /// current origin corner, the new X length and the current Y length, rotation and skew. The
        /// value read back after the set is returned.
        /// </summary>
        private class RectangleAffineOriginLengthXConverter : IControlValueConverter
        {
            /// <summary>
            /// Public so SetupMode can repoint it when the Subject changes. Convert and ConvertBack
            /// dereference it directly.
            /// </summary>
            public RectangleAffine _subject;

            public RectangleAffineOriginLengthXConverter(RectangleAffine subject)
            {
                _subject = subject;
            }

            /// <summary>
            /// The property value passed in is ignored; the field always shows the live subject
            /// value.
            /// </summary>
            public object Convert(object propertyValue)
            {
                return _subject.SideXLength;
            }

            public object ConvertBack(object controlValue)
            {
                // The control value is converted to double before use.
                var newLengthX = TypeConvertUtils.ConvertValue<double>(controlValue);

                // Uses the 6 parameter overload to ensure that LengthYFixedOrigin is unchanged upon application of the new length value
                _subject.SetOriginLengthsRotationSkew(_subject.CornerOriginX, _subject.CornerOriginY, newLengthX,
                                                      _subject.SideYLength, _subject.Rotation, _subject.Skew);

                // Returning the read-back value lets the field show whatever the setter actually
                // stored.
                return _subject.SideXLength;
            }
        }

        /// <summary>
        /// Y-length twin of the X-length converter. Example: origin (10, 20), lengths (30, 40),
        /// input 55 gives the call (10, 20, 30, 55, rotation, skew).
        /// </summary>
        private class RectangleAffineOriginLengthYConverter : IControlValueConverter
        {
            public RectangleAffine _subject;

            public RectangleAffineOriginLengthYConverter(RectangleAffine subject)
            {
                _subject = subject;
            }

            public object Convert(object propertyValue)
            {
                return _subject.SideYLength;
            }

            public object ConvertBack(object controlValue)
            {
                var newLengthY = TypeConvertUtils.ConvertValue<double>(controlValue);

                // Uses the 6 parameter overload to ensure that LengthXFixedOrigin is unchanged upon application of the new length value
                _subject.SetOriginLengthsRotationSkew(_subject.CornerOriginX, _subject.CornerOriginY, _subject.SideXLength,
                                                      newLengthY, _subject.Rotation, _subject.Skew);

                return _subject.SideYLength;
            }
        }

        /// <summary>
        /// An edit passes the new rotation through the origin setter, with the corner origin, both
        /// lengths and the skew passed back unchanged.
        /// </summary>
        private class RectangleAffineOriginRotationConverter : IControlValueConverter
        {
            public RectangleAffine _subject;

            public RectangleAffineOriginRotationConverter(RectangleAffine subject)
            {
                _subject = subject;
            }

            public object Convert(object propertyValue)
            {
                return _subject.Rotation;
            }

            /// <summary>
            /// The new rotation goes through the same origin-based setter as every Origin-mode
            /// edit.
            /// </summary>
            public object ConvertBack(object controlValue)
            {
                var newRotation = TypeConvertUtils.ConvertValue<double>(controlValue);

                _subject.SetOriginLengthsRotationSkew(_subject.CornerOriginX, _subject.CornerOriginY, _subject.SideXLength,
                                                      _subject.SideYLength, newRotation, _subject.Skew);

                return _subject.Rotation;
            }
        }

        /// <summary>
        /// Same pattern for skew: the new value through the origin setter, with the other five
        /// current values.
        /// </summary>
        private class RectangleAffineOriginSkewConverter : IControlValueConverter
        {
            public RectangleAffine _subject;

            public RectangleAffineOriginSkewConverter(RectangleAffine subject)
            {
                _subject = subject;
            }

            public object Convert(object propertyValue)
            {
                return _subject.Skew;
            }

            /// <summary>
            /// The new skew goes through the same origin-based setter.
            /// </summary>
            public object ConvertBack(object controlValue)
            {
                var newSkew = TypeConvertUtils.ConvertValue<double>(controlValue);

                _subject.SetOriginLengthsRotationSkew(_subject.CornerOriginX, _subject.CornerOriginY, _subject.SideXLength,
                                                      _subject.SideYLength, _subject.Rotation, newSkew);

                return _subject.Skew;
            }
        }

        /// <summary>
        /// Shows the corner origin X. An edit passes the new X with the current origin Y, lengths,
        /// rotation and skew to the origin-based setter.
        /// </summary>
        private class RectangleAffineOriginXConverter : IControlValueConverter
        {
            public RectangleAffine _subject;

            public RectangleAffineOriginXConverter(RectangleAffine subject)
            {
                _subject = subject;
            }

            public object Convert(object propertyValue)
            {
                return _subject.CornerOriginX;
            }

            /// <summary>
            /// Example: origin (10, 20) and input 15 call the setter with (15, 20, current lengths,
            /// rotation, skew).
            /// </summary>
            public object ConvertBack(object controlValue)
            {
                var pendingOriginX = TypeConvertUtils.ConvertValue<double>(controlValue);

                _subject.SetOriginLengthsRotationSkew(pendingOriginX, _subject.CornerOriginY, _subject.SideXLength,
                                                      _subject.SideYLength, _subject.Rotation, _subject.Skew);

                return _subject.CenterX;
            }
        }

        /// <summary>
        /// Y counterpart of the origin X converter: only the origin Y argument changes.
        /// </summary>
        private class RectangleAffineOriginYConverter : IControlValueConverter
        {
            public RectangleAffine _subject;

            public RectangleAffineOriginYConverter(RectangleAffine subject)
            {
                _subject = subject;
            }

            public object Convert(object propertyValue)
            {
                return _subject.CornerOriginY;
            }

            /// <summary>
            /// Only the origin Y argument changes; the other five are read back from the subject.
            /// </summary>
            public object ConvertBack(object controlValue)
            {
                var pendingOriginY = TypeConvertUtils.ConvertValue<double>(controlValue);
                _subject.SetOriginLengthsRotationSkew(_subject.CornerOriginX, pendingOriginY, _subject.SideXLength,
                                                      _subject.SideYLength, _subject.Rotation, _subject.Skew);

                return _subject.CenterY;
            }
        }

        /// <summary>
        /// Center-mode X length: the new value goes through the center-based setter with the
        /// current center, Y length, rotation and skew.
        /// </summary>
        private class RectangleAffineCenterLengthXConverter : IControlValueConverter
        {
            public RectangleAffine _subject;

            public RectangleAffineCenterLengthXConverter(RectangleAffine subject)
            {
                _subject = subject;
            }

            public object Convert(object propertyValue)
            {
                return _subject.SideXLength;
            }

            /// <summary>
            /// Example: center (50, 60), lengths (30, 40), input 20 give the call (50, 60, 20, 40,
            /// rotation, skew).
            /// </summary>
            public object ConvertBack(object controlValue)
            {
                var newLengthX = TypeConvertUtils.ConvertValue<double>(controlValue);

                _subject.SetCenterLengthsRotationSkew(_subject.CenterX, _subject.CenterY, newLengthX, _subject.SideYLength,
                                                      _subject.Rotation, _subject.Skew);

                return _subject.SideXLength;
            }
        }

        /// <summary>
        /// Center-mode Y length, with the current center, X length, rotation and skew passed back.
        /// </summary>
        private class RectangleAffineCenterLengthYConverter : IControlValueConverter
        {
            public RectangleAffine _subject;

            public RectangleAffineCenterLengthYConverter(RectangleAffine subject)
            {
                _subject = subject;
            }

            public object Convert(object propertyValue)
            {
                return _subject.SideYLength;
            }

            /// <summary>
            /// Only the Y length argument changes; the center is passed back as it is.
            /// </summary>
            public object ConvertBack(object controlValue)
            {
                var newLengthY = TypeConvertUtils.ConvertValue<double>(controlValue);

                _subject.SetCenterLengthsRotationSkew(_subject.CenterX, _subject.CenterY, _subject.SideXLength, newLengthY,
                                                      _subject.Rotation, _subject.Skew);

                return _subject.SideYLength;
            }
        }

        /// <summary>
        /// Center-mode rotation, written through the center-based setter with the other five
        /// current values.
        /// </summary>
        private class RectangleAffineCenterRotationConverter : IControlValueConverter
        {
            public RectangleAffine _subject;

            public RectangleAffineCenterRotationConverter(RectangleAffine subject)
            {
                _subject = subject;
            }

            public object Convert(object propertyValue)
            {
                return _subject.Rotation;
            }

            /// <summary>
            /// The new rotation goes through the center-based setter.
            /// </summary>
            public object ConvertBack(object controlValue)
            {
                var newRotation = TypeConvertUtils.ConvertValue<double>(controlValue);

                _subject.SetCenterLengthsRotationSkew(_subject.CenterX, _subject.CenterY, _subject.SideXLength,
                                                      _subject.SideYLength, newRotation, _subject.Skew);

                return _subject.Rotation;
            }
        }

        /// <summary>
        /// Center-mode skew, written the same way.
        /// </summary>
        private class RectangleAffineCenterSkewConverter : IControlValueConverter
        {
            public RectangleAffine _subject;

            public RectangleAffineCenterSkewConverter(RectangleAffine subject)
            {
                _subject = subject;
            }

            public object Convert(object propertyValue)
            {
                return _subject.Skew;
            }

            /// <summary>
            /// The new skew goes through the center-based setter.
            /// </summary>
            public object ConvertBack(object controlValue)
            {
                var newSkew = TypeConvertUtils.ConvertValue<double>(controlValue);

                _subject.SetCenterLengthsRotationSkew(_subject.CenterX, _subject.CenterY, _subject.SideXLength,
                                                      _subject.SideYLength, _subject.Rotation, newSkew);

                return _subject.Skew;
            }
        }

        /// <summary>
        /// Shows the center X; an edit passes the new center X with the current center Y, lengths,
        /// rotation and skew.
        /// </summary>
        private class RectangleAffineCenterXConverter : IControlValueConverter
        {
            public RectangleAffine _subject;

            public RectangleAffineCenterXConverter(RectangleAffine subject)
            {
                _subject = subject;
            }

            public object Convert(object propertyValue)
            {
                return _subject.CenterX;
            }

            /// <summary>
            /// Example: center (50, 60) and input 70 give the call (70, 60, current lengths,
            /// rotation, skew).
            /// </summary>
            public object ConvertBack(object controlValue)
            {
                var newCenterX = TypeConvertUtils.ConvertValue<double>(controlValue);

                _subject.SetCenterLengthsRotationSkew(newCenterX, _subject.CenterY, _subject.SideXLength, _subject.SideYLength,
                                                      _subject.Rotation, _subject.Skew);

                return _subject.CenterX;
            }
        }

        /// <summary>
        /// Shows the center Y; only that argument changes in the center-based call.
        /// </summary>
        private class RectangleAffineCenterYConverter : IControlValueConverter
        {
            public RectangleAffine _subject;

            public RectangleAffineCenterYConverter(RectangleAffine subject)
            {
                _subject = subject;
            }

            public object Convert(object propertyValue)
            {
                return _subject.CenterY;
            }

            public object ConvertBack(object controlValue)
            {
                var newCenterY = TypeConvertUtils.ConvertValue<double>(controlValue);

                _subject.SetCenterLengthsRotationSkew(_subject.CenterX, newCenterY, _subject.SideXLength, _subject.SideYLength,
                                                      _subject.Rotation, _subject.Skew);

                return _subject.CenterY;
            }
        }

        /// <summary>
        /// Shows CornerXX in the third field. An edit calls the corner-based setter with the
        /// current origin, the new CornerXX and the current CornerXY, CornerYX and CornerYY.
        /// </summary>
        private class RectangleAffineThreePointLengthXConverter : IControlValueConverter
        {
            public RectangleAffine _subject;

            public RectangleAffineThreePointLengthXConverter(RectangleAffine subject)
            {
                _subject = subject;
            }

            public object Convert(object propertyValue)
            {
                return _subject.CornerXX;
            }

            public object ConvertBack(object controlValue)
            {
                var newCornerXX = TypeConvertUtils.ConvertValue<double>(controlValue);

                // Uses the 6 parameter overload to ensure that CornerYY is unchanged upon application of the new CornerXX value
                _subject.SetOriginCornerXCornerY(_subject.CornerOriginX, _subject.CornerOriginY, newCornerXX, _subject.CornerXY,
                                                 _subject.CornerYX, _subject.CornerYY);

                return _subject.SideXLength;
            }
        }

        /// <summary>
        /// Shows CornerXY in the fourth field. An edit replaces only that argument of the
        /// corner-based setter.
        /// </summary>
        private class RectangleAffineThreePointLengthYConverter : IControlValueConverter
        {
            public RectangleAffine _subject;

            public RectangleAffineThreePointLengthYConverter(RectangleAffine subject)
            {
                _subject = subject;
            }

            public object Convert(object propertyValue)
            {
                return _subject.CornerXY;
            }

            public object ConvertBack(object controlValue)
            {
                var newCornerXY = TypeConvertUtils.ConvertValue<double>(controlValue);

                // Uses the 6 parameter overload to ensure that CornerYY is unchanged upon application of the new CornerXY value
                _subject.SetOriginCornerXCornerY(_subject.CornerOriginX, _subject.CornerOriginY, _subject.CornerXX, newCornerXY,
                                                 _subject.CornerYX, _subject.CornerYY);

                return _subject.SideYLength;
            }
        }

        /// <summary>
        /// Shows CornerYX in the fifth field. An edit replaces only that argument of the
        /// corner-based setter.
        /// </summary>
        private class RectangleAffineThreePointRotationConverter : IControlValueConverter
        {
            public RectangleAffine _subject;

            public RectangleAffineThreePointRotationConverter(RectangleAffine subject)
            {
                _subject = subject;
            }

            public object Convert(object propertyValue)
            {
                return _subject.CornerYX;
            }

            /// <summary>
            /// Example: corners (XX, XY, YX, YY) and input v give the call (originX, originY, XX,
            /// XY, v, YY).
            /// </summary>
            public object ConvertBack(object controlValue)
            {
                var newCornerYX = TypeConvertUtils.ConvertValue<double>(controlValue);

                _subject.SetOriginCornerXCornerY(_subject.CornerOriginX, _subject.CornerOriginY, _subject.CornerXX,
                                                 _subject.CornerXY, newCornerYX, _subject.CornerYY);

                return _subject.Rotation;
            }
        }

        /// <summary>
        /// Shows CornerYY in the sixth field. An edit replaces only that argument of the
        /// corner-based setter.
        /// </summary>
        private class RectangleAffineThreePointSkewConverter : IControlValueConverter
        {
            public RectangleAffine _subject;

            public RectangleAffineThreePointSkewConverter(RectangleAffine subject)
            {
                _subject = subject;
            }

            public object Convert(object propertyValue)
            {
                return _subject.CornerYY;
            }

            public object ConvertBack(object controlValue)
            {
                var newCornerYY = TypeConvertUtils.ConvertValue<double>(controlValue);

                _subject.SetOriginCornerXCornerY(_subject.CornerOriginX, _subject.CornerOriginY, _subject.CornerXX,
                                                 _subject.CornerXY, _subject.CornerYX, newCornerYY);

                return _subject.Skew;
            }
        }

        /// <summary>
        /// Shows the origin X in 3 Points mode. An edit calls the corner-based setter with the new
        /// X and the current origin Y and four corner components.
        /// </summary>
        private class RectangleAffineThreePointXConverter : IControlValueConverter
        {
            public RectangleAffine _subject;

            public RectangleAffineThreePointXConverter(RectangleAffine subject)
            {
                _subject = subject;
            }

            public object Convert(object propertyValue)
            {
                return _subject.CornerOriginX;
            }

            /// <summary>
            /// Every 3 Points edit goes through the corner-based setter rather than the origin- or
            /// center-based ones.
            /// </summary>
            public object ConvertBack(object controlValue)
            {
                var newOriginX = TypeConvertUtils.ConvertValue<double>(controlValue);

                _subject.SetOriginCornerXCornerY(newOriginX, _subject.CornerOriginY, _subject.CornerXX, _subject.CornerXY,
                                                 _subject.CornerYX, _subject.CornerYY);

                return _subject.CenterX;
            }
        }

        /// <summary>
        /// Shows the origin Y in 3 Points mode; only that argument changes in the corner-based
        /// call.
        /// </summary>
        private class RectangleAffineThreePointYConverter : IControlValueConverter
        {
            public RectangleAffine _subject;

            public RectangleAffineThreePointYConverter(RectangleAffine subject)
            {
                _subject = subject;
            }

            public object Convert(object propertyValue)
            {
                return _subject.CornerOriginY;
            }

            /// <summary>
            /// Only the origin Y argument changes; the four corner components are passed back as
            /// they are.
            /// </summary>
            public object ConvertBack(object controlValue)
            {
                var newOriginY = TypeConvertUtils.ConvertValue<double>(controlValue);

                _subject.SetOriginCornerXCornerY(_subject.CornerOriginX, newOriginY, _subject.CornerXX, _subject.CornerXY,
                                                 _subject.CornerYX, _subject.CornerYY);

                return _subject.CenterY;
            }
        }
    }
}
