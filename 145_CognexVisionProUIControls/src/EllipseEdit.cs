using MivaNix;
using Cognex.VisionProUI.Controls.Properties;
using Cognex.VisionProUI.Implementation;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Vision = MivaNix;

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// <para> Ellipse enables you to create and edit annotations that represent a geometric shape. </para>
    ///
    /// <para> This shape has horizontal and vertical radii, and is rotated so that one
    /// of its radii is at a specific angle relative to the x-axis. </para>
    ///
    /// <para> From this edit control specify the center, the radii and the rotation of the ellipse,
    /// using the following Ellipse properties: </para>
    ///
    /// <para>
    /// <list type="bullet">
    /// <item>CenterX</item>
    /// <item>CenterY</item>
    /// <item>RadiusX</item>
    /// <item>RadiusY, and </item>
    /// <item>Rotation</item>
    /// </list>
    /// </para>
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(EllipseEdit), "Bitmaps.EllipseEdit.bmp")]
    [EditorFor(typeof(MivaNix.Ellipse), typeof(EllipseEdit))]
    public partial class EllipseEdit : ShapeEditControlBase
    {
        /// <summary>
        /// Holds the subject's GraphicDOFEnable flags. Until a subject is set this is zero, so
        /// every mask test in SetupEnablement fails and all numeric fields stay read-only. When the
        /// subject is set to null later, the value kept from the last subject stays in place.
        /// </summary>
        private EllipseDOFConstants _mGraphicDofEnable;
        /// <summary>
        /// Holds the subject's Interactive flag, cached so that SetupEnablement can run without
        /// reading the subject.
        /// </summary>
        private bool _mInteractive;

        /// <summary>
        /// Creates an instance of <see cref="EllipseEdit"/>.
        /// </summary>
        public EllipseEdit()
            : this(false, false)
        {
        }

        /// <summary>
        /// Creates an instance of <see cref="EllipseEdit"/>, where its subject might be in use by a display.
        /// </summary>
        /// <param name="subjectInUse">Specifies if the subject might be in use by a display.</param>
        /// <param name="enableDelegateQueuing">Specifies the use of the <see cref="Cognex.VisionProUI.Controls.Implementation.MultiThreadedControlArbiter"/>.</param>
        public EllipseEdit(bool subjectInUse,
                           bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing, false)
        {
            // The designer controls must exist before anything below touches them.
            InitializeComponent();

            // The space-name child gets the same queuing and in-use settings as this control, and
            // only then is it registered.
            this.ctrlSelectedSpaceNameEdit.EnableDelegateQueuing = this.EnableDelegateQueuing;
            this.ctrlSelectedSpaceNameEdit.SubjectInUse = this.SubjectInUse;
            this.RegisterComponent(this.ctrlSelectedSpaceNameEdit);

            this.mPropertyProvider.ErrorProvider.SetIconAlignment(this.numCoordinateX, ErrorIconAlignment.MiddleLeft);
            this.mPropertyProvider.ErrorProvider.SetIconAlignment(this.numCoordinateY, ErrorIconAlignment.MiddleLeft);
            this.mPropertyProvider.ErrorProvider.SetIconAlignment(this.numRadiusX, ErrorIconAlignment.MiddleLeft);
            this.mPropertyProvider.ErrorProvider.SetIconAlignment(this.numRadiusY, ErrorIconAlignment.MiddleLeft);
            this.mPropertyProvider.ErrorProvider.SetIconAlignment(this.numRotation, ErrorIconAlignment.MiddleLeft);
            this.btnDegree.NumericControl = this.numRotation;

            lblCoordinateX.Text = Resources.RkCircleCenterX;
            lblCoordinateY.Text = Resources.RkCircleCenterY;
            lblRadiusX.Text = Resources.RkEllipseRadiusX;
            lblRadiusY.Text = Resources.RkEllipseRadiusY;
            lblRotation.Text = Resources.RkRectangleAffineRotation;
            BtnFitInImage.Text = Resources.RkCircleFitInImage;

            mToolTips.SetToolTip(lblCoordinateX, Resources.RkCircleTipCenterX);
            mToolTips.SetToolTip(numCoordinateX, Resources.RkCircleTipCenterX);
            mToolTips.SetToolTip(lblCoordinateY, Resources.RkCircleTipCenterY);
            mToolTips.SetToolTip(numCoordinateY, Resources.RkCircleTipCenterY);
            mToolTips.SetToolTip(lblRadiusX, Resources.RKEllipseTipRadiusX);
            mToolTips.SetToolTip(numRadiusX, Resources.RKEllipseTipRadiusX);
            mToolTips.SetToolTip(lblRadiusY, Resources.RKEllipseTipRadiusY);
            mToolTips.SetToolTip(numRadiusY, Resources.RKEllipseTipRadiusY);
            mToolTips.SetToolTip(lblRotation, Resources.RkRectangleAffineTipRotation);
            mToolTips.SetToolTip(numRotation, Resources.RkRectangleAffineTipRotation);
            mToolTips.SetToolTip(BtnFitInImage, Resources.RkCircleTipFitInImage);

            // This is assigned last because the base was constructed with false, and changing the
            // value runs SubjectInUseChanged and then SetupEnablement, which needs every child
            // control and label to be ready.
            this.SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Gets and sets the subject of the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new Vision.Ellipse Subject
        {
            get
            {
                return ((Vision.Ellipse)this.GetSubject());
            }
            set
            {
                this.SetSubject(value);
            }
        }

        /// <summary>
        /// Update the control when the subject has been set.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            // This is called even when the subject is null, so the child is also cleared.
            this.ctrlSelectedSpaceNameEdit.SetSubjectAndInitialize(this.Subject);

            // When the subject is null, the cached flags keep their earlier values.
            if (this.Subject != null)
            {
                this._mInteractive = this.Subject.Interactive;
                this._mGraphicDofEnable = this.Subject.GraphicDOFEnable;
            }

            // Layout comes before enablement because both depend on HideSelectedSpaceName.
            this.SetupControl();
        }

        /// <summary>
        /// Uses the <see cref="Vision.ShapeBase.FitToImage"/> method for fitting in images.
        /// </summary>
        protected override void OnFitToImage()
        {
            // Fitting needs both a shape and an image. Without either one this does nothing.
            if ((this.Subject == null) || (this.Image == null))
            {
                return;
            }
            this.Subject.FitToImage(this.Image, 0.5, 0.5);
        }

        /// <summary>
        /// Sets up the enablement of the controls when the <see cref="ShapeEditControlBase.HideFitInImage"/> property has been changed.
        /// </summary>
        protected override void OnHideFitInImageChanged()
        {
            this.SetupEnablement();
        }

        /// <summary>
        /// Sets up the layout of the control when the <see cref="ShapeEditControlBase.HideSelectedSpaceName"/> property has been changed.
        /// </summary>
        protected override void OnHideSelectedSpaceNameChanged()
        {
            this.SetupControl();
        }

        /// <summary>
        /// Sets up the image of the child control and the enablement of the controls  when the image has been set.
        /// </summary>
        protected override void OnImageChanged()
        {
            this.ctrlSelectedSpaceNameEdit.Image = this.Image;

            this.SetupEnablement();
        }

        /// <summary>
        /// Sets up the enablement of the controls when the <see cref="PropertyControlBase.ReadOnly"/> property has been changed.
        /// </summary>
        protected override void OnReadOnlyChanged()
        {
            this.SetupEnablement();
        }

        /// <summary>
        /// Sets up the enablement of the controls when the <see cref="MultiThreadedSubjectControlBase.SubjectInUse"/> property has been changed.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();

            this.SetupEnablement();
        }

        /// <summary>
        /// Updates the values of the controls when the subject values has been changed.
        /// </summary>
        /// <param name="sender">The changed subject.</param>
        /// <param name="e">The changed data.</param>
        protected override void SubjectValuesChanged(object sender,
                                                     ChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            // Interactivity and enablement are refreshed only when one of the flagged state bits
            // changed. Other value changes leave the fields as they are.
            if ((e.StateFlags & 557088L) != 0L)
            {
                this._mInteractive = this.Subject.Interactive;
                this._mGraphicDofEnable = this.Subject.GraphicDOFEnable;

                this.SetupEnablement();
            }
        }

        /// <summary>
        /// Sets up the layout and enablement of the controls.
        /// </summary>
        private void SetupControl()
        {
            this.SetupLayout();
            this.SetupEnablement();
        }

        /// <summary>
        /// Sets up the enablement of the controls.
        /// </summary>
        private void SetupEnablement()
        {
            // A field is locked when the control is read-only, when a subject exists and is not
            // interactive, or when its degree-of-freedom bits are clear.
            bool positionReadOnly;
            bool radiusReadOnly;
            bool rotationReadOnly;
            bool editableValueRead = true;

            // Visibility of the optional parts is reapplied here because several property-change
            // handlers call only this method.
            this.ctrlSelectedSpaceNameEdit.Visible = !this.HideSelectedSpaceName;
            this.ctrlSelectedSpaceNameEdit.ReadOnly = this.ReadOnly;
            this.BtnFitInImage.Visible = !this.HideFitInImage;
            
            // The mask int.MinValue tests only the highest bit of the flags, which unlocks both
            // centre fields.
            positionReadOnly = this.ReadOnly ||
                               ((this.Subject != null) && (!this._mInteractive)) ||
                               (((int)this._mGraphicDofEnable & int.MinValue) == 0);
            // The mask 3 tests the two lowest bits. Either bit being set unlocks both radius
            // fields, and they lock only when both bits are clear.
            radiusReadOnly = this.ReadOnly ||
                             ((this.Subject != null) && (!this._mInteractive)) ||
                             (((int)this._mGraphicDofEnable & 3) == 0);
            // The mask 4 tests the third bit on its own, for rotation.
            rotationReadOnly = this.ReadOnly ||
                               ((this.Subject != null) && (!this._mInteractive)) ||
                               (((int)this._mGraphicDofEnable & 4) == 0);
            
            // A single locked group is enough to disable Fit In Image.
            if (positionReadOnly || radiusReadOnly || rotationReadOnly)
            {
                editableValueRead = false;
            }

            this.mPropertyProvider.SetForceReadOnly(this.numCoordinateX, positionReadOnly);
            this.mPropertyProvider.SetForceReadOnly(this.numCoordinateY, positionReadOnly);
            this.mPropertyProvider.SetForceReadOnly(this.numRadiusX, radiusReadOnly);
            this.mPropertyProvider.SetForceReadOnly(this.numRadiusY, radiusReadOnly);
            this.mPropertyProvider.SetForceReadOnly(this.numRotation, rotationReadOnly);

            // Fit In Image is enabled only with a subject that is not in use, a current image, and
            // all three groups editable.
            this.BtnFitInImage.Enabled = (this.Subject != null) &&
                                          !this.SubjectInUse &&
                                          (this.Image != null && editableValueRead);
        }

        /// <summary>
        /// Sets up the layout of the control.
        /// </summary>
        private void SetupLayout()
        {
            // The value 34 matches the height of the space-name editor and the designer location
            // of the table. When that editor is hidden, the table moves up to 0.
            if (this.HideSelectedSpaceName)
            {
                // The value is assigned only when it differs, so a repeated call does not set Top
                // again.
                if (this.tlpEllipseEdit.Top != 0)
                {
                    this.tlpEllipseEdit.Top = 0;                    
                }
            }
            else
            {
                if (this.tlpEllipseEdit.Top != 34)
                {
                    this.tlpEllipseEdit.Top = 34;
                }
            }
        }
    }
}
