/*
 * Applies a bounds delta to rectangle elements through the positioning command base. The position
 * is offset, the size shrinks only while it stays positive, and the rotation is added. The command
 * reports itself as a component resize.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Commands;

public class ResizeCommand : PositioningCommand<Bounds>
{
	public Bounds Offset { get; set; }

	public ResizeCommand(IRectangle[] elements, Bounds offset)
		: base(elements, offset)
	{
		Offset = offset;
	}

	protected override void SetPosition(IRectangle element, Bounds args)
	{
		element.X -= Offset.Left;
		element.Y -= Offset.Top;
		// The width changes only if the result is positive; for example, width 50 with
		// Offset.Width 60 gives -10, so the width stays 50.
		double num2 = element.Width - Offset.Width;
		if (num2 > 0.0)
		{
			element.Width = num2;
		}
		double num3 = element.Height - Offset.Height;
		if (num3 > 0.0)
		{
			element.Height = num3;
		}
		element.Rotation += Offset.Rotation;
	}

	protected override string GetCommandType()
	{
		return "ResizeComponent";
	}
}
