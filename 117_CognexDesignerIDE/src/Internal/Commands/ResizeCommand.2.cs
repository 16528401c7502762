/*
 * Shifts an element's bounds by a stored offset: it subtracts the offset from position and size
 * and adds its rotation.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Commands;

public class ResizeCommand : PositioningCommand<Bounds>
{
    public Bounds Offset { get; set; }

    protected override void SetPosition(IRectangle element, Bounds args)
    {
        element.X = element.X - this.Offset.Left;
        element.Y = element.Y - this.Offset.Top;
        var w = element.Width - this.Offset.Width;
        // Width and height change only if the result stays positive. For example, a width of 10
        // with an offset width of 12 gives -2, so the width stays 10.
        if (w > 0)
        {
            element.Width = w;
        }

        var h = element.Height - this.Offset.Height;
        if (h > 0)
        {
            element.Height = h;
        }

        element.Rotation = element.Rotation + this.Offset.Rotation;
    }

    protected override string GetCommandType()
    {
        return (string)new KeyReference(23500).Resolve();
    }
}
