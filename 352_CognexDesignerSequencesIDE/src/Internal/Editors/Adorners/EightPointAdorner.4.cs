/*
 * Draws eight small gray squares at the corners and edge midpoints of an adorned block and lets
 * the user drag them to resize it. BuildHandle creates each square once, wires its mouse events
 * and stores it in _children, which the visual-child overrides expose to WPF, and ArrangeOverride
 * positions them. A drag runs mouse down (capture and record the start point), repeated mouse
 * moves (take the delta since the last move and route it by handle to a helper that edits
 * m_controlBlock's position and size), then mouse up (release capture and raise ResizeComplete).
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Shapes;
using Cognex.Designer.Sequences.IDE.Internal.Editors.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Adorners
{
    internal partial class EightPointAdorner : Adorner
    {
        /// <summary>
        /// Raised from OnHandleMouseUp when a handle is released, so listeners can act on the final
        /// size.
        /// </summary>
        public event EventHandler ResizeComplete;
        /// <summary>
        /// Detaches from the adorner layer of AdornedElement; does nothing if that element has no
        /// layer.
        /// </summary>
        public void Clear()
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(AdornedElement);
            if (null != layer)
            {
                layer.Remove(this);
            }
        }
        /// <summary>
        /// Attaches to the adorner layer found for the given element, which can differ from
        /// AdornedElement; does nothing if none is found.
        /// </summary>
        public void SelectElement(BlockItem element)
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(element);
            if (null != layer)
            {
                layer.Add(this);
            }
        }

        /// <summary>
        /// WPF reads the handles through this count and GetVisualChild, so every handle must be in
        /// _children to be drawn or hit-tested.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                return _children.Count;
            }
        }

        /// <summary>
        /// Sizes come from AdornedElement.DesiredSize, not finalSize, and each 10x10 handle is
        /// offset by 5 to center it on its point; for a 100x60 element the bottom-right handle
        /// covers (95,55) to (105,65).
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            Size size = AdornedElement.DesiredSize;
            double width = size.Width;
            double height = size.Height;

            m_bottomLeft.Arrange(new Rect(-5, height - 5, 10, 10));
            m_bottomRight.Arrange(new Rect(width - 5, height - 5, 10, 10));
            m_topCenter.Arrange(new Rect(width / 2 - 5, -5, 10, 10));
            m_topRight.Arrange(new Rect(width - 5, -5, 10, 10));
            m_bottomCenter.Arrange(new Rect(width / 2 - 5, height - 5, 10, 10));

            m_centerRight.Arrange(new Rect(width - 5, height / 2 - 5, 10, 10));
            m_topLeft.Arrange(new Rect(-5, -5, 10, 10));

            m_centerLeft.Arrange(new Rect(-5, height / 2 - 5, 10, 10));

            return finalSize;
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
        }

        protected override Visual GetVisualChild(int index)
        {
            return _children[index];
        }

        #region Event handlers to allow the user to resize the control.

        private void OnHandleMouseDown(object b, MouseButtonEventArgs e)
        {
            // The start point is taken relative to Parent so later deltas are in the container's
            // coordinates.
            m_ptOriginal = e.GetPosition((IInputElement)this.Parent);
            // Capturing the mouse on the handle keeps move and up events coming even when the
            // pointer outruns the small square.
            e.MouseDevice.Capture((IInputElement)b);
            m_bMovingWithMouse = true;
        }

        private void OnHandleMouseMove(object b, MouseEventArgs e)
        {
            if (!m_bMovingWithMouse)
            {
                return;
            }

            Point point = e.GetPosition((IInputElement)Parent);
            // The delta is previous minus current, so dragging right by 3 gives v.X = -3.
            Vector v = m_ptOriginal - point;

            // Storing the new point makes each move apply only its own increment instead of the
            // total since mouse down.
            m_ptOriginal = point;

            if (b == m_topLeft)
            {
                handleTopLeftConrner(v);
                return;
            }
            if (b == m_topCenter)
            {
                handleTopSide(v);
                return;
            }
            if (b == m_centerRight)
            {
                handleRigthSide(v);
                return;
            }
            if (b == m_topRight)
            {
                handleTopRightCorner(v);
                return;
            }
            if (b == m_bottomRight)
            {
                handleBottomRightCorner(v);
                return;
            }
            if (b == m_bottomCenter)
            {
                handleBottomSide(v);
                return;
            }
            if (b == m_bottomLeft)
            {
                handleBottomLeftCorner(v);
                return;
            }
            if (b == m_centerLeft)
            {
                handleCenterLeft(v);
            }
        }

        private void OnHandleMouseUp(object b, MouseButtonEventArgs e)
        {
            // Releasing capture and clearing the flag stops further moves from resizing until the
            // next mouse down.
            e.MouseDevice.Capture(null);
            m_bMovingWithMouse = false;
            if (ResizeComplete != null)
            {
                ResizeComplete(this, new EventArgs());
            }
        }

        private void OnHandleMouseLeave(object b, MouseEventArgs e)
        {
        }
        #endregion

        #region Helper functions

        /// <summary>
        /// The ref parameter lets the caller's field receive the new handle; an already built
        /// handle is left as is, so it is not added to _children twice.
        /// </summary>
        private void BuildHandle(ref Rectangle b, Cursor e, int f)
        {
            if (b != null)
            {
                return;
            }
            b = new Rectangle();
            b.Fill = new SolidColorBrush(Colors.Gray);
            b.Cursor = e;
            b.Height = 10.0;
            b.Width = 10.0;
            b.Opacity = 0.4;
            b.Cursor = e;
            b.MouseDown += new MouseButtonEventHandler(OnHandleMouseDown);
            b.MouseMove += new MouseEventHandler(OnHandleMouseMove);
            b.MouseUp += new MouseButtonEventHandler(OnHandleMouseUp);
            b.MouseLeave += new MouseEventHandler(OnHandleMouseLeave);
            this._children.Add(b);
        }

        /// <summary>
        /// NaN means the size is automatic, so it is replaced with the adorned element's desired
        /// size to give the resize arithmetic a number to work from.
        /// </summary>
        private void SetWidthAndHeightFromDataObject(FrameworkElement fe)
        {
            if (double.IsNaN(fe.Width))
            {
                fe.Width = AdornedElement.DesiredSize.Width;
            }
            if (double.IsNaN(fe.Height))
            {
                fe.Height = AdornedElement.DesiredSize.Height;
            }
        }

        /// <summary>
        /// For left and top edges the position moves with the mouse while the size changes the
        /// opposite way, keeping the far edge fixed: dragging right by 3 (v.X = -3) adds 3 to X and
        /// takes 3 from BlockWidth.
        /// </summary>
        private void handleTopLeftConrner(Vector v)
        {
            ControlBlockElement el = m_controlBlock;
            el.BlockHeight += v.Y;
            el.Y -= v.Y;

            el.BlockWidth += v.X;
            el.X -= v.X;
        }
        private void handleCenterLeft(Vector v)
        {
            ControlBlockElement el = m_controlBlock;
            el.X -= v.X;
            el.BlockWidth += v.X;
        }

        private void handleBottomLeftCorner(Vector v)
        {
            ControlBlockElement el = m_controlBlock;
            el.X -= v.X;
            el.BlockWidth += v.X;
            el.BlockHeight -= v.Y;
        }

        /// <summary>
        /// Right and bottom edges change only the size, so dragging right by 3 (v.X = -3) adds 3 to
        /// BlockWidth.
        /// </summary>
        private void handleRigthSide(Vector v)
        {
            ControlBlockElement el = m_controlBlock;
            el.BlockWidth -= v.X;
        }
        private void handleTopSide(Vector v)
        {
            ControlBlockElement el = m_controlBlock;
            el.Y -= v.Y;
            el.BlockHeight += v.Y;
        }
        private void handleBottomSide(Vector v)
        {
            ControlBlockElement el = m_controlBlock;
            el.BlockHeight -= v.Y;
        }

        private void handleTopRightCorner(Vector v)
        {
            ControlBlockElement el = m_controlBlock;
            el.Y -= v.Y;
            el.BlockWidth -= v.X;
            el.BlockHeight += v.Y;
        }

        private void handleBottomRightCorner(Vector v)
        {
            ControlBlockElement el = m_controlBlock;
            el.BlockHeight -= v.Y;
            el.BlockWidth = el.BlockWidth - v.X;
        }

        #endregion
    }
}
