/*
 * A graphic with a settable ZOrder for stacking among other graphics.
 */
namespace Cognex.Telvaren.Drawing
{
	public interface ITelvarenOrderedGraphic : ITelvarenGraphic
	{
		int ZOrder { get; set; }
	}
}
