/*
 * Wraps a WPF radial gradient brush as a serializable, editable BrushBase whose nine properties
 * mirror a private copy of that brush. The constructor clones the given brush, keeps references to
 * its first two gradient stops and copies every value into backing fields. Each setter updates its
 * field at once. When SetBackingField returns true, it also queues the matching change onto the
 * brush or stop through that object's Dispatcher, so the WPF object catches up asynchronously. The
 * BrushBase overrides at the end make copies and expose the live brush.
 */
using System;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Properties;

namespace Cognex.Designer.HMI.AdvBrushes.Internal
{
    using Resources = Cognex.Designer.HMI.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [DataContract(Name = "AdvRadialGradientBrush")]
    public class AdvRadialGradientBrush : BrushBase
    {
        /// <summary>
        /// Private clone owned by this wrapper; the setters change only this copy, never the brush
        /// passed to the constructor.
        /// </summary>
        private readonly RadialGradientBrush m_radialGradientBrush;
        /// <summary>
        /// Reference the first and second stops inside the clone, so assigning to them alters the
        /// cloned brush itself; any further stops stay in the brush but get no property here.
        /// </summary>
        private readonly GradientStop m_startStop;
        private readonly GradientStop m_endStop;
        /// <summary>
        /// Backing fields are what getters and serialization see; they can run ahead of the WPF
        /// brush until the queued dispatcher actions have run.
        /// </summary>
        private AdvPoint m_center;
        private Color m_endColor;
        private double m_endOffset;
        private AdvPoint m_origin;
        private double m_radiusX;
        private double m_radiusY;
        private GradientSpreadMethod m_spreadMethod;
        private Color m_startColor;
        private double m_startOffset;

        public AdvRadialGradientBrush(RadialGradientBrush brush)
        {
            // The brush must carry at least two gradient stops; with fewer, indexing GradientStops
            // throws and no wrapper is made.
            m_radialGradientBrush = (RadialGradientBrush)brush.Clone();
            m_startStop = m_radialGradientBrush.GradientStops[0];
            m_endStop = m_radialGradientBrush.GradientStops[1];

            // Copying from the clone makes every field agree with the brush when construction
            // ends.
            m_spreadMethod = m_radialGradientBrush.SpreadMethod;
            m_origin = new AdvPoint(m_radialGradientBrush.GradientOrigin);
            m_center = new AdvPoint(m_radialGradientBrush.Center);
            m_radiusX = m_radialGradientBrush.RadiusX;
            m_radiusY = m_radialGradientBrush.RadiusY;
            m_startColor = m_startStop.Color;
            m_startOffset = m_startStop.Offset;
            m_endColor = m_endStop.Color;
            m_endOffset = m_endStop.Offset;
        }

        [DataMember]
        public AdvPoint Center
        {
            get { return m_center; }
            set
            {
                // The lambda captures value rather than the field, so each queued action applies
                // the value it was set with; setting Center twice queues two updates that run in
                // order.
                if (SetBackingField(ref m_center, value))
                    m_radialGradientBrush.Dispatcher.BeginInvoke((Action)(() => m_radialGradientBrush.Center = value.ToPoint()));
            }
        }

        [DisplayName(typeof(Resources), "EndColor")]
        [DataMember]
        [Editable]
        [Bindable]
        public Color EndColor
        {
            get { return m_endColor; }
            set
            {
                if (SetBackingField(ref m_endColor, value))
                    m_endStop.Dispatcher.BeginInvoke((Action)(() => m_endStop.Color = value));
            }
        }

        [DisplayName(typeof(Resources), "EndOffset")]
        [DataMember]
        [Editable]
        [Bindable]
        public double EndOffset
        {
            get { return m_endOffset; }
            set
            {
                if (SetBackingField(ref m_endOffset, value))
                    m_endStop.Dispatcher.BeginInvoke((Action)(() => m_endStop.Offset = value));
            }
        }

        [DataMember]
        public AdvPoint Origin
        {
            get { return m_origin; }
            set
            {
                if (SetBackingField(ref m_origin, value))
                    m_radialGradientBrush.Dispatcher.BeginInvoke((Action)(() => m_radialGradientBrush.GradientOrigin = value.ToPoint()));
            }
        }

        [DisplayName(typeof(Resources), "RadiusX")]
        [DataMember]
        [Editable]
        [Bindable]
        public double RadiusX
        {
            get { return m_radiusX; }
            set
            {
                if (SetBackingField(ref m_radiusX, value))
                    m_radialGradientBrush.Dispatcher.BeginInvoke((Action)(() => m_radialGradientBrush.RadiusX = value));
            }
        }

        [DisplayName(typeof(Resources), "RadiusY")]
        [DataMember]
        [Editable]
        [Bindable]
        public double RadiusY
        {
            get { return m_radiusY; }
            set
            {
                if (SetBackingField(ref m_radiusY, value))
                    m_radialGradientBrush.Dispatcher.BeginInvoke((Action)(() => m_radialGradientBrush.RadiusY = value));
            }
        }

        [DisplayName(typeof(Resources), "SpreadMethod")]
        [DataMember]
        [Editable]
        public GradientSpreadMethod SpreadMethod
        {
            get { return m_spreadMethod; }
            set
            {
                if (SetBackingField(ref m_spreadMethod, value))
                    m_radialGradientBrush.Dispatcher.BeginInvoke((Action)(() => m_radialGradientBrush.SpreadMethod = value));
            }
        }

        [DisplayName(typeof(Resources), "StartColor")]
        [DataMember]
        [Editable]
        [Bindable]
        public Color StartColor
        {
            get { return m_startColor; }
            set
            {
                if (SetBackingField(ref m_startColor, value))
                    m_startStop.Dispatcher.BeginInvoke((Action)(() => m_startStop.Color = value));
            }
        }

        [DisplayName(typeof(Resources), "StartOffset")]
        [DataMember]
        [Editable]
        [Bindable]
        public double StartOffset
        {
            get { return m_startOffset; }
            set
            {
                // Setting StartOffset to 0.2 makes the getter return 0.2 at once, while the stop's
                // Offset becomes 0.2 only after the dispatcher runs the queued action.
                if (SetBackingField(ref m_startOffset, value))
                    m_startStop.Dispatcher.BeginInvoke((Action)(() => m_startStop.Offset = value));
            }
        }

        /// <summary>
        /// The copy is built from the brush and then given the fields, so changes still queued on
        /// the dispatcher are kept in it.
        /// </summary>
        protected override BrushBase CreateClone()
        {
            // Each initializer assignment goes through its setter, so a field that differs from
            // the brush snapshot also queues that change onto the new copy's own brush.
            return new AdvRadialGradientBrush(m_radialGradientBrush)
            {
                Center = m_center,
                EndColor = m_endColor,
                EndOffset = m_endOffset,
                Origin = m_origin,
                RadiusX = m_radiusX,
                RadiusY = m_radiusY,
                SpreadMethod = m_spreadMethod,
                StartColor = m_startColor,
                StartOffset = m_startOffset
            };
        }

        /// <summary>
        /// Returns the live clone, not a copy, so callers see queued changes once the dispatcher
        /// has applied them.
        /// </summary>
        protected override Brush GetInternalBrush()
        {
            return m_radialGradientBrush;
        }

        protected override string GetName()
        {
            // The display name comes from the resource table rather than the type name.
            return Resources.RadialGradientBrush;
        }
    }
}
