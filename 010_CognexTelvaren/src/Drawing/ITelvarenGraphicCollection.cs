/*
 * A graphic that holds other graphics, so collections can nest.
 */
namespace Cognex.Telvaren.Drawing
{
	public interface ITelvarenGraphicCollection : ITelvarenGraphic
	{
		ITelvarenGraphic[] Graphics { get; }
		int Count { get; }

		void Add(ITelvarenGraphic graphic);
		void Clear();
	}
}
