using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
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
    /// <summary>
    /// Adorner that displays the sizing handles for HMI element.
    /// </summary>
    public partial class EightPointAdorner : Adorner, IElementSelector
    {
        /// <inheritdoc/>
        public IElement SelectedElement { get { return element; } }

        /// <inheritdoc/>
        /// <remarks>
        /// This method removes an Adorner from selected element
        /// </remarks>
        public void ClearSelection()
        {
            UIElement content = element.Content;
            // No layer is found when the content is not in a visual tree with an adorner layer. In
            // that case there is nothing to remove.
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(content);
            if (layer != null)
            {
                layer.Remove(this);
            }
        }

        /// <inheritdoc/>
        /// <remarks>
        /// This method searches for an element and add an Adorner to the selected Element
        /// </remarks>
        public void SelectElement(IElement element)
        {
            UIElement content = element.Content;
            // This uses the parameter, not the field, so the layer is looked up for the element
            // passed in.
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(content);
            // With no adorner layer, the handles are not shown, and the call returns silently.
            if (layer == null)
            {
                return;
            }

            // This adds this same adorner instance. It is not a new one for the element.
            layer.Add(this);
        }

        /// <inheritdoc/>
        protected override int VisualChildrenCount { get { return visualChildren.Count; } }

        /// <inheritdoc/>
        protected override Size ArrangeOverride(Size finalSize)
        {
            double width = AdornedElement.DesiredSize.Width;
            double height = AdornedElement.DesiredSize.Height;

            // Each handle is a 10x10 square offset by -5, so it sits centred on a corner or an
            // edge midpoint. For a width of 100, the top handle spans 45 to 55. Sizes come from
            // the adorned element's DesiredSize, not from finalSize.
            this.topLeft.Arrange(new Rect(-5, -5, 10, 10));
            this.top.Arrange(new Rect(width / 2 - 5, -5, 10, 10));
            this.topRight.Arrange(new Rect(width - 5, -5, 10, 10));
            this.right.Arrange(new Rect(width - 5, height / 2 - 5, 10, 10));
            this.bottomRight.Arrange(new Rect(width - 5, height - 5, 10, 10));
            this.bottom.Arrange(new Rect(width / 2 - 5, height - 5, 10, 10));
            this.bottomLeft.Arrange(new Rect(-5, height - 5, 10, 10));
            this.left.Arrange(new Rect(-5, height / 2 - 5, 10, 10));

            return finalSize;
        }

        /// <inheritdoc/>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
        }

        /// <inheritdoc/>
        protected override Visual GetVisualChild(int index)
        {
            // The index follows the order set by InitializeThumb. An index outside visualChildren
            // throws.
            return this.visualChildren[index];
        }

        /// <summary>
        /// The mouse up event handler
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event info</param>
        private void ReleaseMouseCapture(object sender, MouseButtonEventArgs e)
        {
            e.MouseDevice.Capture(null);
            // Clearing the flag stops any further mouse moves from resizing until the next mouse
            // down.
            captured = false;
        }

        /// <summary>
        /// The mouse leave event handler
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event info</param>
        private void ReleaseMouseCapture(object sender, MouseEventArgs e)
        {
            e.MouseDevice.Capture(null);
            // The flag is also cleared when the mouse leaves the handle, which ends the drag the
            // same way a mouse up does.
            captured = false;
        }

        /// <summary>
        /// Initializes the specified thumb
        /// </summary>
        /// <param name="thumb">The thumb to initilaize</param>
        /// <param name="cursor">The cursor to use with the thumb</param>
        /// <param name="dotNetVersion">dot net framework version</param>
        private void InitializeThumb(ref Rectangle thumb, Cursor cursor, int dotNetVersion)
        {
            // A thumb that already exists is left alone, so repeated calls never add a second
            // child or a second set of handlers.
            if (thumb != null)
            {
                return;
            }

            thumb = new Rectangle();
            thumb.Fill = new SolidColorBrush(Colors.Gray);
            thumb.Tag = -1;
            thumb.Cursor = cursor;
            thumb.Height = 10;
            thumb.Width = 10;
            thumb.Opacity = 0.4;
            thumb.MouseLeave += new MouseEventHandler(this.ReleaseMouseCapture);
            thumb.MouseDown += new MouseButtonEventHandler(this.StartInteraction);
            thumb.MouseMove += new MouseEventHandler(this.UpdateSelectedElementsSize);
            thumb.MouseUp += new MouseButtonEventHandler(this.ReleaseMouseCapture);
            // The order in which thumbs are added fixes the index that GetVisualChild returns for
            // each one.
            this.visualChildren.Add(thumb);
        }

        /// <summary>
        /// Sets the element's width and height to the adorned element's size when they are not set.
        /// </summary>
        /// <param name="element">an element to set a width to.</param>
        private void SetWidthToHorizontalThumbs(FrameworkElement element)
        {
            // NaN means the size is unset (Auto), so the element is given its measured size before
            // its size can be changed numerically.
            if (double.IsNaN(element.Width))
            {
                element.Width = this.AdornedElement.DesiredSize.Width;
            }

            if (double.IsNaN(element.Height))
            {
                element.Height = this.AdornedElement.DesiredSize.Height;
            }
        }

        /// <summary>
        /// Changes the selected elements according to a mouse action.
        /// </summary>
        /// <param name="mouseOffset">The mouse offset from the start of interaction.</param>
        private void ResizeAllLeftTopGrip(Vector mouseOffset)
        {
            // Dividing by the editor zoom turns the mouse offset into element units. With a
            // SharedCurrentScale of 0 the division gives infinity or NaN.
            Vector scaledMouseOffsetVector = new Vector(mouseOffset.X / UIEditor.SharedCurrentScale, mouseOffset.Y / UIEditor.SharedCurrentScale);
            DevCommands.Resize(
                    UIHelper.Selection.Multiple,
                    -scaledMouseOffsetVector.X,
                    -scaledMouseOffsetVector.Y,
                    scaledMouseOffsetVector.X,
                    scaledMouseOffsetVector.Y);
        }

        /// <summary>
        /// Changes the selected element according to a mouse action.
        /// </summary>
        /// <param name="mouseOffset">The mouse offset from the start of interaction.</param>
        private void ResizeTopGrip(Vector mouseOffset)
        {
            Vector scaledMouseOffsetVector = new Vector(mouseOffset.X / UIEditor.SharedCurrentScale, mouseOffset.Y / UIEditor.SharedCurrentScale);
            DevCommands.Resize(UIHelper.Selection.Multiple, 0, -scaledMouseOffsetVector.Y, 0, scaledMouseOffsetVector.Y);
        }

        /// <summary>
        /// Changes the selected element according to a mouse action.
        /// </summary>
        /// <param name="mouseOffset">The mouse offset from the start of interaction.</param>
        private void ResizeLeftTopGrip(Vector mouseOffset)
        {
            Vector scaledMouseOffsetVector = new Vector(mouseOffset.X / UIEditor.SharedCurrentScale, mouseOffset.Y / UIEditor.SharedCurrentScale);
            DevCommands.Resize(UIHelper.Selection.Multiple, 0, -scaledMouseOffsetVector.Y, -scaledMouseOffsetVector.X, scaledMouseOffsetVector.Y);
        }

        /// <summary>
        /// Changes the selected element according to a mouse action.
        /// </summary>
        /// <param name="mouseOffset">The mouse offset from the start of interaction.</param>
        private void ResizeLeftGrip(Vector mouseOffset)
        {
            Vector scaledMouseOffsetVector = new Vector(mouseOffset.X / UIEditor.SharedCurrentScale, mouseOffset.Y / UIEditor.SharedCurrentScale);
            DevCommands.Resize(UIHelper.Selection.Multiple, 0, 0, -scaledMouseOffsetVector.X, 0);
        }

        /// <summary>
        /// Changes the selected element according to a mouse action.
        /// </summary>
        /// <param name="mouseOffset">The mouse offset from the start of interaction.</param>
        private void ResizeLeftBottomGrip(Vector mouseOffset)
        {
            Vector scaledMouseOffsetVector = new Vector(mouseOffset.X / UIEditor.SharedCurrentScale, mouseOffset.Y / UIEditor.SharedCurrentScale);
            DevCommands.Resize(UIHelper.Selection.Multiple, 0, 0, -scaledMouseOffsetVector.X, -scaledMouseOffsetVector.Y);
        }

        /// <summary>
        /// Changes the selected elements according to a mouse action.
        /// </summary>
        /// <param name="mouseOffset">The mouse offset from the start of interaction.</param>
        private void ResizeBottomGrip(Vector mouseOffset)
        {
            Vector scaledMouseOffsetVector = new Vector(mouseOffset.X / UIEditor.SharedCurrentScale, mouseOffset.Y / UIEditor.SharedCurrentScale);
            DevCommands.Resize(UIHelper.Selection.Multiple, 0, 0, 0, -scaledMouseOffsetVector.Y);
        }

        /// <summary>
        /// Changes the selected elements according to a mouse action.
        /// </summary>
        /// <param name="mouseOffset">The mouse offset from the start of interaction.</param>
        private void ResizeRightBottomGrip(Vector mouseOffset)
        {
            Vector scaledMouseOffsetVector = new Vector(mouseOffset.X / UIEditor.SharedCurrentScale, mouseOffset.Y / UIEditor.SharedCurrentScale);
            DevCommands.Resize(
                    UIHelper.Selection.Multiple,
                    -scaledMouseOffsetVector.X,
                    0,
                    scaledMouseOffsetVector.X,
                    -scaledMouseOffsetVector.Y);
        }

        /// <summary>
        /// Changes the selected elements according to a mouse action.
        /// </summary>
        /// <param name="mouseOffset">The mouse offset from the start of interaction.</param>
        private void ResizeRightGrip(Vector mouseOffset)
        {
            Vector scaledMouseOffsetVector = new Vector(mouseOffset.X / UIEditor.SharedCurrentScale, mouseOffset.Y / UIEditor.SharedCurrentScale);
            DevCommands.Resize(
                    UIHelper.Selection.Multiple,
                    -scaledMouseOffsetVector.X,
                    0,
                    scaledMouseOffsetVector.X,
                    0);
        }

        /// <summary>
        /// The mouse down event handler
        /// </summary>
        /// <param name="sender">The sender which called the event</param>
        /// <param name="e">The event info</param>
        private void StartInteraction(object sender, MouseButtonEventArgs e)
        {
            // Capturing the mouse on the pressed handle keeps move events coming from that handle,
            // and routed to it, while the pointer travels off the small 10x10 square.
            e.MouseDevice.Capture((IInputElement)sender);

            captured = true;
            // Positions are measured against the adorner's parent rather than the thumb. Each
            // thumb is re-arranged as the element changes size, so measuring against the thumb
            // itself would keep shifting the reference point.
            startPoint = e.GetPosition(this.Parent as IInputElement);
        }

        /// <summary>
        /// The mouse move event hanlder
        /// </summary>
        /// <param name="sender">The sender of event</param>
        /// <param name="e">The event info</param>
        private void UpdateSelectedElementsSize(object sender, MouseEventArgs e)
        {
            Point mousePosition;
            Vector mousePositionVector;

            // Moves with no button pressed on this handle, or after the capture has been released,
            // are ignored, so hovering over a handle never resizes anything.
            if (!captured)
            {
                return;
            }

            mousePosition = e.GetPosition(this.Parent as IInputElement);
            // The movement since the last event is multiplied by the zoom here, and each Resize
            // method divides by the same zoom again. At a zoom of 2, a 10-pixel move becomes 20
            // here and 10 again after scaling, so the offset passed to DevCommands.Resize equals
            // the raw movement measured in the parent's coordinates.
            mousePositionVector = Point.Subtract(mousePosition, startPoint) * UIEditor.SharedCurrentScale;
            // The start point moves to the current position, so each event passes only the step
            // since the previous event. Without this, the total offset from the press would be
            // applied again on every move and the resize would run away.
            startPoint = mousePosition;
            // The handle that raised the event picks the resize method, and only the eight handles
            // created by InitializeThumb can match. Each handle calls the method wired to it here,
            // whatever that method's name suggests.
            if (sender == this.topLeft)
            {
                this.ResizeAllLeftTopGrip(mousePositionVector);
            }
            else if (sender == this.top)
            {
                this.ResizeTopGrip(mousePositionVector);
            }
            else if (sender == this.topRight)
            {
                this.ResizeLeftTopGrip(mousePositionVector);
            }
            else if (sender == this.right)
            {
                this.ResizeLeftGrip(mousePositionVector);
            }
            else if (sender == this.bottomRight)
            {
                this.ResizeLeftBottomGrip(mousePositionVector);
            }
            else if (sender == this.bottom)
            {
                this.ResizeBottomGrip(mousePositionVector);
            }
            else if (sender == this.bottomLeft)
            {
                this.ResizeRightBottomGrip(mousePositionVector);
            }
            else if (sender == this.left)
            {
                this.ResizeRightGrip(mousePositionVector);
            }
        }
    }
}
