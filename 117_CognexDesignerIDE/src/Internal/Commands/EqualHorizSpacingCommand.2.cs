/*
 * Spaces the rectangles evenly along the horizontal axis. It orders them by X and sums the gaps
 * between neighbouring pairs. It truncates the average gap to a whole number, then shifts each
 * later rectangle so its left edge sits that far past the right edge of the one before it.
 */
using System;
using System.Linq;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Commands
{
    public class EqualHorizSpacingCommand : GroupPositioningCommand<object>
    {
        public EqualHorizSpacingCommand(IRectangle[] elements)
      : base(elements, (object) null)
    {
    }

    protected override void ExecuteGroupCommand(IApplicationComponent[] components, object args)
    {
      IRectangle[] rectangles = RectangleExtensions.ToRectangles(components);
      // At least two rectangles are needed; otherwise there is no gap, and the later division by
      // Count - 1 would be by zero.
      if (rectangles.Length <= 1)
        throw new ArgumentException(Resources.messageAlignmentCommandArgsInvalid);
      IOrderedEnumerable<IRectangle> orderedEnumerable = rectangles.Select<IRectangle, IRectangle>(comp => comp).OrderBy<IRectangle, double>((Func<IRectangle, double>) (comp => comp.X));
      double newXPosition = 0.0;
      for (int index = 0; index <= orderedEnumerable.Count<IRectangle>() - 2; ++index)
      {
        Bounds bounds1 = new Bounds(orderedEnumerable.ElementAtOrDefault<IRectangle>(index));
        Bounds bounds2 = new Bounds(orderedEnumerable.ElementAtOrDefault<IRectangle>(index + 1));
        // Overlapping neighbours give a negative gap, which lowers the total.
        newXPosition += bounds2.Left - (bounds1.Left + bounds1.Width);
      }
      // Example: Lefts 0, 30 and 45, each width 10, give gaps of 20 and 5; 25 / 2 truncates to 12.
      int num = (int) (newXPosition / (double) (orderedEnumerable.Count<IRectangle>() - 1));
      for (int index = 0; index <= orderedEnumerable.Count<IRectangle>() - 2; ++index)
      {
        IRectangle elementAtOrDefault1 = orderedEnumerable.ElementAtOrDefault<IRectangle>(index);
        Bounds bounds3 = new Bounds(elementAtOrDefault1);
        IRectangle elementAtOrDefault2 = orderedEnumerable.ElementAtOrDefault<IRectangle>(index + 1);
        Bounds bounds4 = new Bounds(elementAtOrDefault2);
        double num1 = bounds3.Left + bounds3.Width + (double) num - bounds4.Left;
        elementAtOrDefault2.X = elementAtOrDefault2.X + num1;
      }
    }

  protected override string GetCommandType()
    {
      return Resources.labelAlignHorizSpacingEqual;
    }
  }
}
