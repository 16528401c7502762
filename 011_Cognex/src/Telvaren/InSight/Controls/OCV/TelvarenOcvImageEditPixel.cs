/*
 * Holds one pixel change as read-only data: the image point, the color it had before, and the
 * color written to it. A set-pixels command writes NewColor for each point on Do and PreviousColor
 * on Undo.
 */
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
  public class TelvarenOcvImageEditPixel
  {
    public TelvarenColor PreviousColor
    {
      get
      {
        return _previousColor;
      }
    }

    public TelvarenColor NewColor
    {
      get
      {
        return _newColor;
      }
    }

    public TelvarenVector2 ImagePt
    {
      get
      {
        return _imagePt;
      }
    }

    private readonly TelvarenColor      _previousColor;
    private readonly TelvarenColor      _newColor;
    private readonly TelvarenVector2    _imagePt;

    public TelvarenOcvImageEditPixel(TelvarenColor previousColor, TelvarenColor newColor, TelvarenVector2 imagePt)
    {
      _previousColor  = previousColor;
      _newColor       = newColor;
      _imagePt        = imagePt;
    }
  }
}
