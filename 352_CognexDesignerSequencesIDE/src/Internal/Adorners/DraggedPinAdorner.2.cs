/*
 * Shows a red DraggablePinShape as the adorner's single visual child. The CenterX, CenterY and
 * LineEndX setters store their value and, if it changed beyond a small tolerance, ask the parent
 * AdornerLayer to refresh. That refresh re-runs layout, and ArrangeOverride then copies the stored
 * values onto the shape and arranges it over the whole adorner area.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using Cognex.Designer.Sequences.IDE.Internal.Shapes;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners {
    /// <summary>
    /// The adorner that draws the line of the draggable pin
    /// </summary>
    public class DraggedPinAdorner : Adorner {
        /// <summary>
        /// The shape receives the stored coordinates only during arrange, not when a property is
        /// set.
        /// </summary>
        private readonly DraggablePinShape m_draggablePin;
        private double m_CenterX;
        private double m_CenterY;
        private double m_LineEndX;

        public DraggedPinAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            m_draggablePin = new DraggablePinShape();
            m_draggablePin.Fill = Brushes.Red;
            // AddVisualChild, together with VisualChildrenCount and GetVisualChild, lets WPF
            // render and arrange the shape.
            AddVisualChild(m_draggablePin);
        }

        private void UpdateLayer()
        {
            // Before the adorner is added to a layer, the refresh is skipped, but the stored
            // values still apply at the next arrange.
            var layer = Parent as AdornerLayer;

            if (layer == null) {
                return;
            }
            
            layer.Update(AdornedElement);
        }

        public double CenterX
        {
            get { return m_CenterX; }
            set
            {
                // Changes below 0.00001 are ignored, so setting 10.000001 while 10 is stored
                // causes no refresh.
                if (Math.Abs(m_CenterX - value) < 0.00001) {
                    return;
                }
                
                m_CenterX = value;
                UpdateLayer();
            }
        }

        public double CenterY
        {
            get { return m_CenterY; }
            set
            {
                if (Math.Abs(m_CenterY - value) < 0.00001) {
                    return;
                }
                
                m_CenterY = value;
                UpdateLayer();
            }
        }

        public double LineEndX
        {
            get { return m_LineEndX; }
            set
            {
                if (Math.Abs(m_LineEndX - value) < 0.00001) {
                    return;
                }
                
                m_LineEndX = value;
                UpdateLayer();
            }
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            // Only index 0 is valid, matching the single child reported by VisualChildrenCount.
            if (index != 0) {
                throw new ArgumentOutOfRangeException(UiText.PinDragSet);
            }
            return m_draggablePin;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Copying the values here means the shape always gets the latest coordinates, however
            // many setters ran since the last layout.
            m_draggablePin.CenterX = m_CenterX;
            m_draggablePin.CenterY = m_CenterY;
            m_draggablePin.LineEndX = m_LineEndX;
            // The shape is given the adorner's full size, starting at its top-left corner.
            m_draggablePin.Arrange(new Rect(0, 0, finalSize.Width, finalSize.Height));
            return finalSize;
        }
    }
}
