/*
 * The shared base for graphics that wrap an In-Sight graphic. The pen and the label brush both
 * come from the wrapped graphic's color. PaintLabel puts text above and to the left of a point:
 * the layout box starts one label width left of p and 4 units plus one label height above it. The
 * layout box is 9999 by 9999, so it does not cut off ordinary labels.
 */
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.InSight.Graphic;

namespace Cognex.Telvaren.InSight.Graphics
{
  public abstract class TelvarenInSightGraphicBase : TelvarenGraphicBase
  {
    protected SolmetorGraphic _inSightGraphic;
    readonly ITelvarenBrush _brush;
    protected TelvarenInSightGraphicBase(SolmetorGraphic insightGraphic)
      : base(null, TelvarenPen.Get((TelvarenColor)insightGraphic.Color))
    {
      _inSightGraphic = insightGraphic;
      _brush = TelvarenBrush.Get((TelvarenColor)insightGraphic.Color);
    }

    public SolmetorGraphic InSightGraphic
    {
      get
      {
        return _inSightGraphic;
      }
    }

    protected void PaintLabel(ITelvarenSurface surface, TelvarenVector2F p, string label)
    {
      var label_size = surface.MeasureString(label, TelvarenFonts.SansSerif1);
      var p_label = new TelvarenRectangleF(p.X - label_size.X, p.Y - 4 - label_size.Y, 9999, 9999);
      surface.DrawString(label, TelvarenFonts.SansSerif1, _brush, p_label, new TelvarenStringFormat());
    }


  } // TelvarenInSightGraphicBase => TelvarenGraphicBase
}
