/*
 * Edits an elliptical annulus section through a WinForms panel of numeric fields, each bound by
 * property path to a member of the subject, plus a child space-name editor and a fit-to-image
 * button. The constructor builds the layout, sets up error icons, degree/radian buttons, labels
 * and tooltips, and applies the requested subject-in-use state only at the end. When a subject
 * arrives, InitializeFromSubject caches its Interactive flag and DOF mask. SetupEnablement then
 * combines these with ReadOnly, the image and the hide options to decide each field's forced
 * read-only state and whether the fit button is enabled. The base class's change hooks rerun that
 * enablement step, or the layout as well.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionProUI.Implementation;
#pragma warning disable 1591

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// Provides a user interface control for <see cref="MivaNix.EllipticalAnnulusSection"/>.
    /// </summary>
	[System.Drawing.ToolboxBitmap(typeof(EllipticalAnnulusSectionEdit), "Bitmaps.EllipticalAnnulusSectionEdit.bmp")]
    [ToolboxItem(true)]
    [EditorFor(typeof(MivaNix.EllipticalAnnulusSection), typeof(EllipticalAnnulusSectionEdit))]
	public class EllipticalAnnulusSectionEdit : ShapeEditControlBase
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="EllipticalAnnulusSectionEdit"/> class.
        /// </summary>
		public EllipticalAnnulusSectionEdit()
            : this(false, false)
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="EllipticalAnnulusSectionEdit"/> class.
        /// </summary>
        /// <param name="subjectInUse">Specifies whether a subject in use can be set immediately.</param>
        /// <param name="enableDelegateQueuing">Specifies if delegate invocations during property initiation should be queued to be called later.</param>
        public EllipticalAnnulusSectionEdit(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing, false)
        {
            // The designer fields must exist before any of the setup below touches them.
            InitializeComponent();

            // The child editor copies the queuing and in-use settings and is registered, so it
            // follows the same subject-in-use handling as this control.
            ctrlSelectedSpaceNameEdit.EnableDelegateQueuing = EnableDelegateQueuing;
            ctrlSelectedSpaceNameEdit.SubjectInUse = SubjectInUse;
            RegisterComponent(ctrlSelectedSpaceNameEdit);

            // Error icons sit to the left of the fields because column 2 holds the degree/radian
            // buttons for the angle rows.
            mPropertyProvider.ErrorProvider.SetIconAlignment(numCenterX, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numCenterY, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numRadiusX, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numRadiusY, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numRadialScale, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numRotation, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numAngleStart, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numAngleSpan, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);

            // Each degree/radian button is tied to its angle field, so the buttons act on
            // rotation, angle start and angle span.
            btnRotation.NumericControl = numRotation;
            btnAngleStart.NumericControl = numAngleStart;
            btnAngleSpan.NumericControl = numAngleSpan;

            // Load string resources
            lblCenterX.Text = Properties.Resources.RkCircleCenterX;
            lblCenterY.Text = Properties.Resources.RkCircleCenterY;
            lblRadiusX.Text = Properties.Resources.RkEllipseRadiusX;
            lblRadiusY.Text = Properties.Resources.RkEllipseRadiusY;
            lblRadialScale.Text = Properties.Resources.Rk1156;
            lblRotation.Text = Properties.Resources.RkRectangleAffineRotation;
            lblAngleStart.Text = Properties.Resources.Rk1210;
            lblAngleSpan.Text = Properties.Resources.Rk1211;
            BtnFitInImage.Text = Properties.Resources.RkCircleFitInImage;

            // Load ToolTip resources
            mToolTips.SetToolTip(numCenterX, Properties.Resources.RkCircleTipCenterX);
            mToolTips.SetToolTip(lblCenterX, Properties.Resources.RkCircleTipCenterX);
            mToolTips.SetToolTip(numCenterY, Properties.Resources.RkCircleTipCenterY);
            mToolTips.SetToolTip(lblCenterY, Properties.Resources.RkCircleTipCenterY);
            mToolTips.SetToolTip(numRadiusX, Properties.Resources.Rk1157);
            mToolTips.SetToolTip(lblRadiusX, Properties.Resources.Rk1157);
            mToolTips.SetToolTip(numRadiusY, Properties.Resources.Rk1158);
            mToolTips.SetToolTip(lblRadiusY, Properties.Resources.Rk1158);
            mToolTips.SetToolTip(numRadialScale, Properties.Resources.Rk1155);
            mToolTips.SetToolTip(lblRadialScale, Properties.Resources.Rk1155);
            mToolTips.SetToolTip(numRotation, Properties.Resources.RkRectangleAffineTipRotation);
            mToolTips.SetToolTip(lblRotation, Properties.Resources.RkRectangleAffineTipRotation);
            mToolTips.SetToolTip(numAngleStart, Properties.Resources.Rk1150);
            mToolTips.SetToolTip(lblAngleStart, Properties.Resources.Rk1150);
            mToolTips.SetToolTip(numAngleSpan, Properties.Resources.Rk1151);
            mToolTips.SetToolTip(lblAngleSpan, Properties.Resources.Rk1151);
            mToolTips.SetToolTip(BtnFitInImage, Properties.Resources.RkCircleTipFitInImage);

            // Set subject in use after setting up the control
            SubjectInUse = subjectInUse;
        }

		#region Public Properties

        /// <summary>
        /// Gets or sets the <see cref="MivaNix.EllipticalAnnulusSection"/> instance that is used by the edit control.
        /// </summary>
        /// <value>The <see cref="MivaNix.EllipticalAnnulusSection"/> instance that is used by the edit control.</value>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public MivaNix.EllipticalAnnulusSection Subject
		{
			get
			{
                // A direct cast, so a stored subject of any other type throws InvalidCastException
                // here rather than returning null.
                return (MivaNix.EllipticalAnnulusSection)GetSubject();
			}
			set
			{
				SetSubject(value);
			}
		}

		#endregion

		#region Protected Members

		/// <inheritdoc />
        protected override void InitializeFromSubject()
		{
			// The base runs first, then the child editor is given the same subject.
			base.InitializeFromSubject();

			// Bind SelectedSpaceNameEdit to Subject
			ctrlSelectedSpaceNameEdit.SetSubjectAndInitialize(Subject);

            // With a null subject the cached flags keep their old values, but SetupEnablement
            // ignores the interactive flag when Subject is null.
            if (Subject != null)
            {
                _mInteractive = Subject.Interactive;
                _mGraphicDofEnable = Subject.GraphicDOFEnable;
            }

            // Runs both layout and enablement, because a new subject can change either result.
            SetupControl();
			
		}

		/// <inheritdoc />
		protected override void OnFitToImage()
        {
            // Without both a subject and an image there is nothing to fit, so the call does
            // nothing.
            if (Subject == null || Image == null)
            {
                return;
            }

            Subject.FitToImage(Image, 0.5f, 0.5f);
        }

		/// <inheritdoc />
		protected override void OnHideFitInImageChanged()
		{
            SetupEnablement();
		}

		/// <inheritdoc />
		protected override void OnHideSelectedSpaceNameChanged()
		{
            // The hide option moves the table, so the layout must be redone along with enablement.
            SetupControl();
		}

		/// <inheritdoc />
		protected override void OnImageChanged()
		{
			// The child gets the image before enablement runs, because the fit button's state
			// depends on Image being non-null.
			ctrlSelectedSpaceNameEdit.Image = Image;

            SetupEnablement();
		}

		/// <inheritdoc />
		protected override void OnReadOnlyChanged()
		{
            SetupEnablement();
		}

		/// <inheritdoc />
		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
            SetupEnablement();
		}

		/// <inheritdoc />
		protected override void SubjectValuesChanged(object sender, MivaNix.ChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);

            // Only changes whose state flags overlap this mask refresh the cached Interactive and
            // DOF values, so unrelated subject changes skip the enablement pass.
            if (0 != (e.StateFlags & 557088L))
            {
                _mInteractive = Subject.Interactive;
                _mGraphicDofEnable = Subject.GraphicDOFEnable;
                SetupEnablement();
            }

        }
        #endregion

		#region Private Members

        /// <summary>
        /// Cached copy of the subject's GraphicDOFEnable. It is written in InitializeFromSubject
        /// and SubjectValuesChanged and read only by SetupEnablement.
        /// </summary>
        private MivaNix.EllipticalAnnulusSectionDOFConstants _mGraphicDofEnable;
        /// <summary>
        /// Cached copy of the subject's Interactive flag, kept in step with the DOF field above.
        /// </summary>
        private bool _mInteractive;

        private void SetupControl()
        {
            SetupLayout();
            SetupEnablement();
        }

        private void SetupEnablement()
		{
			// The child editor's visibility and read-only state follow this control's settings
			// directly.
			ctrlSelectedSpaceNameEdit.Visible = (!HideSelectedSpaceName);
			ctrlSelectedSpaceNameEdit.ReadOnly = (ReadOnly);

			BtnFitInImage.Visible = (!HideFitInImage);
			
            // Every field starts out read-only if the control is ReadOnly or a subject is present
            // but not interactive. With no subject, only ReadOnly counts here.
            bool xReadOnly = ReadOnly || ((Subject != null) && (!_mInteractive)); //Property geter: checking interactive flag from control's subject
            bool yReadOnly = ReadOnly || ((Subject != null) && (!_mInteractive)); //Property geter: checking interactive flag from control's subject
            bool radxReadOnly = ReadOnly || ((Subject != null) && (!_mInteractive)); //Property geter: checking interactive flag from control's subject
            bool radyReadOnly = ReadOnly || ((Subject != null) && (!_mInteractive)); //Property geter: checking interactive flag from control's subject
            bool radsReadOnly = ReadOnly || ((Subject != null) && (!_mInteractive)); //Property geter: checking interactive flag from control's subject
            bool rotReadOnly = ReadOnly || ((Subject != null) && (!_mInteractive)); //Property geter: checking interactive flag from control's subject
            bool aStartEnabled = ReadOnly || ((Subject != null) && (!_mInteractive)); //Property geter: checking interactive flag from control's subject
            bool aSpanEnabled = ReadOnly || ((Subject != null) && (!_mInteractive)); //Property geter: checking interactive flag from control's subject

			MivaNix.EllipticalAnnulusSectionDOFConstants xDofFlag = MivaNix.EllipticalAnnulusSectionDOFConstants.Position;
			MivaNix.EllipticalAnnulusSectionDOFConstants yDofFlag = MivaNix.EllipticalAnnulusSectionDOFConstants.Position;
			MivaNix.EllipticalAnnulusSectionDOFConstants radxDofFlag = MivaNix.EllipticalAnnulusSectionDOFConstants.Radii;
			MivaNix.EllipticalAnnulusSectionDOFConstants radyDofFlag = MivaNix.EllipticalAnnulusSectionDOFConstants.Radii;
			MivaNix.EllipticalAnnulusSectionDOFConstants rotDofFlag = MivaNix.EllipticalAnnulusSectionDOFConstants.Rotation;
			MivaNix.EllipticalAnnulusSectionDOFConstants aStartSpanDofFlag = MivaNix.EllipticalAnnulusSectionDOFConstants.StartSpan;

            // A field stays editable only if the DOF mask has its own bit or the Rotation bit.
            // Example: with only Position set, center X and Y stay editable, while the radii,
            // scale, rotation and angle fields become read-only. With only Rotation set, all eight
            // fields stay editable.
            xReadOnly       |= ((_mGraphicDofEnable & (xDofFlag      | rotDofFlag)) == 0);
            yReadOnly       |= ((_mGraphicDofEnable & (yDofFlag      | rotDofFlag)) == 0);
            radxReadOnly    |= ((_mGraphicDofEnable & (radxDofFlag   | rotDofFlag)) == 0);
            radyReadOnly    |= ((_mGraphicDofEnable & (radyDofFlag   | rotDofFlag)) == 0);
            // Radial scale has no flag of its own and follows the Radii bit.
            radsReadOnly    |= ((_mGraphicDofEnable & (radxDofFlag   | rotDofFlag)) == 0);
            // Rotation depends on its own bit alone.
            rotReadOnly     |= ((_mGraphicDofEnable & rotDofFlag) == 0);
            aStartEnabled   |= ((_mGraphicDofEnable & (aStartSpanDofFlag   | rotDofFlag)) == 0);
            aSpanEnabled    |= ((_mGraphicDofEnable & (aStartSpanDofFlag   | rotDofFlag)) == 0);

			// if any of the properties is read-only, fitting in the image is not allowed.
			bool allControlReadOnly = true;
            // Despite its name, allControlReadOnly ends up true only when none of the eight fields
            // is read-only. A single read-only field makes it false, and the fit button is then
            // disabled.
            if ((xReadOnly || yReadOnly || radxReadOnly || radyReadOnly || radsReadOnly || rotReadOnly || aStartEnabled || aSpanEnabled))
            {
                allControlReadOnly = false;
            }

            // Read-only states are applied through the property provider rather than set on the
            // controls directly.
            mPropertyProvider.SetForceReadOnly(numCenterX, xReadOnly);
            mPropertyProvider.SetForceReadOnly(numCenterY, yReadOnly);
            mPropertyProvider.SetForceReadOnly(numRadiusX, radxReadOnly);
            mPropertyProvider.SetForceReadOnly(numRadiusY, radyReadOnly);
            mPropertyProvider.SetForceReadOnly(numRadialScale, radsReadOnly);
            mPropertyProvider.SetForceReadOnly(numRotation, rotReadOnly);
            mPropertyProvider.SetForceReadOnly(numAngleStart, aStartEnabled);
            mPropertyProvider.SetForceReadOnly(numAngleSpan, aSpanEnabled);

            // fitting in the image needs a subject, an image and editable properties
            BtnFitInImage.Enabled = (Subject != null) && (!SubjectInUse) && (Image != null) && (allControlReadOnly);
		}

        private void SetupLayout()
        {
            // A Top of 34 leaves room for the space-name editor, which is 34 pixels tall at the
            // top. A Top of 0 moves the table up when that editor is hidden.
            if (!HideSelectedSpaceName)
            {
                if (tlpEllipseASectionEdit.Top != 34)
                {
                    tlpEllipseASectionEdit.Top = 34;
                }
            }
            else
            {
                if (tlpEllipseASectionEdit.Top != 0)
                {
                    tlpEllipseASectionEdit.Top = 0;
                }
            }
        }
		#endregion

	    #region Windows Form Designer generated code

        /// <summary>
        /// Holds components owned by this control, and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numRotation;
        private System.Windows.Forms.Label lblRotation;
        private Cognex.VisionProUI.Controls.Implementation.DegRadButton btnRotation;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numRadialScale;
        private System.Windows.Forms.Label lblRadialScale;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numAngleSpan;
        private System.Windows.Forms.Label lblAngleSpan;
        private Cognex.VisionProUI.Controls.Implementation.DegRadButton btnAngleSpan;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numAngleStart;
        private System.Windows.Forms.Label lblAngleStart;
        private Cognex.VisionProUI.Controls.Implementation.DegRadButton btnAngleStart;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numCenterY;
        private System.Windows.Forms.Label lblCenterY;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numCenterX;
        private System.Windows.Forms.Label lblCenterX;
        /// <summary>
        /// Child editor for the selected space name. It gets the subject in InitializeFromSubject
        /// and the image in OnImageChanged.
        /// </summary>
        private SelectedSpaceNameEdit ctrlSelectedSpaceNameEdit;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numRadiusY;
        private System.Windows.Forms.Label lblRadiusY;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numRadiusX;
        private System.Windows.Forms.Label lblRadiusX;
        /// <summary>
        /// Table holding all the fields. SetupLayout moves its Top between 0 and 34.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpEllipseASectionEdit;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 9-row, 3-column table. Columns are 88, 95 and 30 pixels wide, and rows are 20
        /// pixels except the last, which is 24 for the fit button. Labels go in column 0, fields in
        /// column 1 and degree/radian buttons in column 2. Each numeric field gets a property path
        /// and queued subject-in-use mode. The radii and radial scale fields have an exclusive
        /// minimum of 0. BtnFitInImage is only configured here, not created.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblRadiusX = new System.Windows.Forms.Label();
            this.numRadiusX = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.lblRadiusY = new System.Windows.Forms.Label();
            this.numRadiusY = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.ctrlSelectedSpaceNameEdit = new SelectedSpaceNameEdit();
            this.lblCenterX = new System.Windows.Forms.Label();
            this.numCenterX = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.lblCenterY = new System.Windows.Forms.Label();
            this.numCenterY = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.btnAngleStart = new Cognex.VisionProUI.Controls.Implementation.DegRadButton();
            this.lblAngleStart = new System.Windows.Forms.Label();
            this.numAngleStart = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.btnAngleSpan = new Cognex.VisionProUI.Controls.Implementation.DegRadButton();
            this.lblAngleSpan = new System.Windows.Forms.Label();
            this.numAngleSpan = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.lblRadialScale = new System.Windows.Forms.Label();
            this.numRadialScale = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.btnRotation = new Cognex.VisionProUI.Controls.Implementation.DegRadButton();
            this.lblRotation = new System.Windows.Forms.Label();
            this.numRotation = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.tlpEllipseASectionEdit = new System.Windows.Forms.TableLayoutPanel();
            this.tlpEllipseASectionEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnFitInImage
            // 
            this.BtnFitInImage.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.MElectricProvider.SetElectric(this.BtnFitInImage, true);
            this.BtnFitInImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnFitInImage.Location = new System.Drawing.Point(88, 162);
            this.BtnFitInImage.Size = new System.Drawing.Size(95, 20);
            this.BtnFitInImage.TabIndex = 19;
            this.BtnFitInImage.UseCompatibleTextRendering = true;
            this.BtnFitInImage.UseVisualStyleBackColor = false;
            // 
            // lblRadiusX
            // 
            this.lblRadiusX.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRadiusX.AutoSize = true;
            this.lblRadiusX.Location = new System.Drawing.Point(2, 43);
            this.lblRadiusX.Margin = new System.Windows.Forms.Padding(2, 0, 3, 0);
            this.lblRadiusX.Name = "lblRadiusX";
            this.lblRadiusX.Size = new System.Drawing.Size(60, 13);
            this.lblRadiusX.TabIndex = 4;
            this.lblRadiusX.Text = "~Radius X:";
            // 
            // numRadiusX
            // 
            this.MElectricProvider.SetElectric(this.numRadiusX, true);
            this.numRadiusX.HideSpinnersWhenReadOnly = true;
            this.numRadiusX.Location = new System.Drawing.Point(88, 40);
            this.numRadiusX.Margin = new System.Windows.Forms.Padding(0);
            this.numRadiusX.Minimum = 0D;
            this.numRadiusX.MinimumInclusive = false;
            this.numRadiusX.Name = "numRadiusX";
            this.mPropertyProvider.SetPath(this.numRadiusX, "RadiusX");
            this.numRadiusX.Size = new System.Drawing.Size(95, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numRadiusX, SubjectInUseModeConstants.Queue);
            this.numRadiusX.TabIndex = 5;
            this.numRadiusX.Value = 1D;
            // 
            // lblRadiusY
            // 
            this.lblRadiusY.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRadiusY.AutoSize = true;
            this.lblRadiusY.Location = new System.Drawing.Point(2, 63);
            this.lblRadiusY.Margin = new System.Windows.Forms.Padding(2, 0, 3, 0);
            this.lblRadiusY.Name = "lblRadiusY";
            this.lblRadiusY.Size = new System.Drawing.Size(60, 13);
            this.lblRadiusY.TabIndex = 6;
            this.lblRadiusY.Text = "~Radius Y:";
            // 
            // numRadiusY
            // 
            this.MElectricProvider.SetElectric(this.numRadiusY, true);
            this.numRadiusY.HideSpinnersWhenReadOnly = true;
            this.numRadiusY.Location = new System.Drawing.Point(88, 60);
            this.numRadiusY.Margin = new System.Windows.Forms.Padding(0);
            this.numRadiusY.Minimum = 0D;
            this.numRadiusY.MinimumInclusive = false;
            this.numRadiusY.Name = "numRadiusY";
            this.mPropertyProvider.SetPath(this.numRadiusY, "RadiusY");
            this.numRadiusY.Size = new System.Drawing.Size(95, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numRadiusY, SubjectInUseModeConstants.Queue);
            this.numRadiusY.TabIndex = 7;
            this.numRadiusY.Value = 1D;
            // 
            // ctrlSelectedSpaceNameEdit
            // 
            this.ctrlSelectedSpaceNameEdit.Location = new System.Drawing.Point(0, 0);
            this.ctrlSelectedSpaceNameEdit.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.ctrlSelectedSpaceNameEdit.Name = "ctrlSelectedSpaceNameEdit";
            this.ctrlSelectedSpaceNameEdit.ReadOnly = false;
            this.ctrlSelectedSpaceNameEdit.Size = new System.Drawing.Size(210, 34);
            this.ctrlSelectedSpaceNameEdit.TabIndex = 0;
            // 
            // lblCenterX
            // 
            this.lblCenterX.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCenterX.AutoSize = true;
            this.lblCenterX.Location = new System.Drawing.Point(2, 3);
            this.lblCenterX.Margin = new System.Windows.Forms.Padding(2, 0, 3, 0);
            this.lblCenterX.Name = "lblCenterX";
            this.lblCenterX.Size = new System.Drawing.Size(58, 13);
            this.lblCenterX.TabIndex = 0;
            this.lblCenterX.Text = "~Center X:";
            // 
            // numCenterX
            // 
            this.MElectricProvider.SetElectric(this.numCenterX, true);
            this.numCenterX.HideSpinnersWhenReadOnly = true;
            this.numCenterX.Location = new System.Drawing.Point(88, 0);
            this.numCenterX.Margin = new System.Windows.Forms.Padding(0);
            this.numCenterX.Name = "numCenterX";
            this.mPropertyProvider.SetPath(this.numCenterX, "CenterX");
            this.numCenterX.Size = new System.Drawing.Size(95, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numCenterX, SubjectInUseModeConstants.Queue);
            this.numCenterX.TabIndex = 1;
            this.numCenterX.Value = 50D;
            // 
            // lblCenterY
            // 
            this.lblCenterY.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCenterY.AutoSize = true;
            this.lblCenterY.Location = new System.Drawing.Point(2, 23);
            this.lblCenterY.Margin = new System.Windows.Forms.Padding(2, 0, 3, 0);
            this.lblCenterY.Name = "lblCenterY";
            this.lblCenterY.Size = new System.Drawing.Size(58, 13);
            this.lblCenterY.TabIndex = 2;
            this.lblCenterY.Text = "~Center Y:";
            // 
            // numCenterY
            // 
            this.MElectricProvider.SetElectric(this.numCenterY, true);
            this.numCenterY.HideSpinnersWhenReadOnly = true;
            this.numCenterY.Location = new System.Drawing.Point(88, 20);
            this.numCenterY.Margin = new System.Windows.Forms.Padding(0);
            this.numCenterY.Name = "numCenterY";
            this.mPropertyProvider.SetPath(this.numCenterY, "CenterY");
            this.numCenterY.Size = new System.Drawing.Size(95, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numCenterY, SubjectInUseModeConstants.Queue);
            this.numCenterY.TabIndex = 3;
            this.numCenterY.Value = 50D;
            // 
            // btnAngleStart
            // 
            this.btnAngleStart.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAngleStart.Location = new System.Drawing.Point(185, 120);
            this.btnAngleStart.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnAngleStart.Name = "btnAngleStart";
            this.btnAngleStart.Size = new System.Drawing.Size(28, 20);
            this.btnAngleStart.TabIndex = 15;
            this.btnAngleStart.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAngleStart.UseCompatibleTextRendering = true;
            this.btnAngleStart.UseVisualStyleBackColor = true;
            // 
            // lblAngleStart
            // 
            this.lblAngleStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAngleStart.AutoSize = true;
            this.lblAngleStart.Location = new System.Drawing.Point(2, 123);
            this.lblAngleStart.Margin = new System.Windows.Forms.Padding(2, 0, 3, 0);
            this.lblAngleStart.Name = "lblAngleStart";
            this.lblAngleStart.Size = new System.Drawing.Size(69, 13);
            this.lblAngleStart.TabIndex = 13;
            this.lblAngleStart.Text = "~Angle Start:";
            // 
            // numAngleStart
            // 
            this.MElectricProvider.SetElectric(this.numAngleStart, true);
            this.numAngleStart.HideSpinnersWhenReadOnly = true;
            this.numAngleStart.Location = new System.Drawing.Point(88, 120);
            this.numAngleStart.Margin = new System.Windows.Forms.Padding(0);
            this.numAngleStart.Name = "numAngleStart";
            this.mPropertyProvider.SetPath(this.numAngleStart, "AngleStart");
            this.numAngleStart.Size = new System.Drawing.Size(95, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAngleStart, SubjectInUseModeConstants.Queue);
            this.numAngleStart.TabIndex = 14;
            this.numAngleStart.Value = 1D;
            // 
            // btnAngleSpan
            // 
            this.btnAngleSpan.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAngleSpan.Location = new System.Drawing.Point(185, 140);
            this.btnAngleSpan.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnAngleSpan.Name = "btnAngleSpan";
            this.btnAngleSpan.Size = new System.Drawing.Size(28, 20);
            this.btnAngleSpan.TabIndex = 18;
            this.btnAngleSpan.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAngleSpan.UseCompatibleTextRendering = true;
            this.btnAngleSpan.UseVisualStyleBackColor = true;
            // 
            // lblAngleSpan
            // 
            this.lblAngleSpan.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAngleSpan.AutoSize = true;
            this.lblAngleSpan.Location = new System.Drawing.Point(2, 143);
            this.lblAngleSpan.Margin = new System.Windows.Forms.Padding(2, 0, 3, 0);
            this.lblAngleSpan.Name = "lblAngleSpan";
            this.lblAngleSpan.Size = new System.Drawing.Size(72, 13);
            this.lblAngleSpan.TabIndex = 16;
            this.lblAngleSpan.Text = "~Angle Span:";
            // 
            // numAngleSpan
            // 
            this.MElectricProvider.SetElectric(this.numAngleSpan, true);
            this.numAngleSpan.HideSpinnersWhenReadOnly = true;
            this.numAngleSpan.Location = new System.Drawing.Point(88, 140);
            this.numAngleSpan.Margin = new System.Windows.Forms.Padding(0);
            this.numAngleSpan.Name = "numAngleSpan";
            this.mPropertyProvider.SetPath(this.numAngleSpan, "AngleSpan");
            this.numAngleSpan.Size = new System.Drawing.Size(95, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAngleSpan, SubjectInUseModeConstants.Queue);
            this.numAngleSpan.TabIndex = 17;
            this.numAngleSpan.Value = 1D;
            // 
            // lblRadialScale
            // 
            this.lblRadialScale.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRadialScale.AutoSize = true;
            this.lblRadialScale.Location = new System.Drawing.Point(2, 83);
            this.lblRadialScale.Margin = new System.Windows.Forms.Padding(2, 0, 3, 0);
            this.lblRadialScale.Name = "lblRadialScale";
            this.lblRadialScale.Size = new System.Drawing.Size(77, 13);
            this.lblRadialScale.TabIndex = 8;
            this.lblRadialScale.Text = "~Radial Scale:";
            // 
            // numRadialScale
            // 
            this.MElectricProvider.SetElectric(this.numRadialScale, true);
            this.numRadialScale.HideSpinnersWhenReadOnly = true;
            this.numRadialScale.Increment = 0.1D;
            this.numRadialScale.Location = new System.Drawing.Point(88, 80);
            this.numRadialScale.Margin = new System.Windows.Forms.Padding(0);
            this.numRadialScale.Minimum = 0D;
            this.numRadialScale.MinimumInclusive = false;
            this.numRadialScale.Name = "numRadialScale";
            this.mPropertyProvider.SetPath(this.numRadialScale, "RadialScale");
            this.numRadialScale.Size = new System.Drawing.Size(95, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numRadialScale, SubjectInUseModeConstants.Queue);
            this.numRadialScale.TabIndex = 9;
            this.numRadialScale.Value = 1D;
            // 
            // btnRotation
            // 
            this.btnRotation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRotation.Location = new System.Drawing.Point(185, 100);
            this.btnRotation.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnRotation.Name = "btnRotation";
            this.btnRotation.Size = new System.Drawing.Size(28, 20);
            this.btnRotation.TabIndex = 12;
            this.btnRotation.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnRotation.UseCompatibleTextRendering = true;
            this.btnRotation.UseVisualStyleBackColor = true;
            // 
            // lblRotation
            // 
            this.lblRotation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRotation.AutoSize = true;
            this.lblRotation.Location = new System.Drawing.Point(2, 103);
            this.lblRotation.Margin = new System.Windows.Forms.Padding(2, 0, 3, 0);
            this.lblRotation.Name = "lblRotation";
            this.lblRotation.Size = new System.Drawing.Size(57, 13);
            this.lblRotation.TabIndex = 10;
            this.lblRotation.Text = "~Rotation:";
            // 
            // numRotation
            // 
            this.MElectricProvider.SetElectric(this.numRotation, true);
            this.numRotation.HideSpinnersWhenReadOnly = true;
            this.numRotation.Location = new System.Drawing.Point(88, 100);
            this.numRotation.Margin = new System.Windows.Forms.Padding(0);
            this.numRotation.Name = "numRotation";
            this.mPropertyProvider.SetPath(this.numRotation, "Rotation");
            this.numRotation.Size = new System.Drawing.Size(95, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numRotation, SubjectInUseModeConstants.Queue);
            this.numRotation.TabIndex = 11;
            this.numRotation.Value = 1D;
            // 
            // tlpEllipseASectionEdit
            // 
            this.tlpEllipseASectionEdit.ColumnCount = 3;
            this.tlpEllipseASectionEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            this.tlpEllipseASectionEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.tlpEllipseASectionEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpEllipseASectionEdit.Controls.Add(this.lblAngleSpan, 0, 7);
            this.tlpEllipseASectionEdit.Controls.Add(this.lblAngleStart, 0, 6);
            this.tlpEllipseASectionEdit.Controls.Add(this.lblRotation, 0, 5);
            this.tlpEllipseASectionEdit.Controls.Add(this.lblRadialScale, 0, 4);
            this.tlpEllipseASectionEdit.Controls.Add(this.lblRadiusY, 0, 3);
            this.tlpEllipseASectionEdit.Controls.Add(this.lblCenterY, 0, 1);
            this.tlpEllipseASectionEdit.Controls.Add(this.lblRadiusX, 0, 2);
            this.tlpEllipseASectionEdit.Controls.Add(this.lblCenterX, 0, 0);
            this.tlpEllipseASectionEdit.Controls.Add(this.btnAngleSpan, 2, 7);
            this.tlpEllipseASectionEdit.Controls.Add(this.btnAngleStart, 2, 6);
            this.tlpEllipseASectionEdit.Controls.Add(this.btnRotation, 2, 5);
            this.tlpEllipseASectionEdit.Controls.Add(this.numCenterX, 1, 0);
            this.tlpEllipseASectionEdit.Controls.Add(this.numAngleSpan, 1, 7);
            this.tlpEllipseASectionEdit.Controls.Add(this.numAngleStart, 1, 6);
            this.tlpEllipseASectionEdit.Controls.Add(this.BtnFitInImage, 1, 8);
            this.tlpEllipseASectionEdit.Controls.Add(this.numRotation, 1, 5);
            this.tlpEllipseASectionEdit.Controls.Add(this.numRadiusY, 1, 3);
            this.tlpEllipseASectionEdit.Controls.Add(this.numRadialScale, 1, 4);
            this.tlpEllipseASectionEdit.Controls.Add(this.numRadiusX, 1, 2);
            this.tlpEllipseASectionEdit.Controls.Add(this.numCenterY, 1, 1);
            this.tlpEllipseASectionEdit.Location = new System.Drawing.Point(0, 34);
            this.tlpEllipseASectionEdit.Margin = new System.Windows.Forms.Padding(0);
            this.tlpEllipseASectionEdit.Name = "tlpEllipseASectionEdit";
            this.tlpEllipseASectionEdit.RowCount = 9;
            this.tlpEllipseASectionEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpEllipseASectionEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpEllipseASectionEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpEllipseASectionEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpEllipseASectionEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpEllipseASectionEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpEllipseASectionEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpEllipseASectionEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpEllipseASectionEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpEllipseASectionEdit.Size = new System.Drawing.Size(213, 184);
            this.tlpEllipseASectionEdit.TabIndex = 1;
            this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.numCenterY, 0);
            this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.numRadiusX, 0);
            this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.numRadialScale, 0);
            this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.numRadiusY, 0);
            this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.numRotation, 0);
            this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.BtnFitInImage, 0);
            this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.numAngleStart, 0);
            this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.numAngleSpan, 0);
            this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.numCenterX, 0);
            this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.btnRotation, 0);
            this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.btnAngleStart, 0);
            this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.btnAngleSpan, 0);
            this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.lblCenterX, 0);
            this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.lblRadiusX, 0);
            this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.lblCenterY, 0);
            this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.lblRadiusY, 0);
            this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.lblRadialScale, 0);
            this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.lblRotation, 0);
            this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.lblAngleStart, 0);
            this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.lblAngleSpan, 0);
            // 
            // EllipticalAnnulusSectionEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpEllipseASectionEdit);
            this.Controls.Add(this.ctrlSelectedSpaceNameEdit);
            this.Name = "EllipticalAnnulusSectionEdit";
            this.Size = new System.Drawing.Size(215, 218);
            this.tlpEllipseASectionEdit.ResumeLayout(false);
            this.tlpEllipseASectionEdit.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
   }
}

#pragma warning restore 1591
