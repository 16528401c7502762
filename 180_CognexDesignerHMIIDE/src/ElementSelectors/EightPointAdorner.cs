/*
 * Draws eight translucent gray square handles at the corners and edge midpoints of an element, and
 * turns mouse drags on them into resize commands. The constructor builds the handles into a visual
 * collection, which WPF reads through VisualChildrenCount and GetVisualChild. ArrangeOverride
 * places the handles using the adorned element's desired size. SelectElement and ClearSelection
 * add or remove the adorner from the adorner layer found above an element's content. Mouse down on
 * a handle records the pointer and captures the mouse, each mouse move sends the incremental delta
 * to DevCommands.Resize, and mouse up or leave ends the drag.
 */
namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using Cognex.Designer.HMI.IDE.Commands;
    using Cognex.Designer.HMI.IDE.DocumentEditors;

    /// <summary>
    /// Serves both as a WPF adorner and as the selector that shows or hides itself for one element.
    /// </summary>
    public class EightPointAdorner : Adorner, IElementSelector, ISelector<Internal.IElement>
    {
        private readonly Rectangle top;
        private readonly Rectangle topRight;
        private readonly Rectangle right;
        private readonly Rectangle bottomRight;
        private readonly Rectangle bottom;
        private readonly Rectangle bottomLeft;
        private readonly Rectangle left;
        private readonly Rectangle topLeft;
        /// <summary>
        /// Holds the eight handles in creation order and is the only source of this adorner's
        /// visual children.
        /// </summary>
        private readonly VisualCollection children;

        /// <summary>
        /// Last pointer position relative to Parent; each move overwrites it, so every move resizes
        /// by an incremental delta only.
        /// </summary>
        private Point mouseDownLoc;
        private bool isMouseDown;

        public EightPointAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            // The cast throws InvalidCastException if the adorned element does not implement
            // Internal.IElement.
            this.SelectedElement = (Internal.IElement)adornedElement;

            this.children = new VisualCollection(this);

            // Each call creates its handle only while the field is still null, and the call order
            // sets the handle's index in children.
            this.InstanceRectangle(ref this.topLeft, Cursors.SizeNWSE, 10);
            this.InstanceRectangle(ref this.topRight, Cursors.SizeNESW, 10);
            this.InstanceRectangle(ref this.bottomLeft, Cursors.SizeNESW, 10);
            this.InstanceRectangle(ref this.bottomRight, Cursors.SizeNWSE, 10);
            this.InstanceRectangle(ref this.left, Cursors.SizeWE, 10);
            this.InstanceRectangle(ref this.top, Cursors.SizeNS, 10);
            this.InstanceRectangle(ref this.right, Cursors.SizeWE, 10);
            this.InstanceRectangle(ref this.bottom, Cursors.SizeNS, 10);
        }

        public Internal.IElement SelectedElement { get; }

        protected override int VisualChildrenCount => this.children.Count;

        public void ClearSelection()
        {
            // The layer is looked up from the element given at construction, and the method
            // returns silently when no adorner layer exists.
            var adornerLayer = AdornerLayer.GetAdornerLayer(this.SelectedElement.Content);

            if (adornerLayer == null)
            {
                return;
            }

            adornerLayer.Remove(this);
        }

        public void SelectElement(Internal.IElement element)
        {
            // Returns silently when no adorner layer exists above the element's content.
            var adornerLayer = AdornerLayer.GetAdornerLayer(element.Content);

            if (adornerLayer == null)
            {
                return;
            }

            adornerLayer.Add(this);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Each 10x10 handle is centred on its anchor point by offsetting it 5 units; for a
            // 100x40 element, topRight sits at (95,-5), right at (95,15) and bottom at (45,35).
            this.topLeft.Arrange(new Rect(-5, -5, 10, 10));
            this.topRight.Arrange(new Rect(this.AdornedElement.DesiredSize.Width - 5, -5, 10, 10));
            this.bottomLeft.Arrange(new Rect(-5, this.AdornedElement.DesiredSize.Height - 5, 10, 10));
            this.bottomRight.Arrange(new Rect(this.AdornedElement.DesiredSize.Width - 5, this.AdornedElement.DesiredSize.Height - 5, 10, 10));
            this.top.Arrange(new Rect(this.AdornedElement.DesiredSize.Width / 2 - 5, -5, 10, 10));
            this.right.Arrange(new Rect(this.AdornedElement.DesiredSize.Width - 5, this.AdornedElement.DesiredSize.Height / 2 - 5, 10, 10));
            this.bottom.Arrange(new Rect(this.AdornedElement.DesiredSize.Width / 2 - 5, this.AdornedElement.DesiredSize.Height - 5, 10, 10));
            this.left.Arrange(new Rect(-5, this.AdornedElement.DesiredSize.Height / 2 - 5, 10, 10));

            return finalSize;
        }

        protected override Visual GetVisualChild(int index) => this.children[index];

        private void InstanceRectangle(ref Rectangle element, Cursor cursor, int size)
        {
            if (element != null)
            {
                return;
            }

            // Tag is set to -1, and the size parameter is not read here.
            element = new Rectangle { Fill = new SolidColorBrush(Colors.Gray), Tag = -1, Cursor = cursor, Height = 10, Width = 10, Opacity = 0.4 };

            element.MouseDown += this.ElementMouseDown;

            element.MouseMove += this.ElementMouseMove;

            element.MouseLeave += this.ElementMouseLeave;

            element.MouseUp += this.ElementMouseUp;

            this.children.Add(element);
        }

        /// <summary>
        /// Replaces an unset (NaN) Width or Height with the adorned element's desired size and
        /// leaves any explicit value unchanged.
        /// </summary>
        private void InstanceWidth(FrameworkElement element)
        {
            if (double.IsNaN(element.Width))
            {
                element.Width = this.AdornedElement.DesiredSize.Width;
            }

            if (!double.IsNaN(element.Height))
            {
                return;
            }

            element.Height = this.AdornedElement.DesiredSize.Height;
        }

        private void ElementMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Set the initial point, relative to the parent
            this.mouseDownLoc = e.GetPosition((IInputElement)this.Parent);

            // Capture the mouse
            e.MouseDevice.Capture((IInputElement)sender);
            // Capture sends later move events to this handle even after the pointer leaves it.
            this.isMouseDown = true;
        }

        private void ElementMouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the handle releases capture and ends the drag.
            e.MouseDevice.Capture(null);
            this.isMouseDown = false;
        }

        private void ElementMouseMove(object sender, MouseEventArgs e)
        {
            if (!this.isMouseDown)
            {
                return;
            }

            var mousePos = e.GetPosition((IInputElement)this.Parent);
            // Multiplying and then dividing by the same scale leaves offset equal to the raw
            // pointer delta. For example, moving from (10,10) to (13,8) at scale 2 gives diff
            // (6,-4) and offset (3,-2).
            var diff = (mousePos - this.mouseDownLoc) * UIEditor.SharedCurrentScale;
            this.mouseDownLoc = mousePos;
            var offset = diff / UIEditor.SharedCurrentScale;

            // The branch is chosen by which handle raised the event. Handles that move only one
            // axis pass 0 for the other axis, so top and bottom send only Y terms, and left and
            // right send only X terms.
            if (sender == this.topLeft)
            {
                // With offset (3,-2), the top-left handle sends (-3, 2, 3, -2).
                DevCommands.Resize(UIHelper.Selection.Multiple, -offset.X, -offset.Y, offset.X, offset.Y);
            }
            else if (sender == this.topRight)
            {
                DevCommands.Resize(UIHelper.Selection.Multiple, 0, -offset.Y, -offset.X, offset.Y);
            }
            else if (sender == this.top)
            {
                DevCommands.Resize(UIHelper.Selection.Multiple, 0, -offset.Y, 0, offset.Y);
            }
            else if (sender == this.right)
            {
                DevCommands.Resize(UIHelper.Selection.Multiple, 0, 0, -offset.X, 0);
            }
            else if (sender == this.bottomRight)
            {
                DevCommands.Resize(UIHelper.Selection.Multiple, 0, 0, -offset.X, -offset.Y);
            }
            else if (sender == this.bottom)
            {
                DevCommands.Resize(UIHelper.Selection.Multiple, 0, 0, 0, -offset.Y);
            }
            else if (sender == this.bottomLeft)
            {
                DevCommands.Resize(UIHelper.Selection.Multiple, -offset.X, 0, offset.X, -offset.Y);
            }
            else if (sender == this.left)
            {
                DevCommands.Resize(UIHelper.Selection.Multiple, -offset.X, 0, offset.X, 0);
            }
        }

        private void ElementMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Release the mouse
            e.MouseDevice.Capture(null);
            // Ends the drag so that later moves without a new mouse down are ignored.
            this.isMouseDown = false;
        }
    }
}
