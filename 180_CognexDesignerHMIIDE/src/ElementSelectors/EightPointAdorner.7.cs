/*
 * Draws eight 10×10 grey handles at the corners and edge midpoints of the adorned element and
 * turns drags on them into resize commands for the current multiple selection. SelectElement adds
 * the adorner to the element's adorner layer, and ClearSelection takes it off again. Pressing a
 * handle captures the mouse and sets _isDragging and _lastPoint. Each move then measures the step
 * since _lastPoint and sends it to the resize method for that handle, which calls
 * DevCommands.Resize. Releasing the button or leaving the handle frees the capture and ends the
 * drag.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.HMI.IDE.Commands;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Internal;
namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
    public partial class EightPointAdorner : Adorner, IElementSelector, ISelector<IElement>
    {
        public IElement SelectedElement
        {
            get
            {
                return this._selectedElement;
            }
        }
        protected override int VisualChildrenCount
        {
            get
            {
                return this._visuals.Count;
            }
        }
        public void ClearSelection()
        {
            AdornerLayer adornerLayer;
            // The layer is found from the current SelectedElement's content; if there is no layer,
            // the adorner is not removed.
            if (!((adornerLayer = AdornerLayer.GetAdornerLayer((Visual)this.SelectedElement.Content)) is null))
                adornerLayer.Remove((Adorner)this);
        }
        public void SelectElement(IElement element)
        {
            AdornerLayer adornerLayer;
            // If the element's content has no adorner layer, the method returns and no handles are
            // shown.
            if ((adornerLayer = AdornerLayer.GetAdornerLayer((Visual)element.Content)) is null)
                return;
            adornerLayer.Add((Adorner)this);
        }
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Handles are placed from the adorned element's DesiredSize, not finalSize, and each
            // is offset by -5 so it is centred on its anchor point. For a 200×100 element, the
            // top-centre handle lands at (95,-5) and the bottom-right one at (195,95).
            Size designSize = AdornedElement.DesiredSize;
            double height = designSize.Height;
            double width = designSize.Width;

            this._topLeft.Arrange(new Rect(-5.0, -5.0, 10.0, 10.0));
            this._topRight.Arrange(new Rect(width - 5.0, -5.0, 10.0, 10.0));
            this._bottomLeft.Arrange(new Rect(-5.0, height - 5.0, 10.0, 10.0));
            this._bottomRight.Arrange(new Rect(width - 5.0, height - 5.0, 10.0, 10.0));
            this._topCenter.Arrange(new Rect(width / 2.0 - 5.0, -5.0, 10.0, 10.0));
            this._middleRight.Arrange(new Rect(width - 5.0, height / 2.0 - 5.0, 10.0, 10.0));
            this._middleLeft.Arrange(new Rect(-5.0, height / 2.0 - 5.0, 10.0, 10.0));
            this._bottomCenter.Arrange(new Rect(width / 2.0 - 5.0, height - 5.0, 10.0, 10.0));

            return finalSize;
        }
        protected override Visual GetVisualChild(int index)
        {
            return this._visuals[index];
        }

        private void Thumb_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the handle ends the drag just as MouseUp does, so _isDragging is cleared on
            // either path.
            e.MouseDevice.Capture((IInputElement)null);
            this._isDragging = false;
        }
        private void Thumb_MouseMove(object sender, MouseEventArgs e)
        {
            if (!this._isDragging)
                return;
            // Both this point and _lastPoint are measured against Parent, so their difference is
            // the pointer movement in one coordinate space.
            Point position = e.GetPosition((IInputElement)this.Parent);
            // The step is multiplied by SharedCurrentScale here and divided by it again in each
            // Resize method. With a scale of 2 and a 4-unit move, delta is 8 and the vector passed
            // on is 4 again.
            Vector delta = (position - this._lastPoint) * UIEditor.SharedCurrentScale;
            // Updating _lastPoint on every move keeps each delta incremental rather than measured
            // from where the drag started.
            this._lastPoint = position;
            // The sender is compared by reference with each handle field; the first match runs its
            // resize and returns, and any other sender does nothing.
            if (sender == this._topLeft)
            {
                this.ResizeTopLeft(delta);
                return;
            }
            if (sender == this._topCenter)
            {
                this.ResizeTopCenter(delta);
                return;
            }
            if (sender == this._topRight)
            {
                this.ResizeTopRight(delta);
                return;
            }
            if (sender == this._middleRight)
            {
                this.ResizeMiddleRight(delta);
                return;
            }
            if (sender == this._bottomRight)
            {
                this.ResizeBottomRight(delta);
                return;
            }
            if (sender == this._bottomCenter)
            {
                this.ResizeBottomCenter(delta);
                return;
            }
            if (sender == this._bottomLeft)
            {
                this.ResizeBottomLeft(delta);
                return;
            }
            if (sender == this._middleLeft)
            {
                this.ResizeMiddleLeft(delta);
            }
        }

        private void Thumb_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this._lastPoint = e.GetPosition((IInputElement)this.Parent);
            e.MouseDevice.Capture((IInputElement)sender);
            this._isDragging = true;
        }
        private void Thumb_MouseUp(object sender, MouseButtonEventArgs e)
        {
            e.MouseDevice.Capture((IInputElement)null);
            this._isDragging = false;
        }
        private void ResizeBottomCenter(Vector delta)
        {
            Vector vector = new Vector(delta.X / UIEditor.SharedCurrentScale, delta.Y / UIEditor.SharedCurrentScale);
            // Only the vertical component is used: a 3-unit move downward passes -3 as the fourth
            // argument.
            DevCommands.Resize(UIHelper.Selection.Multiple, 0.0, 0.0, 0.0, -vector.Y);
        }
        private void ResizeBottomLeft(Vector delta)
        {
            Vector vector = new Vector(delta.X / UIEditor.SharedCurrentScale, delta.Y / UIEditor.SharedCurrentScale);
            // The horizontal step goes in negated as the first argument and unchanged as the
            // third; the vertical step goes in negated as the fourth.
            DevCommands.Resize(UIHelper.Selection.Multiple, -vector.X, 0.0, vector.X, -vector.Y);
        }
        private void ResizeBottomRight(Vector delta)
        {
            Vector vector = new Vector(delta.X / UIEditor.SharedCurrentScale, delta.Y / UIEditor.SharedCurrentScale);
            DevCommands.Resize(UIHelper.Selection.Multiple, 0.0, 0.0, -vector.X, -vector.Y);
        }
        private void ResizeMiddleLeft(Vector delta)
        {
            Vector vector = new Vector(delta.X / UIEditor.SharedCurrentScale, delta.Y / UIEditor.SharedCurrentScale);
            DevCommands.Resize(UIHelper.Selection.Multiple, -vector.X, 0.0, vector.X, 0.0);
        }
        private void ResizeMiddleRight(Vector delta)
        {
            Vector vector = new Vector(delta.X / UIEditor.SharedCurrentScale, delta.Y / UIEditor.SharedCurrentScale);
            DevCommands.Resize(UIHelper.Selection.Multiple, 0.0, 0.0, -vector.X, 0.0);
        }
        private void ResizeTopCenter(Vector delta)
        {
            Vector vector = new Vector(delta.X / UIEditor.SharedCurrentScale, delta.Y / UIEditor.SharedCurrentScale);
            // The vertical step is passed both negated (second argument) and unchanged (fourth),
            // while the horizontal step is ignored.
            DevCommands.Resize(UIHelper.Selection.Multiple, 0.0, -vector.Y, 0.0, vector.Y);
        }
        private void ResizeTopLeft(Vector delta)
        {
            Vector vector = new Vector(delta.X / UIEditor.SharedCurrentScale, delta.Y / UIEditor.SharedCurrentScale);
            // A drag of (+6,+4) passes -6, -4, 6, 4, so both axes use the negated-then-plain
            // pattern.
            DevCommands.Resize(UIHelper.Selection.Multiple, -vector.X, -vector.Y, vector.X, vector.Y);
        }
        private void ResizeTopRight(Vector delta)
        {
            Vector vector = new Vector(delta.X / UIEditor.SharedCurrentScale, delta.Y / UIEditor.SharedCurrentScale);
            // The horizontal step appears only negated in the third argument, and the vertical
            // step is paired as -y, y.
            DevCommands.Resize(UIHelper.Selection.Multiple, 0.0, -vector.Y, -vector.X, vector.Y);
        }
        private void CreateThumb(ref Rectangle thumb, Cursor cursor, int index)
        {
            // An existing handle is left untouched, so repeat calls add no duplicate visuals to
            // _visuals.
            if (thumb != null)
                return;
            Rectangle rectangle = new Rectangle()
            {
                Fill = new SolidColorBrush(Colors.Gray)
            };
            rectangle.Tag = -1;
            rectangle.Cursor = cursor;
            rectangle.Height = 10.0;
            rectangle.Width = 10.0;
            rectangle.Opacity = 0.4;
            // Because thumb is passed by ref, this assignment sets the caller's handle field.
            thumb = rectangle;
            thumb.Cursor = cursor;
            thumb.MouseDown += new MouseButtonEventHandler(this.Thumb_MouseDown);
            thumb.MouseMove += new MouseEventHandler(this.Thumb_MouseMove);
            thumb.MouseUp += new MouseButtonEventHandler(this.Thumb_MouseUp);
            thumb.MouseLeave += new MouseEventHandler(this.Thumb_MouseLeave);
            // Adding the handle to _visuals is what makes it a visual child of the adorner; the
            // order of creation sets its index in GetVisualChild.
            this._visuals.Add(thumb);
        }
        private void EnsureSize(FrameworkElement element)
        {
            // Only an unset (NaN) width or height is filled from the adorned element's
            // DesiredSize; explicit sizes are kept.
            if (double.IsNaN(element.Width))
                element.Width = this.AdornedElement.DesiredSize.Width;
            if (!double.IsNaN(element.Height))
                return;
            element.Height = this.AdornedElement.DesiredSize.Height;
        }
    }
}
