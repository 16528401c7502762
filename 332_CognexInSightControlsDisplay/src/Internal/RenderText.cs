namespace Cognex.InSight.Controls.Display.Internal
{
  using System;
  using System.Drawing;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;
  using System.Windows.Forms.VisualStyles;
  using Cognex.Telvaren.Implementation;
  using Cognex.Telvaren.Geometry;

  /// <summary>
  /// Helper object for rending type when PerUserTheming is on.
  /// </summary>
  /// <remarks>
  /// Based on http://msdn.microsoft.com/en-us/library/bb759902(v=VS.85).aspx,
  /// using P/Invokes against UxTheme.dll.
  /// See http://msdn.microsoft.com/en-us/library/bb313965.aspx for the Visual Style Element Reference Chart.
  /// </remarks>
  public class RenderText
  {
    [DllImport("UxTheme.dll", EntryPoint = "DrawThemeTextEx", CharSet = CharSet.Auto)]
    public static extern int DrawThemeTextEx(IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, string pszText, int iCharCount, int dwTextFlags, ref TelvarenNativeMethods.RECT pRect, ref DTTOPTS options);

    /// <summary>
    /// Draws a complex text string into a specified rectangle on the specified graphics.
    /// </summary>
    /// <param name="g">Target to paint on</param>
    /// <param name="text">text to paint</param>
    /// <param name="font">target Font</param>
    /// <param name="rect">bounding rectangle of the text</param>
    /// <param name="tf">Text format</param>
    /// <remarks>
    /// Based on http://msdn.microsoft.com/en-us/library/bb759902(VS.85).aspx.
    /// </remarks>
    public static void PaintTextOnGlass(Graphics g, string text, Font font, Rectangle rect, ThemeTextFormat tf)
    {
      // Get the hdc of the target graphics.
      IntPtr useHdc = g.GetHdc();

      try
      {
        IntPtr destDC = TelvarenNativeMethods.CreateCompatibleDC(useHdc);
        try
        {

          // Define the DIB Section (BITMAPINFO):
          TelvarenNativeMethods.BITMAPINFO bmi = new TelvarenNativeMethods.BITMAPINFO();
		  bmi.bmiHeader.biWidth = rect.Width;
		  // Negative height makes the DIB top-down, so row 0 of the buffer is the top of the text
		  // and the blit needs no vertical flip.
		  bmi.bmiHeader.biHeight = -rect.Height;
		  bmi.bmiHeader.biPlanes = 1;
		  // 32 bits per pixel gives the alpha channel the composited glow is drawn with; the theme
		  // engine needs it for DTT_COMPOSITED output.
		  bmi.bmiHeader.biBitCount = 32;
          // Size is taken from the whole BITMAPINFO rather than just its header, so biSize depends
          // on how that struct is laid out.
          bmi.bmiHeader.biSize = Marshal.SizeOf(bmi);

          System.IntPtr pvoidBits = System.IntPtr.Zero;
          IntPtr hdib = TelvarenNativeMethods.CreateDIBSection(useHdc, ref bmi, 0, out pvoidBits, IntPtr.Zero, 0);

		  // The DIB has to be selected into the memory DC before drawing, otherwise the text would
		  // land on the DC's default one-pixel bitmap.
		  IntPtr oldBitmap = TelvarenNativeMethods.SelectObject(destDC, hdib);

		  //// select our Font object into the bitmap
		  IntPtr hFont = font.ToHfont();

          IntPtr oldFont = TelvarenNativeMethods.SelectObject(destDC, hFont);

          //// Set the bounding rect to the size of source bitmap
          TelvarenNativeMethods.RECT rc = new TelvarenNativeMethods.RECT(0, 0, rect.Width, rect.Height);

          // The active window caption element supplies the theme handle; part and state ids of 0
          // are passed below, so only the handle's theme data and the options are used.
          VisualStyleRenderer renderTextOnWindowsColors = new VisualStyleRenderer(VisualStyleElement.Window.Caption.Active);
          DTTOPTS dttOpts = new DTTOPTS();
          // Glow extends 16 pixels around the glyphs, so text within 16 pixels of the rectangle
          // edge has its glow clipped.
          dttOpts.iGlowSize = 16;
          dttOpts.crText = new COLORREF(SystemColors.ControlText);
          // Only the members named by these bits are read; crBorder, shadow and callback fields
          // are ignored because their bits are not set.
          dttOpts.dwFlags = (int) (DTT_VALIDBITS.DTT_TEXTCOLOR | DTT_VALIDBITS.DTT_GLOWSIZE | DTT_VALIDBITS.DTT_COMPOSITED);
          // dwSize is set from the managed layout of DTTOPTS, so adding or reordering fields
          // changes what the theme engine sees.
          dttOpts.dwSize = Marshal.SizeOf(dttOpts);

          // A count of -1 has the text treated as null-terminated; the return code is not checked,
          // so a failed draw still blits the blank buffer.
          DrawThemeTextEx(renderTextOnWindowsColors.Handle, destDC, 0, 0, text, -1, (int) tf, ref rc, ref dttOpts);

          //// blit image from buffer to screen
		  TelvarenNativeMethods.BitBlt(useHdc, rect.Left, rect.Top, rect.Width, rect.Height, destDC, 0, 0, TelvarenNativeMethods.RasterOp.SourceCopy);

          //// Clean up the GDI objects the above code created:
          TelvarenNativeMethods.SelectObject(destDC, oldFont);
          TelvarenNativeMethods.SelectObject(destDC, oldBitmap);
          TelvarenNativeMethods.DeleteFont(hFont);

          // Deleted after being deselected from destDC; the DC itself is released in the finally
          // block.
          TelvarenNativeMethods.DeleteBitmap(hdib);
        }
        finally
        {
          TelvarenNativeMethods.DeleteDC(destDC);
        }
      }
      finally
      {
        // The HDC must be released before the Graphics is used again, which is why it sits in the
        // outermost finally.
        g.ReleaseHdc(useHdc);
      }
    }

    public struct COLORREF
    {
      public int ColorDWORD;

      public COLORREF(Color color)
      {
        // COLORREF order is 0x00BBGGRR, so red 0x12, green 0x34, blue 0x56 gives 0x00563412; alpha
        // is dropped.
        this.ColorDWORD = color.R + (color.G << 8) + (color.B << 16);
      }

      public Color GetColor()
      {
        // Alpha is not stored, so the returned colour is always fully opaque.
        return Color.FromArgb((int)(0x000000FFU &  (uint) this.ColorDWORD), 
                              (int)(0x0000FF00U & (uint) this.ColorDWORD) >> 8,
                              (int)(0x00FF0000U & (uint) this.ColorDWORD) >> 16);
      }

      public void SetColor(Color color)
      {
        this.ColorDWORD = color.R + (color.G << 8) + (color.B << 16);
      }
    }

    public struct DTTOPTS
    {
      public int dwSize;
      /// <summary>
      /// Determine which of the members of DTTOPTS to check, use, etc.
      /// </summary>
      public int dwFlags;
      /// <summary>
      /// Color of the text, if we are using that feature (see DTT_ enumeration).
      /// </summary>
      public COLORREF crText;
      /// <summary>
      /// Color of the border on glass, if applicable/requested.
      /// </summary>
      public COLORREF crBorder;
      /// <summary>
      /// Color of the shadow.
      /// </summary>
      public COLORREF crShadow;
      /// <summary>
      /// Shadow type.
      /// </summary>
      public int iTextShadowType;
      /// <summary>
      /// Offset of the shadow.
      /// </summary>
      public TelvarenVector2 ptShadowOffset;
      /// <summary>
      /// Border thickness
      /// </summary>
      public int iBorderSize;
      public int iFontPropId;
      public int iColorPropId;
      /// <summary>
      /// Additional parameter used when drawing multi-state objects (e.g., buttons)
      /// </summary>
      public int iStateId;
      /// <summary>
      /// A C# bool in a struct marshals as a 4-byte Win32 BOOL by default, matching the native
      /// field width.
      /// </summary>
      public bool fApplyOverlay;
      public int iGlowSize;
      /// <summary>
      /// Pointer to the callback function for drawing (if any).
      /// </summary>
      public IntPtr pfnDrawTextCallback;

      public IntPtr lParam;
    };

    #region enum DTT_VALIDBITS
    public enum DTT_VALIDBITS
    {
      DTT_TEXTCOLOR  = 0x01,
      DTT_BORDERCOLOR = 0x02,
      DTT_SHADOWCOLOR  = 0x04,
	    DTT_SHADOWTYPE = 0x08,
      DTT_SHADOWOFFSET = 0x10,
      DTT_BORDERSIZE   = 0x20,
      DTT_FONTPROP     = 0x40,
      DTT_COLORPROP    = 0x80,
      
      DTT_STATEID       = 0x100,
      DTT_CALCRECT      = 0x200,
      DTT_APPLYOVERLAY  = 0x400,
      DTT_GLOWSIZE       = 0x800,
      DTT_CALLBACK       = 0x1000,
      DTT_COMPOSITED     = 0x2000
    }
    #endregion // enum DTT_VALIDBITS

    /// <summary>
    /// Text-format flags for drawing, adapted http://msdn.microsoft.com/en-us/library/bb773203%28v=VS.85%29.aspx
    /// </summary>
    public enum ThemeTextFormat
    {
      /// <summary>
      /// Top and Left are both zero and so are the defaults; they cannot be detected with a flag
      /// test.
      /// </summary>
      Top                 = 0x00000000,
      Left                = 0x00000000,
      Center              = 0x00000001,
      Right               = 0x00000002,
      VCenter             = 0x00000004,
      Bottom              = 0x00000008,
      WordBreak           = 0x00000010,
      SingleLine          = 0x00000020,
      ExpandTabs          = 0x00000040, 
      TabStop             = 0x00000080,
      NoClip              = 0x00000100,
      ExternalLeading     = 0x00000200,
      CalcRect            = 0x00000400,
      NoPrefix            = 0x00000800,
      Internal            = 0x00001000,
      EditControl         = 0x00002000,
      PathElliosis        = 0x00004000,
      EndEllipsis         = 0x00008000,
      ModifyString        = 0x00010000,
      RtlReading          = 0x00020000,
      WordEllipsis        = 0x00040000,
      NoFullWidthCharBreak = 0x00080000,
      HidePrefix          = 0x00100000,
      PrefixOnly          = 0x00200000
    }

  }
}
