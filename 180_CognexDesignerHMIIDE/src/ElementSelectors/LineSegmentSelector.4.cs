/*
 * Draws three drag handles over a selected line segment and turns mouse drags on them into line
 * edit commands. SelectElement and ClearSelection add this adorner to, or remove it from, the
 * adorner layer above an element's content. ArrangeOverride places a 10 by 10 handle on each end
 * of the line and a 16 by 16 handle at its midpoint. Mouse down captures the mouse and records a
 * position, each later move sends the change since the last position to DevLineCommands for the
 * current selection, and mouse up or leave ends the drag.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.IDE.Commands.LineCommands;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
    public partial class LineSegmentSelector : Adorner, IElementSelector
    {
        IElement m_SelectedElement;
        ILineSegment m_LineSegment;

        Thumb m_StartPointThumb;
        Rectangle m_MovingThumb;
        Thumb m_EndPointThumb;
        /// <summary>
        /// Child visuals of the adorner; VisualChildrenCount and GetVisualChild read from this
        /// collection, so only markers added here are shown.
        /// </summary>
        VisualCollection m_Adorners;

        Point m_StartPoint;

        /// <summary>
        /// Set on mouse down and cleared on mouse up or leave; OnMouseMove does nothing while it is
        /// false.
        /// </summary>
        bool m_IsMovingBegun;

        public IElement SelectedElement
        {
            get { return m_SelectedElement; }
        }

        protected override int VisualChildrenCount
        {
            get
            {
                return m_Adorners.Count;
            }
        }

        public void ClearSelection()
        {
            // If no adorner layer exists above the content, the method returns and leaves the
            // adorner where it is.
            AdornerLayer layer = AdornerLayer.GetAdornerLayer((Visual)SelectedElement.Content);
            if (layer == null)
            {
                return;
            }
            layer.Remove(this);
        }

        public void SelectElement(IElement element)
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer((Visual)element.Content);
            if (layer == null)
            {
                return;
            }
            layer.Add(this);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            double x, y;

            // Midpoint of the segment, e.g. start (0,0) and end (100,40) give (50,20), so the
            // moving handle covers 42 to 58 across and 12 to 28 down.
            x = (m_LineSegment.StartX + m_LineSegment.EndX) / 2;
            y = (m_LineSegment.StartY + m_LineSegment.EndY) / 2;

            // Start point thumb
            m_StartPointThumb.Arrange(new Rect(-5 + m_LineSegment.LineStartX,
                    -5 + m_LineSegment.LineStartY, 10, 10));

            // End point thumb
            m_EndPointThumb.Arrange(new Rect(-5 + m_LineSegment.LineEndX,
                -5 + m_LineSegment.LineEndY, 10, 10));

            //Moving Thumb
            m_MovingThumb.Arrange(new Rect(x - 8, y - 8, 16, 16));

            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return (Visual)m_Adorners[index];
        }

        void AddRectangleMarker(ref Rectangle thumb, Cursor cursor, int thickness)
        {
            // A marker that already exists is left alone, so repeated calls add no second copy to
            // m_Adorners and no second set of handlers.
            if (null != thumb)
            {
                return;
            }

            thumb = new Rectangle
            {
                Tag = -1,
                Cursor = cursor,
                Height = 10,
                Width = 10,
                Opacity = 0.4,
                Fill = new SolidColorBrush(Colors.Gray),
            };
            m_Adorners.Add(thumb);

            thumb.MouseDown += OnMouseDown;
            thumb.MouseUp += OnMouseUp;
            thumb.MouseMove += OnMouseMove;

            thumb.MouseLeave += new MouseEventHandler(thumb_MouseLeave);
        }

        void thumb_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the marker releases the capture and ends the drag, the same as releasing the
            // button.
            e.MouseDevice.Capture(null);
            m_IsMovingBegun = false;
        }

        void AddThumbMarker(ref Thumb thumb, Cursor cursor, int thickness)
        {
            if (null != thumb)
            {
                return;
            }

            thumb = new Thumb()
            {
                Tag = -1,
                Cursor = cursor,
                Height = thickness,
                Width = thickness,
                Opacity = 0.4,
                Background = new SolidColorBrush(Colors.Gray),
            };
            thumb.Cursor = cursor;
            m_Adorners.Add(thumb);
        }

        void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Capturing keeps mouse moves going to this marker while the pointer is dragged.
            e.MouseDevice.Capture((IInputElement)sender);
            m_IsMovingBegun = true;
            // Positions are taken relative to the parent, and OnMouseMove measures in that same
            // space.
            m_StartPoint = e.GetPosition((IInputElement)this.Parent);
        }

        void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (false == m_IsMovingBegun)
            {
                return;
            }

            var point = e.GetPosition((IInputElement)this.Parent);

            // The change is multiplied by the scale and divided by it again below, so for a
            // nonzero scale the result is the raw change, e.g. (4,2) at scale 2 becomes (8,4) and
            // then (4,2).
            var offset = (point - m_StartPoint) * UIEditor.SharedCurrentScale;
            // Storing the new position makes each move send only the step since the last event,
            // not the total since mouse down.
            m_StartPoint = point;
            offset = new Vector(offset.X / UIEditor.SharedCurrentScale, offset.Y / UIEditor.SharedCurrentScale);

            // The start handle moves only the first endpoint, the end handle only the second, and
            // the middle handle moves the whole line.
            if (sender == m_StartPointThumb)
            {
                DevLineCommands.MoveEndPoints(UIHelper.Selection.Multiple,
                    offset.X, offset.Y, 0, 0);
            }
            else if (sender == m_EndPointThumb)
            {
                DevLineCommands.MoveEndPoints(UIHelper.Selection.Multiple,
                    0, 0, offset.X, offset.Y);
            }
            else if (sender == m_MovingThumb)
            {
                DevLineCommands.MoveLine(UIHelper.Selection.Multiple, offset.X, offset.Y);
            }
        }

        void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            e.MouseDevice.Capture(null);
            m_IsMovingBegun = false;
        }
    }
}
