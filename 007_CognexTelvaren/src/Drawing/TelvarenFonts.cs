namespace Cognex.Telvaren.Drawing
{
    /// <summary>
    /// Provides read-only access to TelvarenFonts.
    /// </summary>
    [CoverageExclude]
    public static class TelvarenFonts
    {
        // These fonts are represented by instances of the TelvarenFont class.
        public static readonly ITelvarenFont
				SansSerif0 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[1], TelvarenFontStyle.Regular),
				SansSerif1 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[2], TelvarenFontStyle.Regular),
				SansSerif2 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[3], TelvarenFontStyle.Regular),
				SansSerif3 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[5], TelvarenFontStyle.Regular),
				SansSerif4 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[6], TelvarenFontStyle.Regular),
				SansSerif5 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[7], TelvarenFontStyle.Regular),
				SansSerif6 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[8], TelvarenFontStyle.Regular),
				SansSerif7 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[9], TelvarenFontStyle.Regular),
				SansSerif8 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[10], TelvarenFontStyle.Regular),
				SansSerif9 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[11], TelvarenFontStyle.Regular),
				SansSerif10 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[12], TelvarenFontStyle.Regular),
				SansSerif11 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[13], TelvarenFontStyle.Regular),
				SansSerif12 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[14], TelvarenFontStyle.Regular),
				SansSerifBold0 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[1], TelvarenFontStyle.Bold),
				SansSerifBold1 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[2], TelvarenFontStyle.Bold),
				SansSerifBold2 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[3], TelvarenFontStyle.Bold),
				SansSerifBold3 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[5], TelvarenFontStyle.Bold),
				SansSerifBold4 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[6], TelvarenFontStyle.Bold),
				SansSerifBold5 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[7], TelvarenFontStyle.Bold),
				SansSerifBold6 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[8], TelvarenFontStyle.Bold),
				SansSerifBold7 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[9], TelvarenFontStyle.Bold),
				SansSerifBold8 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[10], TelvarenFontStyle.Bold),
				SansSerifBold9 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[11], TelvarenFontStyle.Bold),
				SansSerifBold10 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[12], TelvarenFontStyle.Bold),
				SansSerifBold11 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[13], TelvarenFontStyle.Bold),
				SansSerifBold12 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[14], TelvarenFontStyle.Bold),
				MonospaceName0 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[1], TelvarenFontStyle.Regular),
				MonospaceName1 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[2], TelvarenFontStyle.Regular),
				MonospaceName2 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[3], TelvarenFontStyle.Regular),
				MonospaceName3 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[5], TelvarenFontStyle.Regular),
				MonospaceName4 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[6], TelvarenFontStyle.Regular),
				MonospaceName5 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[7], TelvarenFontStyle.Regular),
				MonospaceName6 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[8], TelvarenFontStyle.Regular),
				MonospaceName7 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[9], TelvarenFontStyle.Regular),
				MonospaceName8 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[10], TelvarenFontStyle.Regular),
				MonospaceName9 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[11], TelvarenFontStyle.Regular),
				MonospaceName10 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[12], TelvarenFontStyle.Regular),
				MonospaceName11 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[13], TelvarenFontStyle.Regular),
				MonospaceName12 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[14], TelvarenFontStyle.Regular);
    }
}
