/*
 * Spaces the rectangles evenly along the vertical axis. It orders them by Y and adds up each gap
 * from one rectangle's bottom edge to the next one's top. It truncates the average to an integer,
 * then moves each later rectangle so that exactly that gap separates it from its predecessor.
 */
using System;
using System.Linq;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Commands
{
    public class EqualVertSpacingCommand : GroupPositioningCommand<object>
    {
        public EqualVertSpacingCommand(IRectangle[] elements)
      : base(elements, (object) null)
    {
    }

    protected override void ExecuteGroupCommand(IApplicationComponent[] components, object args)
    {
      IRectangle[] rectangles = RectangleExtensions.ToRectangles(components);
      // With zero or one rectangle there is no gap to average, and Count - 1 below would be zero.
      if (rectangles.Length <= 1)
        throw new ArgumentException(Resources.messageAlignmentCommandArgsInvalid);
      IOrderedEnumerable<IRectangle> orderedEnumerable = rectangles.Select<IRectangle, IRectangle>(comp => comp).OrderBy<IRectangle, double>((Func<IRectangle, double>) (comp => comp.Y));
      double newYPosition = 0.0;
      for (int index = 0; index <= orderedEnumerable.Count<IRectangle>() - 2; ++index)
      {
        Bounds bounds1 = new Bounds(orderedEnumerable.ElementAtOrDefault<IRectangle>(index));
        Bounds bounds2 = new Bounds(orderedEnumerable.ElementAtOrDefault<IRectangle>(index + 1));
        newYPosition += bounds2.Top - (bounds1.Top + bounds1.Height);
      }
      // The cast drops any fraction, so with total gaps of 25 over 2 gaps the common spacing is
      // 12.
      int num = (int) (newYPosition / (double) (orderedEnumerable.Count<IRectangle>() - 1));
      for (int index = 0; index <= orderedEnumerable.Count<IRectangle>() - 2; ++index)
      {
        IRectangle elementAtOrDefault1 = orderedEnumerable.ElementAtOrDefault<IRectangle>(index);
        Bounds bounds3 = new Bounds(elementAtOrDefault1);
        IRectangle elementAtOrDefault2 = orderedEnumerable.ElementAtOrDefault<IRectangle>(index + 1);
        Bounds bounds4 = new Bounds(elementAtOrDefault2);
        // Example: Tops 0, 30 and 45, heights 10, spacing 12: the second moves by 0 + 10 + 12 - 30
        // = -8 to Top 22, and the third moves by 22 + 10 + 12 - 45 = -1 to Top 44.
        double num1 = bounds3.Top + bounds3.Height + (double) num - bounds4.Top;
        elementAtOrDefault2.Y = elementAtOrDefault2.Y + num1;
      }
    }

  protected override string GetCommandType()
    {
      return Resources.labelAlignHorizSpacingEqual;
    }
  }
}
