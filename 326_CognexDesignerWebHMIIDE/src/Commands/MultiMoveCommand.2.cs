/*
 * Moves several elements as one undoable step, each by its own offset looked up in a dictionary
 * keyed by element GUID.
 */
using Cognex.Designer.Core;
using Host = Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.IDE.Internal.Commands;
using System.Collections.Generic;
using System.Windows;

namespace Cognex.Designer.WebHMI.IDE.Commands
{
    internal class MultiMoveCommand : PositioningCommand<Dictionary<string, Point>>
    {
        public MultiMoveCommand(IRectangle[] elements, Dictionary<string, Point> args)
             : base(elements, args)
        { }

        protected override string GetCommandType()
        {
            return "Move";
        }

        protected override void SetState(string name, Dictionary<string, Point> arg)
        {
            var element = (WebElement)Host.Register.GetComponent(name);

            Point point;
            // Elements whose GUID has no entry are left in place. A found point is a relative
            // shift passed to Move.
            if (!arg.TryGetValue(element.GUID, out point))
            {
                return;
            }
            element.Move(point.X, point.Y);
        }

        protected override void SetPosition(IRectangle element, Dictionary<string, Point> args)
        {
        }
    }
}
