using System;
using System.Linq;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Commands
{
    /// <summary>
    /// Moves each element so that its left edge touches the right edge of its left neighbour. The
    /// leftmost element stays where it is.
    /// </summary>
    public class RemoveHorizSpacingCommand : GroupPositioningCommand<object>
    {
        public RemoveHorizSpacingCommand(IRectangle[] elements)
      : base(elements, (object) null)
    {
    }

    protected override void ExecuteGroupCommand(IApplicationComponent[] components, object args)
    {
      IRectangle[] rectangles = RectangleExtensions.ToRectangles(components);
      if (rectangles.Length <= 1)
        throw new ArgumentException(Resources.messageAlignmentCommandArgsInvalid);
      // Sorted by X, so the chain follows left-to-right order whatever the vertical positions are.
      // The order is taken once, so moves made in earlier passes do not reorder the later ones.
      IRectangle[] orderedEnumerable = rectangles.Select<IRectangle, IRectangle>(comp => comp).OrderBy<IRectangle, double>((Func<IRectangle, double>) (comp => comp.X)).ToArray<IRectangle>();
      for (int index = 0; index <= orderedEnumerable.Count<IRectangle>() - 2; ++index)
      {
        IRectangle elementAtOrDefault1 = orderedEnumerable.ElementAtOrDefault<IRectangle>(index);
        Bounds bounds1 = new Bounds(elementAtOrDefault1);
        IRectangle elementAtOrDefault2 = orderedEnumerable.ElementAtOrDefault<IRectangle>(index + 1);
        Bounds bounds2 = new Bounds(elementAtOrDefault2);
        // Overlapping neighbours are pushed right, and separated ones are pulled left. For
        // example, A at 0 (w10) with B at 25 gives -15, so B moves to 10.
        double num = bounds1.Left + bounds1.Width - bounds2.Left;
        elementAtOrDefault2.X = elementAtOrDefault2.X + num;
      }
    }

    protected override string GetCommandType()
    {
      return Resources.labelAlignHorizSpacingRemove;
    }
  }
}
