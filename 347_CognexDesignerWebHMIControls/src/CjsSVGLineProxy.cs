/*
 * Provides the designer-side model of a web HMI SVG line: its two endpoints, stroke width, color,
 * arrowheads, opacity and visibility, all kept as saved, bindable properties. Each setter returns
 * early when the value is unchanged. Otherwise it stores the value and calls NotifyChange with an
 * update key, and which key depends on the property. The base element's X, Y, Width and Height are
 * worked out from the endpoints as a bounding box. Writing those four, or calling Move, goes
 * through the endpoint setters, so the lock check and change notification apply there as well.
 */
using System;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Scripting;
using Cognex.Designer;

namespace Cognex.Designer.WebHMI.Controls
{
    [Description(typeof(ControlResources), "CjsSVGLineProxy_Description")]
    [TypeNameAttribute("CjsSVGLine")]
    [Category("Graphics")]
    [DefaultComponentNameAttribute("Line")]
    [DisplayName("Line")]
    public class CjsSVGLineProxy : Cognex.Designer.WebHMI.Controls.WebElement 
    {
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

        #region Constructor
        /// <summary>
        /// Every field keeps its type default here, so a new line has zero coordinates, zero width,
        /// zero opacity and Visible false until something assigns them.
        /// </summary>
        public CjsSVGLineProxy()
        {
        }
        #endregion //Constructor

        [Category(typeof(ControlResources), "CjsSVGLineProxy_Props_Opacity_Category")]
        [DisplayName("Opacity")]
        [TypeEditor(typeof(double), 0, 1, 0.05)]
        [Editable(EditUsage.Edit)]
        [Saved(true)]
        [Bindable(true)]
        public double Opacity
        {
            get
            {
                return m_opacity;
            }
            set
            {
                // Object.Equals boxes both doubles and compares them by value, so repeating the
                // current value sends no notification. Because Double.Equals treats NaN as equal
                // to NaN, repeating NaN is skipped too.
                if (Object.Equals(value, m_opacity))
                    return;

                m_opacity = value;

                //all Property should request update here
                NotifyChange("WebHMI_Prop_UpdateCanvasFull");
            }
        }

        [Category(typeof(ControlResources), "CjsSVGLineProxy_Props_Visible_Category")]
        [DisplayName("Visible")]
        [Editable(EditUsage.Edit)]
        [Saved(true)]
        [Bindable(true)]
        public bool Visible
        {
            get
            {
                return m_visible;
            }
            set
            {
                if (Object.Equals(value, m_visible))
                    return;

                m_visible = value;

                //all Property should request update here
                NotifyChange("WebHMI_Prop_UpdateCanvasFull");
            }
        }

        [Category(typeof(ControlResources), "CjsSVGLineProxy_Props_LineWidth_Category")]
        [DisplayName("Line Width")]
        [Editable(EditUsage.Edit)]
        [Saved(true)]
        [Bindable(true)]
        public int LineWidth
        {
            get 
            {
                return m_lineWidth;
            }
            set 
            {
                // Compares the ints directly, so an unchanged width sends no update request.
                if (m_lineWidth == value)
                    return;
                m_lineWidth = value;

                NotifyChange("WebHMI_Prop_UpdateThis");
            }
        }

        [Category(typeof(ControlResources), "CjsSVGLineProxy_Props_LineColor_Category")]
        [DisplayName("Line Color")]
        [Editable(EditUsage.Edit)]
        [Saved(true)]
        [Bindable(true)]
        
        public CjsColor LineColor
        {
            get
            {
                return m_lineColor;
            }
            set
            {
                if (Object.Equals(value, m_lineColor))
                    return;

                m_lineColor = value;

                //all Property should request update here
                NotifyChange("WebHMI_Prop_UpdateThis");
            }
        }

        //this property need to write thowgh because we used an attribute in derived class
        [Saved(true)]
        public new bool Enabled
        {
            // Other code that holds this object as a WebElement reaches the base property rather
            // than this redeclaration. Both paths read and write the same base value.
            get 
            {
                return base.Enabled;
            }
            set 
            {
                base.Enabled = value;
            }
        }
        [Category(typeof(ControlResources), "CjsSVGLineProxy_Props_BeginArrow_Category")]
        [DisplayName("Begin Arrow")]
        [Editable(EditUsage.Edit)]
        [Saved(true)]
        [Bindable(true)]
        public bool BeginArrow
        {
            get
            {
                return m_beginArrow;
            }
            set
            {
                if (m_beginArrow == value)
                    return;

                m_beginArrow = value;

                //all Property should request update here
                NotifyChange("WebHMI_Prop_UpdateThis");
            }
        }

        [Category(typeof(ControlResources), "CjsSVGLineProxy_Props_EndArrow_Category")]
        [DisplayName("End Arrow")]
        [Editable(EditUsage.Edit)]
        [Saved(true)]
        [Bindable(true)]
        public bool EndArrow
        {
            get
            {
                return m_endArrow;
            }
            set
            {
                if (Object.Equals(value, m_endArrow))
                    return;

                m_endArrow = value;

                //all Property should request update here
                NotifyChange("WebHMI_Prop_UpdateThis");
            }
        }

        [Category("Common")]
        [DisplayName("X1")]
        [Editable(EditUsage.Edit)]
        [Bindable(true)]
        [Saved(true)]
        public double X1
        {
            get
            {
                return m_x1;
            }
            set
            {
                // A locked element drops the write silently. Move and the X, Y, Width and Height
                // setters all write through here, so a locked line ignores them too.
                if (this.IsLocked) return;
                if (Object.Equals(value, m_x1))
                    return;

                m_x1 = value;

                // The endpoint setters pass this key, while Opacity and Visible pass a different
                // full-canvas key string.
                NotifyChange("Prop_UpdateCanvasFull");
            }
        }

        [Category("Common")]
        [DisplayName("Y1")]
        [Editable(EditUsage.Edit)]
        [Bindable(true)]
        [Saved(true)]
        public double Y1
        {
            get
            {
                return m_y1;
            }
            set
            {
                if (this.IsLocked) return;
                if (Object.Equals(value, m_y1))
                    return;

                m_y1 = value;

                NotifyChange("Prop_UpdateCanvasFull");
            }
        }

        [Category("Common")]
        [DisplayName("X2")]
        [Editable(EditUsage.Edit)]
        [Bindable(true)]
        [Saved(true)]
        public double X2
        {
            get
            {
                return m_x2;
            }
            set
            {
                if (this.IsLocked) return;
                if (Object.Equals(value, m_x2))
                    return;

                m_x2 = value;

                NotifyChange("Prop_UpdateCanvasFull");
            }
        }

        [Category("Common")]
        [DisplayName("Y2")]
        [Editable(EditUsage.Edit)]
        [Bindable(true)]
        [Saved(true)]
        public double Y2
        {
            get
            {
                return m_y2;
            }
            set
            {
                if (this.IsLocked) return;
                if (Object.Equals(value, m_y2))
                    return;

                m_y2 = value;

                NotifyChange("Prop_UpdateCanvasFull");
            }
        }

        public override void Move(double xOffset, double yOffset)
        {
            // Each compound assignment runs its own setter, so one move can raise up to four
            // separate notifications.
            X1 += xOffset;
            Y1 += yOffset;
            X2 += xOffset;
            Y2 += yOffset;
        }

        #region additional properties for UI
        [Saved(true)]
        public override double X
        {
            get
            {
                // Gives the left edge of the bounding box. For example, X1 = 30 and X2 = 10 gives
                // X = 10.
                return Math.Min(X1, X2);
            }
            set
            {
                // The delta is taken before either endpoint changes, so both move by the same
                // amount and the line keeps its length and direction. For example, X1 = 30 and X2
                // = 10 with X set to 50 gives a delta of 40, so the endpoints become 70 and 50.
                // Setting the current X gives a delta of 0, and both setters skip it.
                double delta = value - X;
                X1 += delta;
                X2 += delta;
            }
        }

        [Saved(true)]
        public override double Y
        {
            get
            {
                // Gives the top edge of the bounding box, the smaller of the two Y values.
                return Math.Min(Y1, Y2);
            }
            set
            {
                // Works the same way as the X setter: both Y endpoints shift by the difference
                // from the current top edge.
                double delta = value - Y;
                Y1 += delta;
                Y2 += delta;
            }
        }

        [Saved(true)]
        public override double Width
        {
            get
            {
                // Gives the horizontal extent whichever way the line runs.
                return Math.Abs(X1 - X2);
            }
            set
            {
                // The endpoint with the larger X is moved, so the left end stays fixed. For
                // example, X1 = 40 and X2 = 10 with Width set to 50 makes X1 = 60. When X1 equals
                // X2, X2 is moved. A negative value puts the moved end to the left of the fixed
                // one, so the getter then returns its magnitude.
                if (X1 > X2)
                    X1 = X2 + value;
                else X2 = X1 + value;
            }
        }

        [Saved(true)]
        public override double Height
        {
            get
            {
                // Gives the vertical extent whichever way the line runs.
                return Math.Abs((Y1 - Y2));
            }
            set
            {
                // Uses the same rule vertically: the end with the smaller Y stays fixed and the
                // other is set to that Y plus the value. Equal Y values move Y2.
                if(Y1 > Y2)
                    Y1 = Y2 + value;
                    else
                        Y2 = Y1 + value;
            }
        }
        #endregion
    }
}
