/*
 * Lets a caller request a highlight over a rectangle and signal once the highlighted item has been
 * drawn.
 */
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.UserInterface {
  public interface ITelvarenHighlightService {
    void RequestHighlight (TelvarenRectangleF bounds);
    void HighlightedItemDrawn ();
  }
}
