/*
 * Shows three draggable handles over a selected line shape and turns handle drags into line edit
 * commands. The constructor builds the handles into a visual collection, which the visual child
 * overrides expose so WPF renders and hit-tests them. ArrangeOverride places the handles from the
 * line's coordinates on each layout pass. A mouse down on a handle captures the mouse and records
 * the position. Each move then sends the offset since the last event to DevLineCommands for the
 * current multiple selection, and mouse up or leave releases capture and ends the drag.
 */
using Cognex.Designer.HMI.IDE.Commands.LineCommands;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
   public class LineSegmentSelector : Adorner, IElementSelector
   {
      private readonly ILineSegment m_LineSegment;
      private readonly Rectangle m_MiddleControlPoint;
      private readonly Rectangle m_StartControlPoint;
      private readonly Rectangle m_EndControlPoint;
      private readonly VisualCollection m_VisualChildren;
      private Point m_StartPoint;
      private bool m_IsDragging;
      private readonly IElement m_SelectedElement;

      public LineSegmentSelector ( UIElement adornedElement )
          : base ( adornedElement )
      {
         // get the element
         var shape = (Shape) adornedElement;

         // The adorned element must be a Shape whose Tag is an IElement that also implements
         // ILineSegment; otherwise these casts throw InvalidCastException.
         m_SelectedElement = (IElement) shape.Tag;

         m_LineSegment = (ILineSegment) SelectedElement;
         m_VisualChildren = new VisualCollection ( this );

         PrepareControlPoint ( ref m_StartControlPoint, System.Windows.Input.Cursors.SizeNWSE, 10 );
         PrepareControlPoint ( ref m_EndControlPoint, System.Windows.Input.Cursors.SizeNESW, 10 );
         // Handles are added start, end, middle, so the larger middle handle is the last child and
         // renders above the end handles where they overlap.
         PrepareControlPoint ( ref m_MiddleControlPoint, System.Windows.Input.Cursors.SizeAll, 16 );
      }

      public IElement SelectedElement => m_SelectedElement;

      protected override int VisualChildrenCount => m_VisualChildren.Count;

      public void ClearSelection ( )
      {
         // If the element's Content has no adorner layer above it, nothing is removed and the call
         // returns quietly.
         var adornerLayer = AdornerLayer.GetAdornerLayer ( SelectedElement.Content );
         if ( adornerLayer == null )
            return;
         adornerLayer.Remove ( this );
      }

      public void SelectElement ( IElement element )
      {
         // Attaches to the layer of the passed element's Content, which need not be the adorned
         // element; without a layer the adorner is not shown.
         var adornerLayer = AdornerLayer.GetAdornerLayer ( element.Content );
         if ( adornerLayer == null )
            return;
         adornerLayer.Add ( this );
      }

      protected override Size ArrangeOverride ( Size finalSize )
      {
         // Centres the 16-pixel middle handle on the midpoint: a line from (0,0) to (100,40) puts
         // it at (42,12,16,16); the end handles below subtract 5 to centre their 10 pixels.
         var controlPointPosition = new Rect ( ( m_LineSegment.StartX + m_LineSegment.EndX ) / 2 - 8, ( m_LineSegment.StartY + m_LineSegment.EndY ) / 2 - 8, 16, 16 );
         m_MiddleControlPoint.Arrange ( controlPointPosition );

         m_StartControlPoint.Arrange ( new Rect ( m_LineSegment.LineStartX - 5, m_LineSegment.LineStartY - 5, 10, 10 ) );
         m_EndControlPoint.Arrange ( new Rect ( m_LineSegment.LineEndX - 5, m_LineSegment.LineEndY - 5, 10, 10 ) );

         return finalSize;
      }

      protected override Visual GetVisualChild ( int index )
      {
         return m_VisualChildren [ index ];
      }

      private void PrepareControlPoint ( ref Rectangle controlPoint, Cursor cursor, int size )
      {
         // A handle is only built while its field is still null, so a repeat call keeps the
         // existing handle and does not attach its event handlers twice.
         if ( controlPoint == null )
         {
            controlPoint = new Rectangle
            {
               Fill = new SolidColorBrush ( Colors.Gray ),
               Tag = -1,
               Cursor = cursor,
               Height = size,
               Width = size,
               Opacity = .4
            };
            controlPoint.Cursor = cursor;
            controlPoint.MouseDown += controlPoint_MouseDown;

            controlPoint.MouseUp += peCP_MouseUp;
            controlPoint.MouseLeave += peCP_MouseLeave;
            controlPoint.MouseMove += peCP_MouseMove;
            m_VisualChildren.Add ( controlPoint );
         }
      }

      private void PrepareControlPoint ( ref Thumb controlPoint, Cursor cursor, int size )
      {
         if ( controlPoint == null )
         {
            controlPoint = new Thumb
            {
               Tag = -1,
               Cursor = cursor,
               Height = size,
               Width = size,
               Opacity = .4,
               Background = new SolidColorBrush ( Colors.Gray ),
            };
            controlPoint.Cursor = Cursor;

            m_VisualChildren.Add ( controlPoint );
         }
      }

      private void controlPoint_MouseDown ( object sender, MouseButtonEventArgs e )
      {
         // Capture routes the following move and up events to this handle even when the pointer is
         // outside it.
         e.MouseDevice.Capture ( sender as IInputElement );
         m_IsDragging = true;
         m_StartPoint = e.GetPosition ( (IInputElement) Parent );
      }

      private void peCP_MouseLeave ( object sender, MouseEventArgs e )
      {
         // Leaving the handle releases capture and clears the drag flag, so later moves are
         // ignored until the next mouse down.
         e.MouseDevice.Capture ( null );
         m_IsDragging = false;
      }

      private void peCP_MouseMove ( object sender, MouseEventArgs e )
      {
         if ( !m_IsDragging )
            return;

         var currentPoint = e.GetPosition ( (IInputElement) Parent );

         Vector scaledMove = Point.Subtract ( currentPoint, m_StartPoint ) * UIEditor.SharedCurrentScale;
         // Resetting the start point on every event gives each command an incremental offset, not
         // the total since mouse down.
         m_StartPoint = currentPoint;
         Vector realMove = new Vector ( scaledMove.X / UIEditor.SharedCurrentScale, scaledMove.Y / UIEditor.SharedCurrentScale );

         // The sending handle picks the command: the middle one moves whole lines, an end one
         // moves only its own end and passes zero for the other.
         if ( sender == m_MiddleControlPoint )
            DevLineCommands.MoveLine ( UIHelper.Selection.Multiple, realMove.X, realMove.Y );
         else if ( sender == m_EndControlPoint )
            DevLineCommands.MoveEndPoints ( UIHelper.Selection.Multiple, 0, 0, realMove.X, realMove.Y );
         else if ( sender == m_StartControlPoint )
            DevLineCommands.MoveEndPoints ( UIHelper.Selection.Multiple, realMove.X, realMove.Y, 0, 0 );
      }

      private void peCP_MouseUp ( object sender, MouseButtonEventArgs e )
      {
         e.MouseDevice.Capture ( null );
         m_IsDragging = false;
      }
   }
}
