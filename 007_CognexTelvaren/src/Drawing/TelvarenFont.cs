using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.InternalUtilities;
using Cognex.Telvaren;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.Resources;

namespace Cognex.Telvaren.Drawing
{
	/// <summary>
	/// Font instance.
	/// </summary>
	[TelvarenSerializable]
	public sealed class TelvarenFont : TelvarenDisposableTagContainer, ITelvarenFont
	{
		/// <summary>
		/// Fonts are pooled and shared through Get, so these fields are set once in the constructor
		/// and never changed afterwards.
		/// </summary>
		private TelvarenFontFamily _family;
		private float _size;
		private TelvarenFontStyle _style;
		private bool _antialiased;

		/// <summary>
		/// The set of font instances.
		/// </summary>
		private static readonly TelvarenHashArray __fonts = new TelvarenHashArray();

		private const bool DefaultAntiAliased = false;

		public static readonly float[] FontSizes = { 6.0f, 8.0f, 9.0f, 10.0f, 11.0f, 12.0f, 14.0f, 16.0f, 20.0f, 26.0f, 32.0f, 40.0f, 72.0f, 96.0f, 144.0f };

		/// <summary>
		/// The name of the monospace system font for the current UI culture.
		/// </summary>
		private static string __monospaceName;

		/// <summary>
		/// The name of the sans-serif system font for the current UI culture.
		/// </summary>
		private static string __sansSerifName;

		/// <summary>
		/// The name of the symbol font.
		/// </summary>
		private static string __wingdingsName = "Wingdings";

		/// <summary>
		/// The name of the Webdings font.
		/// </summary>
		private static string __webdingsName = "Webdings";

		/// <summary>
		/// Initializes the static members of the TelvarenFont class.
		/// </summary>
		static TelvarenFont()
		{
			// Update typeface names for this culture, and clear fonts when culture changes.
			TelvarenApplication.InternalCultureChanged += new EventHandler(TelvarenApplication_InternalCultureChanged);
			// Runs once at type load so the family names are set before any font is handed out.
			UpdateTypefaceNames();
		}

		/// <summary>
		/// Handler of the InternalCultureChanged static application event.
		/// </summary>
		/// <param name="sender">Application.</param>
		/// <param name="e">Event args. No arguments expected for this event.</param>
		private static void TelvarenApplication_InternalCultureChanged(object sender, EventArgs e)
		{
			// Names are updated before the purge, so that later font lookups use the typefaces of
			// the new culture.
			UpdateTypefaceNames();
			PurgeResources();
		}

		/// <summary>
		/// Get the monospace and sans serif system font names for the current
		/// culture settings.
		/// </summary>
		private static void UpdateTypefaceNames()
		{
			// Get the names of the monospace and sans-serif fonts for the current culture.
			string monospaceFontName, sansSerifFontName;
			// Matches only these exact culture names. A neutral or other regional culture, such as
			// "ja" alone, gets the default typefaces.
			switch (TelvarenApplication.Culture.Name)
			{
				default:
					monospaceFontName = "Courier New";
					sansSerifFontName = "Tahoma";
					break;

				case "ja-JP":
					monospaceFontName = "MS Gothic";
					sansSerifFontName = "MS PGothic";
					break;

				case "zh-CN":
					monospaceFontName = "NSimSun";
					sansSerifFontName = "SimSun";
					break;

				case "ko-KR":
					monospaceFontName = "GulimChe";
					sansSerifFontName = "Gulim";
					break;
			}

			if (__monospaceName != monospaceFontName || __sansSerifName != sansSerifFontName)
			{
				__monospaceName = monospaceFontName;
				__sansSerifName = sansSerifFontName;
			}
		}

		/// <summary>
		/// Creates a new instance of the TelvarenFont class.
		/// </summary>
		private TelvarenFont(TelvarenFontFamily family, float size, TelvarenFontStyle style, bool antialiased)
			:
			base(true)
		{
			// Get never passes zero or a negative size here, because snapping always yields one of
			// FontSizes.
			if (size <= 0)
				throw new ArgumentOutOfRangeException("size");

			_family = family;
			_size = size;
			_style = style;
			_antialiased = antialiased;
		}

		private TelvarenFont()
			:
			base(true)
		{
			// Inserting the font in the hash array.
			lock (__fonts)
			{
				__fonts.Add(this);
			}
		}

		/// <summary>
		/// Returns an instance of the Telvaren font.
		/// </summary>
		/// <param name="family">Font family.</param>
		/// <param name="size">Font size.</param>
		/// <param name="style">Font style.</param>
		/// <param name="antialiased">Antialiasing mode.</param>
		/// <returns>A ITelvarenFont instance.</returns>
		public static ITelvarenFont Get(TelvarenFontFamily family, float size, TelvarenFontStyle style, bool antialiased)
		{
			// Snapping the size to a supported size.
			float nearestSize = FontSizes[FontSizes.Length - 1];

			for (int i = 0; i < FontSizes.Length - 1; ++i)
			{
				// A size maps to FontSizes[i] up to two thirds of the way towards the next size.
				// Between 10 and 11 the cut-off is (2*11+10)/3 = 10.67, so 10.5 gives 10 and 10.8
				// gives 11. Any size at or below 6.67, including zero or a negative value, gives
				// 6. Any size above (2*144+96)/3 = 128 falls through to 144.
				if (size <= (2 * FontSizes[i + 1] + FontSizes[i]) / 3)
				{
					nearestSize = FontSizes[i];
					break;
				}
			}

			lock (__fonts)
			{
				// The hash covers only size and style, so one bucket can hold every family and
				// antialiasing variant. The loop below tells them apart.
				int hashCode = GetHashCode(nearestSize, style);
				int count;
				int index = __fonts.IndexOfAll(hashCode, out count);

				for (int i = 0; i < count; ++i)
				{
					ITelvarenFont font = (ITelvarenFont)__fonts[index + i];

					if (font.Family == family && font.Antialiased == antialiased)
						return font;
				}

				// Created under the same lock as the lookup, so two callers asking for the same
				// font get one shared instance.
				TelvarenFont newFont = new TelvarenFont(family, nearestSize, style, antialiased);
				__fonts.Add(newFont);
				return newFont;
			}
		}

		/// <summary>
		/// Returns an instance of the Telvaren font.
		/// </summary>
		/// <param name="family">Font family.</param>
		/// <param name="size">Font size.</param>
		/// <param name="style">Font style.</param>
		/// <returns>A ITelvarenFont instance.</returns>
		public static ITelvarenFont Get(TelvarenFontFamily family, float size, TelvarenFontStyle style)
		{
			return Get(family, size, style, DefaultAntiAliased);
		}

		#region operations

		/// <summary>
		/// Disposes all live font instances.
		/// </summary>
		public static void PurgeResources()
		{
			// Disposes every font in the set. Fonts already handed out to callers are disposed as
			// well.
			lock (__fonts)
			{
				foreach (TelvarenFont font in __fonts)
					font.InternalDispose();
				__fonts.Clear();
			}
		}

		/// <summary>
		/// Returns the font size closest to but no bigger than the given value
		/// from a selection of supported sizes.
		/// </summary>
		public static float SupportedSizeNoBiggerThan(float size)
		{
			// Starting at index 0 means any size below 6 returns 6 and not a smaller value. For
			// example, 13 gives 12 and 200 gives 144.
			int index = 0;
			for (int i = 0; i < FontSizes.Length; ++i)
			{
				if (FontSizes[i] > size)
					break;
				index = i;
			}
			return FontSizes[index];
		}

		#endregion

		#region understand thy self

		public override bool Equals(object obj)
		{
			ITelvarenFont other = obj as ITelvarenFont;
			if (other == null)
				return false;
			return other.Family == this.Family && other.Size == this.Size && other.Style == this.Style && other.Antialiased == this.Antialiased;
		}

		public override int GetHashCode()
		{
			// Family and antialiasing are left out so that the hash matches the bucket key used by
			// Get.
			return GetHashCode(Size, Style);
		}

		private static int GetHashCode(float size, TelvarenFontStyle style)
		{
			return size.GetHashCode() ^ style.GetHashCode();
		}

		public override string ToString()
		{
			return string.Format("Family={0},Size={1},Style={2}", Family, Size, Style);
		}

		/// <summary>
		/// Returns the name of the specified system font.  Depends on the current globalization settings.
		/// </summary>
		public static string GetSystemFontName(TelvarenFontFamily family)
		{
			switch (family)
			{
				default:
					// SansSerif and any family without its own case use the sans-serif name for
					// the current culture.
					return __sansSerifName;

				case TelvarenFontFamily.Monospace:
					return __monospaceName;

				case TelvarenFontFamily.Symbol:
					return __wingdingsName;

				case TelvarenFontFamily.Webdings:
					return __webdingsName;
			}
		}

		#endregion

		#region public properties

		/// <summary>
		/// Gets the TELVAREN font family.
		/// </summary>
		public TelvarenFontFamily Family
		{
			get { return _family; }
			private set { _family = value; }
		}

		/// <summary>
		/// Gets the font size, in points.
		/// </summary>
		public float Size
		{
			get { return _size; }
			private set { _size = value; }
		}

		/// <summary>
		/// Gets the font style.
		/// </summary>
		public TelvarenFontStyle Style
		{
			get { return _style; }
			private set { _style = value; }
		}

		/// <summary>
		/// Gets the font antialiasing mode.
		/// </summary>
		public bool Antialiased
		{
			get { return _antialiased; }
			private set { _antialiased = value; }
		}

		#endregion
	}
}
