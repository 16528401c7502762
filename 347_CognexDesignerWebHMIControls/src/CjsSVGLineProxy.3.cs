/*
 * Designer-side model for a web HMI line element. It keeps the two endpoints, the styling and the
 * arrow flags as saved, bindable properties, and maps the base element's box geometry onto those
 * endpoints. Each setter returns early when the value is unchanged; otherwise it stores the value
 * and calls NotifyChange with the property name. The endpoint setters also do nothing while
 * IsLocked is true. X, Y, Width and Height are computed from the endpoints, and their setters
 * write back through the endpoint setters, so the lock and the notifications apply to them as
 * well.
 */
namespace Cognex.Designer.WebHMI.Controls {
    using System;
    using System.Linq;
    using Cognex.Designer.Core;
    using Cognex.Designer.Implementation;
    using Cognex.Designer.Resources;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Overrides Move, X, Y, Width and Height from WebElement so that position and size are always
    /// derived from (X1,Y1) and (X2,Y2) instead of being stored separately.
    /// </summary>
    [Description(typeof(ControlResources), "CjsSVGLineProxy_Description")]
    [DisplayName("Line")]
    [DefaultComponentName("Line")]
    [TypeName("CjsSVGLine")]
    [Category("Graphics")]
    public class CjsSVGLineProxy : WebElement {
        
        private double _Opacity;

        private bool _Visible;

        private int _LineWidth;

        private CjsColor _LineColor;

        private bool _BeginArrow;

        private bool _EndArrow;

        /// <summary>
        /// The four endpoint coordinates are the only stored geometry; the bounding box reported to
        /// the base class is recomputed from them on every read.
        /// </summary>
        private double _X1;

        private double _Y1;

        private double _X2;

        private double _Y2;
        
        /// <summary>
        /// The 0 to 1 range with a 0.05 step is declared for the property editor only; the setter
        /// stores whatever value it is given.
        /// </summary>
        [Editable(0)]
        [Bindable]
        [Saved]
        [Category(typeof(ControlResources), "CjsSVGLineProxy_Props_Opacity_Category")]
        [TypeEditor("double", 0, 1, 0.05)]
        [DisplayName("Opacity")]
        public double Opacity {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._Opacity;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // object.Equals boxes both doubles and compares them with Double.Equals, which
                // treats NaN as equal to NaN, so assigning NaN twice raises only one notification.
                if (object.Equals(value, this._Opacity)) {
                    return;
                }
                this._Opacity = value;
                this.NotifyChange("Opacity");
            }
        }
        
        [Editable(0)]
        [Bindable]
        [Saved]
        [Category(typeof(ControlResources), "CjsSVGLineProxy_Props_Visible_Category")]
        [DisplayName("Visible")]
        public bool Visible {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._Visible;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (object.Equals(value, this._Visible)) {
                    return;
                }
                this._Visible = value;
                this.NotifyChange("Visible");
            }
        }
        
        [Editable(0)]
        [Bindable]
        [Saved]
        [Category(typeof(ControlResources), "CjsSVGLineProxy_Props_LineWidth_Category")]
        [DisplayName("Line Width")]
        public int LineWidth {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._LineWidth;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (object.Equals(value, this._LineWidth)) {
                    return;
                }
                this._LineWidth = value;
                this.NotifyChange("LineWidth");
            }
        }
        
        [Editable(0)]
        [Bindable]
        [Saved]
        [Category(typeof(ControlResources), "CjsSVGLineProxy_Props_LineColor_Category")]
        [DisplayName("Line Color")]
        public CjsColor LineColor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._LineColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (object.Equals(value, this._LineColor)) {
                    return;
                }
                this._LineColor = value;
                this.NotifyChange("LineColor");
            }
        }
        
        /// <summary>
        /// Forwards straight to the base Enabled and adds the Saved attribute; this wrapper has no
        /// equality check or NotifyChange of its own.
        /// </summary>
        [Saved]
        public bool Enabled {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return base.Enabled;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                base.Enabled = value;
            }
        }
        
        [Editable(0)]
        [Bindable]
        [Saved]
        [Category(typeof(ControlResources), "CjsSVGLineProxy_Props_BeginArrow_Category")]
        [DisplayName("Begin Arrow")]
        public bool BeginArrow {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._BeginArrow;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (object.Equals(value, this._BeginArrow)) {
                    return;
                }
                this._BeginArrow = value;
                this.NotifyChange("BeginArrow");
            }
        }
        
        [Editable(0)]
        [Bindable]
        [Saved]
        [Category(typeof(ControlResources), "CjsSVGLineProxy_Props_EndArrow_Category")]
        [DisplayName("End Arrow")]
        public bool EndArrow {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._EndArrow;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (object.Equals(value, this._EndArrow)) {
                    return;
                }
                this._EndArrow = value;
                this.NotifyChange("EndArrow");
            }
        }
        
        [Editable(0)]
        [Bindable]
        [Saved]
        [Category("Common")]
        [DisplayName("X1")]
        public double X1 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._X1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // The lock is checked before the equality test. A locked element therefore
                // silently ignores every endpoint write, including those made by Move and by the
                // X, Y, Width and Height setters.
                if (this.IsLocked) {
                    return;
                }
                if (object.Equals(value, this._X1)) {
                    return;
                }
                this._X1 = value;
                this.NotifyChange("X1");
            }
        }
        
        [Editable(0)]
        [Bindable]
        [Saved]
        [Category("Common")]
        [DisplayName("Y1")]
        public double Y1 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._Y1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (this.IsLocked) {
                    return;
                }
                if (object.Equals(value, this._Y1)) {
                    return;
                }
                this._Y1 = value;
                this.NotifyChange("Y1");
            }
        }
        
        [Editable(0)]
        [Bindable]
        [Saved]
        [Category("Common")]
        [DisplayName("X2")]
        public double X2 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._X2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (this.IsLocked) {
                    return;
                }
                if (object.Equals(value, this._X2)) {
                    return;
                }
                this._X2 = value;
                this.NotifyChange("X2");
            }
        }
        
        [Editable(0)]
        [Bindable]
        [Saved]
        [Category("Common")]
        [DisplayName("Y2")]
        public double Y2 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._Y2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (this.IsLocked) {
                    return;
                }
                if (object.Equals(value, this._Y2)) {
                    return;
                }
                this._Y2 = value;
                this.NotifyChange("Y2");
            }
        }
        
        /// <summary>
        /// Shifts both endpoints by the same offsets through the public setters, so the line keeps
        /// its length and direction. For example, X1=10, X2=30 and xOffset=5 give 15 and 35. Up to
        /// four separate change notifications can result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Move(double xOffset, double yOffset) {
            this.X1 = (this.X1 + xOffset);
            this.Y1 = (this.Y1 + yOffset);
            this.X2 = (this.X2 + xOffset);
            this.Y2 = (this.Y2 + yOffset);
        }
        
        [Saved]
        public override double X {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // The left edge is the smaller X, whichever endpoint holds it: X1=30 and X2=10
                // give X=10.
                return Math.Min(this.X1, this.X2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // The offset is taken from the current left edge before either endpoint moves. For
                // example, with X1=30 and X2=10, setting X to 25 gives an offset of 15, which
                // moves X1 to 45 and X2 to 25.
                double offset = (value - this.X);
                this.X1 = (this.X1 + offset);
                this.X2 = (this.X2 + offset);
            }
        }
        
        [Saved]
        public override double Y {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // The top edge is the smaller of the two Y coordinates, mirroring X.
                return Math.Min(this.Y1, this.Y2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // As with X, both Y endpoints shift by one offset computed before the first write,
                // so the height stays the same.
                double offset = (value - this.Y);
                this.Y1 = (this.Y1 + offset);
                this.Y2 = (this.Y2 + offset);
            }
        }
        
        [Saved]
        public override double Width {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // The width is the horizontal span regardless of which endpoint lies further left.
                return Math.Abs((this.X1 - this.X2));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // The endpoint with the smaller X stays fixed and the other is placed at that
                // fixed X plus the new width. For example, X1=30, X2=10 and value 50 set X1 to 60.
                // When X1 equals X2, X2 is the one that moves.
                if ((this.X1 > this.X2)) {
                    this.X1 = (this.X2 + value);
                }
                else {
                    this.X2 = (this.X1 + value);
                }
            }
        }
        
        [Saved]
        public override double Height {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // The height is the vertical span regardless of which endpoint lies higher.
                return Math.Abs((this.Y1 - this.Y2));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // The endpoint with the smaller Y stays fixed and the other is placed at that
                // fixed Y plus the new height. For example, Y1=5, Y2=20 and value 40 set Y2 to 45.
                if ((this.Y1 > this.Y2)) {
                    this.Y1 = (this.Y2 + value);
                }
                else {
                    this.Y2 = (this.Y1 + value);
                }
            }
        }
    }
}
