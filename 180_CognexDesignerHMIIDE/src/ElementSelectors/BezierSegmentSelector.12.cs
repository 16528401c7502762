/*
 * Shows four draggable gray squares over a Bezier segment element, one on its start point and one
 * on each of its three control points, and moves whichever point is dragged. The constructor reads
 * the element from the adorned control's Tag and builds the squares into a VisualCollection, which
 * ArrangeOverride positions and the visual-child overrides expose to WPF. SelectElement and
 * ClearSelection add or remove the adorner from the element's adorner layer. A drag runs mouse
 * down, then moves, then up or leave: down records the pointer and captures it, and each move adds
 * the scaled pointer delta to the matching point.
 */
namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
    using Cognex.Designer.HMI.IDE.DocumentEditors;
    using Cognex.Designer.HMI.Internal;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using Point = System.Windows.Point;
    using Vector = System.Windows.Vector;

    public class BezierSegmentSelector : Adorner, IElementSelector
    {
        /// <summary>
        /// Handle edge length in pixels; half of it (5 by integer division) offsets each handle so
        /// it is centred on its point.
        /// </summary>
        private const int ResizerSize = 10;

        private readonly IBezierSegment elementBezierSegment;
        private readonly Rectangle p1RectSelector;
        private readonly Rectangle p2RectSelector;
        private readonly Rectangle p3RectSelector;
        private readonly Rectangle startRectSelector;
        private readonly VisualCollection resizerChildrens;
        /// <summary>
        /// Pointer position from the previous event, in Parent coordinates, so each move applies
        /// only the delta since the last event.
        /// </summary>
        private Point currentDesignSurfacePoint;
        /// <summary>
        /// Gates MouseMove so that hovering without a pressed handle changes nothing.
        /// </summary>
        private bool designerMouseCaptured;
        private readonly IElement content;

        public BezierSegmentSelector(UIElement adornedElement) : base(adornedElement)
        {
            this.content = (IElement)((FrameworkElement)adornedElement).Tag;
            this.elementBezierSegment = (IBezierSegment)this.SelectedElement;
            this.resizerChildrens = new VisualCollection(this);
            // Handles are added to the collection in this order, so the start handle is the last
            // child and is drawn above the others where they overlap.
            this.InitializeResizer(ref this.p1RectSelector, Cursors.SizeAll, ResizerSize);
            this.InitializeResizer(ref this.p2RectSelector, Cursors.SizeAll, ResizerSize);
            this.InitializeResizer(ref this.p3RectSelector, Cursors.SizeAll, ResizerSize);
            this.InitializeResizer(ref this.startRectSelector, Cursors.SizeAll, ResizerSize);
        }

        public IElement SelectedElement => this.content;

        protected override int VisualChildrenCount => this.resizerChildrens.Count;

        public void ClearSelection()
        {
            var adornerLayer = AdornerLayer.GetAdornerLayer(this.SelectedElement.Content);

            if (adornerLayer == null)
            {
                return;
            }

            adornerLayer.Remove(this);
        }

        public void SelectElement(IElement element)
        {
            var layer = AdornerLayer.GetAdornerLayer(element.Content);

            if (layer == null)
            {
                return;
            }

            layer.Add(this);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Centres each handle on its point: StartX 100 and StartY 40 give a 10 by 10 rectangle
            // at (95, 35).
            this.startRectSelector.Arrange(new Rect(this.elementBezierSegment.StartX - ResizerSize / 2, this.elementBezierSegment.StartY - ResizerSize / 2, ResizerSize, ResizerSize));
            this.p1RectSelector.Arrange(new Rect(this.elementBezierSegment.Point1X - ResizerSize / 2, this.elementBezierSegment.Point1Y - ResizerSize / 2, ResizerSize,
                ResizerSize));
            this.p2RectSelector.Arrange(new Rect(this.elementBezierSegment.Point2X - ResizerSize / 2, this.elementBezierSegment.Point2Y - ResizerSize / 2, ResizerSize, ResizerSize));
            this.p3RectSelector.Arrange(new Rect(this.elementBezierSegment.Point3X - ResizerSize / 2, this.elementBezierSegment.Point3Y - ResizerSize / 2,
                ResizerSize, ResizerSize));
            return finalSize;
        }

        protected override Visual GetVisualChild(int index) => this.resizerChildrens[index];

        private void InitializeResizer(ref Rectangle resizer, Cursor cursor, int size)
        {
            if (resizer != null)
            {
                return;
            }

            // The early return above only skips fields that are already set; in the constructor
            // every field is still null, so each call creates one handle.
            resizer = new Rectangle
            {
                Fill = new SolidColorBrush(System.Windows.Media.Colors.Gray),
                Tag = -1,
                Cursor = cursor,
                Height = ResizerSize,
                Width = ResizerSize,
                Opacity = 0.4
            };

            resizer.Cursor = cursor;
            resizer.MouseDown += this.BezierSelector_MouseDown;
            resizer.MouseMove += this.BezierSelector_MouseMove;
            resizer.MouseUp += this.BezierSelector_MouseUp;
            resizer.MouseLeave += this.BezierSelector_MouseLeave;
            // Without this the handle is not counted by VisualChildrenCount, so it would neither
            // render nor receive mouse events.
            this.resizerChildrens.Add(resizer);
        }

        /// <summary>
        /// Fills only an unset (NaN) Width or Height from the adorned element's desired size and
        /// keeps any explicit value.
        /// </summary>
        private void SetDefaultSize(FrameworkElement element)
        {
            if (double.IsNaN(this.Width))
            {
                this.Width = this.AdornedElement.DesiredSize.Width;
            }

            if (double.IsNaN(this.Height))
            {
                this.Height = this.AdornedElement.DesiredSize.Height;
            }
        }

        private void BezierSelector_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.currentDesignSurfacePoint = e.GetPosition((IInputElement)this.Parent);
            // Capture keeps mouse events going to the pressed handle while the pointer moves.
            e.MouseDevice.Capture((IInputElement)sender);
            this.designerMouseCaptured = true;
        }

        private void BezierSelector_MouseLeave(object sender, MouseEventArgs e)
        {
            e.MouseDevice.Capture(null);
            this.designerMouseCaptured = false;
        }

        private void BezierSelector_MouseMove(object sender, MouseEventArgs e)
        {
            if (!this.designerMouseCaptured)
            {
                return;
            }

            var designSurfacePoint = e.GetPosition((IInputElement)this.Parent);
            // The delta is scaled by the editor's shared zoom factor: a move from (40, 20) to (43,
            // 18) at scale 2 gives a shift of (6, -4).
            var shift = Point.Subtract(designSurfacePoint, this.currentDesignSurfacePoint) * UIEditor.SharedCurrentScale;
            // Storing the new position keeps each shift incremental; without it the distance from
            // the press point would be added again on every event.
            this.currentDesignSurfacePoint = designSurfacePoint;

            if (sender == this.startRectSelector)
            {
                this.elementBezierSegment.StartX += shift.X;
                this.elementBezierSegment.StartY += shift.Y;
                return;
            }

            if (sender == this.p1RectSelector)
            {
                this.elementBezierSegment.Point1X += shift.X;
                this.elementBezierSegment.Point1Y += shift.Y;
                return;
            }

            if (sender == this.p3RectSelector)
            {
                this.elementBezierSegment.Point3X += shift.X;
                this.elementBezierSegment.Point3Y += shift.Y;
                return;
            }

            // Anything that is not one of the four handles leaves the segment unchanged.
            if (sender != this.p2RectSelector)
            {
                return;
            }

            this.elementBezierSegment.Point2X += shift.X;
            this.elementBezierSegment.Point2Y += shift.Y;
        }

        private void BezierSelector_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing capture and clearing the flag ends the drag, so later moves are ignored
            // until the next mouse down.
            e.MouseDevice.Capture(null);
            this.designerMouseCaptured = false;
        }
    }
}
