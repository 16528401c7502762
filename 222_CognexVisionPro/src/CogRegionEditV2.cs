using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro
{
	/// <summary>
	/// Edits a region: a combo box picks the region's shape among the allowed ones, and the edit control of that
	/// shape, below it, edits the region. No part held this control; it is written from its callers (the tools' edit
	/// controls and CogToolRegionEditV2) and from part 145's RegionEdit, the same control's newer edition. Shapes that
	/// have no edit control or region class in the build (polygon, annulus sections) are not offered.
	/// </summary>
	[ToolboxItem(true)]
	public class CogRegionEditV2 : CogEditControlBaseV2
	{
		private static readonly CogRegionEditAllowedShapeConstants[] Flavors =
		{
			CogRegionEditAllowedShapeConstants.Circle, CogRegionEditAllowedShapeConstants.Ellipse,
			CogRegionEditAllowedShapeConstants.Rectangle, CogRegionEditAllowedShapeConstants.RectangleAffine,
			CogRegionEditAllowedShapeConstants.NoneUseEntireImage
		};
		private static readonly Type[] FlavorTypes = { typeof(CogCircle), typeof(CogEllipse), typeof(CogRectangle), typeof(CogRectangleAffine), null };

		private CogRegionEditAllowedShapeConstants mAllowedShapes = CogRegionEditAllowedShapeConstants.All;
		private ICogImage mImage;
		private readonly CogInUseFlag mControlFlag = new CogInUseFlag();
		private readonly Label mLabel = new Label();
		private readonly ComboBox mComboBox = new ComboBox();
		private readonly Panel mPanel = new Panel();

		public CogRegionEditV2() : this(false, false)
		{
		}

		public CogRegionEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
		{
			mLabel.SetBounds(0, 4, 60, 16);
			mComboBox.SetBounds(64, 0, 156, 21);
			mComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			mPanel.SetBounds(0, 26, 224, 242);
			mPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			Controls.AddRange(new Control[] { mLabel, mComboBox, mPanel });
			Size = new System.Drawing.Size(224, 268);
			mLabel.Text = GetLocalText(CogControlsResourceKeys.RkRegionEditLabel);
			mToolTips.SetToolTip(mLabel, GetLocalText(CogControlsResourceKeys.RkRegionEditTip));
			mToolTips.SetToolTip(mComboBox, GetLocalText(CogControlsResourceKeys.RkRegionEditTip));
			ComboBoxPopulate();
			mComboBox.SelectedIndexChanged += mComboBox_SelectedIndexChanged;
			SubjectInUse = subjectInUse;
		}

		/// <summary>The shapes offered; set it before the subject (it throws once a subject is set, except in the designer).</summary>
		public CogRegionEditAllowedShapeConstants AllowedShapes
		{
			get { return mAllowedShapes; }
			set
			{
				if (Subject != null && !DesignMode)
					throw new InvalidOperationException(GetLocalText(CogControlsResourceKeys.RkRegionEditAllowedShapesErr));
				if (mAllowedShapes == value)
					return;
				mAllowedShapes = value;
				ComboBoxPopulate();
			}
		}

		/// <summary>The image the shape edit control fits new shapes to; handed on to it.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ICogImage Image
		{
			get { return mImage; }
			set
			{
				if (ReferenceEquals(mImage, value))
					return;
				mImage = value;
				CogShapeEditControlBaseV2 edit = mPanel.Controls.Count > 0 ? mPanel.Controls[0] as CogShapeEditControlBaseV2 : null;
				if (edit != null)
					edit.Image = value;
			}
		}

		/// <summary>The region edited; null stands for the entire image. Only the allowed shapes are taken.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ICogRegion Subject
		{
			get { return GetSubject() as ICogRegion; }
			set
			{
				if (IndexOfType(value == null ? null : value.GetType()) < 0)
					throw new ArgumentException(GetLocalText(CogControlsResourceKeys.RkRegionEditSubjectErr));
				SetSubject(value);
			}
		}

		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
			EstablishNewShapeControl();
		}

		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
			mComboBox.Enabled = !SubjectInUse;
		}

		private bool Allowed(int flavor)
		{
			return (mAllowedShapes & Flavors[flavor]) != 0;
		}

		/// <summary>The combo box index of a shape type (null: the entire image), -1 when it is not allowed.</summary>
		private int IndexOfType(Type type)
		{
			int index = 0;
			for (int i = 0; i < Flavors.Length; i++)
			{
				if (!Allowed(i))
					continue;
				if (FlavorTypes[i] == type)
					return index;
				index++;
			}
			return -1;
		}

		private Type TypeOfIndex(int comboIndex)
		{
			int index = 0;
			for (int i = 0; i < Flavors.Length; i++)
				if (Allowed(i) && index++ == comboIndex)
					return FlavorTypes[i];
			return null;
		}

		private void ComboBoxPopulate()
		{
			using (mControlFlag.StartUsing())
			{
				mComboBox.Items.Clear();
				for (int i = 0; i < Flavors.Length; i++)
					if (Allowed(i))
						mComboBox.Items.Add(FlavorTypes[i] == null ? GetLocalText(CogControlsResourceKeys.RkRegionEditNone) : Flavors[i].ToString());
				mComboBox.SelectedIndex = IndexOfType(Subject == null ? null : Subject.GetType());
			}
		}

		/// <summary>
		/// A new region of the chosen shape (null for the entire image), interactive, in the old region's space and
		/// colour, fitted to the old region's enclosing rectangle, else to the middle half of the image.
		/// </summary>
		private ICogRegion CreateNewRegion(int comboIndex)
		{
			Type type = TypeOfIndex(comboIndex);
			if (type == null)
				return null;
			CogShapeBase shape = (CogShapeBase)Activator.CreateInstance(type);
			shape.Interactive = true;
			CogShapeBase old = Subject as CogShapeBase;
			if (old != null)
			{
				shape.SelectedSpaceName = old.SelectedSpaceName;
				shape.Color = old.Color;
				CogRectangle box = old.EnclosingRectangle(CogCopyShapeConstants.GeometryOnly);
				if (box != null)
					shape.FitToBoundingBox(box);
			}
			else if (mImage != null)
			{
				shape.FitToImage(mImage, 0.5, 0.5);
			}
			return (ICogRegion)shape;
		}

		/// <summary>Puts the edit control of the subject's shape in the panel (none for the entire image), replacing the old one.</summary>
		private void EstablishNewShapeControl()
		{
			using (mControlFlag.StartUsing())
			{
				if (mPanel.Controls.Count > 0)
				{
					CogEditControlBaseV2 old = (CogEditControlBaseV2)mPanel.Controls[0];
					mPanel.Controls.Clear();
					UnregisterComponent(old);
					old.Dispose();
				}
				object subject = GetSubject();
				CogShapeEditControlBaseV2 edit = null;
				if (subject is CogCircle)
				{
					CogCircleEditV2 e = new CogCircleEditV2(SubjectInUse, EnableDelegateQueuing);
					e.Image = mImage;
					e.SetSubjectAndInitialize(subject);
					edit = e;
				}
				else if (subject is CogEllipse)
				{
					CogEllipseEditV2 e = new CogEllipseEditV2(SubjectInUse, EnableDelegateQueuing);
					e.Image = mImage;
					e.SetSubjectAndInitialize(subject);
					edit = e;
				}
				else if (subject is CogRectangle)
				{
					CogRectangleEditV2 e = new CogRectangleEditV2(SubjectInUse, EnableDelegateQueuing);
					e.Image = mImage;
					e.SetSubjectAndInitialize(subject);
					edit = e;
				}
				else if (subject is CogRectangleAffine)
				{
					CogRectangleAffineEditV2 e = new CogRectangleAffineEditV2(SubjectInUse, EnableDelegateQueuing);
					e.Image = mImage;
					e.SetSubjectAndInitialize(subject);
					edit = e;
				}
				if (edit != null)
				{
					RegisterComponent(edit);
					mPanel.Controls.Add(edit);
				}
				int index = IndexOfType(subject == null ? null : subject.GetType());
				if (mComboBox.SelectedIndex != index)
					mComboBox.SelectedIndex = index;
			}
		}

		/// <summary>A shape picked by the user (not one set in code, nor while the subject is in use) becomes the new region.</summary>
		private void mComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (mControlFlag.InUse || SubjectInUse)
				return;
			Subject = CreateNewRegion(mComboBox.SelectedIndex);
			if (mElectricProvider.Active && mPropertyProvider.ExecuteElectricDelegate != null)
				mPropertyProvider.ExecuteElectricDelegate();
		}

		private static string GetLocalText(string key)
		{
			return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
		}
	}
}
