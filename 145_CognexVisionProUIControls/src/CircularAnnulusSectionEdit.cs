using System.Windows.Forms;
using MivaNix;
using Cognex.VisionProUI.Implementation;
using Cognex.VisionProUI.Controls.Implementation;

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// Control for manipulating a <b>MivaNix.CircularAnnulusSection</b> graphic.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    [System.Drawing.ToolboxBitmap(typeof(CircularAnnulusSectionEdit), "Bitmaps.CircularAnnulusSectionEdit.bmp")]
    [EditorForAttribute(typeof(CircularAnnulusSection), typeof(Cognex.VisionProUI.Controls.CircularAnnulusSectionEdit))]
    public partial class CircularAnnulusSectionEdit : ShapeEditControlBase
    {
        /// <summary>
        /// The subject's graphic DOF settings last seen by this control.
        /// </summary>
        private CircularAnnulusSectionDOFConstants _mGraphicDofEnable;

        /// <summary>
        /// The subject's interactive setting last seen by this control.
        /// </summary>
        private bool _mInteractive;

        /// <summary>
        /// Constructor for the CircularAnnulusSectionEdit control.
        /// </summary>
        public CircularAnnulusSectionEdit() : this(false, false) { }

        /// <summary>
        /// Constructor for the CircularAnnulusSectionEdit control.
        /// </summary>
        /// <param name="subjectInUse">If true, attempting to set the subject initially will result in an exception.</param>
        /// <param name="enableDelegateQueuing">Whether delegate queuing is enabled initially.</param>
        public CircularAnnulusSectionEdit(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing, false)
        {
            // initialize
            InitializeComponent();
            // The space-name editor mirrors this control's queuing and in-use state. It is
            // registered so that later changes to that state reach it too.
            ctrlSelectedSpaceNameEdit.EnableDelegateQueuing = EnableDelegateQueuing;
            ctrlSelectedSpaceNameEdit.SubjectInUse = SubjectInUse;
            RegisterComponent(ctrlSelectedSpaceNameEdit);

            // decide where the error icons appear
            mPropertyProvider.ErrorProvider.SetIconAlignment(numCenterX, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numCenterY, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numRadius, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numRadialScale, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numAngleStart, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numAngleSpan, ErrorIconAlignment.MiddleLeft);

            // link the buttons
            btnAngleStart.NumericControl = numAngleStart;
            btnAngleSpan.NumericControl = numAngleSpan;

            // set the text for the labels
            lblCenterX.Text = Properties.Resources.RkCircleCenterX;
            lblCenterY.Text = Properties.Resources.RkCircleCenterY;
            lblRadius.Text = Properties.Resources.RkCircleRadius;
            lblRadialScale.Text = Properties.Resources.Rk1156;
            lblAngleStart.Text = Properties.Resources.Rk1210;
            lblAngleSpan.Text = Properties.Resources.Rk1211;
            BtnFitInImage.Text = Properties.Resources.RkCircleFitInImage;

            // set the tool tips
            mToolTips.SetToolTip(numCenterX, Properties.Resources.RkCircleTipCenterX);
            mToolTips.SetToolTip(lblCenterX, Properties.Resources.RkCircleTipCenterX);
            mToolTips.SetToolTip(numCenterY, Properties.Resources.RkCircleTipCenterY);
            mToolTips.SetToolTip(lblCenterY, Properties.Resources.RkCircleTipCenterY);
            mToolTips.SetToolTip(numRadius, Properties.Resources.RkCircleTipRadius);
            mToolTips.SetToolTip(lblRadius, Properties.Resources.RkCircleTipRadius);
            mToolTips.SetToolTip(numRadialScale, Properties.Resources.Rk1155);
            mToolTips.SetToolTip(lblRadialScale, Properties.Resources.Rk1155);
            mToolTips.SetToolTip(numAngleStart, Properties.Resources.Rk1150);
            mToolTips.SetToolTip(lblAngleStart, Properties.Resources.Rk1150);
            mToolTips.SetToolTip(numAngleSpan, Properties.Resources.Rk1151);
            mToolTips.SetToolTip(lblAngleSpan, Properties.Resources.Rk1151);
            mToolTips.SetToolTip(BtnFitInImage, Properties.Resources.RkCircleTipFitInImage);

            // The base class was given false so that setting the subject during construction
            // cannot throw. The requested in-use state is applied last, after the child editor is
            // registered and the fields are set up.
            SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Gets or sets the CircularAnnulusSectionEdit control subject.
        /// </summary>
        [System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibility(
             System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CircularAnnulusSection Subject
        {
            // The base class stores the subject untyped. Getting it casts it back, so it fails if
            // the base holds something other than a CircularAnnulusSection.
            get => (CircularAnnulusSection)GetSubject();
            set => SetSubject(value);
        }

        /// <summary>
        /// Called after the subject is changed.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            ctrlSelectedSpaceNameEdit.SetSubjectAndInitialize(Subject);
            // With a null subject the last cached interactive and DOF values are kept and reused
            // by SetupEnablement.
            if (Subject != null)
            {
                _mInteractive = Subject.Interactive;
                _mGraphicDofEnable = Subject.GraphicDOFEnable;
            }
            // Layout runs before enablement, so the table is placed before the fields are locked
            // or unlocked.
            SetupControl();
        }

        /// <summary>
        /// Called when the Fit In Image button is clicked.
        /// </summary>
        protected override void OnFitToImage()
        {
            // Fitting needs both a subject and an image. Without them the call does nothing, which
            // matches the button being disabled in that state.
            if (Subject == null || Image == null)
            {
                return;
            }

            // fit the shape to the image
            Subject.FitToImage(Image, 0.5, 0.5);
        }

        /// <summary>
        /// Called when the control is initialized or the HideFitInImage property is changed.
        /// </summary>
        protected override void OnHideFitInImageChanged()
        {
            SetupEnablement();
        }

        /// <summary>
        /// Called when the control is initialized or the HideSelectedSpaceName property is changed.
        /// </summary>
        protected override void OnHideSelectedSpaceNameChanged()
        {
            // Hiding or showing the space-name editor moves the table, so the layout is rebuilt as
            // well as the enablement.
            SetupControl();
        }

        /// <summary>
        /// Called after the control's Image property is changed.
        /// </summary>
        protected override void OnImageChanged()
        {
            ctrlSelectedSpaceNameEdit.Image = Image;
            // Fit In Image depends on an image being present, so enablement is recomputed whenever
            // the image changes.
            SetupEnablement();
        }

        /// <summary>
        /// Called after the control's ReadOnly property is changed.
        /// </summary>
        protected override void OnReadOnlyChanged()
        {
            SetupEnablement();
        }

        /// <summary>
        /// Called after the subject's in-use property has changed.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            // The base class updates its in-use state first, so the Fit In Image check reads the
            // new value.
            SetupEnablement();
        }

        /// <summary>
        /// Called when the subject's constructed value properties are changed.
        /// </summary>
        /// <param name="sender">The object that is the source of the event.</param>
        /// <param name="e">A ChangedEventArgs that contains the event data.</param>
        protected override void SubjectValuesChanged(object sender, ChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            // The cached interactive and DOF state is reread only when a change flag in this mask
            // is set. Other value changes leave enablement as it is.
            if ((e.StateFlags & 557088L) != 0L)
            {
                // store the new values
                _mInteractive = Subject.Interactive;
                _mGraphicDofEnable = Subject.GraphicDOFEnable;
                SetupEnablement();
            }
        }

        /// <summary>
        /// Sets up the control.
        /// </summary>
        private void SetupControl()
        {
            // setup
            SetupLayout();
            SetupEnablement();
        }

        /// <summary>
        /// Enables and disables controls and performs general control setup.
        /// </summary>
        private void SetupEnablement()
        {
            bool allowImageCoordinateSpace = true;

            const CircularAnnulusSectionDOFConstants CommonDof = CircularAnnulusSectionDOFConstants.CommonDOF;

            // set the read only options
            ctrlSelectedSpaceNameEdit.Visible = !HideSelectedSpaceName;
            ctrlSelectedSpaceNameEdit.ReadOnly = ReadOnly;
            BtnFitInImage.Visible = !HideFitInImage;

            // A field group locks when the control is read-only, when a subject exists but is not
            // interactive, or when neither its own DOF bit nor CommonDOF is set. Before any
            // subject has been seen the cached DOF value is zero, so every group starts locked.
            var centerXYDisabled = ReadOnly ||
                                    Subject != null && !_mInteractive ||
                                    (_mGraphicDofEnable & (CircularAnnulusSectionDOFConstants.CenterXYDOF | CommonDof)) == 0;
            // Radius and radial scale both follow RadialScaleDOF and lock or unlock as a pair.
            var radiusDisabled = ReadOnly ||
                                 Subject != null && !_mInteractive ||
                                 (_mGraphicDofEnable & (CircularAnnulusSectionDOFConstants.RadialScaleDOF | CommonDof)) == 0;
            // Start angle and span share one DOF bit, so they also lock as a pair.
            var angleStartAndSpanDisabled = ReadOnly ||
                                            Subject != null && !_mInteractive ||
                                            (_mGraphicDofEnable & (CircularAnnulusSectionDOFConstants.AngleStartAndSpanDOF | CommonDof)) == 0;

            // Fitting to the image rewrites center, radius and angles together, so it is offered
            // only when none of the three field groups is locked.
            if (centerXYDisabled || radiusDisabled || angleStartAndSpanDisabled) allowImageCoordinateSpace = false;

            mPropertyProvider.SetForceReadOnly(numCenterX, centerXYDisabled);
            mPropertyProvider.SetForceReadOnly(numCenterY, centerXYDisabled);
            mPropertyProvider.SetForceReadOnly(numRadius, radiusDisabled);
            mPropertyProvider.SetForceReadOnly(numRadialScale, radiusDisabled);
            mPropertyProvider.SetForceReadOnly(numAngleStart, angleStartAndSpanDisabled);
            mPropertyProvider.SetForceReadOnly(numAngleSpan, angleStartAndSpanDisabled);

            mPropertyProvider.SetForceReadOnly(numCenterX, centerXYDisabled);
            mPropertyProvider.SetForceReadOnly(numCenterY, centerXYDisabled);
            mPropertyProvider.SetForceReadOnly(numRadius, radiusDisabled);
            mPropertyProvider.SetForceReadOnly(numRadialScale, radiusDisabled);
            mPropertyProvider.SetForceReadOnly(numAngleStart, angleStartAndSpanDisabled);
            mPropertyProvider.SetForceReadOnly(numAngleSpan, angleStartAndSpanDisabled);

            // enable 'fit in image'
            BtnFitInImage.Enabled = Subject != null && !SubjectInUse && Image != null && allowImageCoordinateSpace;
        }

        /// <summary>
        /// Sets up the control layout.
        /// </summary>
        private void SetupLayout()
        {
            // if selected space is shown, move the table down
            if (HideSelectedSpaceName)
            {
                // 34 matches the 34-pixel height of the selected-space editor placed at the top.
                // With it hidden the table moves up to 0 and fills that space.
                if (tlpCircularASectionEdit.Top != 0)
                {
                    tlpCircularASectionEdit.Top = 0;
                }
            }
            else if (tlpCircularASectionEdit.Top != 34)
            {
                tlpCircularASectionEdit.Top = 34;
            }
        }
    }
}
