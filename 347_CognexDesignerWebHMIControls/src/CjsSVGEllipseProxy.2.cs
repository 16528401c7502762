/*
 * Describes an ellipse graphic for the designer as a property bag on top of CjsControlBaseProxy.
 * It adds three properties of its own, FillColor, LineWidth and LineColor. Each keeps a private
 * field and calls NotifyChange only when its setter receives a different value. It also
 * re-declares eight inherited properties with new so each can carry [Saved] in this class; their
 * getters and setters forward straight to base, so no state is duplicated.
 */
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.WebHMI.Controls.DataProviders;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsSVGEllipse")]
    [DisplayName("Ellipse")]
    [Category("Graphics")]
    [DefaultComponentName("Ellipse")]
    [Description(typeof(ControlResources), "CjsSVGEllipseProxy_Description")]
    public class CjsSVGEllipseProxy : CjsControlBaseProxy
    {
        /// <summary>
        /// Backing fields for the three ellipse-only properties; every other value this control
        /// exposes is stored by the base class.
        /// </summary>
        private CjsColor _fillColor;
        private int _lineWidth;
        private CjsColor _lineColor;

        [DisplayName("Fill Color")]
        [Category(typeof(ControlResources), "CjsSVGEllipseProxy_Props_FillColor_Category")]
        [Bindable]
        [Editable(EditBehavior.Inherit)]
        [Saved]
        public CjsColor FillColor
        {
            get
            {
                return _fillColor;
            }
            set
            {
                // object.Equals compares by value, so assigning an equal colour again stores
                // nothing and raises no notification.
                if (!object.Equals(value, _fillColor))
                {
                    _fillColor = value;
                    NotifyChange(nameof(FillColor));
                }
            }
        }

        [Saved]
        public new CjsColor BackgroundColor
        {
            // Forwards to the base property. Because this member hides rather than overrides it,
            // code holding the control as CjsControlBaseProxy reaches the base declaration
            // directly, but both paths read and write the same stored value.
            get => base.BackgroundColor;
            set => base.BackgroundColor = value;
        }

        [Saved]
        public new int BorderSize
        {
            get => base.BorderSize;
            set => base.BorderSize = value;
        }

        [Saved]
        public new CjsColor BorderColor
        {
            get => base.BorderColor;
            set => base.BorderColor = value;
        }

        [Saved]
        public new CjsBorderStyle BorderStyle
        {
            get => base.BorderStyle;
            set => base.BorderStyle = value;
        }

        [Saved]
        public new bool DropShadow
        {
            get => base.DropShadow;
            set => base.DropShadow = value;
        }

        [Saved]
        public new int TabIndex
        {
            get => base.TabIndex;
            set => base.TabIndex = value;
        }

        [Saved]
        public new int CornerRadius
        {
            get => base.CornerRadius;
            set => base.CornerRadius = value;
        }

        [Saved]
        public new CjsCornerRadiusUnit CornerRadiusUnit
        {
            get => base.CornerRadiusUnit;
            set => base.CornerRadiusUnit = value;
        }

        [DisplayName("Line Width")]
        [Category(typeof(ControlResources), "CjsSVGEllipseProxy_Props_LineWidth_Category")]
        [Bindable]
        [Editable(EditBehavior.Inherit)]
        [Saved]
        public int LineWidth
        {
            get
            {
                return _lineWidth;
            }
            set
            {
                // The int is boxed for object.Equals but still compared numerically: changing
                // LineWidth from 2 to 2 does nothing, while changing it from 2 to 3 stores 3 and
                // calls NotifyChange once.
                if (!object.Equals(value, _lineWidth))
                {
                    _lineWidth = value;
                    NotifyChange(nameof(LineWidth));
                }
            }
        }

        [DisplayName("Line Color")]
        [Category(typeof(ControlResources), "CjsSVGEllipseProxy_Props_LineColor_Category")]
        [Bindable]
        [Editable(EditBehavior.Inherit)]
        [Saved]
        public CjsColor LineColor
        {
            get
            {
                return _lineColor;
            }
            set
            {
                if (!object.Equals(value, _lineColor))
                {
                    _lineColor = value;
                    NotifyChange(nameof(LineColor));
                }
            }
        }
    }
}
