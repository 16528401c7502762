using System;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Properties;
using System.Runtime.Serialization;
using System.Windows.Media;
using AdvPoint = Cognex.Designer.HMI.Internal.AdvPoint;

namespace Cognex.Designer.HMI.AdvBrushes.Internal
{
    using Resources = Cognex.Designer.HMI.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Represents a brush that paints an area with a radial gradient.
    /// </summary>
    [DataContract(Name = "AdvRadialGradientBrush")]
    public class AdvRadialGradientBrush : BrushBase
    {
        /// <summary>
        /// The wrapped brush is a private clone taken in the constructor, so edits made here never
        /// reach the brush passed in; it is also the source copied by CreateClone.
        /// </summary>
        private readonly RadialGradientBrush _brush;
        /// <summary>
        /// These two stops are the same objects held in the cloned brush's GradientStops, so
        /// changing their Color or Offset changes the rendered gradient directly.
        /// </summary>
        private readonly GradientStop _startStop;
        private readonly GradientStop _endStop;
        private AdvPoint _center;
        private Color _endColor;
        private double _endOffset;
        private AdvPoint _origin;
        private double _radiusX;
        private double _radiusY;
        private GradientSpreadMethod _spreadMethod;
        private Color _startColor;
        private double _startOffset;

        /// <summary>
        /// Gets or sets the center point of the brush gradient ellipse.
        /// </summary>
        /// <returns>
        /// The center point of the brush gradient ellipse.
        /// </returns>
        [DataMember]
        public AdvPoint Center
        {
            get => _center;
            set
            {
                // SetBackingField returning false means the value did not change, so no dispatcher
                // work is queued for a repeated assignment.
                if (!SetBackingField(ref _center, value)) return;
                // The backing field updates at once while the WPF brush updates later on its
                // dispatcher thread, so reading Center right after setting it can run ahead of
                // what is drawn.
                _brush.Dispatcher.BeginInvoke(new Action(() => _brush.Center = value.ToPoint()));
            }
        }

        /// <summary>
        /// Gets or sets end color.
        /// </summary>
        /// <value>
        /// End color.
        /// </value>
        [DataMember]
        [Editable(0)]
        [DisplayName(typeof(Resources), "EndColor")]
        [Bindable]
        public Color EndColor
        {
            get => _endColor;
            set
            {
                if (!SetBackingField(ref _endColor, value)) return;
                // Queued on the stop's own dispatcher rather than the brush's; the stop and the
                // brush are expected to share one thread since the stop comes from the brush's
                // collection.
                _endStop.Dispatcher.BeginInvoke(new Action(() => _endStop.Color = value));
            }
        }


        /// <summary>
        /// Gets the end offset.
        /// </summary>
        /// <value>
        /// The end offset.
        /// </value>
        [DataMember]
        [Editable(0)]
        [DisplayName(typeof(Resources), "EndOffset")]
        [Bindable]
        public double EndOffset
        {
            get => _endOffset;
            set
            {
                if (!SetBackingField(ref _endOffset, value)) return;
                // The captured value is applied, not the field, so queued updates replay in
                // assignment order even if the field changes again before they run.
                _endStop.Dispatcher.BeginInvoke(new Action(() => _endStop.Offset = value));
            }
        }




        /// <summary>
        /// Gets or sets point of the gradient origin.
        /// </summary>
        /// <returns>
        /// The points of the gradient origin. The default value is (0,0).
        /// </returns>
        [DataMember]
        public AdvPoint Origin
        {
            get => _origin;
            set
            {
                if (!SetBackingField(ref _origin, value)) return;
                // Origin and Center are independent; moving Center leaves GradientOrigin where it
                // was, which shifts the focal point relative to the ellipse.
                _brush.Dispatcher.BeginInvoke(new Action(() => _brush.GradientOrigin = value.ToPoint()));
            }
        }

        /// <summary>
        /// Gets or sets horizontal X-radius.
        /// </summary>
        /// <value>
        /// The horizontal X-radius.
        /// </value>
        [DataMember]
        [Editable(0)]
        [DisplayName(typeof(Resources), "RadiusX")]
        [Bindable]
        public double RadiusX
        {
            get => _radiusX;
            set
            {
                if (!SetBackingField(ref _radiusX, value)) return;
                // No range check is made here; whatever value is given is passed through to the
                // WPF brush as is.
                _brush.Dispatcher.BeginInvoke(new Action(() => _brush.RadiusX = value));
            }
        }

        /// <summary>
        /// Gets or sets vertical Y-radius.
        /// </summary>
        /// <value>
        /// Vertical Y-radius.
        /// </value>
        [DataMember]
        [Editable(0)]
        [DisplayName(typeof(Resources), "RadiusY")]
        [Bindable]
        public double RadiusY
        {
            get => _radiusY;
            set
            {
                if (!SetBackingField(ref _radiusY, value)) return;
                _brush.Dispatcher.BeginInvoke(new Action(() => _brush.RadiusY = value));
            }
        }

        /// <summary>
        /// Gets or sets the spread method.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Windows.Media.GradientSpreadMethod" /> value that specifies how the area outside the gradient vector is painted. The default value for <see cref="P:System.Windows.Media.GradientBrush.SpreadMethod" /> is <see cref="F:System.Windows.Media.GradientSpreadMethod.Pad" />.
        /// </returns>
        [DataMember]
        [Editable(0)]
        [DisplayName(typeof(Resources), "SpreadMethod")]
        public GradientSpreadMethod SpreadMethod
        {
            get => _spreadMethod;
            set
            {
                if (!SetBackingField(ref _spreadMethod, value)) return;
                _brush.Dispatcher.BeginInvoke(new Action(() => _brush.SpreadMethod = value));
            }
        }

        /// <summary>
        /// Gets or sets start color.
        /// </summary>
        /// <value>
        /// Start color.
        /// </value>
        [DataMember]
        [Editable(0)]
        [DisplayName(typeof(Resources), "StartColor")]
        [Bindable]
        public Color StartColor
        {
            get => _startColor;
            set
            {
                if (!SetBackingField(ref _startColor, value)) return;
                _startStop.Dispatcher.BeginInvoke(new Action(() => _startStop.Color = value));
            }
        }

        /// <summary>
        /// Gets or sets the start offset.
        /// </summary>
        /// <value>
        /// The start offset.
        /// </value>
        [DataMember]
        [Editable(0)]
        [DisplayName(typeof(Resources), "StartOffset")]
        [Bindable]
        public double StartOffset
        {
            get => _startOffset;
            set
            {
                if (!SetBackingField(ref _startOffset, value)) return;
                _startStop.Dispatcher.BeginInvoke(new Action(() => _startStop.Offset = value));
            }
        }

        /// <summary>The brush library's prototype: a two-stop gradient, white in the centre to black.</summary>
        public AdvRadialGradientBrush() : this(new RadialGradientBrush(Colors.White, Colors.Black))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdvRadialGradientBrush"/> class.
        /// </summary>
        /// <param name="brush">The brush.</param>
        public AdvRadialGradientBrush(RadialGradientBrush brush)
        {
            // clone the brush
            _brush = brush.Clone();

            // initialize properties
            _spreadMethod = _brush.SpreadMethod;
            // The source brush must have at least two gradient stops; fewer throws an out-of-range
            // exception here. Any stops beyond the second stay in the brush but cannot be edited
            // through this type.
            _startStop = _brush.GradientStops[0];
            _startOffset = _startStop.Offset;
            _startColor = _startStop.Color;
            _endStop = _brush.GradientStops[1];
            _endOffset = _endStop.Offset;
            _endColor = _endStop.Color;
            // Center and Origin are wrapped in AdvPoint for serialization; ToPoint converts back
            // when the brush is updated.
            _center = new AdvPoint(_brush.Center);
            _radiusY = _brush.RadiusY;
            _radiusX = _brush.RadiusX;
            _origin = new AdvPoint(_brush.GradientOrigin);
        }

        /// <summary>
        /// Creates a copy of this brush.
        /// </summary>
        /// <returns></returns>
        protected override BrushBase CreateClone() => new AdvRadialGradientBrush(_brush)
        {
            Center = _center,
            EndColor = _endColor,
            EndOffset = _endOffset,
            Origin = _origin,
            RadiusX = _radiusX,
            RadiusY = _radiusY,
            SpreadMethod = _spreadMethod,
            StartColor = _startColor,
            StartOffset = _startOffset
        };

        /// <summary>
        /// Gets the internal brush.
        /// </summary>
        /// <returns></returns>
        protected override Brush GetInternalBrush() => _brush;

        /// <summary>
        /// Gets the name of this brush.
        /// </summary>
        /// <returns></returns>
        protected override string GetName() => Resources.RadialGradientBrush;
    }
}
