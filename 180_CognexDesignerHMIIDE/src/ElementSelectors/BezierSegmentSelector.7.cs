/*
 * Draws four small gray square handles over a Bezier segment's start point and its three other
 * points, and lets the user drag them to edit the segment. SelectElement stores the element,
 * treats it as an IBezierSegment and adds this adorner to the content's adorner layer, and
 * ClearSelection removes it again. ArrangeOverride centers each handle on its point. The mouse
 * handlers share lastPosition and isDragging: a press starts a drag, each move adds the scaled
 * pointer delta to the pressed handle's point, and release or leave ends the drag.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Shapes;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.IDE.DocumentEditors;

namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
    public partial class BezierSegmentSelector : Adorner, IElementSelector, ISelector<IElement>
    {
        Rectangle point1Handle;
        Rectangle point2Handle;
        Rectangle startHandle;
        Rectangle point3Handle;

        /// <summary>
        /// Holds the handles that CreateHandle adds; VisualChildrenCount and GetVisualChild read
        /// it, so a handle missing here is neither rendered nor hit-tested.
        /// </summary>
        VisualCollection visualChildren;

        IElement selectedElement;
        IBezierSegment segment;
        Point lastPosition;
        bool isDragging;

        public IElement SelectedElement { get { return selectedElement; } }

        public void ClearSelection()
        {
            // Needs a prior SelectElement call, because selectedElement is dereferenced without a
            // check.
            UIElement content = (UIElement)selectedElement.Content;
            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(content);
            if (adornerLayer != null)
                adornerLayer.Remove(this);
        }

        public void SelectElement(IElement element)
        {
            selectedElement = element;
            // The cast throws if the element is not a Bezier segment, so this selector only serves
            // such elements.
            segment = (IBezierSegment)element;
            UIElement content = (UIElement)element.Content;
            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(content);
            // If the content has no adorner layer, nothing is added and no handles appear.
            if (adornerLayer != null)
                adornerLayer.Add(this);
        }

        protected override int VisualChildrenCount { get { return visualChildren.Count; } }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Subtracting 5 centers the 10x10 handle, so Point1 at (100, 40) gives the rect (95,
            // 35, 10, 10).
            point1Handle.Arrange(new Rect(segment.Point1X - 5, segment.Point1Y - 5, 10, 10));
            point2Handle.Arrange(new Rect(segment.Point2X - 5, segment.Point2Y - 5, 10, 10));
            point3Handle.Arrange(new Rect(segment.Point3X - 5, segment.Point3Y - 5, 10, 10));
            startHandle.Arrange(new Rect(segment.StartX - 5, segment.StartY - 5, 10, 10));
            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return visualChildren[index];
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
        }

        private void FitToAdornedElement(FrameworkElement element)
        {
            if (double.IsNaN(Width))
                Width = AdornedElement.DesiredSize.Width;
            if (double.IsNaN(Height))
                Height = AdornedElement.DesiredSize.Height;
        }

        private void Handle_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Positions are read relative to Parent so that later moves measure their delta in the
            // same space.
            lastPosition = e.GetPosition((IInputElement)Parent);
            e.MouseDevice.Capture((IInputElement)sender);
            isDragging = true;
        }

        private void Handle_MouseMove(object sender, MouseEventArgs e)
        {
            if (!isDragging)
                return;

            Point point = e.GetPosition((IInputElement)Parent);
            // The delta is scaled by the editor's shared scale, so a 4 px move at scale 2 adds 8
            // to the point; lastPosition is then updated so the next move counts only new
            // movement.
            Vector vector = (point - lastPosition) * Cognex.Designer.HMI.IDE.DocumentEditors.UIEditor.SharedCurrentScale;
            lastPosition = point;

            // Each branch returns, so only the pressed handle's point changes.
            if (sender == point1Handle)
            {
                segment.Point1X += vector.X;
                segment.Point1Y += vector.Y;
                return;
            }
            if (sender == point2Handle)
            {
                segment.Point2X += vector.X;
                segment.Point2Y += vector.Y;
                return;
            }
            if (sender == point3Handle)
            {
                segment.Point3X += vector.X;
                segment.Point3Y += vector.Y;
                return;
            }
            if (sender == startHandle)
            {
                segment.StartX += vector.X;
                segment.StartY += vector.Y;
            }
        }

        private void Handle_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing capture and clearing the flag stops later moves from editing the segment.
            e.MouseDevice.Capture(null);
            isDragging = false;
        }

        private void Handle_MouseLeave(object sender, MouseEventArgs e)
        {
            e.MouseDevice.Capture(null);
            isDragging = false;
        }

        private void CreateHandle(ref Rectangle handle, Cursor cursor, int index)
        {
            // The guard keeps a handle and its event subscriptions from being added twice.
            if (handle != null)
                return;

            handle = new Rectangle { Fill = new SolidColorBrush(Colors.Gray) };
            handle.Tag = -1;
            handle.Cursor = cursor;
            handle.Height = 10;
            handle.Width = 10;
            handle.Opacity = 0.4;
            handle.MouseDown += Handle_MouseDown;
            handle.MouseMove += Handle_MouseMove;
            handle.MouseUp += Handle_MouseUp;
            handle.MouseLeave += Handle_MouseLeave;
            visualChildren.Add(handle);
        }
    }
}
