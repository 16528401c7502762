/*
 * Draws eight small grey square handles around a block in the adorner layer and turns drags on
 * them into resizes of that block. ArrangeOverride places the handles at the corners and edge
 * midpoints of the adorned element's desired size, and AddRectangle creates each handle once and
 * wires it to one shared set of mouse handlers. A press captures the mouse and records the
 * pointer, each move turns the pointer's travel into an offset passed to that handle's resize
 * method, and a release frees the mouse and raises ResizeComplete.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Cognex.Designer.UI.Utils.Controls;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Cognex.Designer.Sequences.IDE.Internal.Editors.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Editors;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Adorners
{
    partial class EightPointAdorner : Adorner
    {
        private VisualCollection visuals;
        private ControlBlockElement adornedBlock;
        /// <summary>
        /// Last pointer position relative to Parent; it is replaced on every handled move, so each
        /// offset covers only the travel since the previous event.
        /// </summary>
        private Point mouseDown;
        /// <summary>
        /// Keeps moves from resizing anything unless a handle was pressed first.
        /// </summary>
        private bool isMouseDown;

        private Rectangle TopLeft;
        private Rectangle p1;
        private Rectangle p2;
        private Rectangle p3;
        private Rectangle p4;
        private Rectangle p5;
        private Rectangle p7;
        private Rectangle p8;

        /// <summary>
        /// Raised on every mouse up that reaches a handle, even if the pointer never moved.
        /// </summary>
        public event EventHandler ResizeComplete;

        public void Clear()
        {
            // Detaches the adorner from the layer it was added to; does nothing when no layer is
            // found.
            if (AdornedElement != null)
            {
                AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(AdornedElement);
                if (adornerLayer != null)
                    adornerLayer.Remove(this);
            }
        }

        public void SelectElement(BlockItem element)
        {
            AdornerLayer aLa = AdornerLayer.GetAdornerLayer(element);
            if (aLa != null)
                aLa.Add(this);
        }

        /// <summary>
        /// The children are the handles held in visuals, indexed in the order AddRectangle added
        /// them.
        /// </summary>
        protected override int VisualChildrenCount { get { return visuals.Count; } }

        protected override Size ArrangeOverride(Size finalSize)
        {
            double leftPoint = 0.0;
            double topPoint = 0.0;

            // Each rectangle starts 5 units before its point and is 10 wide, so the handle is
            // centred on that point.
            TopLeft.Arrange(new Rect(-5.0, -5.0, 10.0, 10.0));

            // Positions come from the adorned element's DesiredSize, not finalSize. For a 200 by
            // 100 element, p5 lands at (95, -5) and p2 at (195, 95).
            Size s = (AdornedElement as UIElement).DesiredSize;
            topPoint = s.Height;

            p4.Arrange(new Rect(-5.0, topPoint - 5.0, 10.0, 10.0));

            leftPoint = s.Width;

            p2.Arrange(new Rect(leftPoint - 5.0, topPoint - 5.0, 10.0, 10.0));

            p5.Arrange(new Rect(leftPoint / 2.0 - 5.0, -5.0, 10.0, 10.0));

            p3.Arrange(new Rect(leftPoint - 5.0, -5.0, 10.0, 10.0));

            p7.Arrange(new Rect(-5.0, topPoint / 2.0 - 5.0, 10.0, 10.0));

            p8.Arrange(new Rect(leftPoint - 5.0, topPoint / 2.0 - 5.0, 10.0, 10.0));
            p1.Arrange(new Rect(leftPoint / 2.0 - 5.0, topPoint - 5.0, 10.0, 10.0));

            return finalSize;
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
        }

        #region some override methods
        protected override Visual GetVisualChild(int index)
        {
            return visuals[index];
        }

        #endregion

        #region mouse click and move event handler

        void point1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Capturing keeps move and up events on this handle even after the pointer slips off
            // the small square.
            e.MouseDevice.Capture(sender as IInputElement);
            // The position is taken relative to Parent rather than the handle, whose own position
            // shifts as the block resizes.
            mouseDown = e.GetPosition(Parent as IInputElement);
            isMouseDown = true;
        }

        void point1_MouseMove(object sender, MouseEventArgs e)
        {
            Point point = e.GetPosition(Parent as IInputElement);
            Vector offset;
            if (sender == p4)
            {
                if (isMouseDown == false) return;
                // The offset is old minus new, so dragging 10 units right gives offset.X = -10,
                // and RightMove then does BlockWidth -= -10, widening the block by 10.
                offset = Point.Subtract(mouseDown, point);
                // Resetting the baseline here keeps the next offset incremental; without it each
                // move would reapply the whole distance dragged since the press.
                mouseDown = point;
                BottomLeftMove(offset);
            }
            else if (sender == p2)
            {
                if (isMouseDown == false) return;
                offset = Point.Subtract(mouseDown, point);
                mouseDown = point;
                BottomRightMove(offset);
            }
            else if (sender == p3)
            {
                if (isMouseDown == false) return;
                offset = Point.Subtract(mouseDown, point);
                mouseDown = point;
                 
                TopRightMove(offset);
            }
            else if (sender == TopLeft)
            {
                if (isMouseDown == false) return;
                offset = Point.Subtract(mouseDown, point);
                mouseDown = point;
                 
                TopLeftMove(offset);
            }
            else if (sender == p5)
            {
                if (isMouseDown == false) return;
                offset = Point.Subtract(mouseDown, point);
                mouseDown = point;
                 
                TopMove(offset);
            }
            else if (sender == p1)
            {
                if (isMouseDown == false) return;
                offset = Point.Subtract(mouseDown, point);
                mouseDown = point;
                 
                BottomMove(offset);
            }
            else if (sender == p7)
            {
                if (isMouseDown == false) return;
                offset = Point.Subtract(mouseDown, point);
                mouseDown = point;
                 
                LeftMove(offset);
            }
            else if (sender == p8)
            {
                if (isMouseDown == false) return;
                offset = Point.Subtract(mouseDown, point);
                mouseDown = point;
                 
                RightMove(offset);
            }
        }

        void point1_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Releases capture first, so later pointer events reach other elements again.
            e.MouseDevice.Capture(null);
            isMouseDown = false;
            if (ResizeComplete != null) ResizeComplete(this, new EventArgs());
        }

        void point1_MouseLeave(object sender, MouseEventArgs e)
        {
        }
        #endregion
  
        #region private method

        /// <summary>
        /// Passed by ref so the caller's handle field is filled in. A handle that already exists is
        /// left alone, so a repeat call adds no duplicate visual.
        /// </summary>
        private void AddRectangle(ref Rectangle r, Cursor cs, int pointValue)
        {
            if (r == null)
            {
                r = new Rectangle();
                r.Height  =10;
                r.Width = 10;
                r.Fill = new SolidColorBrush(Colors.Gray);
                r.Opacity = 0.4;
                r.Cursor = cs;
                r.MouseDown += new MouseButtonEventHandler(point1_MouseDown);
                r.MouseUp+=new MouseButtonEventHandler(point1_MouseUp);
                r.MouseMove += new MouseEventHandler(point1_MouseMove);
                r.MouseLeave += new MouseEventHandler(point1_MouseLeave);
                // Adding to visuals makes the rectangle a visual child that GetVisualChild can
                // return.
                visuals.Add(r);
            }
        }

        private void FitToAdornedElement(FrameworkElement element)
        {
            // Only sizes left unset (NaN) are filled from the adorned element; explicit sizes stay
            // as they are.
            if (double.IsNaN(element.Width))
                element.Width = AdornedElement.DesiredSize.Width;
            if (double.IsNaN(element.Height))
                element.Height = AdornedElement.DesiredSize.Height;
        }

        /// <summary>
        /// The top edge follows the pointer while the bottom stays put: dragging up 5 gives v.Y =
        /// 5, so Y drops by 5 and BlockHeight grows by 5. The right edge follows X as in RightMove.
        /// </summary>
        private void TopRightMove(Vector v)
        {
            adornedBlock.Y -= v.Y;
            adornedBlock.BlockWidth -= v.X;
            adornedBlock.BlockHeight = adornedBlock.BlockHeight + v.Y;
  
        }

        private void BottomRightMove(Vector v)
        {
            adornedBlock.BlockHeight -= v.Y;
            adornedBlock.BlockWidth -= v.X;
        }

        private void BottomMove(Vector v)
        {
            adornedBlock.BlockHeight -= v.Y;
        }

        /// <summary>
        /// Moving X and BlockWidth by the same amount in opposite directions keeps the right edge
        /// fixed while the left edge follows the pointer.
        /// </summary>
        private void BottomLeftMove(Vector v)
        {
            adornedBlock.X -= v.X;
            adornedBlock.BlockWidth += v.X;
            adornedBlock.BlockHeight -= v.Y;
        }

        /// <summary>
        /// Y and BlockHeight change by equal and opposite amounts, so the bottom edge stays fixed.
        /// </summary>
        private void TopMove(Vector v)
        {
            adornedBlock.Y -= v.Y;
            adornedBlock.BlockHeight += v.Y;
        }

        private void LeftMove(Vector v)
        {
            adornedBlock.X -= v.X;
            adornedBlock.BlockWidth += v.X;
        }

        private void RightMove(Vector v)
        {
            adornedBlock.BlockWidth -= v.X;
        }

        /// <summary>
        /// Combines the left and top rules, so the bottom-right corner stays fixed while the
        /// top-left corner follows the pointer.
        /// </summary>
        private void TopLeftMove(Vector delta)
        {
            adornedBlock.X -= delta.X;
            adornedBlock.Y -= delta.Y;
            adornedBlock.BlockWidth +=delta.X;
            adornedBlock.BlockHeight +=delta.Y;
        }
        #endregion
    }
}
