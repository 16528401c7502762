using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;

namespace Cognex.Telvaren.UserInterface
{
	/// <summary>
	/// Allows highlighting of the image.
	/// </summary>
	public interface ITelvarenHighlightService
	{
		/// <summary>
		/// Highlights the specified image.
		/// </summary>
		/// <param name="bounds">What to highlight.</param>
		void RequestHighlight(TelvarenRectangleF bounds);

		/// <summary>
		/// Notification that the highlighted item has been drawn.
		/// </summary>
		void HighlightedItemDrawn();
	}
}
