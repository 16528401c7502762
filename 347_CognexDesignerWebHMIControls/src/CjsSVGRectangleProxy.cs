/*
 * Describes a rectangle graphic control in the designer, adding fill color, line width and line
 * color properties that raise a change notification only when a new value differs from the stored
 * one. It also redeclares several inherited properties with new so that they carry the Saved
 * attribute, forwarding every read and write unchanged to the base class.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Implementation;
using Cognex.Designer.Remote;
using Cognex.Designer.Resources;
using Cognex.Diagnostics;
using System;
using Cognex.Designer.Scripting;

using System.Composition;

using System.Windows;
using System.Windows.Media;



namespace Cognex.Designer.WebHMI.Controls
{
	[Description(typeof(ControlResources), "CjsSVGRectangleProxy_Description")]
	[Category("Graphics")]
	[DisplayName("Rectangle")]
	[DefaultComponentName("Rectangle")]
	[TypeName("CjsSVGRectangle")]
	public class CjsSVGRectangleProxy : CjsControlBaseProxy
	{
		private CjsColor m_FillColor;
		/// <summary>
		/// Holds zero until LineWidth is first assigned a different value.
		/// </summary>
		private int m_LineWidth;
		private CjsColor m_LineColor;

		[Bindable]
		[Saved]
		[Editable(false)]
		[Category(typeof(ControlResources), "CjsSVGRectangleProxy_Props_FillColor_Category")]
		[DisplayName("Fill Color")]
		public CjsColor FillColor
		{
			get
			{
				return m_FillColor;
			}
			set
			{
				// object.Equals compares by value and accepts null on either side, so assigning
				// the current value, including null over null, skips the notification.
				if (!object.Equals(value, m_FillColor))
				{
					m_FillColor = value;
					// The name passed here must match the property name, or listeners bound to
					// FillColor will not see the update.
					NotifyChange("FillColor");
				}
			}
		}

		[Bindable]
		[Saved]
		[Editable(false)]
		[Category(typeof(ControlResources), "CjsSVGRectangleProxy_Props_LineWidth_Category")]
		[DisplayName("Line Width")]
		public int LineWidth
		{
			get
			{
				return m_LineWidth;
			}
			set
			{
				// Both ints are boxed and compared by value, so setting 3 when the width is
				// already 3 raises no notification.
				if (!object.Equals(value, m_LineWidth))
				{
					m_LineWidth = value;
					NotifyChange("LineWidth");
				}
			}
		}

		[Bindable]
		[Saved]
		[Editable(false)]
		[Category(typeof(ControlResources), "CjsSVGRectangleProxy_Props_LineColor_Category")]
		[DisplayName("Line Color")]
		public CjsColor LineColor
		{
			get
			{
				return m_LineColor;
			}
			set
			{
				if (!object.Equals(value, m_LineColor))
				{
					m_LineColor = value;
					NotifyChange("LineColor");
				}
			}
		}



		/// <summary>
		/// Hiding with new affects only access through this type; code holding a base-class
		/// reference binds to the base property and skips this declaration and its attribute.
		/// </summary>
		[Saved]
		public new CjsColor BackgroundColor
		{
			get
			{
				return base.BackgroundColor;
			}
			set
			{
				base.BackgroundColor = value;
			}
		}
		[Saved]
		public new int BorderSize
		{
			get
			{
				return base.BorderSize;
			}
			set
			{
				base.BorderSize = value;
			}
		}
		[Saved]
		public new CjsColor BorderColor
		{
			get
			{
				return base.BorderColor;
			}
			set
			{
				base.BorderColor = value;
			}
		}
		[Saved]
		public new CjsBorderStyle BorderStyle
		{
			get
			{
				return base.BorderStyle;
			}
			set
			{
				base.BorderStyle = value;
			}
		}
		[Saved]
		public new bool DropShadow
		{
			get
			{
				return base.DropShadow;
			}
			set
			{
				base.DropShadow = value;
			}
		}
		[Saved]
		public new int TabIndex
		{
			get
			{
				return base.TabIndex;
			}
			set
			{
				base.TabIndex = value;
			}
		}
		[Saved]
		public new int CornerRadius
		{
			get
			{
				return base.CornerRadius;
			}
			set
			{
				base.CornerRadius = value;
			}
		}
		[Saved]
		public new CjsCornerRadiusUnit CornerRadiusUnit
		{
			get
			{
				return base.CornerRadiusUnit;
			}
			set
			{
				base.CornerRadiusUnit = value;
			}
		}
	}
}
