using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal {
   [ToolboxItem(false)]
   public class SolmetorSplitContainer : SplitContainer {

      private Color mSplitterColor = Color.FromArgb(0x51, 0x80, 0xd0); // blue

      /// <summary>
      /// Custom overriden paint if splitter must show special design.
      /// </summary>
      protected override void OnPaint(PaintEventArgs e) {
         // The base paint runs first so the two lines drawn here sit on top of the standard
         // splitter.
         base.OnPaint(e);
         Graphics g = e.Graphics;
         // The lines are centred on the splitter bar: with distance 200 and width 4 they start at
         // x 202.
         int xSplitterStart = SplitterDistance + (SplitterWidth / 2);
         int yPanelStart = this.Location.Y;
         int penWidth = 2;

         // Drawing the splitter. The oordinates of the splitter depends on the splitter distance and the panel coordinates.
         using (Pen pen = new Pen(mSplitterColor)) {
            pen.Width = penWidth;
            // Draws the coloured line half a pen width right of the centre, then a white line one
            // full pen width right of it, giving a two-tone edge.
            g.DrawLine(pen, new Point(xSplitterStart + (penWidth / 2), yPanelStart - 2), new Point(xSplitterStart + (penWidth / 2), yPanelStart + this.Height));
            pen.Color = Color.White;
            g.DrawLine(pen, new Point(xSplitterStart + penWidth, yPanelStart - 3), new Point(xSplitterStart + penWidth, yPanelStart + this.Height));
         }
      }

      /// <summary>
      /// Overriding the on resize to store the splitter distance, since flow panel layout messes up
      /// the SplitterDistance property value in certain cases
      /// </summary>
      protected override void OnResize(System.EventArgs e) {
         // The distance is read before the base resize and written back after it, so the splitter
         // stays at the same pixel offset when the control is resized.
         int newSplitterDistance = this.SplitterDistance;
         base.OnResize(e);
         this.SplitterDistance = newSplitterDistance;
      }

      /// <summary>
      /// Only read at paint time, so a new colour shows on the next repaint.
      /// </summary>
      public Color SplitterColor {
         get { return mSplitterColor; }
         set { mSplitterColor = value; }
      }
   }


}
