using System.ComponentModel;
using System.Windows.Forms;
using MivaNix;
using NumericUpDown = Cognex.VisionProUI.Controls.Implementation.NumericUpDown;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Properties;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls
{
	/// <summary>
	/// Edits the X, Y and Rotation of a <see cref="Line"/> and the space name it is shown in, with the option to fit
	/// the line in the image (as <see cref="PointMarkerEdit"/> does for a point marker).
	/// </summary>
	[ToolboxItem(true)]
	public class LineEdit : ShapeEditControlBase
	{
		private SelectedSpaceNameEdit ctrlSelectedSpaceNameEdit;
		private Label lblX, lblY, lblRotation;
		private NumericUpDown numX, numY, numRotation;
		private bool _mInteractive;
		private LineDOFConstants _mGraphicDofEnable;

		public LineEdit() : this(false, false)
		{
		}

		public LineEdit(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing, false)
		{
			InitializeComponent();
			ctrlSelectedSpaceNameEdit.EnableDelegateQueuing = EnableDelegateQueuing;
			ctrlSelectedSpaceNameEdit.SubjectInUse = SubjectInUse;
			RegisterComponent(ctrlSelectedSpaceNameEdit);
			lblX.Text = Resources.Rk1137;
			lblY.Text = Resources.Rk1138;
			lblRotation.Text = Resources.RkRectangleAffineRotation;
			BtnFitInImage.Text = Resources.RkCircleFitInImage;
			mToolTips.SetToolTip(BtnFitInImage, Resources.RkCircleTipFitInImage);
			SubjectInUse = subjectInUse;
		}

		/// <summary> The line edited. </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Line Subject
		{
			get { return (Line)GetSubject(); }
			set
			{
				if (!StaticUtilities.IsSameReference(value, Subject))
					SetSubject(value);
			}
		}

		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
			ctrlSelectedSpaceNameEdit.SetSubjectAndInitialize(Subject);
			if (Subject != null)
			{
				_mInteractive = Subject.Interactive;
				_mGraphicDofEnable = Subject.GraphicDOFEnable;
			}
			SetupEnablement();
		}

		protected override void OnFitToImage()
		{
			if (Subject == null || ((object)Image) == null)
				return;
			Subject.FitToImage(Image, 0.5, 0.5);
		}

		protected override void OnHideFitInImageChanged() { SetupEnablement(); }

		protected override void OnHideSelectedSpaceNameChanged() { SetupEnablement(); }

		protected override void OnImageChanged()
		{
			ctrlSelectedSpaceNameEdit.Image = Image;
			SetupEnablement();
		}

		protected override void OnReadOnlyChanged() { SetupEnablement(); }

		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
			SetupEnablement();
		}

		protected override void SubjectValuesChanged(object sender, ChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);
			if (Subject != null && (e.StateFlags & (GraphicInteractiveBase.SfInteractive | GraphicInteractiveBase.SfGraphicDOFEnableBase | GraphicInteractiveBase.SfGraphicDOFEnable)) != 0)
			{
				_mInteractive = Subject.Interactive;
				_mGraphicDofEnable = Subject.GraphicDOFEnable;
				SetupEnablement();
			}
		}

		private void SetupEnablement()
		{
			ctrlSelectedSpaceNameEdit.Visible = !HideSelectedSpaceName;
			ctrlSelectedSpaceNameEdit.ReadOnly = ReadOnly;
			BtnFitInImage.Visible = !HideFitInImage;
			bool locked = ReadOnly || (Subject != null && !_mInteractive);
			mPropertyProvider.SetForceReadOnly(numX, locked || (_mGraphicDofEnable & LineDOFConstants.Position) == 0);
			mPropertyProvider.SetForceReadOnly(numY, locked || (_mGraphicDofEnable & LineDOFConstants.Position) == 0);
			mPropertyProvider.SetForceReadOnly(numRotation, locked || (_mGraphicDofEnable & LineDOFConstants.Rotation) == 0);
			BtnFitInImage.Enabled = Subject != null && !SubjectInUse && ((object)Image) != null && !locked;
			int top = HideSelectedSpaceName ? 0 : 34;
			lblX.Top = numX.Top = top;
			lblY.Top = numY.Top = top + 20;
			lblRotation.Top = numRotation.Top = top + 40;
			BtnFitInImage.Top = top + 63;
		}

		private NumericUpDown AddNumber(Label label, string path, int row)
		{
			var number = new NumericUpDown();
			label.AutoSize = true;
			label.Location = new System.Drawing.Point(3, 34 + 20 * row);
			number.HideSpinnersWhenReadOnly = true;
			number.Location = new System.Drawing.Point(78, 34 + 20 * row);
			number.Size = new System.Drawing.Size(100, 20);
			MElectricProvider.SetElectric(number, true);
			mPropertyProvider.SetPath(number, path);
			mPropertyProvider.SetSubjectInUseMode(number, SubjectInUseModeConstants.Queue);
			mPropertyProvider.ErrorProvider.SetIconAlignment(number, ErrorIconAlignment.MiddleLeft);
			Controls.Add(label);
			Controls.Add(number);
			return number;
		}

		private void InitializeComponent()
		{
			ctrlSelectedSpaceNameEdit = new SelectedSpaceNameEdit();
			lblX = new Label();
			lblY = new Label();
			lblRotation = new Label();
			SuspendLayout();
			ctrlSelectedSpaceNameEdit.Location = new System.Drawing.Point(0, 0);
			ctrlSelectedSpaceNameEdit.Size = new System.Drawing.Size(180, 34);
			Controls.Add(ctrlSelectedSpaceNameEdit);
			numX = AddNumber(lblX, "X", 0);
			numY = AddNumber(lblY, "Y", 1);
			numRotation = AddNumber(lblRotation, "Rotation", 2);
			MElectricProvider.SetElectric(BtnFitInImage, true);
			BtnFitInImage.FlatStyle = FlatStyle.System;
			BtnFitInImage.Location = new System.Drawing.Point(78, 97);
			BtnFitInImage.Size = new System.Drawing.Size(100, 20);
			AutoScaleMode = AutoScaleMode.None;
			Size = new System.Drawing.Size(182, 120);
			ResumeLayout(false);
		}
	}
}
