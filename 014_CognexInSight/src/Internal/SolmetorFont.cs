using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Implementation;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// This class manages Cdev specific font data which MivaNix Systems
	/// uses during rasterization.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[ComVisible(false)]
	public class SolmetorFont : IDisposable
	{
		// Latin font that we emulate when fonts for a particular language are not available
		private const string LatinFontName = "Arial";
		private static string sFallbackCheckName;
		private static bool sFallbackCheckNameInitialized;
		private static FontFamily sFallbackFamily;

		/// <summary>
		/// Creates a <see cref="SolmetorFont"/> instance from a
		/// <see cref="Font"/> instance.  If the given font can not be used
		/// by SOLMETOR acceptably, then SOLMETOR will use a default font.
		/// </summary>
		/// <param name="font">.NET font priovided by the TelvarenGraphics</param>
		public SolmetorFont(Font font)
		{
			// The fallback name and family are set once for all instances; the flag is static, so
			// this runs on the first construction only.
			if (!sFallbackCheckNameInitialized)
			{
				sFallbackCheckNameInitialized = true;
				sFallbackCheckName = LatinFontName;
				sFallbackFamily = FontFamily.GenericSansSerif;
			}
			// Replace Arial with SanSerif since mono renderer has to emulate Arial which does not exist natively
			if (sFallbackCheckName != null && font.Name == sFallbackCheckName)
			{
				// A new Font is made here, and this instance disposes it, while the caller's
				// original font is left alone.
				font = new Font(sFallbackFamily, font.Size, font.Style);
			}
			mTextFont = font;

			// get symbol font and keep a reference to it
			mSymbolFont = SolmetorSymbols.GetSymbolFont(font.Size, font.Style);
			if (mSymbolFont == null)
			{
				// When no symbol font is available the text font serves both roles, so both fields
				// may hold the same object.
				mSymbolFont = mTextFont;
			}

			int textFontMaxAscent = GetFontAscent(mTextFont);
			int textFontMaxDescent = GetFontDescent(mTextFont);
			int textFontHeight = GetLineSpacing(mTextFont);
			int symbolFontMaxAscent = GetFontAscent(mSymbolFont);
			int symbolFontMaxDescent = GetFontDescent(mSymbolFont);
			int symbolFontHeight = GetLineSpacing(mSymbolFont);

			TextFontAscent = textFontMaxAscent;
			TextFontDescent = textFontMaxDescent;

			// Ascent and descent are maximised separately, so MaxFontHeight can exceed both fonts'
			// own heights when one font is taller above the baseline and the other below.
			MaxFontAscent = Math.Max(textFontMaxAscent, symbolFontMaxAscent);
			MaxFontDescent = Math.Max(textFontMaxDescent, symbolFontMaxDescent);
			MaxFontHeight = MaxFontAscent + MaxFontDescent;
			// Sometimes the native DC forces a descent bigger than the
			// actual line spacing...
			LineSpacing = Math.Max(Math.Max(textFontHeight, symbolFontHeight), MaxFontHeight);
		}

		~SolmetorFont()
		{
			Dispose(false);
		}

		/// <summary>
		/// The default mFont name.
		/// </summary>
		public static string GetDefaultFontName()
		{
			return Strings.NL(LatinFontName);
		}

		/// <summary>
		/// Equivalent to Dispose.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Dispose the font(s)
		/// </summary>
		/// <param name="disposing"></param>
		private void Dispose(bool disposing)
		{
			// Native handles are freed on both the Dispose and the finalizer paths, since they are
			// not managed objects.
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
			// Managed fonts are only touched when disposing; in the finalizer they may already
			// have been collected.
			if (disposing)
			{
				if (mTextFont != null)
				{
					mTextFont.Dispose();
					mTextFont = null;
				}
				if (mSymbolFont != null)
				{
					mSymbolFont.Dispose();
					mSymbolFont = null;
				}
			}
		}

		/// <summary>
		/// The .NET font handle for this TelvarenFont.
		/// </summary>
		public Font TextFont
		{
			get { return mTextFont; }
		}

		/// <summary>
		/// The .NET font handle for this TelvarenFont.
		/// </summary>
		public Font SymbolFont
		{
			get { return mSymbolFont; }
		}

		/// <summary>
		/// Returns the native Font handle for the current scale factor.
		/// </summary>
		/// <param name="scale">Scale factor by which SOLMETOR is displaying an image.</param>
		/// <returns>The requested font.
		/// </returns>
		public IntPtr GetHTextFont(float scale)
		{
			// Must run before the null-handle check: a scale change deletes both cached handles,
			// so a stale-size handle is never returned.
			SetFontScale(scale);
			if (mHTextFont == IntPtr.Zero)
			{
				mHTextFont = CreateHFont(mTextFont, scale);
			}
			return mHTextFont;
		}

		/// <summary>
		/// Returns the native Font handle for the current scale factor.
		/// </summary>
		/// <param name="scale">Scale factor by which SOLMETOR is displaying an image.</param>
		/// <returns>The requested font.
		/// </returns>
		public IntPtr GetHSymbolFont(float scale)
		{
			SetFontScale(scale);
			if (mHSymbolFont == IntPtr.Zero)
			{
				mHSymbolFont = CreateHFont(mSymbolFont, scale);
			}
			return mHSymbolFont;
		}

		/// <summary>
		/// Set the font scale and dispose of cached fonts if scale changes.
		/// </summary>
		/// <param name="scale">The current TelvarenGraphics scale factor.</param>
		private void SetFontScale(float scale)
		{
			// Exact float comparison: any change in scale, however small, recreates both native
			// fonts on their next request.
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

		/// <summary>
		/// Creates the font from the managed Font.
		/// </summary>
		/// <param name="font">The mFont to convert.</param>
		/// <param name="scale">The current scale being used by the TelvarenGraphics.
		/// This value is used to cause the descent and height computations to
		/// be independent of the TelvarenGraphics scale factor.</param>
		/// <returns>The converted mFont.
		/// </returns>
		private static IntPtr CreateHFont(Font font, float scale)
		{
			TelvarenNativeMethods.LOGFONT logFont = new TelvarenNativeMethods.LOGFONT();
			logFont.lfFaceName = font.Name;
			// The fractional part of the point size is truncated before scaling, so 9.5 at scale 2
			// gives a height of 18, not 19.
			logFont.lfHeight = (int)font.Size;
			logFont.lfWeight = ((font.Style & FontStyle.Bold) != 0) ? 700 : 400;
			logFont.lfUnderline = ((font.Style & FontStyle.Underline) != 0) ? (byte)1 : (byte)0;
			logFont.lfItalic = ((font.Style & FontStyle.Italic) != 0) ? (byte)1 : (byte)0;
			if (scale != 1f)
			{
				// Convert.ToInt32 rounds half to even, so 9 at scale 1.5 (13.5) gives 14, and 11
				// at 1.5 (16.5) gives 16.
				logFont.lfHeight = Convert.ToInt32(logFont.lfHeight * scale);
			}
			logFont.lfQuality = TelvarenNativeMethods.LogFontQuality.ClearType;
			return TelvarenNativeMethods.CreateFontIndirect(logFont);
		}

		/// <summary>
		/// Compute font ascent.
		/// </summary>
		private int GetFontAscent(Font font)
		{
			return 0;
		}

		/// <summary>
		/// Compute font descent.
		/// </summary>
		private int GetFontDescent(Font font)
		{
			return 0;
		}

		/// <summary>
		/// Return the needed line spacing for a given font. Note that all
		/// lines are drawn on the bottom, so this value has to be the sum
		/// of the ascent and descent.
		/// </summary>
		private int GetLineSpacing(Font font)
		{
			return 0;
		}

		private Font mTextFont;
		private IntPtr mHTextFont;

		private Font mSymbolFont;
		private IntPtr mHSymbolFont;
		private float mFontScale;

		/// <summary>
		/// The font ascent of the text font.
		/// </summary>
		public readonly int TextFontAscent;

		/// <summary>
		/// The font descent of the text font.
		/// </summary>
		public readonly int TextFontDescent;

		/// <summary>
		/// The maximum font ascent of both the text and the symbol fonts.
		/// </summary>
		public readonly int MaxFontAscent;

		/// <summary>
		/// The maximum font descent of both the text and the symbol fonts.
		/// </summary>
		public readonly int MaxFontDescent;

		/// <summary>
		/// The maximum font height of both the text and the symbol fonts.
		/// </summary>
		public readonly int MaxFontHeight;

		/// <summary>
		/// The overhang of both the text and the symbol fonts. Used to change
		/// the top most line of the text box.
		/// </summary>
		public readonly int MaxOverhang;

		/// <summary>
		/// The maximum line distance of both the text and the symbol fonts.
		/// Used to know where to place the consecutive lines.
		/// </summary>
		public readonly int LineSpacing;
	}
}
