/*
 * Draws eight small gray square handles around an adorned element and turns drags on them into
 * changes to m_element's X, Y, BlockWidth and BlockHeight. CreateHandle builds each handle once
 * and adds it to the visual-children list that VisualChildrenCount and GetVisualChild expose, and
 * ArrangeOverride places the handles on the corners and edge midpoints. Pressing a handle sets
 * m_isDown and captures the mouse. Each move then computes the step since the previous move and
 * passes it to the Resize method for the handle that sent the event. Release clears the flag,
 * raises ResizeComplete and releases capture.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.Sequences.IDE.Internal.Editors.Controls;


namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Adorners
{
    internal partial class EightPointAdorner : Adorner
    {
        /// <summary>
        /// Raised from OnHandleMouseUp on every release a handle reports, without checking whether
        /// anything was resized.
        /// </summary>
        public event EventHandler ResizeComplete;

        public void Clear()
        {
            // If no adorner layer is found above the adorned element, the adorner is left in
            // place.
            var adornerLayer = AdornerLayer.GetAdornerLayer(this.AdornedElement);
            if (adornerLayer == null)
                return;
            adornerLayer.Remove((Adorner)this);
        }

        public void SelectElement(BlockItem element)
        {
            // The layer is looked up from the passed element rather than from AdornedElement, and
            // nothing is added when no layer exists above it.
            var adornerLayer = AdornerLayer.GetAdornerLayer((Visual)element);
            if (adornerLayer == null)
                return;
            adornerLayer.Add((Adorner)this);
        }

        protected override int VisualChildrenCount
        {
            get
            {
                return this.m_visualChildernCollection.Count;
            }
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            double width = this.AdornedElement.DesiredSize.Width;
            double height = this.AdornedElement.DesiredSize.Height;
            // Each handle is 10 by 10 and shifted by -5 so its center sits on the edge. For a 100
            // by 40 element, the middle-right handle gets Rect(95, 15, 10, 10), centered on (100,
            // 20). Positions come from the adorned element's DesiredSize, not finalSize.
            this.m_topLeftRect.Arrange(new Rect(-5.0, -5.0, 10.0, 10.0));
            this.m_middleLeftRect.Arrange(new Rect(-5.0, height / 2.0 - 5.0, 10.0, 10.0));
            this.m_bottomLeftRect.Arrange(new Rect(-5.0, height - 5.0, 10.0, 10.0));
            this.m_bottomCenterRect.Arrange(new Rect(width / 2.0 - 5.0, height - 5.0, 10.0, 10.0));
            this.m_bottomRightRect.Arrange(new Rect(width - 5.0, height - 5.0, 10.0, 10.0));
            this.m_middleRightRect.Arrange(new Rect(width - 5.0, height / 2.0 - 5.0, 10.0, 10.0));
            this.m_topRightRect.Arrange(new Rect(width - 5.0, -5.0, 10.0, 10.0));
            this.m_topCenterRect.Arrange(new Rect(width / 2.0 - 5.0, -5.0, 10.0, 10.0));
            return finalSize;
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
        }

        protected override Visual GetVisualChild(int index)
        {
            // The index follows the order in which CreateHandle added the handles.
            return (Visual)this.m_visualChildernCollection[index];
        }

        private void OnHandleMouseDown(object s, MouseButtonEventArgs e)
        {
            this.m_isDown = true;
            // The point is taken relative to the adorner's parent, the same frame that
            // OnHandleMouseMove uses. Capturing the handle keeps move and up events arriving when
            // the pointer leaves the 10-pixel square.
            this.m_startPoint = e.GetPosition((IInputElement)this.Parent);
            e.MouseDevice.Capture((IInputElement)s);
        }

        private void OnHandleMouseMove(object s, MouseEventArgs e)
        {
            if (!this.m_isDown)
                return;
            Point position = e.GetPosition((IInputElement)this.Parent);
            // The vector is previous minus current, and m_startPoint is reset each time, so each
            // call applies only the latest step. Dragging right by 3 gives vector.X = -3.
            Vector vector = Point.Subtract(this.m_startPoint, position);
            this.m_startPoint = position;
            // Dispatch compares the sender by reference against each handle field.
            if (s == this.m_topCenterRect)
                this.ResizeTopCenter(vector);
            else if (s == this.m_middleRightRect)
                this.ResizeMiddleRight(vector);
            else if (s == this.m_topLeftRect)
                this.ResizeTopLeft(vector);
            else if (s == this.m_middleLeftRect)
                this.ResizeMiddleLeft(vector);
            else if (s == this.m_topRightRect)
                this.ResizeTopRight(vector);
            else if (s == this.m_bottomRightRect)
                this.ResizeBottomRight(vector);
            else if (s == this.m_bottomCenterRect)
            {
                this.ResizeBottomCenter(vector);
            }
            else
            {
                if (s != this.m_bottomLeftRect)
                    return;
                this.ResizeBottomLeft(vector);
            }
        }

        private void OnHandleMouseUp(object s, MouseButtonEventArgs e)
        {
            this.m_isDown = false;
            if (this.ResizeComplete != null)
                this.ResizeComplete((object)this, new EventArgs());
            // Capture is released only after ResizeComplete handlers have run.
            e.MouseDevice.Capture((IInputElement)null);
        }

        private void OnHandleMouseLeave(object s, MouseEventArgs e)
        {
        }

        private void CreateHandle(ref Rectangle rect, Cursor cursor, int dummy)
        {
            // Returning early when the field already holds a handle avoids adding a duplicate
            // child and duplicate handlers. The ref parameter lets the method assign the caller's
            // field.
            if (rect != null)
                return;
            rect = new Rectangle();
            rect.Width = 10.0;
            rect.Height = 10.0;
            rect.Opacity = 0.4;
            rect.Fill = (Brush)new SolidColorBrush(Colors.Gray);
            rect.Cursor = cursor;
            rect.MouseMove += new MouseEventHandler(OnHandleMouseMove);
            rect.MouseUp += new MouseButtonEventHandler(OnHandleMouseUp);
            rect.MouseDown += new MouseButtonEventHandler(OnHandleMouseDown);
            rect.MouseLeave += new MouseEventHandler(OnHandleMouseLeave);
            this.m_visualChildernCollection.Add((Visual)rect);
        }

        private void SizeToAdornedElement(FrameworkElement s)
        {
            // Only NaN (auto) sizes are replaced with the adorned element's desired size; explicit
            // sizes are kept.
            if (double.IsNaN(s.Width))
                s.Width = this.AdornedElement.DesiredSize.Width;
            if (double.IsNaN(s.Height))
                s.Height = this.AdornedElement.DesiredSize.Height;
        }

        /// <summary>
        /// The left and top edges follow the pointer while the opposite corner stays fixed. For a
        /// drag right 3 and down 2, vector is (-3, -2), so X rises by 3 and Y by 2 while BlockWidth
        /// shrinks by 3 and BlockHeight by 2.
        /// </summary>
        private void ResizeTopLeft(Vector vector)
        {
            this.m_element.X -= vector.X;
            this.m_element.Y -= vector.Y;
            this.m_element.BlockWidth = this.m_element.BlockWidth + vector.X;
            this.m_element.BlockHeight = this.m_element.BlockHeight + vector.Y;
        }

        private void ResizeTopCenter(Vector vector)
        {
            this.m_element.Y -= vector.Y;
            this.m_element.BlockHeight = this.m_element.BlockHeight + vector.Y;
        }

        /// <summary>
        /// Combines the top-edge rule for Y and height with the right-edge rule for width; X is
        /// untouched.
        /// </summary>
        private void ResizeTopRight(Vector vector)
        {
            this.m_element.Y -= vector.Y;
            this.m_element.BlockWidth = this.m_element.BlockWidth - vector.X;
            this.m_element.BlockHeight = this.m_element.BlockHeight + vector.Y;
        }

        private void ResizeMiddleRight(Vector vector)
        {
            this.m_element.BlockWidth = this.m_element.BlockWidth - vector.X;
        }

        /// <summary>
        /// Right and bottom edges change size only. A drag right 3 and down 2 gives vector (-3,
        /// -2), so BlockWidth grows by 3 and BlockHeight by 2.
        /// </summary>
        private void ResizeBottomRight(Vector vector)
        {
            this.m_element.BlockWidth = this.m_element.BlockWidth - vector.X;
            this.m_element.BlockHeight = this.m_element.BlockHeight - vector.Y;
        }

        private void ResizeBottomCenter(Vector vector)
        {
            this.m_element.BlockHeight = this.m_element.BlockHeight - vector.Y;
        }

        private void ResizeBottomLeft(Vector vector)
        {
            // Combines the left-edge rule for X and width with the bottom-edge rule for height; Y
            // is untouched because the top edge stays put.
            this.m_element.X -= vector.X;
            this.m_element.BlockWidth = this.m_element.BlockWidth + vector.X;
            this.m_element.BlockHeight = this.m_element.BlockHeight - vector.Y;
        }

        private void ResizeMiddleLeft(Vector vector)
        {
            this.m_element.X -= vector.X;
            this.m_element.BlockWidth = this.m_element.BlockWidth + vector.X;
        }
    }
}
