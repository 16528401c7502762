/*
 * Resizes several elements as one undoable step by adding per-element bounds deltas, looked up by
 * element GUID.
 */
using Cognex.Designer.Core;
using Host = Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.IDE.Internal.Commands;
using System.Collections.Generic;
using System.Windows;

namespace Cognex.Designer.WebHMI.IDE.Commands
{
    internal class MultiResizeCommand : PositioningCommand<Dictionary<string, Bounds>>
    {
        public MultiResizeCommand(IRectangle[] elements, Dictionary<string, Bounds> args)
             : base(elements, args)
        { }

        protected override string GetCommandType()
        {
            return "Resize";
        }

        protected override void SetState(string name, Dictionary<string, Bounds> arg)
        {
            var element = (WebElement)Host.Register.GetComponent(name);

            Bounds bounds;
            // Elements without an entry in the map are skipped.
            if (!arg.TryGetValue(element.GUID, out bounds))
            {
                return;
            }
            // Each Bounds field is a delta: X 100 with Left -10 becomes 90, and Width 50 with
            // Width 10 becomes 60.
            element.X += bounds.Left;
            element.Y += bounds.Top;
            element.Width += bounds.Width;
            element.Height += bounds.Height;
        }

        protected override void SetPosition(IRectangle element, Dictionary<string, Bounds> args)
        {
        }
    }
}
