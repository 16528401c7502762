/*
 * A design-surface proxy for a line drawn between two endpoints, carrying the line's style flags
 * and colour alongside its endpoints. The style and coordinate setters ignore writes that equal
 * the stored value, and otherwise store the value and call NotifyChange with the property name.
 * The bounding-box members X, Y, Width, Height and Move hold no state of their own. They read and
 * write the four endpoints through the endpoint setters, so the lock check and change
 * notifications also apply to them.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// The attributes give the default component name, the display name, the category, the
    /// localized description key and the type name "CjsSVGLine".
    /// </summary>
    [DefaultComponentName("Line")]
    [DescriptionAttribute(typeof(ControlResources), "CjsSVGLineProxy_Description")]
    [CategoryAttribute("Graphics"), DisplayName("Line"), TypeName("CjsSVGLine")]
    public class CjsSVGLineProxy : WebElement
    {
        private double _opacity;
        private bool _visible;
        private int _lineWidth;
        private CjsColor _lineColor;
        private bool _beginArrow;
        private bool _endArrow;
        /// <summary>
        /// The two endpoints (_x1, _y1) and (_x2, _y2) are the only geometry stored; the whole
        /// bounding box is computed from them.
        /// </summary>
        private double _x1;
        private double _y1;
        private double _x2;
        private double _y2;

        #region Properties

        [CategoryAttribute(typeof(ControlResources), "CjsSVGLineProxy_Props_Visible_Category"), DisplayName("Visible"), Editable(EditableOptions.DesignTime | EditableOptions.AuthoringTime | EditableOptions.RunTime), Saved, Bindable]
        public bool Visible
        {
            get 
            {
                return _visible;
            }
            set 
            {
                // The static object.Equals compares the boxed values, so assigning the current
                // value returns early without raising a change notification.
                if (Equals(value, _visible))
                {
                    return;
                }

                _visible = value;
                NotifyChange("Visible");
            }
        }

        [CategoryAttribute(typeof(ControlResources), "CjsSVGLineProxy_Props_Opacity_Category"), DisplayName("Opacity"), Editable(EditableOptions.DesignTime | EditableOptions.AuthoringTime | EditableOptions.RunTime), Saved, Bindable, TypeEditor("double", new object[] { 0, 1, 0.05 })]
        public double Opacity
        {
            get
            {
                return _opacity;
            }
            set
            {
                // With boxed doubles, object.Equals treats NaN as equal to NaN, so assigning NaN
                // twice notifies only once.
                if (Equals(value, _opacity))
                {
                    return;
                }

                _opacity = value;
                NotifyChange("Opacity");
            }
        }

        [CategoryAttribute(typeof(ControlResources), "CjsSVGLineProxy_Props_LineWidth_Category"), DisplayName("Line Width"), Editable(EditableOptions.DesignTime | EditableOptions.AuthoringTime | EditableOptions.RunTime), Saved, Bindable]
        public int LineWidth
        {
            get
            {
                return _lineWidth;
            }
            set
            {
                if (Equals(value, _lineWidth))
                {
                    return;
                }

                _lineWidth = value;
                NotifyChange("LineWidth");
            }
        }

        [CategoryAttribute(typeof(ControlResources), "CjsSVGLineProxy_Props_LineColor_Category"), DisplayName("Line Color"), Editable(EditableOptions.DesignTime | EditableOptions.AuthoringTime | EditableOptions.RunTime), Saved, Bindable]
        public CjsColor LineColor
        {
            get
            {
                return _lineColor;
            }
            set
            {
                // Same unchanged-value check as the other setters, with the condition inverted
                // instead of an early return.
                if (!Equals(value, _lineColor))
                {
                    _lineColor = value;
                    NotifyChange("LineColor");
                }
            }
        }

        /// <summary>
        /// Redeclares the base Enabled with new so it carries the Saved attribute; both accessors
        /// pass straight through to the base property.
        /// </summary>
        [Saved]
        public new bool Enabled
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

        [CategoryAttribute(typeof(ControlResources), "CjsSVGLineProxy_Props_BeginArrow_Category"), DisplayName("Begin Arrow"), Editable(EditableOptions.DesignTime | EditableOptions.AuthoringTime | EditableOptions.RunTime), Saved, Bindable]
        public bool BeginArrow
        {
            get
            {
                return _beginArrow;
            }
            set
            {
                if (Equals(value, _beginArrow))
                {
                    return;
                }

                _beginArrow = value;
                NotifyChange("BeginArrow");
            }
        }

        [CategoryAttribute(typeof(ControlResources), "CjsSVGLineProxy_Props_EndArrow_Category"), DisplayName("End Arrow"), Editable(EditableOptions.DesignTime | EditableOptions.AuthoringTime | EditableOptions.RunTime), Saved, Bindable]
        public bool EndArrow
        {
            get
            {
                return _endArrow;
            }
            set
            {
                if (Equals(value, _endArrow))
                {
                    return;
                }

                _endArrow = value;
                NotifyChange("EndArrow");
            }
        }

        #endregion

        #region Coordinates

        [Category("Common"), DisplayName("X1"), Editable(EditableOptions.DesignTime | EditableOptions.AuthoringTime | EditableOptions.RunTime), Saved, Bindable]
        public double X1
        {
            get
            {
                return _x1;
            }
            set
            {
                // While IsLocked is true the write is dropped without notification, which also
                // freezes X, Y, Width, Height and Move, since they all write through the endpoint
                // setters.
                if (IsLocked) return;
                if (Equals(value, _x1))
                    return;
                _x1 = value;
                NotifyChange("X1");
            }
        }

        [Category("Common"), DisplayName("Y1"), Editable(EditableOptions.DesignTime | EditableOptions.AuthoringTime | EditableOptions.RunTime), Saved, Bindable]
        public double Y1
        {
            get
            {
                return _y1;
            }
            set
            {
                if (IsLocked) return;
                if (Equals(value, _y1))
                    return;
                _y1 = value;
                NotifyChange("Y1");
            }
        }

        [Category("Common"), DisplayName("X2"), Editable(EditableOptions.DesignTime | EditableOptions.AuthoringTime | EditableOptions.RunTime), Saved, Bindable]
        public double X2
        {
            get
            {
                return _x2;
            }
            set
            {
                if (IsLocked) return;
                if (Equals(value, _x2))
                    return;
                _x2 = value;
                NotifyChange("X2");
            }
        }

        [Category("Common"), DisplayName("Y2"), Editable(EditableOptions.DesignTime | EditableOptions.AuthoringTime | EditableOptions.RunTime), Saved, Bindable]
        public double Y2
        {
            get
            {
                return _y2;
            }
            set
            {
                if (IsLocked) return;
                if (Equals(value, _y2))
                    return;
                _y2 = value;
                NotifyChange("Y2");
            }
        }
        #endregion

        #region IScalable implementations
        /// <summary>Gets or sets the X coordinate of the top left corner of this element, in the parent element's coordinate system.</summary>
        /// <value>The X coordinate.</value>
        [Saved]
        public override double X
        {
            get
            {
                // The left edge is whichever endpoint is further left, e.g. X1 = 30, X2 = 10 gives
                // X = 10.
                return Math.Min(X1, X2);
            }
            set
            {
                // The delta is taken before either endpoint moves, because X is recomputed from X1
                // and X2; shifting both by the same amount keeps the width. E.g. X1 = 30, X2 = 10,
                // set X = 15 gives delta 5, X1 = 35, X2 = 15.
                double delta = value - X;

                X1 += delta;
                X2 += delta;
            }
        }

        /// <summary>Gets or sets the Y coordinate of the top left corner of this element, in the parent element's coordinate system.</summary>
        /// <value>The Y coordinate.</value>
        [Saved]
        public override double Y
        {
            get
            {
                return Math.Min(Y1, Y2);
            }
            set
            {
                // Same approach as X: delta from the current top edge, then both Y endpoints shift
                // by it, keeping the height.
                double delta = value - Y;

                Y1 += delta;
                Y2 += delta;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Move(double xOffset, double yOffset)
        {
            // Each endpoint goes through its own setter, so a move can raise up to four separate
            // change notifications, one per coordinate that actually changed.
            X1 += xOffset;
            Y1 += yOffset;
            X2 += xOffset;
            Y2 += yOffset;
        }

        [Saved]
        public override double Width
        {
            get
            {
                // Width is the horizontal distance between endpoints, independent of which one is
                // on the left.
                return Math.Abs(X1 - X2);
            }
            set
            {
                // The smaller X stays fixed and the larger one is moved. E.g. X1 = 50, X2 = 20,
                // Width = 10 gives X1 = 30. When X1 equals X2 the else branch moves X2. A negative
                // value puts the moved endpoint on the other side, and Width then reads back as
                // its absolute value.
                if (X1 > X2)
                {
                    X1 = X2 + value;
                }
                else
                {
                    X2 = X1 + value;
                }
            }
        }

        [Saved]
        public override double Height
        {
            get
            {
                return Math.Abs(Y1 - Y2);
            }
            set
            {
                // Mirrors Width: the smaller Y stays fixed, the larger is set to it plus the
                // value, and Y2 moves when both are equal.
                if (Y1 > Y2)
                {
                    Y1 = Y2 + value;
                }
                else
                {
                    Y2 = Y1 + value;
                }
            }
        }
        #endregion
    }
}
