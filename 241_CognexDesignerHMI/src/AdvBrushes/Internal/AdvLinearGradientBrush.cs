/*
 * Wraps a WPF LinearGradientBrush in a serializable, editable brush model. Each setting lives in a
 * plain backing field that the getter returns. When SetBackingField reports a change, the setter
 * queues a matching update onto the Dispatcher of the WPF brush or of one of its two gradient
 * stops. Readers therefore see a new value at once, while the rendered brush catches up only when
 * the dispatcher runs the queued action. The base class reaches the WPF brush through
 * GetInternalBrush, copies it through CreateClone and gets a display name from GetName.
 */
namespace Cognex.Designer.HMI.AdvBrushes.Internal
{
    using System;
    using System.Windows.Media;

    using Cognex.Designer.Core;
    using Cognex.Designer.HMI.Internal;
    using Cognex.Designer.HMI.Properties;
    using System.Runtime.Serialization;

    [DataContract(Name = "AdvLinearGradientBrush")]
    public partial class AdvLinearGradientBrush : BrushBase
    {
        #region Variables

        /// <summary>
        /// These are the WPF objects that render; the two stops carry the Color and Offset that the
        /// Start and End properties drive, and this code changes them only through their
        /// Dispatcher.
        /// </summary>
        private readonly LinearGradientBrush _linearGradient;
        private readonly GradientStop _startGradientStop;
        private readonly GradientStop _endGradientStop;
        /// <summary>
        /// The model values change synchronously in the setters, before the WPF objects do, so a
        /// getter can be ahead of what is drawn.
        /// </summary>
        private System.Windows.Media.Color _endColor;
        private double _endOffset;
        private AdvPoint _endPoint;
        private double _opacity;
        private GradientSpreadMethod _spreadMethod;
        private System.Windows.Media.Color _startColor;
        private double _startOffset;
        private AdvPoint _startPoint;

        #endregion Variables


        #region Properties

        [Bindable]
        [Editable]
        [DisplayName(typeof(Resources), "EndColor")]
        [DataMember]
        public System.Windows.Media.Color EndColor
        {
            get
            {
                return _endColor;
            }

            set
            {
                if (this.SetBackingField(ref _endColor, value))
                {
                    // The lambda captures value, so the queued action applies this call's value
                    // even if another set comes before it runs.
                    _endGradientStop.Dispatcher.BeginInvoke(new Action(() => _endGradientStop.Color = value));
                }
            }
        }

        [Bindable]
        [Editable]
        [DisplayName(typeof(Resources), "EndOffset")]
        [DataMember]
        public double EndOffset
        {
            get
            {
                return _endOffset;
            }

            set
            {
                if (this.SetBackingField(ref _endOffset, value))
                {
                    // No range check is done here; the number goes to the stop as given, e.g. 0.5
                    // places the end colour halfway along the gradient line.
                    _endGradientStop.Dispatcher.BeginInvoke(new Action(() => _endGradientStop.Offset = value));
                }
            }
        }

        [DataMember]
        public AdvPoint EndPoint
        {
            get
            {
                return _endPoint;
            }

            set
            {
                if (this.SetBackingField(ref _endPoint, value))
                {
                    // UpdateEndPoint reads _endPoint when it runs instead of capturing value, so
                    // two quick sets both apply the later point.
                    _linearGradient.Dispatcher.BeginInvoke(new Action(UpdateEndPoint));
                }
            }
        }

        [Bindable]
        [Editable]
        [DisplayName(typeof(Resources), "Opacity")]
        [DataMember]
        public double Opacity
        {
            get
            {
                return _opacity;
            }

            set
            {
                if (this.SetBackingField(ref _opacity, value))
                {
                    // Opacity is applied to the whole brush, not to either stop.
                    _linearGradient.Dispatcher.BeginInvoke(new Action(() => _linearGradient.Opacity = value));
                }
            }
        }

        [Editable]
        [DisplayName(typeof(Resources), "SpreadMethod")]
        [DataMember]
        public GradientSpreadMethod SpreadMethod
        {
            get
            {
                return _spreadMethod;
            }

            set
            {
                if (this.SetBackingField(ref _spreadMethod, value))
                {
                    _linearGradient.Dispatcher.BeginInvoke(new Action(() => _linearGradient.SpreadMethod = value));
                }
            }
        }

        [Bindable]
        [Editable]
        [DisplayName(typeof(Resources), "StartColor")]
        [DataMember]
        public System.Windows.Media.Color StartColor
        {
            get
            {
                return _startColor;
            }

            set
            {
                if (this.SetBackingField(ref _startColor, value))
                {
                    _startGradientStop.Dispatcher.BeginInvoke(new Action(() => _startGradientStop.Color = value));
                }
            }
        }

        [Bindable]
        [Editable]
        [DisplayName(typeof(Resources), "StartOffset")]
        [DataMember]
        public double StartOffset
        {
            get
            {
                return _startOffset;
            }

            set
            {
                if (this.SetBackingField(ref _startOffset, value))
                {
                    _startGradientStop.Dispatcher.BeginInvoke(new Action(() => _startGradientStop.Offset = value));
                }
            }
        }

        [DataMember]
        public AdvPoint StartPoint
        {
            get
            {
                return _startPoint;
            }

            set
            {
                if (this.SetBackingField(ref _startPoint, value))
                {
                    // This is queued on the brush's dispatcher like EndPoint and reads the field
                    // when it runs.
                    _linearGradient.Dispatcher.BeginInvoke(new Action(UpdateStartPoint));
                }
            }
        }

        #endregion Properties

        #region Protected methods

        protected override BrushBase CreateClone()
        {
            // The current WPF brush is passed to the constructor, then every setting is assigned
            // through the property setters. On the clone, each value the setter reports as changed
            // queues its own dispatcher update.
            return new AdvLinearGradientBrush(_linearGradient)
            {
                EndColor = _endColor,
                EndOffset = _endOffset,
                EndPoint = _endPoint,
                Opacity = _opacity,
                SpreadMethod = _spreadMethod,
                StartColor = _startColor,
                StartOffset = _startOffset,
                StartPoint = _startPoint
            };
        }

        protected override System.Windows.Media.Brush GetInternalBrush()
        {
            // Returns the same instance each time, so updates queued by the setters reach whatever
            // already uses it.
            return _linearGradient;
        }

        protected override string GetName()
        {
            return Resources.LinearGradientBrush;
        }

        #endregion Protected methods

        #region Private methods

        /// <summary>
        /// Runs on the brush's dispatcher and converts the AdvPoint with ToPoint at that moment.
        /// </summary>
        private void UpdateEndPoint()
        {
            _linearGradient.EndPoint = _endPoint.ToPoint();
        }

        private void UpdateStartPoint()
        {
            // Same pattern as UpdateEndPoint, for the start of the gradient line.
            _linearGradient.StartPoint = _startPoint.ToPoint();
        }

        #endregion Private methods
    }
}
