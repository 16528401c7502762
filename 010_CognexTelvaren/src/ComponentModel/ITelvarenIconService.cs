/*
 * Renders an icon image at a requested size and pixel format.
 */
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;

namespace Cognex.Telvaren.ComponentModel
{
  public interface ITelvarenIconService
  {
    ITelvarenImage GetIcon(TelvarenVector2F desiredSize, TelvarenPixelFormat desiredFormat);
  }
}
