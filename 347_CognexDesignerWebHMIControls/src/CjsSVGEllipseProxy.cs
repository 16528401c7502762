/*
 * Design-time proxy for an SVG ellipse control. It adds fill colour, line width and line colour,
 * each backed by a private field and tagged Saved and Bindable, with Editable(false). Each setter
 * calls NotifyChange only when the new value differs from the stored one. Eight inherited
 * properties are re-declared with `new` only to carry the Saved attribute. Their getters and
 * setters forward to the base members, so the base class still holds those values.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
    [DisplayName("Ellipse")]
    [TypeName("CjsSVGEllipse")]
    [DefaultComponentName("Ellipse")]
    [Category("Graphics")]
    [Description(typeof(ControlResources), "CjsSVGEllipseProxy_Description")]
    public class CjsSVGEllipseProxy : CjsControlBaseProxy
    {
        private CjsColor _fillColor;
        private int _lineWidth;
        private CjsColor _lineColor;

        [Category(typeof(ControlResources), "CjsSVGEllipseProxy_Props_FillColor_Category")]
        [Saved]
        [Bindable]
        [Editable(false)]
        [DisplayName("Fill Color")]
        public CjsColor FillColor
        {
            get { return _fillColor; }
            set 
            { 
                // The static object.Equals accepts null on either side, so a null colour can be
                // compared without a null check. Assigning the value already stored skips
                // NotifyChange entirely.
                if (!Equals(value, _fillColor))
                {
                    _fillColor = value;
                    this.NotifyChange(nameof(FillColor));
                }
            }
        }


        [Editable(false)]
        [Bindable]
        [Saved]
        [Category(typeof(ControlResources), "CjsSVGEllipseProxy_Props_LineWidth_Category")]
        [DisplayName("Line Width")]
        public int LineWidth
        {
            get { return _lineWidth; }
            set 
            { 
                // The int values are boxed for object.Equals and compared by value, so setting 2
                // when LineWidth is already 2 raises no notification.
                if (!Equals(value, _lineWidth))
                {
                    _lineWidth = value;
                    this.NotifyChange(nameof(LineWidth));
                }
            }
        }

        [Editable(false)]
        [Category(typeof(ControlResources), "CjsSVGEllipseProxy_Props_LineColor_Category")]
        [DisplayName("Line Color")]
        [Saved]
        [Bindable]
        public CjsColor LineColor
        {
            get { return _lineColor; }
            set 
            { 
                // Same guard as FillColor: only a changed colour updates _lineColor and raises
                // NotifyChange for LineColor.
                if (!Equals(value, _lineColor))
                {
                    _lineColor = value;
                    this.NotifyChange(nameof(LineColor));
                }

            }
        }

        /// <summary>
        /// `new` hides the base property rather than overriding it. Code holding a
        /// CjsControlBaseProxy reference reaches the base member directly, but both paths share the
        /// same stored value because this one only forwards.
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
        /// <summary>
        /// Forwards to base.BorderSize with no change check of its own; any notification comes from
        /// the base setter.
        /// </summary>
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

        /// <summary>
        /// Same forwarding pattern as the other re-declared properties, here for the unit that goes
        /// with CornerRadius.
        /// </summary>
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
