/*
 * Represents an SVG line as an editable element defined by two endpoints (X1,Y1) and (X2,Y2), with
 * opacity, line width, line color, visibility and an optional arrow at each end. Each of its own
 * property setters returns early on an unchanged value and otherwise stores it and calls
 * NotifyChange with the property's name. The overridden bounding-box members X, Y, Width and
 * Height are computed from the endpoints. Their setters, like Move, only assign the endpoint
 * properties, so the endpoints are the single stored geometry and the IsLocked check in their
 * setters governs every move and resize.
 */
using Cognex.Designer.Core;
using System;
using System.Windows;
using System.Windows.Media;

namespace Cognex.Designer.WebHMI.Controls
{
    [Description(typeof(ControlResources), "CjsSVGLineProxy_Description")]
    [TypeName("CjsSVGLine")]
    [DefaultComponentName("Line")]
    [DisplayName("Line")]
    [Category("Graphics")]
    public class CjsSVGLineProxy : WebElement
    {
        /// <summary>
        /// The TypeEditor arguments describe a double editor from 0 to 1 in steps of 0.05, but the
        /// setter does not clamp, so a value outside that range assigned in code is stored as
        /// given.
        /// </summary>
        [Category(typeof(ControlResources), "CjsSVGLineProxy_Props_Opacity_Category"), DisplayName("Opacity"), TypeEditor("double", 0, 1, 0.05), Editable(0), Bindable, Saved]
        public double Opacity
        {
            get
            {
                return this.m_opacity;
            }
            set
            {
                // Equals here is object.Equals on boxed values, so reassigning the current value,
                // including NaN over NaN, returns before NotifyChange and raises no notification.
                if (Equals(value, this.m_opacity))
                {
                    return;
                }
                this.m_opacity = value;
                NotifyChange("Opacity");
            }
        }

        [Category(typeof(ControlResources), "CjsSVGLineProxy_Props_Visible_Category"), DisplayName("Visible"), Editable(0), Bindable, Saved]
        public bool Visible
        {
            get
            {
                return this.m_visible;
            }
            set
            {
                if (Equals(value, this.m_visible))
                {
                    return;
                }
                this.m_visible = value;
                NotifyChange("Visible");
            }
        }

        [Category(typeof(ControlResources), "CjsSVGLineProxy_Props_LineWidth_Category"), DisplayName("Line Width"), Editable(0), Bindable, Saved]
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

        [Category(typeof(ControlResources), "CjsSVGLineProxy_Props_LineColor_Category"), DisplayName("Line Color"), Editable(0), Bindable, Saved]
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
        /// Re-declares the base Enabled property only to attach the Saved attribute; the value is
        /// held by the base class and no NotifyChange call is made here.
        /// </summary>
        [Saved]
        public bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        [Category(typeof(ControlResources), "CjsSVGLineProxy_Props_BeginArrow_Category"), DisplayName("Begin Arrow"), Editable(0), Bindable, Saved]
        public bool BeginArrow
        {
            get
            {
                return this.m_beginArrow;
            }
            set
            {
                if (Equals(value, this.m_beginArrow))
                {
                    return;
                }
                this.m_beginArrow = value;
                NotifyChange("BeginArrow");
            }
        }

        [Category(typeof(ControlResources), "CjsSVGLineProxy_Props_EndArrow_Category"), DisplayName("End Arrow"), Editable(0), Bindable, Saved]
        public bool EndArrow
        {
            get
            {
                return this.m_endArrow;
            }
            set
            {
                if (Equals(value, this.m_endArrow))
                {
                    return;
                }
                this.m_endArrow = value;
                NotifyChange("EndArrow");
            }
        }

        [Category("Common"), DisplayName("X1"), Editable(0), Bindable, Saved]
        public double X1
        {
            get
            {
                return this.m_x1;
            }
            set
            {
                // While IsLocked is true the write is dropped without notice, and because Move and
                // the X, Y, Width and Height setters all go through these four setters, a locked
                // line cannot be moved or resized.
                if (this.IsLocked)
                {
                    return;
                }
                if (Equals(value, this.m_x1))
                {
                    return;
                }
                this.m_x1 = value;
                NotifyChange("X1");
            }
        }

        [Category("Common"), DisplayName("Y1"), Editable(0), Bindable, Saved]
        public double Y1
        {
            get
            {
                return this.m_y1;
            }
            set
            {
                if (this.IsLocked)
                {
                    return;
                }
                if (Equals(value, this.m_y1))
                {
                    return;
                }
                this.m_y1 = value;
                NotifyChange("Y1");
            }
        }

        [Category("Common"), DisplayName("X2"), Editable(0), Bindable, Saved]
        public double X2
        {
            get
            {
                return this.m_x2;
            }
            set
            {
                if (this.IsLocked)
                {
                    return;
                }
                if (Equals(value, this.m_x2))
                {
                    return;
                }
                this.m_x2 = value;
                NotifyChange("X2");
            }
        }

        [Category("Common"), DisplayName("Y2"), Editable(0), Bindable, Saved]
        public double Y2
        {
            get
            {
                return this.m_y2;
            }
            set
            {
                if (this.IsLocked)
                {
                    return;
                }
                if (Equals(value, this.m_y2))
                {
                    return;
                }
                this.m_y2 = value;
                NotifyChange("Y2");
            }
        }

        /// <summary>
        /// Both endpoints shift by the same offset, so length and direction are kept; each += goes
        /// through the public setter, so every coordinate that changes raises its own notification.
        /// </summary>
        public override void Move(double xOffset, double yOffset)
        {
            this.X1 += xOffset;
            this.Y1 += yOffset;
            this.X2 += xOffset;
            this.Y2 += yOffset;
        }

        [Saved]
        public override double X
        {
            get
            {
                // The left edge is the smaller endpoint X, whichever end is the start; for example
                // X1=30 and X2=10 give X=10.
                return Math.Min(this.X1, this.X2);
            }
            set
            {
                // The offset is taken once from the current left edge before either endpoint moves
                // and then added to both, so the line translates without changing length; for
                // example X1=10, X2=30 and X set to 50 give an offset of 40 and endpoints 50 and
                // 70.
                double num = value - this.X;
                this.X1 += num;
                this.X2 += num;
            }
        }

        [Saved]
        public override double Y
        {
            get
            {
                return Math.Min(this.Y1, this.Y2);
            }
            set
            {
                double num = value - this.Y;
                this.Y1 += num;
                this.Y2 += num;
            }
        }

        [Saved]
        public override double Width
        {
            get
            {
                return Math.Abs(this.X1 - this.X2);
            }
            set
            {
                // Resizing keeps the left endpoint and moves the right one: with X1=40, X2=10 and
                // Width set to 50, X2 stays 10 and X1 becomes 60; when X1 equals X2 the else
                // branch moves X2.
                if (this.X1 > this.X2)
                {
                    this.X1 = this.X2 + value;
                    return;
                }
                this.X2 = this.X1 + value;
            }
        }

        [Saved]
        public override double Height
        {
            get
            {
                return Math.Abs(this.Y1 - this.Y2);
            }
            set
            {
                // The same rule vertically: the endpoint with the smaller Y stays put and the
                // other is placed value beyond it; equal Y values move Y2.
                if (this.Y1 > this.Y2)
                {
                    this.Y1 = this.Y2 + value;
                    return;
                }
                this.Y2 = this.Y1 + value;
            }
        }

        /// <summary>
        /// The endpoint fields m_x1 through m_y2 are the only stored position, since X, Y, Width
        /// and Height have no fields of their own.
        /// </summary>
        private double m_opacity;
        private bool m_visible;
        private int m_lineWidth;
        private CjsColor m_lineColor;
        private bool m_beginArrow;
        private bool m_endArrow;
        private double m_x1;
        private double m_y1;
        private double m_x2;
        private double m_y2;
    }
}
