namespace Cognex.Telvaren.Drawing.Implementation.Gdi
{
  /// <summary>
  /// An internal class containing some convenience methods that operate on GDI primitives.
  /// </summary>
  internal sealed class TelvarenGdiHelpers
  {
    /// <summary>
    /// Converts a TelvarenColor to its GDI representation.
    /// </summary>
    /// <param name="c">TelvarenColor to be converted.</param>
    /// <returns>An int that represents the GDI representation of the <see cref="Cognex.Telvaren.Drawing.TelvarenColor"/> structure.</returns>
    public static int ColorToGdi(TelvarenColor c)
    {
      System.Drawing.Color gdiC = System.Drawing.Color.FromArgb(c.Argb);
      // GDI COLORREF layout is 0x00BBGGRR, so red goes in the low byte and alpha is dropped; for
      // example ARGB 0xFF112233 becomes 0x00332211.
      return gdiC.B << 16 | gdiC.G << 8 | gdiC.R;
    }

    /// <summary>
    /// Converts a GDI color to a <see cref="System.Drawing.Color"/>.
    /// </summary>
    /// <param name="gdiColor">Integer that represents the GDI color containing blue in bits 16 to 24 inclusive,
    /// green in bits 8 to 16 inclusive, and red in bits 0 to bits 8 inclusive.</param>
    /// <returns>A <see cref="System.Drawing.Color"/> representation of the GDI color.</returns>
    public static System.Drawing.Color GdiToColor(int gdiColor)
    {
      // Inverse of the COLORREF layout: the low byte is red, and the resulting Color is fully
      // opaque whatever was in the top byte.
      return System.Drawing.Color.FromArgb((gdiColor & 0x000000ff), (gdiColor & 0x0000ff00) >> 8, (gdiColor & 0x00ff0000) >> 16);
    }

    /// <summary>
    /// Gets the appropriate DrawTextEx format flags given a certain <see cref="Cognex.Telvaren.Drawing.TelvarenStringFormat"/>.
    /// </summary>
    /// <param name="format">The <see cref="Cognex.Telvaren.Drawing.TelvarenStringFormat"/> to be converted to DrawTextEx format flags.</param>
    /// <returns>The equivalent DrawTextEx format flags from the <see cref="Cognex.Telvaren.Drawing.TelvarenStringFormat"/>.</returns>
    internal static Cognex.Telvaren.Implementation.TelvarenNativeMethods.TextFormat GetTextFormat(TelvarenStringFormat format)
    {
      // DT_NOPREFIX is always set, so an ampersand is drawn literally rather than underlining the
      // next character.
      Cognex.Telvaren.Implementation.TelvarenNativeMethods.TextFormat textFormat = Cognex.Telvaren.Implementation.TelvarenNativeMethods.TextFormat.DT_NOPREFIX;
      // Left alignment adds no flag, because DT_LEFT is the zero default.
      switch (format.HorizontalAlignment)
      {
        case TelvarenHorizontalAlignment.Center:
          textFormat |= Cognex.Telvaren.Implementation.TelvarenNativeMethods.TextFormat.DT_CENTER;
          break;
        case TelvarenHorizontalAlignment.Right:
          textFormat |= Cognex.Telvaren.Implementation.TelvarenNativeMethods.TextFormat.DT_RIGHT;
          break;
      }

      // Top alignment adds no flag, because DT_TOP is the zero default.
      switch (format.VerticalAlignment)
      {
        case TelvarenVerticalAlignment.Center:
          // DrawTextEx honours DT_VCENTER and DT_BOTTOM only with DT_SINGLELINE, so vertical
          // centring or bottom alignment forces single-line text even when wrapping is requested
          // below.
          textFormat |= Cognex.Telvaren.Implementation.TelvarenNativeMethods.TextFormat.DT_VCENTER | Cognex.Telvaren.Implementation.TelvarenNativeMethods.TextFormat.DT_SINGLELINE;
          break;
        case TelvarenVerticalAlignment.Bottom:
          textFormat |= Cognex.Telvaren.Implementation.TelvarenNativeMethods.TextFormat.DT_BOTTOM | Cognex.Telvaren.Implementation.TelvarenNativeMethods.TextFormat.DT_SINGLELINE;
          break;
      }

      if ((format.FormatFlags & TelvarenStringFormatFlags.NoClip) != 0)
      {
        textFormat |= Cognex.Telvaren.Implementation.TelvarenNativeMethods.TextFormat.DT_NOCLIP;
      }

      if ((format.FormatFlags & TelvarenStringFormatFlags.NoWrap) != 0)
      {
        textFormat |= Cognex.Telvaren.Implementation.TelvarenNativeMethods.TextFormat.DT_SINGLELINE;
      }
      else
      {
        // Wrapping text gets DT_EDITCONTROL along with DT_WORDBREAK, so a partly visible last line
        // is not drawn.
        textFormat |= Cognex.Telvaren.Implementation.TelvarenNativeMethods.TextFormat.DT_WORDBREAK | Cognex.Telvaren.Implementation.TelvarenNativeMethods.TextFormat.DT_EDITCONTROL;
      }

      return textFormat;
    }
  }
}
