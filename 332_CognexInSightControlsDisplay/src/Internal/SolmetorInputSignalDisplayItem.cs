using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Pairs a display text with a SolmetorInputSignal for the signal list.
	/// </summary>
	public class SolmetorInputSignalDisplayItem : SolmetorDisplayItem<SolmetorInputSignal>
	{
	}
}
