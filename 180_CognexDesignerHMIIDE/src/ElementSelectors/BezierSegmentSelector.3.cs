/*
 * Draws four grey 10-by-10 square handles over a Bezier segment in the WPF adorner layer and lets
 * the user drag them to move the segment's points. Selecting adds this adorner to the adorner
 * layer of the element's content, and clearing removes it. Pressing the mouse on a handle captures
 * the mouse; each move while captured shifts the matching point pair of the segment by the scaled
 * mouse movement. Releasing the button or leaving the handle ends the drag. Handles live in the
 * visual list that the adorner exposes as its visual children.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
    public partial class BezierSegmentSelector : Adorner, IElementSelector
    {
        public IElement SelectedElement => selectedElement;

        public void ClearSelection()
        {
            // The layer is looked up from the selected element's content; if that content has no
            // adorner layer, nothing is removed.
            var control = (UIElement)SelectedElement.Content;
            var adornerLayer = AdornerLayer.GetAdornerLayer(control);
            if (adornerLayer != null) adornerLayer.Remove(this);
        }

        public void SelectElement(IElement element)
        {
            var control = (UIElement)element.Content;
            var adornerLayer = AdornerLayer.GetAdornerLayer(control);
            if (adornerLayer != null) adornerLayer.Add(this);
        }

        protected override int VisualChildrenCount => visuals.Count;

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Each handle is centred on its point by starting 5 units left of and above it, so
            // Point2 at (100,40) gives the rectangle (95,35,10,10). The fourth handle sits on
            // Start, not on Point1.
            arrow.Arrange(new Rect(segment.Point2X - 5.0, segment.Point2Y - 5.0, 10.0, 10.0));
            startPoint.Arrange(new Rect(segment.Point1X - 5.0, segment.Point1Y - 5.0, 10.0, 10.0));
            midPoint.Arrange(new Rect(segment.Point3X - 5.0, segment.Point3Y - 5.0, 10.0, 10.0));
            startPointLine.Arrange(new Rect(segment.StartX - 5.0, segment.StartY - 5.0, 10.0, 10.0));

            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return visuals[index];
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
        }

        private void UpdateSize(FrameworkElement element)
        {
            // Only a dimension left unset (NaN) is filled in, from the adorned element's desired
            // size.
            if (double.IsNaN(this.Width))
            {
                Width = ((UIElement)AdornedElement).DesiredSize.Width;
            }

            if (double.IsNaN(this.Height))
            {
                Height = ((UIElement)AdornedElement).DesiredSize.Height;
            }
        }

        private void AddAnchor(ref Rectangle anchor, Cursor cursor, int horOffset)
        {
            // The guard creates each handle once, and adding it to visuals is what lets
            // GetVisualChild and VisualChildrenCount reach it.
            if (anchor != null)
                return;
            anchor = new Rectangle();
            this.visuals.Add(anchor);
            anchor.Width = 10.0;
            anchor.Height = 10.0;
            anchor.Tag = -1;
            anchor.Cursor = cursor;
            anchor.Fill = new SolidColorBrush(Colors.Gray);
            anchor.Opacity = 0.4;
            anchor.MouseDown += OnMouseDown;
            anchor.MouseMove += OnMouseMove;
            anchor.MouseUp += OnMouseUp;
            anchor.MouseLeave += OnMouseLeave;
        }

        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            this.capturePos = e.GetPosition((IInputElement)this.Parent);
            e.MouseDevice.Capture((IInputElement)sender);
            this.captured = true;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!this.captured)
                return;
            var mousePos = e.GetPosition((IInputElement) this.Parent);
            // The offset is measured from the previous mouse position and scaled, so a 4-unit move
            // right at scale 2 adds 8 to X. Storing mousePos makes each later move incremental.
            var offset = Point.Subtract(mousePos, this.capturePos) * UIEditor.SharedCurrentScale;
            this.capturePos = mousePos;
            // The sending handle picks the pair: startPoint moves Point1, arrow moves Point2,
            // midPoint moves Point3 and startPointLine moves Start.
            if (sender == this.startPoint)
            {
                this.segment.Point1X += offset.X;
                this.segment.Point1Y += offset.Y;
            }
            else if (sender == this.arrow)
            {
                this.segment.Point2X += offset.X;
                this.segment.Point2Y += offset.Y;
            }
            else if (sender == this.midPoint)
            {
                this.segment.Point3X += offset.X;
                this.segment.Point3Y += offset.Y;
            }
            else if (sender == this.startPointLine)
            {
                this.segment.StartX += offset.X;
                this.segment.StartY += offset.Y;
            }
        }

        private void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            e.MouseDevice.Capture(null);
            this.captured = false;
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the handle ends the drag just as releasing the button does.
            e.MouseDevice.Capture(null);
            this.captured = false;
        }
    }
}
