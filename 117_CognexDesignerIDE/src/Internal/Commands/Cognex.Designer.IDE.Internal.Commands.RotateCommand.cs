/*
 * Rotates rectangle elements by an angle through the positioning command base. The result is
 * clamped to the range -180 to 180 degrees.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Commands;

public class RotateCommand : PositioningCommand<double>
{
	public RotateCommand(IRectangle[] elements, double rotation)
		: base(elements, rotation)
	{
	}

	protected override void SetPosition(IRectangle element, double args)
	{
		double num = element.Rotation + args;
		// The clamp is applied after adding the angle; for example, a rotation of 170 plus 30
		// gives 200, which is stored as 180.
		if (num > 180.0)
		{
			num = 180.0;
		}
		if (num < -180.0)
		{
			num = -180.0;
		}
		element.Rotation = num;
	}

	protected override string GetCommandType()
	{
		return "RotateComponent";
	}
}
