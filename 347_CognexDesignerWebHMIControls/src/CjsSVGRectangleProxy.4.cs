/*
 * Describes an SVG rectangle element for the designer, built on CjsControlBaseProxy. It stores its
 * own fill color, line width and line color, and each of those setters returns early when the
 * value is unchanged and otherwise stores it and calls NotifyChange with the property name. The
 * remaining properties hold nothing here: each reads and writes the same-named base member and is
 * re-declared to carry the Saved attribute.
 */
using Cognex.Designer.Core;
using System.Windows;
using System.Windows.Media;

namespace Cognex.Designer.WebHMI.Controls
{   
    [DisplayName("Rectangle")]
    [Category("Graphics")]
    [Description(typeof(ControlResources), "CjsSVGRectangleProxy_Description")]
    [TypeName("CjsSVGRectangle")]
    [DefaultComponentName("Rectangle")]
    public class CjsSVGRectangleProxy : CjsControlBaseProxy
    {
        [DisplayName("Fill Color"), Category(typeof(ControlResources), "CjsSVGRectangleProxy_Props_FillColor_Category"), Saved, Editable(0), Bindable]
        public CjsColor FillColor
        {
            get
            {
                return this.m_fillColor;
            }
            set
            {
                // object.Equals compares the boxed values, so reassigning the current color
                // returns without a notification; whether two CjsColor values count as equal is
                // decided by that type's Equals.
                if (Equals(value, this.m_fillColor))
                {
                    return;
                }
                this.m_fillColor = value;
                NotifyChange("FillColor");
            }
        }

        [DisplayName("Line Width"), Category(typeof(ControlResources), "CjsSVGRectangleProxy_Props_LineWidth_Category"), Saved, Editable(0), Bindable]
        public int LineWidth
        {
            get
            {
                return this.m_lineWidth;
            }
            set
            {
                if (Equals(value, this.m_lineWidth))
                {
                    return;
                }
                this.m_lineWidth = value;
                NotifyChange("LineWidth");
            }
        }

        [DisplayName("Line Color"), Category(typeof(ControlResources), "CjsSVGRectangleProxy_Props_LineColor_Category"), Saved, Editable(0), Bindable]
        public CjsColor LineColor
        {
            get
            {
                return this.m_lineColor;
            }
            set
            {
                if (Equals(value, this.m_lineColor))
                {
                    return;
                }
                this.m_lineColor = value;
                NotifyChange("LineColor");
            }
        }

        /// <summary>
        /// Unlike FillColor, this setter has no change check or NotifyChange call of its own;
        /// whatever the base setter does is all that happens on assignment.
        /// </summary>
        [Saved]
        public CjsColor BackgroundColor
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

        /// <summary>
        /// BorderSize and BorderColor live in the base class, apart from this type's own LineWidth
        /// and LineColor fields, so setting one pair leaves the other unchanged.
        /// </summary>
        [Saved]
        public int BorderSize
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
        public CjsColor BorderColor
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
        public CjsBorderStyle BorderStyle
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
        public bool DropShadow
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
        public int TabIndex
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

        /// <summary>
        /// CornerRadius and CornerRadiusUnit are both marked Saved, so the radius number and its
        /// unit are stored and restored together.
        /// </summary>
        [Saved]
        public int CornerRadius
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
        public CjsCornerRadiusUnit CornerRadiusUnit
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

        /// <summary>
        /// Backing fields for the three properties this class owns; every other property here reads
        /// and writes base-class state.
        /// </summary>
        private CjsColor m_fillColor;
        private int m_lineWidth;
        private CjsColor m_lineColor;
    }
}
