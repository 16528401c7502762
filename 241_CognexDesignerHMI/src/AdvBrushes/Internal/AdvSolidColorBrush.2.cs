using System;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Properties;
using System.Runtime.Serialization;
using System.Windows.Media;

namespace Cognex.Designer.HMI.AdvBrushes.Internal
{
    using Resources = Cognex.Designer.HMI.Properties.Resources;
    /// <summary>
    /// Represents a brush defined by a single color.
    /// </summary>
    [DataContract(Name = "AdvSolidColorBrush")]
    public class AdvSolidColorBrush : BrushBase
    {
        private readonly SolidColorBrush _brush;
        private Color _color;

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        /// <returns>
        /// The color.
        /// </returns>
        [DataMember]
        [Editable(0)]
        [DisplayName(typeof(Resources), "Color")]
        [Category(typeof(Resources), "Appearance")]
        [Bindable]
        public Color Color
        {
            get => _color;
            set
            {
                if (!SetBackingField(ref _color, value)) return;
                // Unlike the radial brush setters, this reads _color when the queued action runs,
                // so several quick sets collapse to the latest color.
                _brush.Dispatcher.BeginInvoke(new Action(() => _brush.Color = _color));
            }
        }

        /// <summary>The brush library's prototype: a default solid brush.</summary>
        public AdvSolidColorBrush() : this(new SolidColorBrush())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdvSolidColorBrush"/> class.
        /// </summary>
        /// <param name="brush">The brush.</param>
        public AdvSolidColorBrush(SolidColorBrush brush)
        {
            // clone the brush
            _brush = brush.Clone();

            // initialize color
            _color = _brush.Color;
        }

        /// <summary>
        /// Creates a copy of this brush.
        /// </summary>
        /// <returns></returns>
        protected override BrushBase CreateClone() => new AdvSolidColorBrush(_brush) { Color = _color };

        /// <summary>
        /// Gets the internal brush.
        /// </summary>
        /// <returns></returns>
        protected override Brush GetInternalBrush() => _brush;

        /// <summary>
        /// Gets the name of this brush.
        /// </summary>
        /// <returns></returns>
        protected override string GetName() => Resources.SolidColorBrush;
    }
}
