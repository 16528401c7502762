/*
 * Edits the center, radii, rotation, start angle and span of a MivaNix.EllipticalArc through seven
 * numeric fields, a space-name sub-editor and a fit-in-image button. InitializeComponent binds
 * each numeric field to a subject property by path through mPropertyProvider, so values move
 * through that provider rather than through code here. When a subject is loaded or its watched
 * state flags change, its Interactive and GraphicDOFEnable values are cached in two fields.
 * SetupEnablement then combines them with ReadOnly, HideFitInImage, Image and SubjectInUse to set
 * which fields are forced read-only and whether the button is enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using MivaNix;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Properties;
using Cognex.VisionProUI.Implementation;

namespace Cognex.VisionProUI.Controls
{

#region EllipticalArcEdit class

	/// <summary>
	/// A user control that facilitates the editing of various
	/// elliptical curve properties of a <see cref="MivaNix.EllipticalArc"/>.
	/// </summary>
	/// <remarks>
	/// This control renders numeric values that are passed to
	/// an instance of <see cref="MivaNix.EllipticalArc"/>.  These
	/// values can be entered directly into the control by the user.
	/// </remarks>
	[ToolboxItem(true), ToolboxBitmap(typeof(EllipticalArcEdit), "Bitmaps.EllipticalArcEdit.bmp")]
	[EditorFor(typeof(MivaNix.EllipticalArc), typeof(EllipticalArcEdit))]
	public class EllipticalArcEdit : ShapeEditControlBase
	{
#region Private fields

		/// <summary>
		/// Cached copy of the subject's GraphicDOFEnable, refreshed in InitializeFromSubject and
		/// SubjectValuesChanged and read only by SetupEnablement; it keeps its enum default of zero
		/// until a subject is loaded.
		/// </summary>
		private MivaNix.EllipticalArcDOFConstants _mGraphicDofEnable;
		/// <summary>
		/// Cached copy of the subject's Interactive flag; SetupEnablement reads it only while a
		/// subject is present.
		/// </summary>
		private bool _mInteractive;

#endregion

#region Ctors and Dtors

		/// <summary>
		/// A constructor that initializes a new <b>EllipticalArcEdit</b>.
		/// </summary>
		public EllipticalArcEdit() : this(false, false)
		{}

		/// <summary>
		/// A constructor that initializes a new <b>EllipticalArcEdit</b>.
		/// </summary>
		/// <param name="subjectInUse"><b>true</b> if the
		/// <see cref="MivaNix.EllipticalArc"/>
		/// is currently in use; <b>false</b> otherwise.
		/// </param>
		/// <param name="enableDelegateQueuing"><b>true</b> if the control should enable
		/// <see cref="EnableDelegateQueuing"/>;  <b>false</b> otherwise.
		/// </param>
		public EllipticalArcEdit(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing, false)
		{
			// Must run first, because every following line touches child controls that
			// InitializeComponent creates.
			InitializeComponent();		
			// The space-name sub-editor inherits queuing and in-use state before it is registered;
			// SubjectInUse here is still the base value, since the constructor argument is applied
			// only at the end.
			this.ctrlSelectedSpaceNameEdit.EnableDelegateQueuing = this.EnableDelegateQueuing;
			this.ctrlSelectedSpaceNameEdit.SubjectInUse = this.SubjectInUse;
			RegisterComponent(this.ctrlSelectedSpaceNameEdit);
			// Places each field's error icon on its left, so it does not cover the degree/radian
			// buttons in the right-hand column.
			mPropertyProvider.ErrorProvider.SetIconAlignment(this.numCenterX, ErrorIconAlignment.MiddleLeft);
			mPropertyProvider.ErrorProvider.SetIconAlignment(this.numCenterY, ErrorIconAlignment.MiddleLeft);
			mPropertyProvider.ErrorProvider.SetIconAlignment(this.numRadiusX, ErrorIconAlignment.MiddleLeft);
			mPropertyProvider.ErrorProvider.SetIconAlignment(this.numRadiusY, ErrorIconAlignment.MiddleLeft);
			mPropertyProvider.ErrorProvider.SetIconAlignment(this.numRotation, ErrorIconAlignment.MiddleLeft);
			mPropertyProvider.ErrorProvider.SetIconAlignment(this.numAngleStart, ErrorIconAlignment.MiddleLeft);
			mPropertyProvider.ErrorProvider.SetIconAlignment(this.numAngleSpan, ErrorIconAlignment.MiddleLeft);
			// Links each angle field to its degree/radian toggle button.
			this.btnRotation.NumericControl = this.numRotation;
			this.btnAngleStart.NumericControl = this.numAngleStart;
			this.btnAngleSpan.NumericControl = this.numAngleSpan;

			// Replaces the designer's placeholder label texts with resource strings.
			this.lblCenterX.Text = Resources.RkCircleCenterX;
			this.lblCenterY.Text = Resources.RkCircleCenterY;
			this.lblRadiusX.Text = Resources.RkEllipseRadiusX;
			this.lblRadiusY.Text = Resources.RkEllipseRadiusY;
			this.lblRotation.Text = Resources.RkRectangleAffineRotation;
			this.lblAngleStart.Text = Resources.Rk1210;
			this.lblAngleSpan.Text = Resources.Rk1211;
			this.BtnFitInImage.Text = Resources.RkCircleFitInImage;

			// Each label and its field share one tooltip, so hovering over either one shows the
			// same hint.
			mToolTips.SetToolTip(this.lblCenterX, Resources.RkCircleTipCenterX);
			mToolTips.SetToolTip(this.numCenterX, Resources.RkCircleTipCenterX);
			mToolTips.SetToolTip(this.lblCenterY, Resources.RkCircleTipCenterY);
			mToolTips.SetToolTip(this.numCenterY, Resources.RkCircleTipCenterY);
			mToolTips.SetToolTip(this.lblRadiusX, Resources.Rk1157);
			mToolTips.SetToolTip(this.numRadiusX, Resources.Rk1157);
			mToolTips.SetToolTip(this.lblRadiusY, Resources.Rk1158);
			mToolTips.SetToolTip(this.numRadiusY, Resources.Rk1158);
			mToolTips.SetToolTip(this.lblRotation, Resources.RkRectangleAffineTipRotation);
			mToolTips.SetToolTip(this.numRotation, Resources.RkRectangleAffineTipRotation);
			mToolTips.SetToolTip(this.lblAngleStart, Resources.Rk1150);
			mToolTips.SetToolTip(this.numAngleStart, Resources.Rk1150);
			mToolTips.SetToolTip(this.lblAngleSpan, Resources.Rk1151);
			mToolTips.SetToolTip(this.numAngleSpan, Resources.Rk1151);
			mToolTips.SetToolTip(this.BtnFitInImage, Resources.RkCircleTipFitInImage);

			// Perform other initialization
			this.SubjectInUse = subjectInUse;
		}

#endregion

#region Public properties

		/// <summary>
		/// Gets or sets the associated <see cref="MivaNix.EllipticalArc"/>.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public new MivaNix.EllipticalArc Subject
		{
			get
			{
				// The explicit cast throws if the stored subject is some other type; a null
				// subject stays null.
				return (MivaNix.EllipticalArc) GetSubject();
			}
			set
			{
				SetSubject(value);
			}
		}

#endregion

#region Overriden event handlers

		/// <summary>
		/// Raises the <see cref="ControlBase.InitializeFromSubject"/> event.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			// The base runs first and the sub-editor is given the same subject, so both are
			// current before the cached flags and enablement are recomputed.
			base.InitializeFromSubject();
			this.ctrlSelectedSpaceNameEdit.SetSubjectAndInitialize(this.Subject);
			if (this.Subject != null)
			{
				// With no subject, the previous cached values stay, but SetupEnablement ignores
				// the interactive flag while Subject is null.
				this._mInteractive = this.Subject.Interactive;
				this._mGraphicDofEnable = this.Subject.GraphicDOFEnable;
			}
			SetupControl();
		}

		/// <summary>
		/// Raises the <see cref="ShapeEditControlBase.FitToImage"/> event.
		/// </summary>
		protected override void OnFitToImage()
		{
			// Does nothing without both a subject and an image, matching the condition
			// SetupEnablement uses to enable the button.
			if (this.Subject == null || this.Image == null) return;
			this.Subject.FitToImage(this.Image, 0.5, 0.5);
		}

		/// <summary>
		/// Raises the <see cref="ControlBase.HideFitInImageChanged"/> event.
		/// </summary>
		protected override void OnHideFitInImageChanged()
		{
			SetupEnablement();
		}

		/// <summary>
		/// Raises the <see cref="ControlBase.HideSelectedSpaceNameChanged"/> event.
		/// </summary>
		protected override void OnHideSelectedSpaceNameChanged()
		{
			SetupControl();
		}

		/// <summary>
		/// Raises the <see cref="GraphicsEditControlBase.ImageChanged"/> event.
		/// </summary>
		protected override void OnImageChanged()
		{
			// Passes the new image on to the sub-editor, then rechecks the fit button, whose
			// enablement depends on Image.
			this.ctrlSelectedSpaceNameEdit.Image = this.Image;
			SetupEnablement();
		}

		/// <summary>
		/// Raises the <see cref="ControlBase.ReadOnlyChanged"/> event.
		/// </summary>
		protected override void OnReadOnlyChanged()
		{
			SetupEnablement();
		}

		/// <summary>
		/// Raises the <see cref="ControlBase.SubjectInUseChanged"/> event.
		/// </summary>
		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
			SetupEnablement();
		}

		/// <summary>
		/// Raises the <see cref="ControlBase.SubjectValuesChanged"/> event.
		/// </summary>
		/// <param name="sender">The object reporting the event.</param>
		/// <param name="e">A <see cref="ChangedEventArgs"/> that contains
		/// the event data.</param>
		protected override void SubjectValuesChanged(object sender, MivaNix.ChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);
			// Recomputes enablement only when the change reports at least one bit of this mask;
			// other value changes leave the cached flags alone.
			if ((e.StateFlags & 557088L) != 0)
			{
				this._mInteractive = this.Subject.Interactive;
				this._mGraphicDofEnable = this.Subject.GraphicDOFEnable;
				SetupEnablement();
			}
		}

#endregion

#region Private methods

		/// <summary>
		/// A method that sets up the various aspects of the control.
		/// </summary>
		private void SetupControl()
		{
			// Layout runs before enablement; both depend on HideSelectedSpaceName.
			SetupLayout();
			SetupEnablement();
		}

		/// <summary>
		/// A method that sets the enablement of the various control
		/// display aspects.
		/// </summary>
		private void SetupEnablement()
		{
			// The sub-editor's visibility and read-only state follow this control's settings each
			// time enablement is recomputed.
			this.ctrlSelectedSpaceNameEdit.Visible = !this.HideSelectedSpaceName;
			this.ctrlSelectedSpaceNameEdit.ReadOnly = this.ReadOnly;

			this.BtnFitInImage.Visible = !this.HideFitInImage;

			// Disable entry based upon interactivity
			bool forceReadOnlyForCenter = this.ReadOnly || this.Subject != null && !this._mInteractive ||
					((int)this._mGraphicDofEnable & (int.MinValue | 13)) == 0;
			bool forceReadOnlyForRadius = this.ReadOnly || this.Subject != null && !this._mInteractive ||
					((int)this._mGraphicDofEnable & 13) == 0;
			bool forceReadOnlyForAngle = this.ReadOnly || this.Subject != null && !this._mInteractive ||
					((int)this._mGraphicDofEnable & (2 | 13)) == 0;

			// The fit button stays usable only when no field group is forced read-only.
			bool fitIn = true;
			if (forceReadOnlyForCenter || forceReadOnlyForRadius || forceReadOnlyForAngle)
				fitIn = false;
			this.mPropertyProvider.SetForceReadOnly(this.numCenterX, forceReadOnlyForCenter);
			this.mPropertyProvider.SetForceReadOnly(this.numCenterY, forceReadOnlyForCenter);
			this.mPropertyProvider.SetForceReadOnly(this.numRadiusX, forceReadOnlyForRadius);
			this.mPropertyProvider.SetForceReadOnly(this.numRadiusY, forceReadOnlyForRadius);
			// The rotation field takes the radius flag rather than having its own.
			this.mPropertyProvider.SetForceReadOnly(this.numRotation, forceReadOnlyForRadius);
			this.mPropertyProvider.SetForceReadOnly(this.numAngleStart, forceReadOnlyForAngle);
			this.mPropertyProvider.SetForceReadOnly(this.numAngleSpan, forceReadOnlyForAngle);

			// Requires a subject that is not in use, an image, and fitIn still true.
			this.BtnFitInImage.Enabled = this.Subject != null && !this.SubjectInUse && this.Image != null && fitIn;
		}

        /// <summary>
		/// A method that sets the layout of the various control
		/// display aspects.
		/// </summary>
		private void SetupLayout()
		{
			// 34 is the height of the space-name sub-editor, so when that editor is shown the
			// field table sits directly below it; when it is hidden, the table moves to the top.
			if (this.HideSelectedSpaceName)
			{
				// Top is assigned only when it differs, so repeated calls leave an unchanged
				// layout alone.
				if (this.tlpEllipticalArcEdit.Top != 0)
                    this.tlpEllipticalArcEdit.Top = 0;
			}
			else if (this.tlpEllipticalArcEdit.Top != 34)
			{
				this.tlpEllipticalArcEdit.Top = 34;
			}
		}

#endregion		

#region IDispose impl

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">TRUE if disposing.</param>
		protected override void Dispose( bool disposing ) 
		{
			// Disposes the designer container only when it exists and only on an explicit dispose,
			// then always lets the base release its own resources.
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

#endregion

#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Each numeric field is bound to the subject property of the same name through
		/// mPropertyProvider.SetPath and uses Queue mode while the subject is in use. Both radius
		/// fields exclude their minimum of 0, so only positive radii are accepted.
		/// </summary>
		private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numRotation;
		private System.Windows.Forms.Label lblRotation;
		private Cognex.VisionProUI.Controls.Implementation.DegRadButton btnRotation;
		private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numRadiusX;
		private System.Windows.Forms.Label lblRadiusX;
		private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numAngleSpan;
		private System.Windows.Forms.Label lblAngleSpan;
		private Cognex.VisionProUI.Controls.Implementation.DegRadButton btnAngleSpan;
		private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numAngleStart;
		private System.Windows.Forms.Label lblAngleStart;
		private Cognex.VisionProUI.Controls.Implementation.DegRadButton btnAngleStart;
		private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numRadiusY;
		private System.Windows.Forms.Label lblRadiusY;
		private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numCenterY;
		private System.Windows.Forms.Label lblCenterY;
		private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numCenterX;
		private System.Windows.Forms.Label lblCenterX;
		/// <summary>
		/// Placed at the origin with a height of 34, which is the offset SetupLayout uses for the
		/// table below it.
		/// </summary>
		private SelectedSpaceNameEdit ctrlSelectedSpaceNameEdit;
		/// <summary>
		/// Three fixed columns of 84, 99 and 30 pixels hold the labels, fields and degree/radian
		/// buttons, with seven 20-pixel field rows and a final 22-pixel row for the fit button.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel tlpEllipticalArcEdit;

		// Required method for Designer support - do not modify 
		// the contents of this method with the code editor.
		private void InitializeComponent()
		{
			this.ctrlSelectedSpaceNameEdit = new SelectedSpaceNameEdit();
			this.lblCenterX = new System.Windows.Forms.Label();
			this.numCenterX = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
			this.lblCenterY = new System.Windows.Forms.Label();
			this.numCenterY = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
			this.lblRadiusY = new System.Windows.Forms.Label();
			this.numRadiusY = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
			this.btnAngleStart = new Cognex.VisionProUI.Controls.Implementation.DegRadButton();
			this.lblAngleStart = new System.Windows.Forms.Label();
			this.numAngleStart = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
			this.btnAngleSpan = new Cognex.VisionProUI.Controls.Implementation.DegRadButton();
			this.lblAngleSpan = new System.Windows.Forms.Label();
			this.numAngleSpan = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
			this.lblRadiusX = new System.Windows.Forms.Label();
			this.numRadiusX = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
			this.btnRotation = new Cognex.VisionProUI.Controls.Implementation.DegRadButton();
			this.lblRotation = new System.Windows.Forms.Label();
			this.numRotation = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
			this.tlpEllipticalArcEdit = new System.Windows.Forms.TableLayoutPanel();
			this.tlpEllipticalArcEdit.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnFitInImage
			// 
			this.BtnFitInImage.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.MElectricProvider.SetElectric(this.BtnFitInImage, true);
			this.BtnFitInImage.FlatStyle = FlatStyle.System;
			this.BtnFitInImage.Location = new System.Drawing.Point(84, 141);
			this.BtnFitInImage.Size = new System.Drawing.Size(97, 19);
			this.BtnFitInImage.UseCompatibleTextRendering = true;
			this.BtnFitInImage.UseVisualStyleBackColor = false;
			// 
			// ctrlSelectedSpaceNameEdit
			// 
			this.ctrlSelectedSpaceNameEdit.Location = new System.Drawing.Point(0, 0);
			this.ctrlSelectedSpaceNameEdit.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.ctrlSelectedSpaceNameEdit.Name = "ctrlSelectedSpaceNameEdit";
			this.ctrlSelectedSpaceNameEdit.ReadOnly = false;
			this.ctrlSelectedSpaceNameEdit.Size = new System.Drawing.Size(210, 34);
			this.ctrlSelectedSpaceNameEdit.TabIndex = 1;
			// 
			// lblCenterX
			// 
			this.lblCenterX.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblCenterX.AutoSize = true;
			this.lblCenterX.Location = new System.Drawing.Point(0, 3);
			this.lblCenterX.Margin = new System.Windows.Forms.Padding(0);
			this.lblCenterX.Name = "lblCenterX";
			this.lblCenterX.Size = new System.Drawing.Size(58, 13);
			this.lblCenterX.TabIndex = 0;
			this.lblCenterX.Text = "~Center X:";
			// 
			// numCenterX
			// 
			this.numCenterX.BackColor = System.Drawing.Color.White;
			this.MElectricProvider.SetElectric(this.numCenterX, true);
			this.numCenterX.HideSpinnersWhenReadOnly = true;
			this.numCenterX.Location = new System.Drawing.Point(84, 0);
			this.numCenterX.Margin = new System.Windows.Forms.Padding(0);
			this.numCenterX.Name = "numCenterX";
			this.mPropertyProvider.SetPath(this.numCenterX, "CenterX");
			this.numCenterX.Size = new System.Drawing.Size(99, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numCenterX, SubjectInUseModeConstants.Queue);
			this.numCenterX.TabIndex = 0;
			this.numCenterX.Value = 1D;
			// 
			// lblCenterY
			// 
			this.lblCenterY.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblCenterY.AutoSize = true;
			this.lblCenterY.Location = new System.Drawing.Point(0, 23);
			this.lblCenterY.Margin = new System.Windows.Forms.Padding(0);
			this.lblCenterY.Name = "lblCenterY";
			this.lblCenterY.Size = new System.Drawing.Size(58, 13);
			this.lblCenterY.TabIndex = 0;
			this.lblCenterY.Text = "~Center Y:";
			// 
			// numCenterY
			// 
			this.numCenterY.BackColor = System.Drawing.Color.White;
			this.MElectricProvider.SetElectric(this.numCenterY, true);
			this.numCenterY.HideSpinnersWhenReadOnly = true;
			this.numCenterY.Location = new System.Drawing.Point(84, 20);
			this.numCenterY.Margin = new System.Windows.Forms.Padding(0);
			this.numCenterY.Name = "numCenterY";
			this.mPropertyProvider.SetPath(this.numCenterY, "CenterY");
			this.numCenterY.Size = new System.Drawing.Size(99, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numCenterY, SubjectInUseModeConstants.Queue);
			this.numCenterY.TabIndex = 0;
			this.numCenterY.Value = 1D;
			// 
			// lblRadiusY
			// 
			this.lblRadiusY.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblRadiusY.AutoSize = true;
			this.lblRadiusY.Location = new System.Drawing.Point(0, 63);
			this.lblRadiusY.Margin = new System.Windows.Forms.Padding(0);
			this.lblRadiusY.Name = "lblRadiusY";
			this.lblRadiusY.Size = new System.Drawing.Size(60, 13);
			this.lblRadiusY.TabIndex = 0;
			this.lblRadiusY.Text = "~Radius Y:";
			// 
			// numRadiusY
			// 
			this.MElectricProvider.SetElectric(this.numRadiusY, true);
			this.numRadiusY.HideSpinnersWhenReadOnly = true;
			this.numRadiusY.Location = new System.Drawing.Point(84, 60);
			this.numRadiusY.Margin = new System.Windows.Forms.Padding(0);
			this.numRadiusY.Minimum = 0;
			this.numRadiusY.MinimumInclusive = false;
			this.numRadiusY.Name = "numRadiusY";
			this.mPropertyProvider.SetPath(this.numRadiusY, "RadiusY");
			this.numRadiusY.Size = new System.Drawing.Size(99, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numRadiusY, SubjectInUseModeConstants.Queue);
			this.numRadiusY.TabIndex = 0;
			this.numRadiusY.Value = 1D;
			// 
			// btnAngleStart
			// 
			this.btnAngleStart.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnAngleStart.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAngleStart.Location = new System.Drawing.Point(185, 100);
			this.btnAngleStart.Margin = new System.Windows.Forms.Padding(0);
			this.btnAngleStart.Name = "btnAngleStart";
			this.btnAngleStart.Size = new System.Drawing.Size(28, 20);
			this.btnAngleStart.TabIndex = 0;
			this.btnAngleStart.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnAngleStart.UseCompatibleTextRendering = true;
			this.btnAngleStart.UseVisualStyleBackColor = false;
			// 
			// lblAngleStart
			// 
			this.lblAngleStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAngleStart.AutoSize = true;
			this.lblAngleStart.Location = new System.Drawing.Point(0, 103);
			this.lblAngleStart.Margin = new System.Windows.Forms.Padding(0);
			this.lblAngleStart.Name = "lblAngleStart";
			this.lblAngleStart.Size = new System.Drawing.Size(69, 13);
			this.lblAngleStart.TabIndex = 0;
			this.lblAngleStart.Text = "~Angle Start:";
			// 
			// numAngleStart
			// 
			this.MElectricProvider.SetElectric(this.numAngleStart, true);
			this.numAngleStart.HideSpinnersWhenReadOnly = true;
			this.numAngleStart.Location = new System.Drawing.Point(84, 100);
			this.numAngleStart.Margin = new System.Windows.Forms.Padding(0);
			this.numAngleStart.Name = "numAngleStart";
			this.mPropertyProvider.SetPath(this.numAngleStart, "AngleStart");
			this.numAngleStart.Size = new System.Drawing.Size(99, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numAngleStart, SubjectInUseModeConstants.Queue);
			this.numAngleStart.TabIndex = 0;
			this.numAngleStart.Value = 1D;
			// 
			// btnAngleSpan
			// 
			this.btnAngleSpan.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnAngleSpan.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAngleSpan.Location = new System.Drawing.Point(185, 120);
			this.btnAngleSpan.Margin = new System.Windows.Forms.Padding(0);
			this.btnAngleSpan.Name = "btnAngleSpan";
			this.btnAngleSpan.Size = new System.Drawing.Size(28, 20);
			this.btnAngleSpan.TabIndex = 0;
			this.btnAngleSpan.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnAngleSpan.UseCompatibleTextRendering = true;
			this.btnAngleSpan.UseVisualStyleBackColor = false;
			// 
			// lblAngleSpan
			// 
			this.lblAngleSpan.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAngleSpan.AutoSize = true;
			this.lblAngleSpan.Location = new System.Drawing.Point(0, 123);
			this.lblAngleSpan.Margin = new System.Windows.Forms.Padding(0);
			this.lblAngleSpan.Name = "lblAngleSpan";
			this.lblAngleSpan.Size = new System.Drawing.Size(72, 13);
			this.lblAngleSpan.TabIndex = 0;
			this.lblAngleSpan.Text = "~Angle Span:";
			// 
			// numAngleSpan
			// 
			this.MElectricProvider.SetElectric(this.numAngleSpan, true);
			this.numAngleSpan.HideSpinnersWhenReadOnly = true;
			this.numAngleSpan.Location = new System.Drawing.Point(84, 120);
			this.numAngleSpan.Margin = new System.Windows.Forms.Padding(0);
			this.numAngleSpan.Name = "numAngleSpan";
			this.mPropertyProvider.SetPath(this.numAngleSpan, "AngleSpan");
			this.numAngleSpan.Size = new System.Drawing.Size(99, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numAngleSpan, SubjectInUseModeConstants.Queue);
			this.numAngleSpan.TabIndex = 0;
			this.numAngleSpan.Value = 1D;
			// 
			// lblRadiusX
			// 
			this.lblRadiusX.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblRadiusX.AutoSize = true;
			this.lblRadiusX.Location = new System.Drawing.Point(0, 43);
			this.lblRadiusX.Margin = new System.Windows.Forms.Padding(0);
			this.lblRadiusX.Name = "lblRadiusX";
			this.lblRadiusX.Size = new System.Drawing.Size(60, 13);
			this.lblRadiusX.TabIndex = 0;
			this.lblRadiusX.Text = "~Radius X:";
			// 
			// numRadiusX
			// 
			this.MElectricProvider.SetElectric(this.numRadiusX, true);
			this.numRadiusX.HideSpinnersWhenReadOnly = true;
			this.numRadiusX.Location = new System.Drawing.Point(84, 40);
			this.numRadiusX.Margin = new System.Windows.Forms.Padding(0);
			this.numRadiusX.Minimum = 0;
			this.numRadiusX.MinimumInclusive = false;
			this.numRadiusX.Name = "numRadiusX";
			this.mPropertyProvider.SetPath(this.numRadiusX, "RadiusX");
			this.numRadiusX.Size = new System.Drawing.Size(99, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numRadiusX, SubjectInUseModeConstants.Queue);
			this.numRadiusX.TabIndex = 0;
			this.numRadiusX.Value = 1D;
			// 
			// btnRotation
			// 
			this.btnRotation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnRotation.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRotation.Location = new System.Drawing.Point(185, 80);
			this.btnRotation.Margin = new System.Windows.Forms.Padding(0);
			this.btnRotation.Name = "btnRotation";
			this.btnRotation.Size = new System.Drawing.Size(28, 20);
			this.btnRotation.TabIndex = 0;
			this.btnRotation.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnRotation.UseCompatibleTextRendering = true;
			this.btnRotation.UseVisualStyleBackColor = false;
			// 
			// lblRotation
			// 
			this.lblRotation.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblRotation.AutoSize = true;
			this.lblRotation.Location = new System.Drawing.Point(0, 83);
			this.lblRotation.Margin = new System.Windows.Forms.Padding(0);
			this.lblRotation.Name = "lblRotation";
			this.lblRotation.Size = new System.Drawing.Size(57, 13);
			this.lblRotation.TabIndex = 0;
			this.lblRotation.Text = "~Rotation:";
			// 
			// numRotation
			// 
			this.MElectricProvider.SetElectric(this.numRotation, true);
			this.numRotation.HideSpinnersWhenReadOnly = true;
			this.numRotation.Location = new System.Drawing.Point(84, 80);
			this.numRotation.Margin = new System.Windows.Forms.Padding(0);
			this.numRotation.Name = "numRotation";
			this.mPropertyProvider.SetPath(this.numRotation, "Rotation");
			this.numRotation.Size = new System.Drawing.Size(99, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numRotation, SubjectInUseModeConstants.Queue);
			this.numRotation.TabIndex = 0;
			this.numRotation.Value = 1D;
			// 
			// tlpEllipticalArcEdit
			// 
			this.tlpEllipticalArcEdit.ColumnCount = 3;
			this.tlpEllipticalArcEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.tlpEllipticalArcEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
			this.tlpEllipticalArcEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlpEllipticalArcEdit.Controls.Add(this.numCenterX, 1, 0);
			this.tlpEllipticalArcEdit.Controls.Add(this.lblAngleSpan, 0, 6);
			this.tlpEllipticalArcEdit.Controls.Add(this.lblRotation, 0, 4);
			this.tlpEllipticalArcEdit.Controls.Add(this.lblAngleStart, 0, 5);
			this.tlpEllipticalArcEdit.Controls.Add(this.btnRotation, 2, 4);
			this.tlpEllipticalArcEdit.Controls.Add(this.lblRadiusX, 0, 2);
			this.tlpEllipticalArcEdit.Controls.Add(this.numCenterY, 1, 1);
			this.tlpEllipticalArcEdit.Controls.Add(this.lblRadiusY, 0, 3);
			this.tlpEllipticalArcEdit.Controls.Add(this.btnAngleSpan, 2, 6);
			this.tlpEllipticalArcEdit.Controls.Add(this.numRadiusX, 1, 2);
			this.tlpEllipticalArcEdit.Controls.Add(this.numRotation, 1, 4);
			this.tlpEllipticalArcEdit.Controls.Add(this.lblCenterY, 0, 1);
			this.tlpEllipticalArcEdit.Controls.Add(this.btnAngleStart, 2, 5);
			this.tlpEllipticalArcEdit.Controls.Add(this.lblCenterX, 0, 0);
			this.tlpEllipticalArcEdit.Controls.Add(this.BtnFitInImage, 1, 7);
			this.tlpEllipticalArcEdit.Controls.Add(this.numRadiusY, 1, 3);
			this.tlpEllipticalArcEdit.Controls.Add(this.numAngleStart, 1, 5);
			this.tlpEllipticalArcEdit.Controls.Add(this.numAngleSpan, 1, 6);
			this.tlpEllipticalArcEdit.Location = new System.Drawing.Point(0, 34);
			this.tlpEllipticalArcEdit.Margin = new System.Windows.Forms.Padding(0);
			this.tlpEllipticalArcEdit.Name = "tlpEllipticalArcEdit";
			this.tlpEllipticalArcEdit.RowCount = 8;
			this.tlpEllipticalArcEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpEllipticalArcEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpEllipticalArcEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpEllipticalArcEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpEllipticalArcEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpEllipticalArcEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpEllipticalArcEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpEllipticalArcEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
			this.tlpEllipticalArcEdit.Size = new System.Drawing.Size(213, 162);
			this.tlpEllipticalArcEdit.TabIndex = 2;
			this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.numAngleSpan, 0);
			this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.numAngleStart, 0);
			this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.numRadiusY, 0);
			this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.BtnFitInImage, 0);
			this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.lblCenterX, 0);
			this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.btnAngleStart, 0);
			this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.lblCenterY, 0);
			this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.numRotation, 0);
			this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.numRadiusX, 0);
			this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.btnAngleSpan, 0);
			this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.lblRadiusY, 0);
			this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.numCenterY, 0);
			this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.lblRadiusX, 0);
			this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.btnRotation, 0);
			this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.lblAngleStart, 0);
			this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.lblRotation, 0);
			this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.lblAngleSpan, 0);
			this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.numCenterX, 0);
			// 
			// EllipticalArcEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tlpEllipticalArcEdit);
			this.Controls.Add(this.ctrlSelectedSpaceNameEdit);
			this.Name = "EllipticalArcEdit";
			this.Size = new System.Drawing.Size(215, 197);
			this.tlpEllipticalArcEdit.ResumeLayout(false);
			this.tlpEllipticalArcEdit.PerformLayout();
			this.ResumeLayout(false);

		}
#endregion
	}
#endregion
}
