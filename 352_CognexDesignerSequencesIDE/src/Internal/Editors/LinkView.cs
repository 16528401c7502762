/*
 * Draws one connection between two blocks on a WPF canvas. When the source block's subject is not
 * further right than the destination's, it uses a straight Line between the pins; otherwise it
 * uses two short hooked Polylines, one at each pin. The Surface setter puts all three shapes on
 * the canvas. The SourceBlock, DestinationBlock and Link setters move event subscriptions from the
 * old object to the new one, and each of those events ends in UpdatePositions, which redraws from
 * the current pin positions. UpdatePositions and the disconnect handler re-run themselves on the
 * line's dispatcher when called from another thread, and Dispose takes the shapes off the canvas
 * and drops every subscription.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using NLog;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Editors.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors
{
   internal class LinkView : IDisposable
   {
      /// <summary>
      /// All three shapes share a green two-pixel stroke. Only the straight line starts visible, so
      /// a new view shows the straight form until an update chooses otherwise.
      /// </summary>
      public LinkView()
      {
         this.positionLine = new Line();
         this.positionLine.Stroke = new SolidColorBrush(Colors.Green);
         this.positionLine.StrokeThickness = 2;
         this.positionLine.Visibility = Visibility.Visible;

         this.uglyDottedLine = new Polyline();
         this.uglyDottedLine.Stroke = new SolidColorBrush(Colors.Green);
         this.uglyDottedLine.StrokeThickness = 2;
         this.uglyDottedLine.Visibility = Visibility.Hidden;

         this.arrowCodeIsSoUgly = new Polyline();
         this.arrowCodeIsSoUgly.Stroke = new SolidColorBrush(Colors.Green);
         this.arrowCodeIsSoUgly.StrokeThickness = 2;
         this.arrowCodeIsSoUgly.Visibility = Visibility.Hidden;
      }

      public Canvas Surface
      {
         get { return this.surface; }
         set
         {
            // Assigning a non-null canvas adds the three shapes to its children; assigning null
            // stores null and adds nothing.
            this.surface = value;
            if (this.surface != null)
            {
               this.surface.Children.Add(this.positionLine);
               this.surface.Children.Add(this.uglyDottedLine);
               this.surface.Children.Add(this.arrowCodeIsSoUgly);
            }
         }
      }

      public BlockItem SourceBlock
      {
         get { return this.sourceBlock; }
         set
         {
            // Assigning the same instance returns early so the handler is not subscribed twice.
            // The old block is unsubscribed before the new one is stored, so a replaced block no
            // longer triggers redraws.
            if (this.sourceBlock == value)
            {
               return;
            }

            if (this.sourceBlock != null)
            {
               this.sourceBlock.PositionChanged -= this.OnBlockPositionChanged;
            }

            this.sourceBlock = value;

            if (this.sourceBlock != null)
            {
               this.sourceBlock.PositionChanged += this.OnBlockPositionChanged;
            }
         }
      }

      public BlockItem DestinationBlock
      {
         get { return this.destinationBlock; }
         set
         {
            // Follows the same pattern as SourceBlock, with its own handler that also only calls
            // UpdatePositions.
            if (this.destinationBlock == value)
            {
               return;
            }

            if (this.destinationBlock != null)
            {
               this.destinationBlock.PositionChanged -= this.OnDestinationBlockPositionChanged;
            }

            this.destinationBlock = value;

            if (this.destinationBlock != null)
            {
               this.destinationBlock.PositionChanged += this.OnDestinationBlockPositionChanged;
            }
         }
      }

      public SequenceLink Link
      {
         get { return this.link; }
         set
         {
            // Disconnected and Changed are swapped together, so the view listens to one link at a
            // time.
            if (this.link == value)
            {
               return;
            }

            if (this.link != null)
            {
               this.link.Disconnected -= this.OnLinkDisconnected;
               this.link.Changed -= this.OnLinkChanged;
            }

            this.link = value;

            if (this.link != null)
            {
               this.link.Disconnected += this.OnLinkDisconnected;
               this.link.Changed += this.OnLinkChanged;
            }
         }
      }

      public void UpdatePositions()
      {
         // Shapes may only be changed on the thread that owns their dispatcher. Invoke blocks the
         // caller until the redraw has run on that thread.
         if (this.positionLine.Dispatcher.CheckAccess() == false)
         {
            this.positionLine.Dispatcher.Invoke(new Action(UpdatePositions));
            return;
         }

         // Nothing is redrawn until both blocks and their subjects exist and the link reports
         // connected. In that case the shapes keep their previous points and visibility.
         if (this.SourceBlock == null || this.SourceBlock.Subject == null)
         {
            return;
         }

         if (this.DestinationBlock == null || this.DestinationBlock.Subject == null)
         {
            return;
         }

         if (!this.Link.IsConnected)
         {
            return;
         }

         // Pins are looked up by the link's source and destination paths, giving canvas points for
         // the output and input ends.
         var startPoint = this.SourceBlock.GetOutputPinPosition(this.Link.SourcePath);
         var endPoint = this.DestinationBlock.GetInputPinPosition(this.Link.DestinationPath);

         // The check skips building the trace arguments when tracing is off.
         if (LinkView.logger.IsTraceEnabled)
         {
            LinkView.logger.Trace("Moving link from {0}.{1} to {2}.{3}", this.Link.SourceName, this.Link.SourcePath, this.Link.DestinationName, this.Link.DestinationPath);
         }

         // The choice compares the subjects' OffsetX, not the pin X values. For example, with
         // startPoint (300,50) and endPoint (100,80), the source hook runs (300,50), (320,50),
         // (320,40), (310,40) and the destination hook runs (100,80), (80,80), (80,70), (90,70).
         // Nothing is drawn across the gap between the blocks.
         if (this.SourceBlock.Subject.OffsetX > this.DestinationBlock.Subject.OffsetX)
         {
            // A z-index of -99 draws these shapes before canvas children left at the default
            // z-index of zero.
            Panel.SetZIndex(this.uglyDottedLine, -99);
            Panel.SetZIndex(this.arrowCodeIsSoUgly, -99);

            this.uglyDottedLine.Points.Clear();
            this.uglyDottedLine.Points.Add(new Point(startPoint.X, startPoint.Y));
            this.uglyDottedLine.Points.Add(new Point(startPoint.X + 20, startPoint.Y));
            this.uglyDottedLine.Points.Add(new Point(startPoint.X + 20, startPoint.Y - 10));
            this.uglyDottedLine.Points.Add(new Point(startPoint.X + 10, startPoint.Y - 10));

            this.arrowCodeIsSoUgly.Points.Clear();
            this.arrowCodeIsSoUgly.Points.Add(new Point(endPoint.X, endPoint.Y));
            this.arrowCodeIsSoUgly.Points.Add(new Point(endPoint.X - 20, endPoint.Y));
            this.arrowCodeIsSoUgly.Points.Add(new Point(endPoint.X - 20, endPoint.Y - 10));
            this.arrowCodeIsSoUgly.Points.Add(new Point(endPoint.X - 10, endPoint.Y - 10));

            this.uglyDottedLine.Visibility = Visibility.Visible;
            this.arrowCodeIsSoUgly.Visibility = Visibility.Visible;
            this.positionLine.Visibility = Visibility.Hidden;
            return;
         }

         // Equal offsets also take this branch, so blocks at the same OffsetX get a straight
         // pin-to-pin line.
         this.uglyDottedLine.Visibility = Visibility.Hidden;
         this.arrowCodeIsSoUgly.Visibility = Visibility.Hidden;
         this.positionLine.Visibility = Visibility.Visible;

         Panel.SetZIndex(this.positionLine, -99);
         this.positionLine.X1 = startPoint.X;
         this.positionLine.Y1 = startPoint.Y;

         this.positionLine.X2 = endPoint.X;
         this.positionLine.Y2 = endPoint.Y;
      }


      public void Dispose()
      {
         // Dispose(true) does all the work; the disposing flag is not consulted.
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      protected virtual void Dispose(bool disposing)
      {
         // A second call returns at once because isDisposed is already set.
         if (this.isDisposed)
         {
            return;
         }
         // When a surface was assigned, the shapes are removed from its children before
         // the references are cleared.
         if (this.Surface != null)
         {
            this.Surface.Children.Remove(this.positionLine);
            this.Surface.Children.Remove(this.uglyDottedLine);
            this.Surface.Children.Remove(this.arrowCodeIsSoUgly);
         }

         this.positionLine = null;
         this.uglyDottedLine = null;
         this.arrowCodeIsSoUgly = null;

         this.Surface = null;
         // Setting Link and both blocks to null through their setters removes every event handler,
         // so they stop calling into this view.
         this.Link = null;
         this.SourceBlock = null;
         this.DestinationBlock = null;

         this.isDisposed = true;
      }

      /// <summary>
      /// Source and destination use separate handlers, but both only trigger a redraw.
      /// </summary>
      private void OnBlockPositionChanged(object sender, EventArgs e)
      {
         this.UpdatePositions();
      }

      private void OnDestinationBlockPositionChanged(object sender, EventArgs e)
      {
         this.UpdatePositions();
      }

      private void OnLinkChanged(object sender, EventArgs e)
      {
         this.UpdatePositions();
      }

      private void OnLinkDisconnected(object sender, EventArgs e)
      {
         // This is marshalled the same way as UpdatePositions. Hiding all three shapes removes the
         // link from view, and their points stay as they were until the next redraw.
         if (positionLine.Dispatcher.CheckAccess() == false)
         {
            this.positionLine.Dispatcher.Invoke(() => this.OnLinkDisconnected(sender, e));
            return;
         }

         this.positionLine.Visibility = Visibility.Hidden;
         this.uglyDottedLine.Visibility = Visibility.Hidden;
         this.arrowCodeIsSoUgly.Visibility = Visibility.Hidden;
      }

      private Polyline arrowCodeIsSoUgly;
      private BlockItem destinationBlock;
      private SequenceLink link;
      private Canvas surface;
      private bool isDisposed;
      private Line positionLine;
      private Polyline uglyDottedLine;
      private BlockItem sourceBlock;

      /// <summary>
      /// This logger is used only for the trace message written in UpdatePositions.
      /// </summary>
      private static readonly Logger logger = (Logger)SystemLog.GetCurrentClassLogger();
   }
}
