using System;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Implementation;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Pairs a text font with a symbol font of the same size and style and caches metrics taken
    /// from both, so text and symbols can share one baseline and line height.
    /// </summary>
    [ComVisible(false)]
    public class SolmetorFont : IDisposable
    {
        /// <summary>
        /// The instance takes ownership of the font passed in, and Dispose disposes it, so callers
        /// must not dispose it themselves or share it.
        /// </summary>
        public SolmetorFont(Font font)
        {
            //Is fallback checking turned on for the current machine?
            if (!sFallbackCheckNameInitialized)
            {
                // Set before the check runs, so the OS and culture probe happens once per process,
                // and a later culture change has no effect.
                sFallbackCheckNameInitialized = true;
                OperatingSystem os = Environment.OSVersion;
                Version osVersion = os.Version;
                // Major 5, minor 0 is Windows 2000; on any other version sFallbackCheckName stays
                // null and fonts pass through unchanged.
                if (osVersion.Major == 5 && osVersion.Minor == 0)
                {
                    //On Windows 2000, GDI+ will substitute simsun.ttc 
                    //if the requested font doesn't exist.  This is called
                    //"polysubstitution" and it is a problem in Japan
                    //if the Japanese wished to request a version of Arial
                    //that likely would not be there, but
                    //TelvarenGUI expects the actual Arial.

                    //This check work is done only in Japan.  Since we are relying on the 
                    //current machine's language edition of GDI+ to hand back the style
                    //of Font that we want
                    //for the default "Arial-- Japan style" versus the default "Arial--Latin style".
                    string defFontName = GetDefaultFontName();
                    if (defFontName != LatinFontName)
                    {
                        sFallbackCheckName = LatinFontName;
                        sFallbackFamily = new FontFamily(defFontName);
                    }
                }
            }

            // Sad but true, polysubtitution is back on Windows XP.
            // But, this code isn't very useful any way since the default font is
            // now determined by the language edition of Windows on the machine at
            // system installation time and does not change at run-time without rebooting
            if (sFallbackCheckName != null)
            {
                // Only a font whose name exactly matches "Arial" is swapped; the swap keeps size,
                // style, unit and charset but takes the family of the default font.
                if (font.Name == sFallbackCheckName)
                {
                    font = new Font(sFallbackFamily, font.Size, font.Style, font.Unit, font.GdiCharSet);
                }
            }

            mTextFont = font;
            // GetSymbolFont may return null; the text font then doubles as the symbol font, so
            // both fields reference the same object.
            mSymbolFont = SolmetorSymbols.GetSymbolFont(font.Size, font.Style);

            if (mSymbolFont == null)
                mSymbolFont = mTextFont;

            // Metrics are computed once, here, from the unscaled fonts; the readonly fields do not
            // follow the scale given to GetHTextFont or GetHSymbolFont.
            TextFontAscent = GetFontAscent(mTextFont);
            TextFontDescent = GetFontDescent(mTextFont);

            int textFontLineSpacing = GetLineSpacing(mTextFont);
            int symbolFontAscent = GetFontAscent(mSymbolFont);
            int symbolFontDescent = GetFontDescent(mSymbolFont);
            int symbolFontLineSpacing = GetLineSpacing(mSymbolFont);

            MaxFontAscent = Math.Max(TextFontAscent, symbolFontAscent);
            MaxFontDescent = Math.Max(TextFontDescent, symbolFontDescent);
            MaxFontHeight = MaxFontAscent + MaxFontDescent;
            // Never smaller than ascent plus descent, so lines cannot overlap even when a font
            // reports a tighter line spacing.
            LineSpacing = Math.Max(Math.Max(textFontLineSpacing, symbolFontLineSpacing), MaxFontHeight);

            // Overhang is a quarter of the ascent, e.g. ascent 13 gives Convert.ToInt32(3.25) = 3;
            // for upright fonts it stays 0.
            if (font.Italic)
                MaxOverhang = Convert.ToInt32(this.TextFontAscent * 0.25);
        }

        ~SolmetorFont()
        {
            Dispose(false);
        }

        //determine the name of the font to substitute for Arial.
        //Returns Arial when no substitution applies.

        public static string GetDefaultFontName()
        {
            string fontName;

            string langName = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            switch(langName)
            {
                    case "ja":
                    fontName = "MS PGothic";
                    break;
             
                    case "zh":  //zh-CN or zh-TW
                    fontName = "SimSun";
                    break;

                    case "ko":
                    fontName = "Batang";
                    break;


                default:
                    //Latin Windows language editions have never had
                    //polysubstitution, or at worse it was buggy.
                    return "Arial";  //call it done.
                    
            }//end switch

            //to verify the correct code page, create a small font and check its actual name
            try
            {
                Font tmp;
                tmp = new Font(fontName, 9.0f);
                // The name is read in English (LCID 1033); if GDI+ substituted another family, the
                // name differs and the method falls back to Arial.
                if (!tmp.FontFamily.GetName(1033/* 0x409 EN-US */).Equals(fontName))
                    fontName = "Arial"; //call it done. polysubstitution didn't happen.
                tmp.Dispose();
            }
            catch
            {
                // Any failure while creating the probe font also yields Arial.
                fontName = "Arial";
            }
            return fontName;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // First release unmanaged resources
            if (mHTextFont != IntPtr.Zero)
            {
                TelvarenNativeMethods.DeleteFont(mHTextFont);
                mHTextFont = IntPtr.Zero;
            }

            if (mHSymbolFont != IntPtr.Zero)
            {
                TelvarenNativeMethods.DeleteFont(mHSymbolFont);
                mHSymbolFont = IntPtr.Zero;
            }

            if (disposing)
            {
                // Now, release managed resources
                if (mTextFont != null)
                {
                    mTextFont.Dispose();
                    mTextFont = null;
                }
                if (mSymbolFont != null)
                {
                    // When the symbol font fell back to the text font, this disposes the same
                    // object a second time.
                    mSymbolFont.Dispose();
                    mSymbolFont = null;
                }
            }
        }

        public Font TextFont
        {
            get
            {
                return mTextFont;
            }
        }

        public Font SymbolFont
        {
            get
            {
                return mSymbolFont;
            }
        }

        /// <summary>
        /// The handle is cached per scale; a different scale deletes both cached handles, so a
        /// handle returned earlier is invalid once a new scale is requested.
        /// </summary>
        public IntPtr GetHTextFont(float scale)
        {
            this.SetFontScale(scale);

            if (mHTextFont == IntPtr.Zero)
            {
                mHTextFont = CreateHFont(mTextFont, scale);
            }

            return mHTextFont;
        }

        public IntPtr GetHSymbolFont(float scale)
        {
            this.SetFontScale(scale);

            if (mHSymbolFont == IntPtr.Zero)
            {
                mHSymbolFont = CreateHFont(mSymbolFont, scale);
            }

            return mHSymbolFont;
        }

        private void SetFontScale(float scale)
        {
            // Exact float comparison: any change, however small, rebuilds both handles on the next
            // request.
            if (mFontScale != scale)
            {
                mFontScale = scale;

                if (mHTextFont != IntPtr.Zero)
                {
                    TelvarenNativeMethods.DeleteFont(mHTextFont);
                    mHTextFont = IntPtr.Zero;
                }

                if (mHSymbolFont != IntPtr.Zero)
                {
                    TelvarenNativeMethods.DeleteFont(mHSymbolFont);
                    mHSymbolFont = IntPtr.Zero;
                }
            }
        }

        private static IntPtr CreateHFont(Font font, float scale)
        {
            TelvarenNativeMethods.LOGFONT logFont = new TelvarenNativeMethods.LOGFONT();
            font.ToLogFont(logFont);
            
            if (scale != 1.0f)
            {
                // Scaling lfHeight keeps its sign, e.g. -16 at scale 1.5 becomes -24, so GDI keeps
                // reading it as a character height rather than a cell height.
                logFont.lfHeight = Convert.ToInt32(logFont.lfHeight * scale);
            }

            // Antialiasing is turned off for every handle, whatever the source font requested.
            logFont.lfQuality = TelvarenNativeMethods.LogFontQuality.NONANTIALIASED_QUALITY;
            return TelvarenNativeMethods.CreateFontIndirect(logFont);
        }

        private int GetFontAscent(Font font)
        {
            //UNICODE allocates all lines the same distance from 'em size'
            //CogIPLib expects ascent to include half of the extra leading 
            //over the typical ascent given prior to GDI+ meeting Unicode recommendations

            float CellAscent = font.FontFamily.GetCellAscent(font.Style);
            float EmHeight = font.FontFamily.GetEmHeight(font.Style);
            float fFontHeightInPixels = font.Size;
            // Size is used as a pixel height, so the result is in pixels only for pixel-unit
            // fonts; e.g. size 16, cell ascent 1854, em 2048 gives ceil(14.48) = 15.
            int Ascent =  (int)Math.Ceiling(fFontHeightInPixels * (CellAscent/EmHeight));
            return Ascent;
        }

        private int GetFontDescent(Font font)
        {
            //UNICODE allocates all lines the same distance from 'em size'

            float CellDescent = font.FontFamily.GetCellDescent(font.Style);
            float EmHeight = font.FontFamily.GetEmHeight(font.Style);
            float fFontHeightInPixels = font.Size;
            int Descent =  (int)Math.Ceiling(fFontHeightInPixels * (CellDescent/EmHeight));
            return Descent;
        }

        private int GetLineSpacing(Font font)
        {
            // GetHeight returns the line spacing based on the font and the current vertical resolution
            return (int)Math.Ceiling(font.GetHeight());
        }

        private Font mTextFont;
        private IntPtr mHTextFont;
        private Font mSymbolFont;
        private IntPtr mHSymbolFont;
        private float mFontScale;

        private static string sFallbackCheckName;
        private static bool sFallbackCheckNameInitialized;
        private static FontFamily sFallbackFamily;
        private const string LatinFontName = "Arial";

        public readonly int TextFontAscent;
        public readonly int TextFontDescent;
        public readonly int MaxFontAscent;
        public readonly int MaxFontDescent;
        public readonly int MaxFontHeight;
        public readonly int MaxOverhang;
        public readonly int LineSpacing;
    }
}
