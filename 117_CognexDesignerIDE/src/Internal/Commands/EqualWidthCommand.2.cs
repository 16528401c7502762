/*
 * SetPosition sets only Width to its double argument, so the rectangle's height and position are
 * left as they are.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Commands
{
    public class EqualWidthCommand : PositioningCommand<double>
    {
        public EqualWidthCommand(IRectangle[] elements, double newWidth)
      : base(elements, newWidth)
    {
    }

    protected override void SetPosition(IRectangle element, double args)
    {
      element.Width = args;
    }

  protected override string GetCommandType()
    {
      return Resources.labelAlignWidthEqual;
    }
  }
}
