/*
 * Describes the ellipse control's design-time properties: fill colour, line width and line colour
 * are stored here, and a set of inherited properties are redeclared only so they carry [Saved].
 * Each of the three own properties raises NotifyChange with its own name, but only when the new
 * value differs from the stored one. The redeclared properties keep no state of their own and hand
 * every read and write to the base class.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Utils;
using System.Windows.Media;

namespace Cognex.Designer.WebHMI.Controls
{
	[TypeName( "CjsSVGEllipse")]
	[DefaultComponentName("Ellipse")]
	[DisplayName("Ellipse")]
	[Category("Graphics")]

    [Description(typeof(ControlResources), "CjsSVGEllipseProxy_Description")]
    public class CjsSVGEllipseProxy : CjsControlBaseProxy
    {
        public CjsSVGEllipseProxy() : base()
        {   
        }
        
        /// <summary>
        /// Backing field for FillColor; it is changed only through the setter, so every real change
        /// is announced.
        /// </summary>
        private CjsColor _FillColor;

		[DisplayName("Fill Color")]
		[Bindable]
		[Saved]
		[EditableAttribute(false)]
		[CategoryAttribute(typeof( ControlResources ), "CjsSVGEllipseProxy_Props_FillColor_Category")]
		public CjsColor FillColor
		{
			set
			{
                // object.Equals boxes both values and compares them, so setting the current value
                // again returns early and raises no notification.
                if ((object.Equals(value,_FillColor)))
                {
                    return;
                }

				_FillColor = value;
				// The string passed must match the property name exactly, because it is the name
				// reported to listeners.
				this.NotifyChange("FillColor");
			}
			get
			{
				return _FillColor;
			}
		}

		private int _LineWidth;

		[DisplayName("Line Width")]
		[Bindable]
		[Saved]
		[EditableAttribute(false)]
		[CategoryAttribute(typeof( ControlResources ), "CjsSVGEllipseProxy_Props_LineWidth_Category")]
		public int LineWidth
		{
			set
			{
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

		[DisplayName("Line Color")]
		[Bindable]
		[Saved]
		[EditableAttribute(false)]
		[CategoryAttribute(typeof( ControlResources ), "CjsSVGEllipseProxy_Props_LineColor_Category")]
		public CjsColor LineColor
		{
			set
			{
                if ((object.Equals(value,_LineColor)))
                {
                    return;
                }

				_LineColor = value;
				this.NotifyChange("LineColor");
			}
			get
			{
				return _LineColor;
			}
		}

		/// <summary>
		/// Redeclared with new only to attach [Saved] on this type; both accessors pass straight
		/// through, so storage and behaviour stay those of the base.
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
                base.BorderColor = value;			}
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

   
		/// <summary>
		/// Like the other redeclarations, this keeps the value in the base and adds no change check
		/// of its own.
		/// </summary>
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

		/// <summary>
		/// Last pass-through property; the base alone decides how the unit is stored and reported.
		/// </summary>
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
