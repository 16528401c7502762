/*
 * SetPosition sets only a rectangle's Width and Height from the Size argument, making the elements
 * equal in size while leaving their X and Y unchanged.
 */
using System.Windows;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Commands
{
    public class EqualSizeCommand : PositioningCommand<Size>
    {
        public EqualSizeCommand(IRectangle[] elements, Size sizeToSet)
      : base(elements, sizeToSet)
    {
    }

    protected override void SetPosition(IRectangle element, Size args)
    {
      element.Width = args.Width;
      element.Height = args.Height;
    }

    protected override string GetCommandType()
    {
      return Resources.labelAlignSizeEqual;
    }
  }
}
