/*
 * Moves several web elements together as one undoable positioning command. Each element's absolute
 * target location is looked up by its GUID in one shared dictionary.
 */
using System.Collections.Generic;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.WebHMI.Controls;

namespace Cognex.Designer.WebHMI.IDE.Commands
{
    internal class MultiMoveCommand : PositioningCommand<Dictionary<string, Point>>
    {
        public MultiMoveCommand(IRectangle[] elements, Dictionary<string, Point> args)
            : base(elements, args)
        {
        }

        protected override string GetCommandType()
        {
            return WebHmiIdeResources.MultiMoveCommandType;
        }

        protected override void SetState(string name, Dictionary<string, Point> arg)
        {
            // A direct cast, so a registered component that is not a WebElement throws here
            // instead of being skipped.
            var component = (WebElement)Host.Register.GetComponent(name);

            Point newLocation;

            // The dictionary is keyed by GUID, while name is the register name. An element with no
            // entry stays where it is.
            if (!arg.TryGetValue(component.GUID, out newLocation))
            {
                return;
            }

            // Move takes absolute coordinates, so an entry of (40, 60) places the element at 40,
            // 60 whatever its old position was.
            component.Move(newLocation.X, newLocation.Y);
        }

        protected override void SetPosition(IRectangle element, Dictionary<string, Point> args)
        {
        }
    }
}
