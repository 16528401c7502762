/*
 * Draws eight small square handles on the corners and edge midpoints of an adorned element and
 * resizes a block when one of them is dragged. DrawPoint creates each handle and adds it to the
 * visuals list, which VisualChildrenCount and GetVisualChild expose to WPF, and ArrangeOverride
 * places the handles. A drag starts in OnMouseDown, which records the pointer and sets the
 * isMouseDown flag that gates OnMouseMove. Each move turns the pointer change into an offset and
 * passes it to one Move method, which edits the block's X, Y, BlockWidth and BlockHeight.
 * OnMouseUp releases capture and raises ResizeComplete.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using Cognex.Designer.Sequences.IDE.Internal.Editors.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Adorners
{
    internal partial class EightPointAdorner : Adorner
    {
        /// <summary>
        /// Raised on every mouse-up over a handle, even if the pointer never moved between press
        /// and release.
        /// </summary>
        public event EventHandler ResizeComplete;

        /// <summary>
        /// Detaches the adorner from the adorned element's layer, and does nothing if that element
        /// has no adorner layer.
        /// </summary>
        public void Clear()
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(this.AdornedElement);
            if (layer != null)
            {
                layer.Remove(this);
            }
        }

        /// <summary>
        /// Attaches this adorner to the layer found for the given element, and does nothing when no
        /// layer exists.
        /// </summary>
        public void SelectElement(BlockItem element)
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(element);
            if (layer != null)
            {
                layer.Add(this);
            }
        }

        protected override int VisualChildrenCount
        {
            get
            {
                return this.visuals.Count;
            }
        }

        /// <summary>
        /// Each 10x10 handle is offset by -5 so that it is centred on its point, using the adorned
        /// element's desired size rather than finalSize. For a 100x60 element, the right handle's
        /// rectangle starts at (95, 25), centring it on (100, 30).
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            double width = this.AdornedElement.DesiredSize.Width;
            double height = this.AdornedElement.DesiredSize.Height;

            this.topLeftHandle.Arrange(new Rect(-5, -5, 10, 10));
            this.topRightHandle.Arrange(new Rect(width - 5, -5, 10, 10));
            this.bottomLeftHandle.Arrange(new Rect(-5, height - 5, 10, 10));
            this.bottomRightHandle.Arrange(new Rect(width - 5, height - 5, 10, 10));
            this.topHandle.Arrange(new Rect(width / 2 - 5, -5, 10, 10));
            this.rightHandle.Arrange(new Rect(width - 5, height / 2 - 5, 10, 10));
            this.leftHandle.Arrange(new Rect(-5, height / 2 - 5, 10, 10));
            this.bottomHandle.Arrange(new Rect(width / 2 - 5, height - 5, 10, 10));

            return finalSize;
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
        }

        protected override Visual GetVisualChild(int index)
        {
            return this.visuals[index];
        }

        /// <summary>
        /// The handle is built only while the referenced field is null, so repeated calls add no
        /// second rectangle and no duplicate event handlers. Passing it by ref lets the new
        /// rectangle be stored in the caller's field.
        /// </summary>
        private void DrawPoint(ref Rectangle r, Cursor cursor, int depth)
        {
            if (r == null)
            {
                r = new Rectangle();
                r.Fill = new SolidColorBrush(Colors.Gray);
                r.Width = 10;
                r.Height = 10;
                r.Opacity = 0.4;
                r.Cursor = cursor;

                r.MouseDown += this.OnMouseDown;
                r.MouseMove += this.OnMouseMove;
                r.MouseUp += this.OnMouseUp;
                r.MouseLeave += this.OnMouseLeave;

                this.visuals.Add(r);
            }
        }

        /// <summary>
        /// An unset (NaN) Width or Height is replaced with the adorned element's desired size, so
        /// that later arithmetic starts from a real number.
        /// </summary>
        private void SyncWidthXYAxis(FrameworkElement movingPoint)
        {
            if (double.IsNaN(movingPoint.Width))
            {
                movingPoint.Width = this.AdornedElement.DesiredSize.Width;
            }

            if (double.IsNaN(movingPoint.Height))
            {
                movingPoint.Height = this.AdornedElement.DesiredSize.Height;
            }
        }

        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Capturing the mouse on the handle keeps move and up events coming to it even when
            // the pointer leaves the small rectangle mid-drag.
            this.mouseDown = e.GetPosition((IInputElement)this.Parent);
            (e.MouseDevice).Capture((IInputElement)sender);
            this.isMouseDown = true;
        }

        private void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            (e.MouseDevice).Capture(null);
            this.isMouseDown = false;

            if (this.ResizeComplete != null)
            {
                this.ResizeComplete(this, new EventArgs());
            }
        }

        void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!this.isMouseDown)
            {
                return;
            }


            Point pos = e.GetPosition((IInputElement)this.Parent);
            // The offset is the previous position minus the current one, so a drag to the right or
            // down gives negative components. Storing pos makes each event apply only the change
            // since the last event.
            Vector offset = this.mouseDown - pos;
            this.mouseDown = pos;

            // At most one of these comparisons matches, because sender is the single handle that
            // holds capture.
            if (sender == this.topLeftHandle)
            {
                this.MoveTopLeft(offset);
            }

            if (sender == this.topHandle)
            {
                this.MoveTop(offset);
            }

            if (sender == this.topRightHandle)
            {
                this.MoveTopRight(offset);
            }

            if (sender == this.rightHandle)
            {
                this.MoveRight(offset);
            }

            if (sender == this.bottomRightHandle)
            {
                this.MoveBottomRight(offset);
            }

            if (sender == this.bottomHandle)
            {
                this.MoveBottom(offset);
            }

            if (sender == this.bottomLeftHandle)
            {
                this.MoveBottomLeft(offset);
            }

            if (sender == this.leftHandle)
            {
                this.MoveLeft(offset);
            }
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Subtracting the offset moves the top-left corner with the pointer, and adding it to the
        /// size keeps the bottom-right corner fixed.
        /// </summary>
        private void MoveTopLeft(Vector offset)
        {
            this.adornedBlock.X = this.adornedBlock.X - offset.X;
            this.adornedBlock.Y = this.adornedBlock.Y - offset.Y;
            this.adornedBlock.BlockWidth = this.adornedBlock.BlockWidth + offset.X;
            this.adornedBlock.BlockHeight = this.adornedBlock.BlockHeight + offset.Y;
        }

        private void MoveTop(Vector offset)
        {
            this.adornedBlock.Y = this.adornedBlock.Y - offset.Y;
            this.adornedBlock.BlockHeight = this.adornedBlock.BlockHeight + offset.Y;
        }

        private void MoveTopRight(Vector offset)
        {
            this.adornedBlock.Y = this.adornedBlock.Y - offset.Y;
            this.adornedBlock.BlockWidth = this.adornedBlock.BlockWidth - offset.X;
            this.adornedBlock.BlockHeight = this.adornedBlock.BlockHeight + offset.Y;
        }

        /// <summary>
        /// A 3-pixel drag to the right gives offset.X = -3, so BlockWidth grows by 3.
        /// </summary>
        private void MoveRight(Vector offset)
        {
            this.adornedBlock.BlockWidth = this.adornedBlock.BlockWidth - offset.X;
        }

        private void MoveBottomRight(Vector offset)
        {
            this.adornedBlock.BlockWidth = this.adornedBlock.BlockWidth - offset.X;
            this.adornedBlock.BlockHeight = this.adornedBlock.BlockHeight - offset.Y;
        }

        private void MoveBottom(Vector offset)
        {
            this.adornedBlock.BlockHeight = this.adornedBlock.BlockHeight - offset.Y;
        }

        private void MoveBottomLeft(Vector offset)
        {
            this.adornedBlock.X = this.adornedBlock.X - offset.X;
            this.adornedBlock.BlockWidth = this.adornedBlock.BlockWidth + offset.X;
            this.adornedBlock.BlockHeight = this.adornedBlock.BlockHeight - offset.Y;
        }

        /// <summary>
        /// A 3-pixel drag to the right gives offset.X = -3, so X grows by 3 and BlockWidth shrinks
        /// by 3, which leaves the right edge where it was.
        /// </summary>
        private void MoveLeft(Vector offset)
        {
            this.adornedBlock.X = this.adornedBlock.X - offset.X;
            this.adornedBlock.BlockWidth = this.adornedBlock.BlockWidth + offset.X;
        }
    }
}
