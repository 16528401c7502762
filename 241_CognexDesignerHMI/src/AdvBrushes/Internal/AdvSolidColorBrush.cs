/*
 * Wraps a WPF SolidColorBrush as a serializable, editable BrushBase with one Color property,
 * working on its own clone of the given brush. The setter stores the color in m_color and, when
 * SetBackingField returns true, queues the brush update through the brush's Dispatcher.
 */
using System;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Properties;

namespace Cognex.Designer.HMI.AdvBrushes.Internal
{
    using Resources = Cognex.Designer.HMI.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [DataContract(Name = "AdvSolidColorBrush")]
    public class AdvSolidColorBrush : BrushBase
    {
        private readonly SolidColorBrush m_brush;

        private Color m_color;

        public AdvSolidColorBrush(SolidColorBrush brush)
        {
            m_brush = brush.Clone();
            m_color = m_brush.Color;
        }

        [DisplayName(typeof(Resources), "Color")]
        [Category(typeof(Resources), "Appearance")]
        [DataMember]
        [Editable]
        [Bindable]
        public Color Color
        {
            get { return m_color; }
            set
            {
                if (SetBackingField(ref m_color, value))
                    m_brush.Dispatcher.BeginInvoke((Action) (() => m_brush.Color = m_color));
            }
        }

        protected override BrushBase CreateClone()
        {
            // The copy starts from the brush's current color and then takes m_color, which may be
            // newer if an update is still queued.
            return new AdvSolidColorBrush(m_brush) { Color = m_color };
        }

        protected override Brush GetInternalBrush()
        {
            return m_brush;
        }

        protected override string GetName()
        {
            return Resources.SolidColorBrush;
        }
    }
}
