using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Pairs a display text with a SolmetorOutputType for a list.
	/// </summary>
	public class SolmetorOutputTypeDisplayItem : SolmetorDisplayItem<SolmetorOutputType>
	{
	}
}
