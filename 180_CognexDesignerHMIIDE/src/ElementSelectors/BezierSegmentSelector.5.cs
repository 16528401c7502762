/*
 * Draws four small gray square handles over a bezier segment's start point, two control points and
 * end point, and lets the user drag them to edit those coordinates. SelectElement attaches the
 * adorner to the adorner layer of the element's content, and ClearSelection detaches it.
 * ArrangeOverride centers each handle on the segment's current coordinate. Mouse down on a handle
 * captures the mouse and records the position. Each later move adds the scaled distance since the
 * last position to that handle's coordinate pair, until mouse up or leave releases capture.
 */
using System.Collections.Generic;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows.Input;
using DVector = System.Windows.Vector;

namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
    /// <summary>
    /// BezierSegment Selector to manage a bezier curve
    /// </summary>
    public partial class BezierSegmentSelector : Adorner, IElementSelector
    {
        #region Fields

        private IElement selectedElement = null;
        /// <summary>
        /// Holds the handle rectangles as the adorner's visual children, exposed through
        /// VisualChildrenCount and GetVisualChild.
        /// </summary>
        private VisualCollection _visualCollection;
        /// <summary>
        /// Source of the coordinates read in ArrangeOverride and the object that drag moves write
        /// back to.
        /// </summary>
        private IBezierSegment bezierSegment;

        private Rectangle controlPoint1 = null;              // Start selector point

        private Rectangle controlPoint2 = null;              // First control selector point
        private Rectangle controlPoint3 = null;              // End selector point
        private Rectangle controlPoint4 = null;              // Second control selector point

        /// <summary>
        /// Set by HandleMouseDown and cleared by mouse up or leave, so moves without a pressed
        /// handle are ignored.
        /// </summary>
        private bool isDragging;
        /// <summary>
        /// Position of the previous mouse event in the parent's coordinates, so each move applies
        /// only the change since that event.
        /// </summary>
        private Point lastClick;

        #endregion Fields

        #region IElementSelector Members
        public IElement SelectedElement
        {
            get
            {
                return this.selectedElement;
            }
        }

        public void ClearSelection()
        {
            // If the content has no adorner layer, nothing is removed.
            AdornerLayer aml = AdornerLayer.GetAdornerLayer((Visual)SelectedElement.Content);
            aml?.Remove(this);
        }

        public void SelectElement(IElement element)
        {
            // Without an adorner layer the selector is not shown, and the method returns without
            // error.
            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer((Visual)element.Content);
            if (adornerLayer == null)
            {
                return;
            }
            adornerLayer.Add(this);
        }

        // Arrange the Adorners.
        protected override Size ArrangeOverride(Size finalSize)
        {

            // Each 10x10 handle is offset by half its size so it centers on the point, e.g. StartX
            // 100, StartY 40 gives the rect (95, 35, 10, 10). The end point uses controlPoint3 and
            // the second control point uses controlPoint4.
            controlPoint1.Arrange(new Rect(bezierSegment.StartX - (5), bezierSegment.StartY - (5), 10, 10));
            controlPoint2.Arrange(new Rect(bezierSegment.Point1X - 5, bezierSegment.Point1Y - 5, 10, 10));
            controlPoint4.Arrange(new Rect(bezierSegment.Point2X - (5), bezierSegment.Point2Y - (5), 10, 10));

            controlPoint3.Arrange(new Rect(bezierSegment.Point3X - 5, bezierSegment.Point3Y - 5, 10, 10));

            return finalSize;
        }

        // Override the VisualChildrenCount and GetVisualChild properties to interface with 
        // the adorner's visual collection.
        protected override int VisualChildrenCount { get { return this._visualCollection.Count; } }

        protected override Visual GetVisualChild(int index)
        {
            return (Visual)this._visualCollection[index];
        }


        #endregion IElementSelector Members

        #region Private Methods
        /// <summary>
        ///  Create a adornershape
        /// </summary>
        private void AddAdornerShape(ref Rectangle shape, Cursor cursor, int index)
        {
            // An existing handle is kept, so repeated calls neither add a second visual nor attach
            // the handlers twice.
            if (shape != null)
            {
                return;
            }

            Rectangle tempShape = new Rectangle()
            {
                Fill = new SolidColorBrush(Colors.Gray),
            };
            tempShape.Tag = -1;
            tempShape.Cursor = cursor;
            tempShape.Height = 10;
            tempShape.Width = 10;
            tempShape.Opacity = 0.4;
            shape = tempShape;

            shape.Cursor = cursor;
            // All handles share these handlers, which tell the handles apart by the sender.
            shape.MouseDown += new MouseButtonEventHandler(this.HandleMouseDown);
            shape.MouseMove += new MouseEventHandler(this.InvertShape_MouseMove);
            shape.MouseUp += new MouseButtonEventHandler(this.point_MouseUp);
            shape.MouseLeave += new MouseEventHandler(this.point_MouseLeave);

            this._visualCollection.Add(shape);
        }

        private void PositionSelector(FrameworkElement element)
        {
            // Width and Height fall back to the adorned element's desired size only while they are
            // unset (NaN).
            if (double.IsNaN(this.Width))
            {
                this.Width = this.AdornedElement.DesiredSize.Width;
            }
            if (double.IsNaN(this.Height))
            {
                this.Height = this.AdornedElement.DesiredSize.Height;
            }
        }

        private void HandleMouseDown(object sender, MouseButtonEventArgs e)
        {
            lastClick = e.GetPosition((IInputElement)this.Parent);

            // Capturing the handle keeps later mouse events routed to it during the drag.
            e.MouseDevice.Capture((System.Windows.IInputElement)sender);

            isDragging = true;
        }

        private void InvertShape_MouseMove(object sender, MouseEventArgs e)
        {
            if (!isDragging)
            {
                return;
            }

            Point position = e.GetPosition((IInputElement)this.Parent);
            DVector offset = position - lastClick;

            // The offset is multiplied by the shared editor scale, e.g. a move of (3, -2) at scale
            // 2 changes the coordinates by (6, -4).
            offset = offset * UIEditor.SharedCurrentScale;

            // Updating before the coordinates change makes the next move measure from this
            // position.
            lastClick = position;

            // The first control handle is handled here with an early return. The switch covers the
            // other three, and an unmatched sender changes nothing.
            if (sender == controlPoint2)
            {
                bezierSegment.Point1X = bezierSegment.Point1X + offset.X;
                bezierSegment.Point1Y = bezierSegment.Point1Y + offset.Y;
                return;
            }

            switch (sender)
            {
                case var value when value == controlPoint4:
                    {
                        // The local only aliases the segment field, so the writes change the
                        // segment itself.
                        var shape = bezierSegment;
                        shape.Point2X = shape.Point2X + offset.X;
                        shape.Point2Y = shape.Point2Y + offset.Y;
                        break;
                    }
                case var value when value == controlPoint3:
                    {
                        var shape = bezierSegment;
                        shape.Point3X = shape.Point3X + offset.X;
                        shape.Point3Y = shape.Point3Y + offset.Y;
                        break;
                    }
                case var value when value == controlPoint1:
                    {
                        var shape = bezierSegment;
                        shape.StartX = shape.StartX + offset.X;
                        shape.StartY = shape.StartY + offset.Y;
                        break;
                    }
                default:
                    break;
            }

        }

        private void point_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing capture and clearing the flag ends the drag; leaving the handle does the
            // same.
            e.MouseDevice.Capture(null);
            this.isDragging = false;
        }

        private void point_MouseLeave(object sender, MouseEventArgs e)
        {
            e.MouseDevice.Capture(null);
            this.isDragging = false;
        }

        #endregion Private Methods
    }
}
