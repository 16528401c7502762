using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;

namespace Cognex.Telvaren.UserInterface
{
	/// <summary>
	/// Allows painting of a background.
	/// </summary>
	public interface ITelvarenPaintBackgroundService
	{
		/// <summary>
		/// Paints the background within the specified bounds.
		/// </summary>
		/// <param name="bounds">The region to paint.</param>
		/// <param name="sourceOffset">The offset into the source.</param>
		/// <param name="surface">The surface to paint on.</param>
		void PaintBackground(TelvarenRectangleF bounds, TelvarenVector2F sourceOffset, ITelvarenSurface surface);

		/// <summary>
		/// Gets the background color.
		/// </summary>
		TelvarenColor PaintBackgroundColor { get; }
	}
}
