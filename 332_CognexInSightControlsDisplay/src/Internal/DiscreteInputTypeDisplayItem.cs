/*
 * Pairs display text with a DiscreteInputType value for the type lists.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
	public class DiscreteInputTypeDisplayItem : SolmetorDisplayItem<DiscreteInputType>
	{
	}
}
