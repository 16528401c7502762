/*
 * Command that subtracts Offset from an element's position and size and adds its Rotation,
 * reported under the Resize command type.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Commands
{
    public class ResizeCommand : PositioningCommand<Bounds>
    {
        public Bounds Offset { get; set; }

        protected override void SetPosition(IRectangle element, Bounds args)
        {
            element.X = element.X - this.Offset.Left;
            element.Y = element.Y - this.Offset.Top;

            var newWidth = element.Width - this.Offset.Width;
            // A size that would drop to zero or below is left unchanged, so a width of 10 minus 12
            // keeps the old width while X still shifts.
            if (newWidth > 0)
            {
                element.Width = newWidth;
            }

            var newHeight = element.Height - this.Offset.Height;
            if (newHeight > 0)
            {
                element.Height = newHeight;
            }

            element.Rotation = element.Rotation + this.Offset.Rotation;
        }

        protected override string GetCommandType()
        {
            return "Editor.Designer.Command.Resize";
        }
    }
}
