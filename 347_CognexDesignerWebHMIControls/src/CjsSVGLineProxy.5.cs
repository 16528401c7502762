/*
 * Holds a line segment's appearance (opacity, visibility, width, color) and its two endpoints (X1,
 * Y1) and (X2, Y2). Every setter ignores a value equal to the current one and otherwise calls
 * NotifyChange with the property's name. The endpoint setters also ignore writes while IsLocked is
 * true. Move, X, Y, Width and Height derive bounding-box values from the endpoints and write back
 * only through the endpoint setters, so the lock and the change notifications apply to them as
 * well.
 */
using Cognex.Designer.Core;
using System;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// The Line element to be displayed on a WebHMI page.
    /// </summary>
    [TypeName("CjsSVGLine")]
    [DefaultComponentName("Line")]
    [Description(typeof(ControlResources), "CjsSVGLineProxy_Description")]
    [DisplayName("Line")]
    [Category("Graphics")]
    public class CjsSVGLineProxy : WebElement
    {
        /// <summary>
        /// Backing fields; each is written only by its property setter.
        /// </summary>
        private double _opacity;
        private bool _visible;
        private int _lineWidth;
        private CjsColor _lineColor;
        private double _x1;
        private double _y1;
        private double _x2;
        private double _y2;

        [Editable(false)]
        [Category("Appearance")]
        [DisplayName("Opacity")]
        [Bindable]
        [Saved]
        [TypeEditor("double", 0, 1, 0.05)] 
        public double Opacity
        {
            get => _opacity;
            // The object.Equals guard means that assigning the current value again skips
            // NotifyChange.
            set
            {
				// COGNEX_SUPPRESS IfStmtsShouldBraceStmt
                if (object.Equals(value, _opacity)) return;

                _opacity = value;

                NotifyChange("Opacity");
            }
        }

        [Editable(false)]
        [Category("Common")]
        [DisplayName("Visible")]
        [Bindable]
        [Saved]
        public bool Visible
        {
            get => _visible;
            set
            {
				// COGNEX_SUPPRESS IfStmtsShouldBraceStmt
                if (object.Equals(value, _visible)) return;

                _visible = value;

                NotifyChange("Visible");
            }
        }

        [Editable(false)]
        [Category("Appearance")]
        [DisplayName("Line Width")]
        [Bindable]
        [Saved]
        public int LineWidth
        {
            get => _lineWidth;
            set
            {
				// COGNEX_SUPPRESS IfStmtsShouldBraceStmt
                if (object.Equals(value, _lineWidth)) return;

                _lineWidth = value;

                NotifyChange("LineWidth");
            }
        }

        [Editable(false)]
        [Category("Appearance")]
        [DisplayName("Line Color")]
        [Bindable]
        [Saved]
        public CjsColor LineColor
        {
            get => _lineColor;
            set
            {
				// COGNEX_SUPPRESS IfStmtsShouldBraceStmt
                if (object.Equals(value, _lineColor)) return;

                _lineColor = value;

                NotifyChange("LineColor");
            }
        }

        /// <summary>
        /// Only forwards to base.Enabled; declared here with [Saved].
        /// </summary>
        [Saved]
        public new bool Enabled
        {
            get => base.Enabled;
            set => base.Enabled = value;
        }

        [Editable(false)]
        [Category("Common")]
        [DisplayName("X1")]
        [Bindable]
        [Saved]
        public double X1
        {
            get => _x1;
            // While IsLocked is true, the assignment is dropped silently, with no notification;
            // Y1, X2 and Y2 follow the same rule.
            set
            {
				// COGNEX_SUPPRESS IfStmtsShouldBraceStmt
                if (IsLocked || object.Equals(value, _x1)) return;

                _x1 = value;

                NotifyChange("X1");
            }
        }

        [Editable(false)]
        [Category("Common")]
        [DisplayName("Y1")]
        [Bindable]
        [Saved]
        public double Y1
        {
            get => _y1;
            set
            {
				// COGNEX_SUPPRESS IfStmtsShouldBraceStmt
                if (IsLocked || object.Equals(value, _y1)) return;

                _y1 = value;

                NotifyChange("Y1");
            }
        }

        [Editable(false)]
        [Category("Common")]
        [DisplayName("X2")]
        [Bindable]
        [Saved]
        public double X2
        {
            get => _x2;
            set
            {
				// COGNEX_SUPPRESS IfStmtsShouldBraceStmt
                if (IsLocked || object.Equals(value, _x2)) return;

                _x2 = value;

                NotifyChange("X2");
            }
        }

        [Editable(false)]
        [Category("Common")]
        [DisplayName("Y2")]
        [Bindable]
        [Saved]
        public double Y2
        {
            get => _y2;
            set
            {
				// COGNEX_SUPPRESS IfStmtsShouldBraceStmt
                if (IsLocked || object.Equals(value, _y2)) return;

                _y2 = value;

                NotifyChange("Y2");
            }
        }

        /// <summary>
        /// Shifts both endpoints through their setters, so a locked line keeps its position and
        /// each changed coordinate raises its own notification.
        /// </summary>
        public override void Move(double xOffset, double yOffset)
        {
            X1 = X1 + xOffset;
            Y1 = Y1 + yOffset;
            X2 = X2 + xOffset;
            Y2 = Y2 + yOffset;
        }

        /// <summary>
        /// Gets and sets the horizontal placement of the line.
        /// </summary>
        [Saved]
        public override double X
        {
            // Reads as the left edge of the bounding box, whichever endpoint that is.
            get => Math.Min(X1, X2);
            set
            {
                // The offset is taken once, before either endpoint changes. For example, with
                // X1=10 and X2=4, X is 4; setting X to 0 gives an offset of -4, so X1=6 and X2=0,
                // and the new minimum is 0.
                var difference = value - X;

                X1 = X1 + difference;
                X2 = X2 + difference;
            }
        }

        /// <summary>
        /// Gets and sets the vertical placement of the line.
        /// </summary>
        [Saved]
        public override double Y
        {
            // Vertical counterpart of X, using the smaller of Y1 and Y2.
            get => Math.Min(Y1, Y2);
            set
            {
               var difference = value - Y;
                
                Y1 = Y1 + difference;
                Y2 = Y2 + difference;
            }
        }

        /// <summary>
        /// Gets and sets the width of the line.
        /// </summary>
        [Saved]
        public override double Width
        {
            // Width is the horizontal extent whichever endpoint is on the left. The setter keeps
            // the smaller X fixed and moves the larger one. For example, with X1=10 and X2=4,
            // setting Width to 3 makes X1=7. A negative value moves that endpoint past the fixed
            // one, and the getter then returns the absolute distance.
            get => Math.Abs(X1 - X2);
            set
            {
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

        /// <summary>
        /// Gets and sets the height of the line.
        /// </summary>
        [Saved]
        public override double Height
        {
            // Vertical counterpart of Width: the smaller Y stays fixed and the other endpoint is
            // set to that value plus the new height.
            get => Math.Abs(Y1 - Y2);
            set
            {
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
    }
}
