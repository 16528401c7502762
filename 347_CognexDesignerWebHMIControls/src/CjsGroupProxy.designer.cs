using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using System;

namespace Cognex.Designer.WebHMI.Controls
{
	[TypeName("CjsGroup")]
	[DefaultComponentName("Group")]
	[Category("Controls")]
	[DisplayName("Group")]
	[Description(typeof(ControlResources), "CjsGroupProxy_Description")]
	[Managed]
	public class CjsGroupProxy : CjsContainerProxy
	{
		[Saved]
		[Bindable]
		public new Double Width
		{
			get { return base.Width; }
			set { base.Width = value; }
		}

		[Bindable]
		[Saved]
		public new Double Height {
			get { return base.Height; }
			set { base.Height = value; }
		}

		[Bindable]
		[Saved]
		public new Double Rotation {
			get { return base.Rotation; }
			set { base.Rotation = value; }
		}

		[Saved]
		[TypeEditor("double", 0, 1, 0.05)]
		[Bindable]
		public new Double Opacity {
			get { return base.Opacity; }
			set { base.Opacity = value; }
		}

		[Saved]
		[Bindable]
		public new String ToolTip {
			get { return base.ToolTip; }
			set { base.ToolTip = value; }
		}
		
		[Bindable]
		[Saved]
		public new Boolean Visible {
			get { return base.Visible; }
			set { base.Visible = value; }
		}
		
		[Bindable]
		[Saved]
		public new Boolean Enabled {
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}

		[Saved]
		public new Int32 TabIndex
		{
			get { return base.TabIndex; }
			set { base.TabIndex = value; }
		}

		[Saved]
		public new Boolean Authorization
		{
			get { return base.Authorization; }
			set { base.Authorization = value; }
		}

		[Bindable, Saved]
		public new CjsColor BackgroundColor
		{
			get{ return base.BackgroundColor; }
			set{ base.BackgroundColor = value; }
		}

		[Bindable, Saved]
		public new CjsBorderStyle BorderStyle
		{
			get { return base.BorderStyle; }
			set { base.BorderStyle = value; }
		}

		[Saved, Bindable]
		public virtual Int32 BorderSize
		{
			get { return base.BorderSize; }
			set { base.BorderSize = value; }
		}

		[Bindable, Saved]
		public virtual CjsColor BorderColor
		{
			get { return base.BorderColor; }
			set { base.BorderColor = value; }
		}

		[Saved, Bindable]
		public new Int32 CornerRadius
		{
			get { return base.CornerRadius; }
			set { base.CornerRadius = value; }
		}

		[Saved]
		public new CjsCornerRadiusUnit CornerRadiusUnit
		{
			get { return base.CornerRadiusUnit; }
			set { base.CornerRadiusUnit = value; }
		}

		[Saved, Bindable]
		public new Boolean DropShadow
		{
			get { return base.DropShadow; }
			set { base.DropShadow = value; }
		}
	}
}
