namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using Cognex.Designer.HMI.Internal;

    /// <summary>   The BezierSegmentSelector class is the selector for a selected bezier segment element. </summary>
    public partial class BezierSegmentSelector : Adorner, IElementSelector, ISelector<IElement>
    {
        /// <summary>
        /// Handles for the start point and the three control points, each created once and held in
        /// visualCollection.
        /// </summary>
        private Rectangle rectStartPoint;
        private Rectangle rectPath3;
        private Rectangle rectPath2;
        private Rectangle rectPath1;
        private VisualCollection visualCollection;
        private bool isMoving;
        private Point previousPosition;

        #region properties

        /// <summary>   Gets the element. </summary>
        /// <value> The element. </value>
        public IElement SelectedElement { get; }

        /// <summary>   Gets the number of visual children. </summary>
        /// <value> The number of visual children. </value>
        protected override int VisualChildrenCount
        {
            get
            {
                return this.visualCollection.Count;
            }
        }

        #endregion

        /// <summary>   Clears the selection. </summary>
        public void ClearSelection()
        {
            // The adorner layer is looked up from the element's content, so Content must be a
            // Visual or the cast throws.
            var layer = System.Windows.Documents.AdornerLayer.GetAdornerLayer((Visual)this.SelectedElement.Content);
            // No adorner layer means the overlay was never added, so there is nothing to remove.
            if (layer == null)
            {
                return;
            }

            layer.Remove(this);
        }

        /// <summary>   Selects the element. </summary>
        /// <param name="element">  The element. </param>
        public void SelectElement(IElement element)
        {
            var layer = AdornerLayer.GetAdornerLayer((Visual)element.Content);
            if (layer == null)
            {
                return;
            }

            layer.Add(this);
        }

        /// <summary>   When overridden in a derived class, positions child elements and determines a size for a
        ///             <see cref="T:System.Windows.FrameworkElement" /> derived class. </summary>
        /// <param name="finalSize">    The final area within the parent that this object should use to arrange itself
        ///                             and its children. </param>
        /// <returns>   The actual size that is used after the element is arranged in layout. </returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The selected element must implement IBezierSegment; any other element gives null and
            // the next line throws.
            IBezierSegment bs = this.SelectedElement as IBezierSegment;

            // Each handle is a 10 by 10 square centred on its point; a start point at (100, 40)
            // gives a square from (95, 35) to (105, 45).
            this.rectStartPoint.Arrange(new Rect(bs.StartX - 5, bs.StartY - 5, 10, 10));
            this.rectPath1.Arrange(new Rect(bs.Point1X - 5, bs.Point1Y - 5, 10, 10));
            this.rectPath2.Arrange(new Rect(bs.Point2X - 5, bs.Point2Y - 5, 10, 10));
            this.rectPath3.Arrange(new Rect(bs.Point3X - 5, bs.Point3Y - 5, 10, 10));

            // The full size is kept so handles placed anywhere over the adorned element stay
            // inside the overlay.
            return finalSize;
        }

        /// <summary>   When overridden in a derived class, returns a <see cref="T:System.Windows.Media.Visual" />
        ///             child at the specified index from a collection of child elements. </summary>
        /// <param name="index">    The zero-based index of the requested child element in the collection. </param>
        /// <returns>   The requested child element. This should not return null; if the provided index is out of
        ///             range, an exception is thrown. </returns>
        protected override Visual GetVisualChild(int index)
        {
            // The index order matches the order in which handles were added to visualCollection.
            return this.visualCollection[index];
        }


        /// <summary>   Creates and Returns a reactangle with the desired position and index. </summary>
        /// <param name="rectPoint">    [in,out] The pointer to the output rectangle. </param>
        /// <param name="cursor">       The cursor. </param>
        /// <param name="index">        Index of the point in the segment. </param>
        private void CreateAndAddRects(ref Rectangle rectPoint, Cursor cursor, int index)
        {
            // a primary condition is to make the layout is created only once
            // create the layout only once
            if (rectPoint == null)
            {
                // initialize with default 
                rectPoint = new Rectangle()
                {
                    Fill = new SolidColorBrush(Colors.Gray),
                    Tag = -1,
                    Cursor = cursor,
                };

                rectPoint.Height = 10;
                rectPoint.Width = 10;
                rectPoint.Opacity = 0.4;

                rectPoint.Cursor = cursor;
            }
            else
            {
                // A handle that already exists is left untouched, so its mouse handlers are never
                // attached twice.
                return;
            }

            // add the Mouse Move Occurance here
            // assign only once and from the next time it will trigger automatically.
            rectPoint.MouseMove += this.Rectangle_MouseMove;

            rectPoint.MouseDown += this.Square_MouseDown;

            // set the Mouse up event to capture ultimate changes on the squares.
            rectPoint.MouseUp += this.Square_MouseUp;
            rectPoint.MouseLeave += this.Square_MouseLeave;
            // Handles must be in visualCollection to be counted as visual children, drawn and
            // hit-tested.
            visualCollection.Add(rectPoint);
        }

        /// <summary>   Second setup. </summary>
        /// <param name="element">  The element. </param>
        private void SecondSetup(FrameworkElement element)
        {
            // If the element is empty(which should not be the case)
            // we need to keep our adorner default size i.e. double.NaN
            // when its a valid adorned element, we need to
            // assign the desired size explicitely
            if (this.Width is double.NaN)
            {
                // A NaN width means it was never set, so the adorner takes the adorned element's
                // measured size; an explicit width is kept.
                this.Width = this.AdornedElement.DesiredSize.Width;
            }

            if (double.IsNaN(this.Height))
            {
                this.Height = this.AdornedElement.DesiredSize.Height;
            }
        }

        /// <summary>   Adjust path segments. </summary>
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Mouse button event information. </param>
        private void Square_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Capturing the mouse on the pressed handle keeps its move and up events coming while
            // the pointer moves off it.
            e.MouseDevice.Capture((IInputElement)sender);
            // The press position is stored relative to the parent so later moves can be measured
            // from the same origin.
            this.previousPosition = e.GetPosition((IInputElement)this.Parent);
            // set the moving flag to permit the element movement.
            this.isMoving = true;
        }

        /// <summary>   Adjust path segments. </summary>
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Mouse button event information. </param>
        private void Square_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving a handle ends the drag and releases capture, so a drag stops as soon as the
            // pointer moves off the handle.
            e.MouseDevice.Capture(null);
            this.isMoving = false;
        }

        /// <summary>   Stop moving the bezier segment rectangles and point. </summary>
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Mouse button event information. </param>
        private void Square_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing capture on button up returns mouse input to the elements under the
            // pointer.
            e.MouseDevice.Capture(null);
            this.isMoving = false;
        }
    }
}
