using System;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Implementation;

namespace Cognex.Telvaren.Drawing.Implementation.Gdi
{
  /// <summary>
  /// A <see cref="TelvarenGdiPen"/> is a CompactFramework representation of a GDI pen.
  /// </summary>
  internal sealed class TelvarenGdiPen : TelvarenGdiObject
  {
    /// <summary>
    /// Get the <see cref="TelvarenGdiPen"/> that corresponds to an <see cref="Cognex.Telvaren.Drawing.ITelvarenPen"/>.
    /// </summary>
    /// <param name="pen">The <see cref="Cognex.Telvaren.Drawing.ITelvarenPen"/> that defines the attributes of the <see cref="TelvarenGdiPen"/>.</param>
    /// <returns>The cached or newly created <see cref="TelvarenGdiPen"/> for the pen.</returns>
    public static TelvarenGdiPen Get(ITelvarenPen pen)
    {
      // The pen is cached as a tag on the source pen object, which must implement
      // ITelvarenTagContainer; otherwise the cast yields null and GetTag throws.
      TelvarenGdiPen gdiPen = (TelvarenGdiPen)(pen as ITelvarenTagContainer).GetTag(typeof(TelvarenGdiPen));
      // A disposed cached pen has no usable handle, so it is rebuilt and replaces the stale tag.
      if (gdiPen == null || gdiPen.IsDisposed)
      {
        gdiPen = new TelvarenGdiPen(pen);
        (pen as ITelvarenTagContainer).SetTag(typeof(TelvarenGdiPen), gdiPen);
      }
      return gdiPen;
    }

    /// <summary>
    /// Creates a <see cref="TelvarenGdiPen"/> with the specified attributes.
    /// </summary>
    /// <param name="pen">The <see cref="Cognex.Telvaren.Drawing.ITelvarenPen"/> that defines the attributes of the <see cref="TelvarenGdiPen"/>.</param>
    private TelvarenGdiPen(ITelvarenPen pen)
    {
      Cognex.Telvaren.Implementation.TelvarenNativeMethods.PS style;

      switch (pen.DashStyle)
      {
        case TelvarenDashStyle.Dash:
          style = Cognex.Telvaren.Implementation.TelvarenNativeMethods.PS.PS_DASH;
          break;
        case TelvarenDashStyle.DashDot:
          style = Cognex.Telvaren.Implementation.TelvarenNativeMethods.PS.PS_DASHDOT;
          break;
        case TelvarenDashStyle.DashDotDot:
          style = Cognex.Telvaren.Implementation.TelvarenNativeMethods.PS.PS_DASHDOTDOT;
          break;
        case TelvarenDashStyle.Dot:
          style = Cognex.Telvaren.Implementation.TelvarenNativeMethods.PS.PS_DOT;
          break;
        // GDI has no custom or inclined dash styles, so these are drawn solid.
        case TelvarenDashStyle.Custom:
          style = Cognex.Telvaren.Implementation.TelvarenNativeMethods.PS.PS_SOLID;
          break;
        case TelvarenDashStyle.Inclined:
          style = Cognex.Telvaren.Implementation.TelvarenNativeMethods.PS.PS_SOLID;
          break;
        case TelvarenDashStyle.Solid:
        default:
          style = Cognex.Telvaren.Implementation.TelvarenNativeMethods.PS.PS_SOLID;
          break;
      }

      // Off CE, a geometric pen is made so that square end caps apply; on CE, CreatePen supports
      // only the basic styles.
      if (!TelvarenNativeMethods.IsCE)
      {

        Cognex.Telvaren.Implementation.TelvarenNativeMethods.LOGBRUSH lb;

        // A zero lbStyle is a solid brush, so lbHatch is ignored.
        lb.lbStyle = 0;
        lb.lbColor = TelvarenGdiHelpers.ColorToGdi(pen.Color);
        lb.lbHatch = 0;

        style |= Cognex.Telvaren.Implementation.TelvarenNativeMethods.PS.PS_GEOMETRIC | Cognex.Telvaren.Implementation.TelvarenNativeMethods.PS.PS_ENDCAP_SQUARE;
        // Convert.ToInt32 rounds the width to the nearest integer, with halves going to the even
        // value, so 2.5 gives 2.
        this.Handle = TelvarenNativeMethods.ExtCreatePen(style, System.Convert.ToInt32(pen.Width), ref lb, 0, null);
      }
      else
      {
        this.Handle = TelvarenNativeMethods.CreatePen(style, System.Convert.ToInt32(pen.Width), TelvarenGdiHelpers.ColorToGdi(pen.Color));
      }
    }

    /// <summary>
    /// Deletes the native GDI pen handle.
    /// </summary>
    /// <param name="handle">The native GDI pen handle to delete.</param>
    protected override void DeleteHandle(IntPtr handle)
    {
      Cognex.Telvaren.Implementation.TelvarenNativeMethods.DeletePen(handle);
    }
  }
}
