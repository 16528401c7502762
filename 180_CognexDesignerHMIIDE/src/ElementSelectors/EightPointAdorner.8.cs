/*
 * Draws eight small translucent gray handles around an adorned element and turns mouse drags on
 * them into resize commands. Selecting adds this adorner to the element's adorner layer, and
 * clearing removes it. ArrangeOverride places each handle on a corner or edge midpoint of the
 * adorned element's desired size. A press on a handle records the start point and captures the
 * mouse. Each move turns the change since the previous event into a delta and routes it, by
 * handle, to one Resize helper; a release or a mouse leave ends the drag.
 */
using Cognex.Designer.HMI.IDE.Commands;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
    /// <summary>
    /// Element selector capable of resizing element in 8 directions.
    /// </summary>
    public partial class EightPointAdorner : Adorner, IElementSelector
    {
        /// <summary>
        /// Positions set in ArrangeOverride: Rect8 top-left, Rect4 top-middle, Rect1 top-right,
        /// Rect7 right-middle, Rect6 bottom-right, Rect5 bottom-middle, Rect3 bottom-left, Rect2
        /// left-middle.
        /// </summary>
        public Rectangle Rect1 = null;
        public Rectangle Rect2 = null;
        public Rectangle Rect3 = null;
        public Rectangle Rect4 = null;
        public Rectangle Rect5 = null;
        public Rectangle Rect6 = null;
        public Rectangle Rect7 = null;
        public Rectangle Rect8 = null;
        private IElement _selectedElement;
        /// <summary>
        /// Holds the handle rectangles as this adorner's visual children, and VisualChildrenCount
        /// and GetVisualChild read from it, so WPF draws and hit-tests exactly what is in this
        /// collection.
        /// </summary>
        private VisualCollection _children;
        /// <summary>
        /// True from a press on a handle until the next release or mouse leave, and moves are
        /// ignored while it is false.
        /// </summary>
        private bool _dragging;
        /// <summary>
        /// Last mouse position in the parent's coordinates, replaced on every move so that each
        /// move applies only the change since the previous event.
        /// </summary>
        private Point _start;


        public IElement SelectedElement
        {
            get { return _selectedElement; }
        }

        /// <summary>
        /// Finds the layer through SelectedElement's content, so _selectedElement must already
        /// refer to the adorned element; nothing happens when no layer is found.
        /// </summary>
        public void ClearSelection()
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer((Visual)SelectedElement.Content);
            if (layer != null)
                layer.Remove(this);
        }

        /// <summary>
        /// Adds this adorner above element's content, and the call does nothing if that visual has
        /// no adorner layer above it.
        /// </summary>
        public void SelectElement(IElement element)
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer((Visual)element.Content);
            if (layer != null)
            {
                layer.Add(this);
            }
        }
        protected override int VisualChildrenCount
        {
            get
            {
                return _children.Count;
            }
        }
        /// <summary>
        /// Each handle is a 10 by 10 box shifted by -5, so it is centered on its point: for a 100
        /// by 40 element, Rect7 lands at (95, 15) and Rect6 at (95, 35). All eight handles must
        /// exist, because none is checked for null.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            Size adornedElementSize = this.AdornedElement.DesiredSize;
            double adornedElementHeight = adornedElementSize.Height;
            Rect2.Arrange(new Rect(-5, adornedElementHeight/2 - 5, 10, 10));
            double adornedElementWidth = adornedElementSize.Width;
            Rect6.Arrange(new Rect(adornedElementWidth - 5, adornedElementHeight - 5, 10, 10));
            Rect3.Arrange(new Rect(-5, adornedElementHeight - 5, 10, 10));
            Rect7.Arrange(new Rect(adornedElementWidth - 5, adornedElementHeight / 2 - 5, 10, 10));
            Rect4.Arrange(new Rect(adornedElementWidth / 2 - 5, -5, 10, 10));
            Rect8.Arrange(new Rect(-5, -5, 10, 10));
            Rect1.Arrange(new Rect(adornedElementWidth - 5, -5, 10, 10));
            Rect5.Arrange(new Rect(adornedElementWidth / 2 - 5, adornedElementHeight - 5, 10, 10));
            return finalSize;
        }
        protected override Visual GetVisualChild(int index)
        {
            return _children[index];
        }

        /// <summary>
        /// Creates the handle only while the field passed by ref is still null, so a second call
        /// adds no second child and does not attach the four handlers twice.
        /// </summary>
        private void SetRectangle(ref Rectangle rect, Cursor cursor, int j)
        {
            if (rect == null)
            {
                rect = new Rectangle
                {
                    Fill = new SolidColorBrush(Colors.Gray),
                    Tag = -1,
                    Cursor = cursor,
                    Height = 10,
                    Width = 10,
                    Opacity = 0.4
                };
                rect.Cursor = cursor;

                rect.MouseDown += new MouseButtonEventHandler(Window_MouseDown);
                rect.MouseMove += new MouseEventHandler(Window_MouseMove);
                rect.MouseLeave += new MouseEventHandler(Window_MouseLeave);
                rect.MouseUp += new MouseButtonEventHandler(Window_MouseUp);

                _children.Add(rect);

            }
        }

        /// <summary>
        /// Replaces an auto (NaN) Width or Height with the adorned element's desired size, so later
        /// size changes start from a concrete number.
        /// </summary>
        private void EnsureSize(FrameworkElement element)
        {
            if (double.IsNaN(element.Width))
                element.Width = this.AdornedElement.DesiredSize.Width;
            if (double.IsNaN(element.Height))
                element.Height = this.AdornedElement.DesiredSize.Height;
        }

        /// <summary>
        /// Capturing the mouse to the pressed handle keeps MouseMove and MouseUp arriving at that
        /// handle while the pointer is dragged.
        /// </summary>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            _start = e.GetPosition((IInputElement)this.Parent);
            e.MouseDevice.Capture(sender as Rectangle);
            _dragging = true;
            return;
        }

        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            e.MouseDevice.Capture(null);
            _dragging = false;
            return;
        }

        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            if (_dragging == false)
                return;
            Point temp = e.GetPosition((IInputElement)this.Parent);
            // With a scale of 2, a move from (10, 10) to (13, 8) gives (6, -4); each Resize helper
            // divides by the scale again, so (3, -2) reaches DevCommands.Resize.
            Vector mouseOffSet = (temp - _start) * UIEditor.SharedCurrentScale;
            _start = temp;
            // The sender selects the helper, and for that (3, -2) delta Rect2 passes (-3, 0, 3,
            // 0), Rect6 passes (0, 0, -3, 2) and Rect8 passes (-3, 2, 3, -2).
            if (sender == Rect2)
            {
                ResizeRight(mouseOffSet);
            }
            else if (sender == Rect3)
            {
                ResizeUp(mouseOffSet);
            }
            else if(sender == Rect8)
            {
                ResizeBottomRight(mouseOffSet);
            }
            else if(sender == Rect7)
            {
                ResizeHorizontal(mouseOffSet);
            }
            else if (sender == Rect4)
            {
                ResizeVertical(mouseOffSet);
            }
            else if (sender == Rect5)
            {
                ResizeDown(mouseOffSet);
            }
            else if(sender == Rect6)
            {
                ResizeLeftAndTop(mouseOffSet);
            }
            else if(sender == Rect1)
            {
                ResizeBottomLeft(mouseOffSet);
            }
        }

        /// <summary>
        /// Releasing capture and clearing the flag means later moves change nothing until the next
        /// press.
        /// </summary>
        private void Window_MouseUp(object sender, MouseButtonEventArgs e)
        {
            e.MouseDevice.Capture(null);
            _dragging = false;
            return;
        }

        /// <summary>
        /// All helpers follow one pattern: they undo the scale applied in Window_MouseMove and pass
        /// some offset components, some of them negated, as the four Resize amounts for
        /// UIHelper.Selection.Multiple.
        /// </summary>
        private void ResizeDown(Vector offset)
        {
            Vector newOffset = new Vector(offset.X / UIEditor.SharedCurrentScale, offset.Y / UIEditor.SharedCurrentScale);
            DevCommands.Resize(UIHelper.Selection.Multiple, 0, 0, 0, -newOffset.Y);

        }

        private void ResizeUp(Vector offset)
        {
            Vector newOffset = new Vector(offset.X / UIEditor.SharedCurrentScale, offset.Y / UIEditor.SharedCurrentScale);
            DevCommands.Resize(UIHelper.Selection.Multiple, -newOffset.X, 0, newOffset.X, -newOffset.Y);
        }

        private void ResizeLeftAndTop(Vector offset)
        {
            Vector newOffset = new Vector(offset.X / UIEditor.SharedCurrentScale, offset.Y / UIEditor.SharedCurrentScale);

            DevCommands.Resize(UIHelper.Selection.Multiple, 0, 0, -newOffset.X, -newOffset.Y);
        }

        private void ResizeRight(Vector offset)
        {
            Vector newOffset = new Vector(offset.X / UIEditor.SharedCurrentScale, offset.Y / UIEditor.SharedCurrentScale);

            DevCommands.Resize(UIHelper.Selection.Multiple, -newOffset.X, 0, newOffset.X, 0);
        }

        private void ResizeVertical(Vector offset)
        {
            Vector newOffset = new Vector(offset.X / UIEditor.SharedCurrentScale, offset.Y / UIEditor.SharedCurrentScale);

            // Only Y is used, as an opposite pair in the second and fourth slots, so a purely
            // horizontal drag on Rect4 passes all zeros.
            DevCommands.Resize(UIHelper.Selection.Multiple, 0, -newOffset.Y, 0, newOffset.Y);
        }

        private void ResizeBottomRight(Vector offset)
        {
            Vector newOffset = new Vector(offset.X / UIEditor.SharedCurrentScale, offset.Y / UIEditor.SharedCurrentScale);

            DevCommands.Resize(UIHelper.Selection.Multiple, -newOffset.X, -newOffset.Y, newOffset.X, newOffset.Y);
        }

        private void ResizeBottomLeft(Vector offset)
        {
            Vector newOffset = new Vector(offset.X / UIEditor.SharedCurrentScale, offset.Y / UIEditor.SharedCurrentScale);

            DevCommands.Resize(UIHelper.Selection.Multiple, 0, -newOffset.Y, -newOffset.X, newOffset.Y);
        }

        private void ResizeHorizontal(Vector offset)
        {
            Vector newOffset = new Vector(offset.X / UIEditor.SharedCurrentScale, offset.Y / UIEditor.SharedCurrentScale);

            // Only X is used, so a purely vertical drag on Rect7 passes all zeros.
            DevCommands.Resize(UIHelper.Selection.Multiple, 0, 0, -newOffset.X, 0);
        }
    }
}
