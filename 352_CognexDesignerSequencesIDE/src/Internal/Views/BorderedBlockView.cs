using System.Windows;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    /// <summary>
    /// Base of the block views whose border takes the links (the sub task block): a rectangular body, so links
    /// meet its left edge on the input side and its right edge on the output side, between its top and bottom.
    /// No part held it; written from its users (SubTaskBlockView, and the sequence editor that asks a block view
    /// under the mouse for its border).
    /// </summary>
    public class BorderedBlockView : BlockView, IBorderedBlockView
    {
        public double GetTopBorderLimit(Visual ancestor) => this.TransformToAncestor(ancestor).Transform(new Point(0, 0)).Y;

        public double GetBottomBorderLimit(Visual ancestor) => this.TransformToAncestor(ancestor).Transform(new Point(0, this.ActualHeight)).Y;

        public Point GetProjectedBorderPoint(Visual ancestor, Point point, bool onInputSide)
        {
            var topLeft = this.TransformToAncestor(ancestor).Transform(new Point(0, 0));
            return new Point(onInputSide ? topLeft.X : topLeft.X + this.ActualWidth, point.Y);
        }
    }
}
