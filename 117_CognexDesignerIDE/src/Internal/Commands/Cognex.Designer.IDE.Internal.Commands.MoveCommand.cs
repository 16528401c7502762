/*
 * Moves rectangle elements through the positioning command base by the negated Offset, and reports
 * itself as a component move.
 */
using System.Windows;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Commands;

public class MoveCommand : PositioningCommand<Point>
{
	public Point Offset { get; set; }

	public MoveCommand(IRectangle[] elements, Point moveDistance)
		: base(elements, moveDistance)
	{
		Offset = moveDistance;
	}

	protected override void SetPosition(IRectangle element, Point args)
	{
		// The args parameter is ignored; for example, Offset (10, 5) moves each element by (-10,
		// -5).
		element.Move(-Offset.X, -Offset.Y);
	}

	protected override string GetCommandType()
	{
		return "MoveComponent";
	}
}
