/*
 * Resizes and shifts several web elements together as one undoable positioning command. Each
 * element gets its own Bounds change, looked up by its GUID in a shared dictionary.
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
    internal class MultiResizeCommand : PositioningCommand<Dictionary<string, Bounds>>
    {
        public MultiResizeCommand(IRectangle[] elements, Dictionary<string, Bounds> args)
            : base(elements, args)
        {
        }

        protected override string GetCommandType()
        {
            return WebHmiIdeResources.MultiResizeCommandType;
        }

        protected override void SetState(string name, Dictionary<string, Bounds> arg)
        {
            var component = (WebElement)Host.Register.GetComponent(name);

            Bounds newBounds;
            // Elements whose GUID has no entry are left unchanged. As in the move command, a
            // component that is not a WebElement fails the cast above.
            if (!arg.TryGetValue(component.GUID, out newBounds))
            {
                return;
            }

            // Every Bounds field is a delta added to the current value. For example, X 100 with
            // Left -10 becomes 90, and Width 50 with Width 20 becomes 70.
            component.X = component.X + newBounds.Left;
            component.Y = component.Y + newBounds.Top;
            component.Width = component.Width + newBounds.Width;
            component.Height = component.Height + newBounds.Height;
        }

        protected override void SetPosition(IRectangle element, Dictionary<string, Bounds> args)
        {
        }
    }
}
