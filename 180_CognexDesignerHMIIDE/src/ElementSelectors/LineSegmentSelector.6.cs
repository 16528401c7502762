/*
 * Shows drag handles over a selected line element as a WPF adorner, attaching itself to or
 * detaching itself from the element's adorner layer on selection changes. ArrangeOverride places
 * the two endpoint handles and a larger centre handle from the _lineSegment coordinates, and the
 * visual-child overrides expose the handles kept in _visuals. A mouse-down on a handle captures
 * the mouse and sets _isDragging. Each later move turns the pointer delta into a line command for
 * the current multiple selection. Mouse-up or mouse-leave releases capture and ends the drag.
 */
using Cognex.Designer.HMI.IDE.Commands.LineCommands;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Internal;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
    public partial class LineSegmentSelector : Adorner, IElementSelector, ISelector<IElement>
    {
        public IElement SelectedElement => _element;

        public void ClearSelection()
        {
            // Content is cast to UIElement because the adorner layer is looked up from the
            // element's visual; when no layer exists, the null-conditional call does nothing.
            var adornedElement = (UIElement)_element.Content;

            var adornerLayer = AdornerLayer.GetAdornerLayer(adornedElement);
            adornerLayer?.Remove(this);
        }

        public void SelectElement(IElement element)
        {
            var adornedElement = (UIElement)element.Content;

            var adornerLayer = AdornerLayer.GetAdornerLayer(adornedElement);
            adornerLayer?.Add(this);
        }

        /// <summary>
        /// Must stay consistent with GetVisualChild, since WPF walks indexes 0 to Count-1 over
        /// _visuals.
        /// </summary>
        protected override int VisualChildrenCount => _visuals.Count;

        protected override Size ArrangeOverride(Size finalSize)
        {
            // The centre handle sits at the midpoint of StartX/EndX and StartY/EndY, e.g. StartX 0
            // and EndX 100 give x 50, so its 16-wide rect spans 42 to 58.
            double x = (_lineSegment.StartX + _lineSegment.EndX) / 2;
            double y = (_lineSegment.StartY + _lineSegment.EndY) / 2;
            // The endpoint rects are offset by half their 10-unit size so each handle is centred
            // on LineStartX/Y or LineEndX/Y.
            _lineStart.Arrange(new Rect(_lineSegment.LineStartX - 5, _lineSegment.LineStartY - 5, 10, 10));
            _lineEnd.Arrange(new Rect(_lineSegment.LineEndX - 5, _lineSegment.LineEndY - 5, 10, 10));
            _centerMarker.Arrange(new Rect(x - 8, y - 8, 16, 16));
            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return _visuals[index];
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
        }

        private void HandleMarkerMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The grab point is taken in Parent coordinates, the same space HandleMouseMove
            // measures in.
            _grabPoint = e.GetPosition((IInputElement)Parent);
            e.MouseDevice.Capture((IInputElement)sender);
            _isDragging = true;
        }

        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            if (_isDragging)
            {
                Point pos = e.GetPosition((IInputElement)Parent);
                // Multiplying and then dividing by SharedCurrentScale leaves the offset equal to
                // the raw pointer delta, e.g. grab (100,50) and pos (110,50) give (10,0).
                Vector offset = Point.Subtract(pos, _grabPoint) * UIEditor.SharedCurrentScale;
                // Resetting the grab point makes each move send only the step since the previous
                // event, not the total drag distance.
                _grabPoint = pos;
                offset = new Vector(offset.X / UIEditor.SharedCurrentScale, offset.Y / UIEditor.SharedCurrentScale);
                // The sender chooses the edit: the start handle moves the first endpoint pair, the
                // end handle the second, and the centre handle the whole line.
                if (sender == _lineStart)
                {
                    DevLineCommands.MoveEndPoints(UIHelper.Selection.Multiple, offset.X, offset.Y, 0, 0);
                }
                else if (sender == _lineEnd)
                {
                    DevLineCommands.MoveEndPoints(UIHelper.Selection.Multiple, 0, 0, offset.X, offset.Y);
                }
                else if (sender == _centerMarker)
                {
                    DevLineCommands.MoveLine(UIHelper.Selection.Multiple, offset.X, offset.Y);
                }
            }
        }

        private void HandleMarkerMouseUp(object sender, MouseButtonEventArgs e)
        {
            e.MouseDevice.Capture(null);
            _isDragging = false;
        }

        private void HandleMarkerLostMouseCapture(object sender, MouseEventArgs e)
        {
            e.MouseDevice.Capture(null);
            _isDragging = false;
        }

        private void InitMarker(ref Rectangle marker, Cursor cursor, int size)
        {
            // Returning early keeps a repeat call from adding the same handle to _visuals twice.
            if (marker != null)
            {
                return;
            }
            marker = new Rectangle();
            marker.Fill = new SolidColorBrush(Colors.Gray);
            marker.Tag = -1;
            marker.Cursor = cursor;
            marker.Height = 10;
            marker.Width = 10;
            marker.Opacity = 0.4D;
            marker.Cursor = cursor;
            marker.MouseDown += HandleMarkerMouseDown;
            marker.MouseMove += HandleMouseMove;
            marker.MouseUp += HandleMarkerMouseUp;
            marker.MouseLeave += HandleMarkerLostMouseCapture;
            // Order of addition sets the child index, and later handles draw above earlier ones.
            _visuals.Add(marker);
        }

        private void InitMarker(ref Thumb marker, Cursor cursor, int size)
        {
            if (marker != null)
            {
                return;
            }
            marker = new Thumb();
            marker.Tag = -1;
            marker.Cursor = cursor;
            marker.Height = size;
            marker.Width = size;
            marker.Opacity = 0.4D;
            marker.Background = (Brush)new SolidColorBrush(Colors.Gray);
            marker.Cursor = cursor;
            _visuals.Add(marker);
        }
    }
}
