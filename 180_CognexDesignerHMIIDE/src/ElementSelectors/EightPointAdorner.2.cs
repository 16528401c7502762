/*
 * Draws eight small square handles around the adorned element and turns mouse drags on them into
 * resize commands for the current multiple selection. SelectElement and ClearSelection add this
 * adorner to, or remove it from, the adorner layer of the element's content. Pressing a handle
 * captures the mouse and sets _isResizing. Each later move takes the pointer delta since the
 * previous event and picks the per-handle method by which handle sent it, and that method calls
 * DevCommands.Resize. Releasing the button or leaving the handle ends the drag. CreateThumb builds
 * each handle once and adds it to _visuals, which backs the visual child count and lookup.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.HMI.IDE.Commands;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
    public partial class EightPointAdorner : Adorner, IElementSelector
    {
        /// <summary>
        ///     Gets element currently selected.
        /// </summary>
        public IElement SelectedElement { get; }


        /// <summary>
        ///     Clears selection.
        /// </summary>
        public void ClearSelection()
        {
            //Remove this adorner from the adorner layer of the selected element, if there is one.
            var layer = SelectedElement.Content != null ? AdornerLayer.GetAdornerLayer((UIElement) SelectedElement.Content) : null;
            // GetAdornerLayer is not called when the element has no content, and then no layer is
            // found and nothing is removed.
            if (layer != null)
                layer.Remove(this);
        }

        /// <summary>
        ///     Selects the specified element.
        /// </summary>
        /// <param name="element">The element.</param>
        public void SelectElement(IElement element)
        {
            //Get the element which must be adorned
            UIElement uiElement = (UIElement) element.Content;
            // Get the AdornerLayer object for this element
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(uiElement);
            //Add this adorner to the layer
            layer?.Add(this);
        }

        /// <summary>
        /// VisualChildrenCount and GetVisualChild both read _visuals, so each handle CreateThumb
        /// adds becomes a child, and its index is the order in which it was added.
        /// </summary>
        protected override int VisualChildrenCount => _visuals.Count;

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Handles are placed from the adorned element's desired size, not from finalSize. Each
            // one is a 10x10 square centred on a corner or edge midpoint by the -5 offset; for
            // width 100 and height 40 the top handle sits at (45,-5) and the right one at (95,15).
            var width = AdornedElement.DesiredSize.Width;
            var height = AdornedElement.DesiredSize.Height;


            _topLeft.Arrange(new Rect(-5, -5, 10, 10));
            _topRight.Arrange(new Rect(width - 5, -5, 10, 10));
            _bottomLeft.Arrange(new Rect(-5, height - 5, 10, 10));
            _bottomRight.Arrange(new Rect(width - 5, height - 5, 10, 10));
            _top.Arrange(new Rect(width / 2 - 5, -5, 10, 10));
            _right.Arrange(new Rect(width - 5, height / 2 - 5, 10, 10));
            _left.Arrange(new Rect(-5, height / 2 - 5, 10, 10));
            _bottom.Arrange(new Rect(width / 2 - 5, height - 5, 10, 10));
            return finalSize;
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
        }

        protected override Visual GetVisualChild(int index) => _visuals[index];

        private void _thumb_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The position is taken relative to Parent, so Parent must be an IInputElement or the
            // cast throws; MouseMove measures against the same element, so deltas share one frame.
            _mousePosition = e.GetPosition((IInputElement) Parent);

            // Capture sends later mouse events to the pressed handle until MouseUp or MouseLeave
            // releases it.
            e.MouseDevice.Capture(sender as IInputElement);

            _isResizing = true;
        }

        private void _thumb_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_isResizing)
                return;

            var newMousePosition = e.GetPosition((IInputElement) Parent);
            // The stored position moves on every event, so each move applies only the change since
            // the last one: pressing at (10,10) and moving to (13,8) gives (3,-2), and a further
            // move to (14,8) gives (1,0).
            var delta = newMousePosition - _mousePosition;
            _mousePosition = newMousePosition;
            // Each resize method divides by the same scale again, so with an unchanged scale of 2
            // a delta of (3,-2) becomes (6,-4) here and reaches DevCommands.Resize as (3,-2).
            delta *= UIEditor.SharedCurrentScale;


            // The sender is matched by reference against the eight handle fields; a sender that
            // matches none of them changes nothing.
            if (sender == _topLeft)
            {
                _resizeSelectionFromTopLeft(delta);
                return;
            }

            if (sender == _top)
            {
                _resizeSelectionFromTop(delta);
                return;
            }

            if (sender == _topRight)
            {
                _resizeSelectionFromTopRight(delta);
                return;
            }

            if (sender == _right)
            {
                _resizeSelectionFromRight(delta);
                return;
            }

            if (sender == _bottomRight)
            {
                _resizeSelectionFromBottomRight(delta);
                return;
            }

            if (sender == _bottom)
            {
                _resizeSelectionFromBottom(delta);
                return;
            }

            if (sender == _bottomLeft)
            {
                _resizeSelectionFromBottomLeft(delta);
                return;
            }

            if (sender == _left)
            {
                _resizeSelectionFromLeft(delta);
            }
        }

        private void _thumb_MouseUp(object sender, MouseButtonEventArgs e)
        {
            e.MouseDevice.Capture(null);
            _isResizing = false;
        }

        private void _thumb_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the handle ends the drag just as releasing the button does, so resizing
            // stops once the pointer moves off the handle.
            e.MouseDevice.Capture(null);
            _isResizing = false;
        }

        /// <summary>
        /// An already-set field makes this return at once, so calling it twice adds no duplicate
        /// handle; ref lets it assign the caller's handle field directly.
        /// </summary>
        private void CreateThumb(ref Rectangle rectangle, Cursor cursor, int position)
        {
            if (rectangle != null)
                return;

            rectangle = new Rectangle();
            rectangle.Fill = new SolidColorBrush(Colors.Gray);
            rectangle.Tag = -1;
            rectangle.Cursor = cursor;
            rectangle.Height = 10;
            rectangle.Width = 10;
            rectangle.Opacity = 0.4;

            rectangle.MouseDown += _thumb_MouseDown;
            rectangle.MouseMove += _thumb_MouseMove;
            rectangle.MouseUp += _thumb_MouseUp;
            rectangle.MouseLeave += _thumb_MouseLeave;

            _visuals.Add(rectangle);
        }

        /// <summary>
        /// Only auto (NaN) width or height is replaced with the adorned element's desired size;
        /// explicitly set sizes are left as they are.
        /// </summary>
        private void _changeCursorThicknessOnScale(FrameworkElement element)
        {
            if (double.IsNaN(element.Width))
                element.Width = AdornedElement.DesiredSize.Width;
            if (double.IsNaN(element.Height))
                element.Height = AdornedElement.DesiredSize.Height;
        }

        private void _resizeSelectionFromTopLeft(Vector delta)
        {
            var finalDelta = new Vector(delta.X / UIEditor.SharedCurrentScale, delta.Y / UIEditor.SharedCurrentScale);
            // Left and top handles pass the negated delta in the first two arguments and the raw
            // delta in the last two, while right and bottom handles pass zero first and the
            // negated delta last. In every method a drag that enlarges the box gives a negative
            // third or fourth argument; for example, dragging the left handle 4 units left gives
            // (4, 0, -4, 0).
            DevCommands.Resize(UIHelper.Selection.Multiple, -finalDelta.X, -finalDelta.Y, finalDelta.X, finalDelta.Y);
        }

        private void _resizeSelectionFromTop(Vector delta)
        {
            var finalDelta = new Vector(delta.X / UIEditor.SharedCurrentScale, delta.Y / UIEditor.SharedCurrentScale);
            DevCommands.Resize(UIHelper.Selection.Multiple, 0, -finalDelta.Y, 0, finalDelta.Y);
        }

        private void _resizeSelectionFromTopRight(Vector delta)
        {
            var finalDelta = new Vector(delta.X / UIEditor.SharedCurrentScale, delta.Y / UIEditor.SharedCurrentScale);
            // The top-right handle combines the top and right rules: the vertical delta moves the
            // second and fourth arguments as for the top handle, and the horizontal delta feeds
            // only the third, as for the right handle.
            DevCommands.Resize(UIHelper.Selection.Multiple, 0, -finalDelta.Y, -finalDelta.X, finalDelta.Y);
        }

        private void _resizeSelectionFromRight(Vector delta)
        {
            var finalDelta = new Vector(delta.X / UIEditor.SharedCurrentScale, delta.Y / UIEditor.SharedCurrentScale);
            DevCommands.Resize(UIHelper.Selection.Multiple, 0, 0, -finalDelta.X, 0);
        }

        private void _resizeSelectionFromBottomRight(Vector delta)
        {
            var finalDelta = new Vector(delta.X / UIEditor.SharedCurrentScale, delta.Y / UIEditor.SharedCurrentScale);
            DevCommands.Resize(UIHelper.Selection.Multiple, 0, 0, -finalDelta.X, -finalDelta.Y);
        }

        private void _resizeSelectionFromBottom(Vector delta)
        {
            var finalDelta = new Vector(delta.X / UIEditor.SharedCurrentScale, delta.Y / UIEditor.SharedCurrentScale);
            DevCommands.Resize(UIHelper.Selection.Multiple, 0, 0, 0, -finalDelta.Y);
        }

        private void _resizeSelectionFromBottomLeft(Vector delta)
        {
            var finalDelta = new Vector(delta.X / UIEditor.SharedCurrentScale, delta.Y / UIEditor.SharedCurrentScale);
            // The bottom-left handle mirrors top-right: the horizontal delta follows the left
            // handle's pattern in the first and third arguments, and the vertical delta goes only
            // into the fourth, negated, as for the bottom handle.
            DevCommands.Resize(UIHelper.Selection.Multiple, -finalDelta.X, 0, finalDelta.X, -finalDelta.Y);
        }

        private void _resizeSelectionFromLeft(Vector delta)
        {
            var finalDelta = new Vector(delta.X / UIEditor.SharedCurrentScale, delta.Y / UIEditor.SharedCurrentScale);
            DevCommands.Resize(UIHelper.Selection.Multiple, -finalDelta.X, 0, finalDelta.X, 0);
        }
    }
}
