/*
 * Text scaling modes numbered from 1, so the default value 0 matches none.
 */
namespace Cognex.Telvaren.Drawing
{
	public enum TelvarenTextScaleMode
	{
		Proportional = 1,
		ShrinkOnly,
		Fixed,
		GrowOnly,
		Double,
		Fit,
		StepTwoThirds,
		UIScale,
		ZoomIn,
		ZoomOut
	}
}
