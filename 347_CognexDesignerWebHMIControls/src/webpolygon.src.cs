/*
 * Describes the rectangle control's design-time properties and mirrors the ellipse control. Fill
 * colour, line width and line colour are kept in private fields and announced by name through
 * NotifyChange only when object.Equals finds the new value different. The inherited appearance and
 * layout properties are redeclared with new so they carry [Saved], and every read and write goes
 * to the base class.
 */
using System;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
	[DefaultComponentName("Rectangle")]
	[DisplayName("Rectangle")]

    [Description(typeof(ControlResources), "CjsSVGRectangleProxy_Description")]
	[Category("Graphics")]
    [TypeName("CjsSVGRectangle")]
    public class CjsSVGRectangleProxy : CjsControlBaseProxy
    {
        public CjsSVGRectangleProxy() : base()
        {   
        }

		/// <summary>
		/// Holds the fill colour; only the setter writes it, so listeners see every real change.
		/// </summary>
		private CjsColor _FillColor;


		[DisplayName("Fill Color")]
		[Bindable]
		[Saved]

		[EditableAttribute(false)]
		[CategoryAttribute(typeof( ControlResources ), "CjsSVGRectangleProxy_Props_FillColor_Category")]
		public CjsColor FillColor
		{
			set
			{
                if ((object.Equals(value,_FillColor)))
                {
                    return;
                }

				_FillColor = value;
				this.NotifyChange("FillColor");
			}
			get
			{
				return _FillColor;
			}
		}

		private int _LineWidth;

		[BindableAttribute]
		[DisplayName("Line Width")]
		[Saved]
		[CategoryAttribute(typeof( ControlResources ), "CjsSVGRectangleProxy_Props_LineWidth_Category")]
		[EditableAttribute(false)]
		public int LineWidth
		{
			set
			{
                // An unchanged width returns before the field is written, so repeated sets of the
                // same number stay silent.
                if ((object.Equals(value,_LineWidth)))
                {
                    return;
                }

				_LineWidth = value;
				this.NotifyChange("LineWidth");
			}
			get
			{
				return _LineWidth;
			}
		}

		private CjsColor _LineColor;

		[Saved]
		[DisplayName("Line Color")]
		[Bindable]
		[EditableAttribute(false)]
		[CategoryAttribute(typeof( ControlResources ), "CjsSVGRectangleProxy_Props_LineColor_Category")]
		public CjsColor LineColor
		{
            set
			{
                if ((object.Equals(value,_LineColor)))
                {
                    return;
                }
				// The field is updated before NotifyChange, so a listener that reads LineColor
				// during the notification sees the new colour.
				_LineColor = value;
				this.NotifyChange("LineColor");
			}
			get
			{
				return _LineColor;
			}
		}
		
		/// <summary>
		/// Pass-through redeclaration that adds [Saved]; the value is stored only in the base.
		/// </summary>
		[Saved]
		public new CjsColor BackgroundColor
		{
			set
			{
				base.BackgroundColor = value;
			}
			get
			{
				return base.BackgroundColor;
			}
		}

		[Saved]
		public new int BorderSize
		{
			set
			{
				base.BorderSize = value;
			}
			get
			{
				return base.BorderSize;
			}
		}

		[Saved]
		public new CjsColor BorderColor
		{
			set
			{
				base.BorderColor = value;
			}
			get
			{
				return base.BorderColor;
			}
		}

		[Saved]
		public new CjsBorderStyle BorderStyle
		{
			set
			{
				base.BorderStyle = value;
			}
			get
			{
				return base.BorderStyle;
			}
		}

		[Saved]
		public new bool DropShadow
		{
			set
			{
				base.DropShadow = value;
			}
			get
			{
				return base.DropShadow;
			}
		}

        
		[Saved]
		public new int TabIndex
		{
			set
			{
				base.TabIndex = value;
			}
			get
			{
				return base.TabIndex;
			}
		}

		/// <summary>
		/// The corner radius and its unit are two separate saved values, and both are kept by the
		/// base.
		/// </summary>
		[Saved]
		public new int CornerRadius
		{
			set
			{
                base.CornerRadius = value;		
			}
			get
			{
				return base.CornerRadius;
			}
		}

		[Saved]
		public new CjsCornerRadiusUnit CornerRadiusUnit
		{
			set
			{
                base.CornerRadiusUnit = value;		
			}
			get
			{
				return base.CornerRadiusUnit;
			}
		}
    }

    
}
