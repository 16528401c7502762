using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Pairs a display text with a SolmetorDioLineDirection for a list.
	/// </summary>
	public class SolmetorDioLineDirectionDisplayItem : SolmetorDisplayItem<SolmetorDioLineDirection>
	{
	}
}
