/*
 * Paints a background for a rectangle into a surface, shifted by a source offset, and exposes a
 * background color.
 */
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.UserInterface {
  public interface ITelvarenPaintBackgroundService {
    void PaintBackground (TelvarenRectangleF bounds, TelvarenVector2F sourceOffset, ITelvarenSurface surface);
    TelvarenColor PaintBackgroundColor { get; }
  }
}
