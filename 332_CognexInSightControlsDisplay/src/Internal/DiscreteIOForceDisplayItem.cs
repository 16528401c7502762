/*
 * Pairs display text with a DiscreteIOForce value, as in the shared force list.
 */
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.Controls.Display.Internal
{
	public class DiscreteIOForceDisplayItem : SolmetorDisplayItem<DiscreteIOForce>
	{
	}
}
