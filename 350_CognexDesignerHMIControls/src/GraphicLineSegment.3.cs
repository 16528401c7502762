/*
 * Draws a straight line as a WPF graphic control by keeping its endpoints, colour, caps and
 * thickness in backing fields and copying each change onto an inner line element through the
 * control's dispatcher. Endpoint setters act only when IsModificationAllowed and SetBackingField
 * both return true. They then update the inner line synchronously with Invoke and recompute the
 * control's bounding box from all four coordinates. Appearance setters skip the modification check
 * and queue their update with BeginInvoke instead. GetContent hands the inner line to the base
 * class, and InternalMove shifts both endpoints through the public setters so the bounds follow.
 */
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Controls.Properties;
using Cognex.Designer.HMI.Internal;
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace Cognex.Designer.HMI.Controls
{
    using Resources = Cognex.Designer.HMI.Controls.Properties.Resources;
    [
        Category(typeof(Resources), "Graphics"), 
        Description(typeof(Resources), "DisplaysAStraightLine"), 
        DisplayName(typeof(Resources), "Line"), 
        TypeName("WPFGraphicLineSegment")
    ]
    public partial class GraphicLineSegment : GraphicControl, ILineSegment
    {
        [
            Category(typeof(Resources), "FrequentlyUsed"), 
            Bindable, 
            Editable(EditOptions.Configuration), 
            DisplayName(typeof(Resources), "EndX")
        ]
        public double EndX
        {
            get
            {
                return this.m_endX;
            }
            set
            {
                // Because of the short-circuit, SetBackingField is not called at all when
                // modification is refused, so the field, the drawn line and the bounds all stay as
                // they were.
                if (this.IsModificationAllowed() && base.SetBackingField<double>(ref this.m_endX, value, null))
                {
                    // Invoke blocks until X2 has been set on the dispatcher thread, so the drawn
                    // line matches the field before the setter returns; the lambda uses the new
                    // value rather than re-reading the field.
                    base.Dispatcher.Invoke(() => this.m_line2.X2 = value);
                    // UpdateBounds reads all four coordinate properties, so it already sees the
                    // new EndX.
                    this.UpdateBounds();
                }
            }
        }

        [
            Category(typeof(Resources), "FrequentlyUsed"), 
            DisplayName(typeof(Resources), "EndY"), 
            Editable(EditOptions.Configuration), 
            Bindable
        ]
        public double EndY
        {
            get
            {
                return this.m_endY;
            }
            set
            {
                if (this.IsModificationAllowed() && base.SetBackingField<double>(ref this.m_endY, value, null))
                {
                    base.Dispatcher.Invoke(() => this.m_line2.Y2 = value);
                    this.UpdateBounds();
                }
            }
        }

        [
            Category(typeof(Resources), "Appearance"), 
            DisplayName(typeof(Resources), "Color"), 
            Editable(EditOptions.Configuration), 
            Bindable
        ]
        public Color LineColor
        {
            get
            {
                return this.m_lineColor;
            }
            set
            {
                if (base.SetBackingField<Color>(ref this.m_lineColor, value, null))
                {
                    // BeginInvoke queues the stroke change and returns at once, so the drawn
                    // colour can lag the property briefly; each change builds a new
                    // SolidColorBrush.
                    base.Dispatcher.BeginInvoke(new Action(() => this.m_line2.Stroke = new SolidColorBrush(value)));
                }
            }
        }

        [
            Category(typeof(Resources), "Appearance"), 
            DisplayName(typeof(Resources), "EndCap"), 
            Editable(EditOptions.Configuration)
        ]
        public PenLineCap LineEndCap
        {
            get
            {
                return this.m_lineEndCap;
            }
            set
            {
                if (base.SetBackingField<PenLineCap>(ref this.m_lineEndCap, value, null))
                {
                    base.Dispatcher.BeginInvoke(new Action(() => this.m_line2.StrokeEndLineCap = value));
                }
            }
        }

        /// <summary>
        /// Read-only view of the same field that EndX exposes, with no modification check involved.
        /// </summary>
        public double LineEndX
        {
            get
            {
                return this.m_endX;
            }
        }

        public double LineEndY
        {
            get
            {
                return this.m_endY;
            }
        }

        [
            Category(typeof(Resources), "Appearance"), 
            Editable(EditOptions.Configuration), 
            DisplayName(typeof(Resources), "StartCap")
        ]
        public PenLineCap LineStartCap
        {
            get
            {
                return this.m_lineStartCap;
            }
            set
            {
                if (base.SetBackingField<PenLineCap>(ref this.m_lineStartCap, value, null))
                {
                    base.Dispatcher.BeginInvoke(new Action(() => this.m_line2.StrokeStartLineCap = value));
                }
            }
        }

        public double LineStartX
        {
            get
            {
                return this.m_startX;
            }
        }

        public double LineStartY
        {
            get
            {
                return this.m_startY;
            }
        }

        [
            Category(typeof(Resources), "Appearance"), 
            Editable(EditOptions.Configuration), 
            DisplayName(typeof(Resources), "Thickness"), 
            Bindable
        ]
        public double LineThickness
        {
            get
            {
                return this.m_lineThickness;
            }
            set
            {
                if (base.SetBackingField<double>(ref this.m_lineThickness, value, null))
                {
                    base.Dispatcher.BeginInvoke(new Action(() => this.m_line2.StrokeThickness = value));
                }
            }
        }

        /// <summary>
        /// Always returns 0.0, because the line's direction comes only from its endpoints.
        /// </summary>
        public double Rotation
        {
            get
            {
                return 0.0;
            }
        }

        [
            Bindable, 
            Category(typeof(Resources), "FrequentlyUsed"), 
            DisplayName(typeof(Resources), "StartX"), 
            Editable(EditOptions.Configuration)
        ]
        public double StartX
        {
            get
            {
                return this.m_startX;
            }
            set
            {
                // The same order as the end-point setters: modification check, then field update,
                // then visual update, then bounds.
                if (this.IsModificationAllowed() && base.SetBackingField<double>(ref this.m_startX, value, null))
                {
                    base.Dispatcher.Invoke(() => this.m_line2.X1 = value);
                    this.UpdateBounds();
                }
            }
        }

        [
            Category(typeof(Resources), "FrequentlyUsed"), 
            DisplayName(typeof(Resources), "StartY"), 
            Editable(EditOptions.Configuration), 
            Bindable
        ]
        public double StartY
        {
            get
            {
                return this.m_startY;
            }
            set
            {
                if (this.IsModificationAllowed() && base.SetBackingField<double>(ref this.m_startY, value, null))
                {
                    base.Dispatcher.Invoke(() => this.m_line2.Y1 = value);
                    this.UpdateBounds();
                }
            }
        }

        /// <summary>
        /// Returns the same inner line instance on every call, so all setter updates land on the
        /// element the base class displays.
        /// </summary>
        protected override FrameworkElement GetContent()
        {
            return this.m_line2;
        }

        /// <summary>
        /// Each assignment goes through a setter, so every coordinate is checked separately and the
        /// bounds are recomputed four times; for example, start (10,20), end (30,5) and offset
        /// (5,5) give start (15,25) and end (35,10).
        /// </summary>
        protected override void InternalMove(double xOffset, double yOffset)
        {
            this.StartX += xOffset;
            this.StartY += yOffset;
            this.EndX += xOffset;
            this.EndY += yOffset;
        }

        /// <summary>
        /// The box spans the two endpoints whichever way the line points. For example, start
        /// (30,40) and end (10,50) give X 10, Y 40, Width 20 and Height 10. Width and Height are
        /// never negative, and a horizontal line gets a Height of 0.
        /// </summary>
        private void UpdateBounds()
        {
            base.X = System.Math.Min(this.StartX, this.EndX);
            base.Y = System.Math.Min(this.StartY, this.EndY);
            // Y is assigned first so this subtraction uses the new top edge.
            base.Height = System.Math.Max(this.StartY, this.EndY) - base.Y;
            base.Width = System.Math.Max(this.StartX, this.EndX) - base.X;
        }
    }
}
