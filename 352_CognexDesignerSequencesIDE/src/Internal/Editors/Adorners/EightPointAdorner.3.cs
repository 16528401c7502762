/*
 * Draws eight small grey square knobs on the corners and edge midpoints of an adorned element, and
 * turns mouse drags on them into position and size changes of a ControlBlockElement. Pressing a
 * knob records the pointer position in the parent's coordinates and captures the mouse. Each move
 * takes the step since the last move and passes it to a helper chosen by which knob sent the
 * event. Release ends capture and raises ResizeComplete. SelectElement and Clear add and remove
 * the adorner from an adorner layer, and the knobs live in a VisualCollection that WPF reaches
 * through VisualChildrenCount and GetVisualChild.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Adorners
{
    using Cognex.Designer.Sequences.IDE.Internal.Editors.Controls;

    internal class EightPointAdorner : System.Windows.Documents.Adorner
    {
        #region Constants
        /// <summary>
        /// Side length of each square knob; ArrangeOverride offsets each knob by half of it so the
        /// knob is centred on its anchor point.
        /// </summary>
        const double knobWidth = 10.0;
        #endregion

        #region Static Members

        static Cursor LeftTopCursor = Cursors.SizeNWSE;
        static Cursor TopRightCursor = Cursors.SizeNESW;
        static Cursor RightCursor = Cursors.SizeWE;
        static Cursor BottomCursor = Cursors.SizeNS;

        #endregion

        #region Members

        /// <summary>
        /// Block whose X, Y, BlockWidth and BlockHeight the resize helpers change on every mouse
        /// move.
        /// </summary>
        ControlBlockElement _resizingElement = null;

        // Visual children are registered here
        VisualCollection children;

        // LeftTop is the current unselected reshape knob
        Rectangle LeftTop;
        // Middle is the current unselected reshape knob
        Rectangle Middle;
        // RightTop is the current unselected reshape knob
        Rectangle RightTop;
        // Right is the current unselected reshape knob
        Rectangle Right;
        // RightBottom is the current unselected reshape knob
        Rectangle RightBottom;
        // Bottom is the current unselected reshape knob
        Rectangle Bottom;
        // LeftBottom is the current unselected reshape knob
        Rectangle LeftBottom;
        // Left is the current unselected reshape knob
        Rectangle Left;

        /// <summary>
        /// True only between a knob press and its release, so moves without a press are ignored.
        /// </summary>
        bool isResizing = false;
        /// <summary>
        /// Last pointer position in the parent's coordinates, replaced after every move so each
        /// delta is the step since the previous move.
        /// </summary>
        Point resizeStart;

        public event EventHandler ResizeComplete;
        #endregion

        #region Constructors

        public EightPointAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
        }

        #endregion

        #region Methods

        public void Clear()
        {
            // GetAdornerLayer returns null when the element has no adorner layer above it, so
            // removal is skipped in that case.
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(this.AdornedElement);
            if (layer != null)
            {
                layer.Remove(this);
            }
        }

        public void SelectElement(BlockItem element)
        {
            // The layer is looked up from the given element rather than from AdornedElement.
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(element);
            if (layer != null)
            {
                layer.Add(this);
            }
        }

        #endregion

        #region Overrides

        protected override int VisualChildrenCount
        {
            get
            {
                return children.Count;
            }
        }
        
        /// <summary>
        /// Places the knobs from the adorned element's DesiredSize, not finalSize; for a 100 by 60
        /// element the bottom-right knob gets the rect (95, 55, 10, 10), centred on the corner
        /// (100, 60), and the right knob gets (95, 25, 10, 10). Middle is the top-centre knob.
        /// </summary>
        protected override System.Windows.Size ArrangeOverride(System.Windows.Size finalSize)
        {
            // rect for each of the 8 points
            Size adornedElementSize = this.AdornedElement.DesiredSize;

            double width = adornedElementSize.Width;
            double height = adornedElementSize.Height;

            LeftTop.Arrange(new Rect(-knobWidth / 2, -knobWidth / 2, knobWidth, knobWidth));
            Middle.Arrange(new Rect(width / 2 - knobWidth / 2, -knobWidth / 2, knobWidth, knobWidth));
            RightTop.Arrange(new Rect(width - knobWidth / 2, -knobWidth / 2, knobWidth, knobWidth));
            Right.Arrange(new Rect(width - knobWidth / 2, height / 2 - knobWidth / 2, knobWidth, knobWidth));
            RightBottom.Arrange(new Rect(width - knobWidth / 2, height - knobWidth / 2, knobWidth, knobWidth));
            Bottom.Arrange(new Rect(width / 2 - knobWidth / 2, height - knobWidth / 2, knobWidth, knobWidth));
            LeftBottom.Arrange(new Rect(-knobWidth / 2, height - knobWidth / 2, knobWidth, knobWidth));
            Left.Arrange(new Rect(-knobWidth / 2, height / 2 - knobWidth / 2, knobWidth, knobWidth));

            return finalSize;
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
        }

        protected override Visual GetVisualChild(int index)
        {
            return children[index];
        }
        #endregion

        #region Eventhandlers

        void MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The parent's coordinates are used because the knob itself moves as the block
            // resizes, which would shift positions measured relative to the knob.
            resizeStart = e.GetPosition((IInputElement)this.Parent);
            isResizing = true;
            // Capturing the knob keeps move and up events coming to it when a fast drag carries
            // the pointer off the 10-pixel square.
            e.MouseDevice.Capture(sender as IInputElement);
        }

        void MouseMove(object sender, MouseEventArgs e)
        {
            if (!isResizing)
                return;

            Point point = e.GetPosition((IInputElement)this.Parent);
            // Example: start (50, 50) and pointer (53, 48) give delta (3, -2), and the start
            // becomes (53, 48) for the next move.
            Vector delta = Point.Subtract(point, resizeStart);
            resizeStart = point;

            if (sender == LeftTop)
            {
                ResizeTopLeft(delta);
            }
            else if (sender == Middle)
            {
                ResizeTop(delta);
            }
            else if (sender == RightTop)
            {
                ResizeTopRight(delta);
            }
            else if (sender == Right)
            {
                ResizeRight(delta);
            }
            else if (sender == RightBottom)
            {
                ResizeRightBottom(delta);
            }
            else if (sender == Bottom)
            {
                ResizeBottom(delta);
            }
            else if (sender == LeftBottom)
            {
                ResizeBottomLeft(delta);
            }
            else if (sender == Left)
            {
                ResizeLeft(delta);
            }
        }

        void MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            isResizing = false;
            e.MouseDevice.Capture(null);

            if (ResizeComplete != null)
            {
                // The adorner itself is passed as sender, with empty event args.
                ResizeComplete(this, new EventArgs());
            }
        }

        void MouseLeave(object sender, MouseEventArgs e)
        {

        }
        #endregion

        #region Private Methods

        /// <summary>
        /// The field is passed by ref so the new rectangle is stored in it; the early return keeps
        /// repeated calls from adding a second copy to children.
        /// </summary>
        void BuildAdornerCorner(ref Rectangle cornerThumb, Cursor customizedCursor, int testValue)
        {
            if (cornerThumb != null)
                return;

            cornerThumb = new Rectangle();
            cornerThumb.Fill = new SolidColorBrush(Colors.Gray);
            cornerThumb.Cursor = customizedCursor;
            cornerThumb.Height = knobWidth;
            cornerThumb.Width = knobWidth;
            cornerThumb.Opacity = 0.4;

            // Common events for each corner adorner here, even if some adorner won't response to the events,
            // just leave it there, no harm for doing so
            cornerThumb.MouseDown += new MouseButtonEventHandler(MouseLeftButtonDown);
            cornerThumb.MouseMove += new MouseEventHandler(MouseMove);
            cornerThumb.MouseUp += new MouseButtonEventHandler(MouseLeftButtonUp);
            cornerThumb.MouseLeave += new MouseEventHandler(MouseLeave);

            // Add the corner adorner to the visual tree (visual tree is for rendering), 
            // so it will be actually appearing on the graphic screen
            children.Add(cornerThumb);
        }

        /// <summary>
        /// A NaN Width or Height means auto size; replacing it with the measured DesiredSize gives
        /// later arithmetic a real number, since NaN plus any delta stays NaN.
        /// </summary>
        void ResizeWidthAndHeight(FrameworkElement e)
        {
            if (double.IsNaN(e.Width))
            {
                e.Width = this.AdornedElement.DesiredSize.Width;
            }
            if (double.IsNaN(e.Height))
            {
                e.Height = this.AdornedElement.DesiredSize.Height;
            }
        }

        /// <summary>
        /// Moving the origin by the delta and shrinking the size by the same amount keeps the right
        /// and bottom edges fixed. With delta (3, -2), X grows by 3 and width drops by 3, while Y
        /// drops by 2 and height grows by 2.
        /// </summary>
        void ResizeTopLeft(Vector delta)
        {
            _resizingElement.X += delta.X;
            _resizingElement.BlockWidth -= delta.X;

            _resizingElement.Y += delta.Y;
            _resizingElement.BlockHeight -= delta.Y;
        }

        void ResizeTop(Vector delta)
        {
            _resizingElement.Y += delta.Y;
            _resizingElement.BlockHeight -= delta.Y;
        }

        /// <summary>
        /// Only the top edge moves, so Y and height change in opposite directions, while the right
        /// edge grows the width by the X delta.
        /// </summary>
        void ResizeTopRight( Vector delta)
        {
            _resizingElement.Y += delta.Y;

            _resizingElement.BlockWidth += delta.X;
            _resizingElement.BlockHeight -= delta.Y;
        }

        void ResizeRight( Vector delta)
        {
            _resizingElement.BlockWidth += delta.X;
        }
        /// <summary>
        /// The origin stays put, so both deltas add straight to the size.
        /// </summary>
        void ResizeRightBottom( Vector delta)
        {
            _resizingElement.BlockWidth += delta.X;
            _resizingElement.BlockHeight += delta.Y;
        }

        void ResizeBottom( Vector delta)
        {
            _resizingElement.BlockHeight += delta.Y;            
        }

        /// <summary>
        /// The left edge moves with the X delta while the right edge stays fixed, and the bottom
        /// edge adds the Y delta to the height.
        /// </summary>
        void ResizeBottomLeft( Vector delta)
        {            
            _resizingElement.X += delta.X;
            _resizingElement.BlockWidth -= delta.X;
            _resizingElement.BlockHeight += delta.Y;
        }

        /// <summary>
        /// Width shrinks by exactly what X gains, so the right edge stays where it was.
        /// </summary>
        void ResizeLeft( Vector delta)
        {
            _resizingElement.X += delta.X;
            _resizingElement.BlockWidth -= delta.X;
            
        }

        #endregion
    }
}
