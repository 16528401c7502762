/*
 * Draws drag handles over a selected line as a WPF adorner and turns mouse drags on them into
 * line-edit commands. SelectElement and ClearSelection attach and detach the adorner on the
 * content's adorner layer. Handles created by AddHandle and AddThumb are kept in renderElements,
 * which backs the visual-child overrides, and ArrangeOverride places them on the line. The mouse
 * handlers share isDown and lastLocation: a press starts a drag, each move applies an offset to
 * the selection, and release or leave ends it.
 */
namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
    using Cognex.Designer.HMI.Internal;
    using Cognex.Designer.HMI.IDE.Commands.LineCommands;
    using Cognex.Designer.HMI.IDE.DocumentEditors;
    using Cognex.Designer.IDE.Internal;
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Shapes;

    public partial class LineSegmentSelector : Adorner, IElementSelector
    {
        public IElement SelectedElement => this.element;

        /// <summary>
        /// The count and GetVisualChild both read renderElements, so a handle is rendered and
        /// hit-tested only once it is in that list.
        /// </summary>
        protected override int VisualChildrenCount => this.renderElements.Count;

        public void ClearSelection()
        {
            // Removal looks up the layer from SelectedElement's content, so it detaches the
            // adorner only if that is the layer SelectElement added it to.
            var layer = AdornerLayer.GetAdornerLayer(this.SelectedElement.Content as Visual);
            if (layer is null)
            {
                return;
            }

            layer.Remove(this);


        }
        public void SelectElement(IElement element)
        {
            var layer = AdornerLayer.GetAdornerLayer(element.Content as Visual);

            if (layer is null)
            {
                return;
            }

            layer.Add(this);
            
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Each endpoint handle is a 10x10 square shifted by 5, which centers it on the point;
            // e.g. a start at (40,20) gives the rect (35,15,10,10).
            this.beginningHandle.Arrange(new Rect(line.LineStartX - 5, line.LineStartY - 5, 10, 10));
            this.endHandle.Arrange(new Rect(line.LineEndX - 5, line.LineEndY - 5, 10, 10));

            var centerX = (line.StartX + line.EndX) / 2;
            var centerY = (line.StartY + line.EndY) / 2;
            this.dragCenterHandle.Arrange(new Rect(centerX - 8, centerY - 8, 16, 16));
            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return this.renderElements[index];
        }

        private void AddHandle(ref Rectangle thumb, Cursor cursor, int size)
        {
            // Returning early when the field already holds a handle keeps repeated calls from
            // adding it twice or attaching its mouse handlers twice.
            if (thumb != null)
            {
                return;
            }

            thumb = new Rectangle()
            {
                Fill = new SolidColorBrush(Colors.Gray),
                Tag = -1,
            };

            thumb.Cursor = cursor;
            thumb.Height = 10;
            thumb.Width = 10;
            thumb.Opacity = 0.4;

            thumb.MouseDown += this.OnThumbHandleMouseDown;
            thumb.MouseUp += this.OnThumbHandleMouseUp;
            thumb.MouseMove += this.OnThumbHandleMouseMove;
            thumb.MouseLeave += this.OnThumbHandleMouseLeave;
            this.renderElements.Add(thumb);
        }

        private void AddThumb(ref Thumb thumb, Cursor cursor, int size)
        {
            if (thumb != null)
                return;

            thumb = new Thumb()
            {
                Tag = -1,
                Cursor = cursor,
            };

            thumb.Height = size;
            thumb.Width = size;
            thumb.Opacity = 0.4;
            thumb.Background = new SolidColorBrush(Colors.Gray) ;

            thumb.Cursor = cursor;
            this.renderElements.Add(thumb);
        }

        private void OnThumbHandleMouseDown(object sender, MouseButtonEventArgs e)
        {
            this.isDown = true;
            // Capturing the mouse keeps move events coming to this handle after the pointer leaves
            // its small area.
            lastLocation = e.GetPosition(this.Parent as IInputElement);

            e.MouseDevice.Capture(sender as IInputElement);
        }

        private void OnThumbHandleMouseLeave(object sender, MouseEventArgs e)
        {
            this.isDown = false;

            e.MouseDevice.Capture(null);
        }

        private void OnThumbHandleMouseMove(object handle, MouseEventArgs e)
        {
            if (true != this.isDown)
            {
                return;
            }


            Point p;
            Vector offset;
            p = e.GetPosition(this.Parent as IInputElement);
            // Only the delta since the previous event is applied before lastLocation is updated;
            // e.g. last (100,50) and now (104,47) give an offset of (4,-3).
            offset = Point.Subtract(p, this.lastLocation);
            offset = Vector.Multiply(offset, UIEditor.SharedCurrentScale);
            this.lastLocation = p;
            offset = new Vector(offset.X / UIEditor.SharedCurrentScale, offset.Y / UIEditor.SharedCurrentScale);

            // The sender is matched by reference against the three handle fields; an endpoint move
            // passes zero for the other end, and every move targets UIHelper.Selection.Multiple.
            if (handle == this.endHandle)
            {
                DevLineCommands.MoveEndPoints(UIHelper.Selection.Multiple, 0, 0, offset.X, offset.Y);
            }
            else if (handle == this.beginningHandle)
            {
                DevLineCommands.MoveEndPoints(UIHelper.Selection.Multiple, offset.X, offset.Y, 0, 0);
            }
            else if (handle == this.dragCenterHandle)
            {
                DevLineCommands.MoveLine(UIHelper.Selection.Multiple, offset.X, offset.Y);
            }


        }

        private void OnThumbHandleMouseUp(object handle, MouseButtonEventArgs e)
        {
            this.isDown = false;
            e.MouseDevice.Capture(null);
        }
    }
}
