/*
 * Command that shifts an element by the negation of Offset, reported under the Move command type.
 */
using Cognex.Designer.Core;
using System.Windows;
namespace Cognex.Designer.IDE.Internal.Commands
{
    public class MoveCommand : PositioningCommand<Point>
    {
        public Point Offset { get; set; }

        protected override void SetPosition(IRectangle element, Point args)
        {
            // An Offset of (5, -3) moves the element by (-5, 3).
            element.Move(-this.Offset.X, -this.Offset.Y);
        }

        protected override string GetCommandType()
        {
            return "Editor.Designer.Command.Move";
        }
    }
}
