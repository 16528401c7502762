using System;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.IO;
using Cognex.Telvaren.Serialization;

using DrawingFont = System.Drawing.Font;
using DrawingFontStyle = System.Drawing.FontStyle;

namespace Cognex.Telvaren.Drawing
{
	/// <summary>
	/// Defines a data structure that represents a font.
	/// </summary>
    [TelvarenSerializable]
    public sealed class TelvarenFont : TelvarenDisposableTagContainer, ITelvarenFont
	{
		/// <summary>
		/// Fonts start non-antialiased unless the caller asks otherwise.
		/// </summary>
		private const bool DefaultAntiAliased = false;

        /// <summary>
        /// Someone was assuming the sizes of the font to be a set number.  So we will have to set it that way.
        /// </summary>
        /// Do not change the order of this array, add new sizes to end.
        /// The GetFont and IndexOf functions depend on the sorting; we increment/decrement the index
        /// whenever we go off the end of it.
        public static readonly float[] FontSizes =
		{
			6, 8, 9, 10, 11, 12, 14, 16, 20, 26, 32, 40, 72, 96, 144
		};

		/// <summary>
		/// Gets/sets the font family.
		/// </summary>
		public TelvarenFontFamily Family
		{
			// Family, Size, Style and Antialiased are fixed at construction, so a cached font can
			// be shared safely.
			get
			{
				return _family;
			}

			private set
			{
				_family = value;
			}
		}
		private TelvarenFontFamily _family;

		/// <summary>
		/// Gets/sets the font size.
		/// </summary>
		public float Size
		{
			get
			{
				return _size;
			}

			private set
			{
				_size = value;
			}
		}
		private float _size;

		/// <summary>
		/// Gets/sets the font style.
		/// </summary>
		public TelvarenFontStyle Style
		{
			get
			{
				return _style;
			}

			private set
			{
				_style = value;
			}
		}
		private TelvarenFontStyle _style;

		/// <summary>
		/// Gets if this will be drawn antialiased or not.
		/// </summary>
		public bool Antialiased
		{
			get
			{
				return _antialiased;
			}

			private set
			{
				_antialiased = value;
			}
		}
		private bool _antialiased;

		/// <summary>
		/// Get only passes sizes snapped to FontSizes, so the size check here never fails on that
		/// path.
		/// </summary>
		private TelvarenFont(TelvarenFontFamily family, float size, TelvarenFontStyle style, bool antialiased)
			: base(true)
		{
			if(size <= 0)
			{
				throw new ArgumentOutOfRangeException("size");
			}

			_family = family;
			_size = size;
			_style = style;
			_antialiased = antialiased;
		}

		private TelvarenFont()
			: base(true)
		{
            // Every font built this way is registered in the shared cache so PurgeResources
            // reaches it.
            lock (__fonts)
            {
                __fonts.Add(this);
            }
		}

		/// <summary>
		/// Cache of every font handed out by Get, keyed by size and style; always lock it before
		/// reading or adding.
		/// </summary>
		private static readonly TelvarenHashArray __fonts = new TelvarenHashArray();
        private static String __monospaceName;
        private static String __sansSerifName;

        private static String __wingdingsName = "Wingdings";
        private static String __webdingsName = "Webdings";

        /// <summary>
        /// Initializes the static variables
        /// </summary>
        static TelvarenFont()
        {
            // Subscribing here means the typeface names follow the culture for the life of the
            // process.
            TelvarenApplication.InternalCultureChanged += new EventHandler(TelvarenApplication_InternalCultureChanged);
            UpdateTypefaceNames();
        }

        /// <summary>
        /// Update the font names if the culture changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void TelvarenApplication_InternalCultureChanged(object sender, EventArgs e)
        {

            // Names are refreshed first and cached fonts released after, so fonts rebuilt later
            // pick up the new typefaces.
            UpdateTypefaceNames();
            PurgeResources();
        }

        private static void UpdateTypefaceNames()
        {
            string monospaceName;
            string sansSerifName;
            // Only these three cultures get their own typefaces; every other culture gets Courier
            // New and Tahoma.
            switch (TelvarenApplication.Culture.Name)
            {
                case "ja-JP":
                    //monospace name = 'MS Gothic'
                    //sans serif name = 'MS PGothic'
                    monospaceName = "MS Gothic";
                    sansSerifName = "MS PGothic";
                    break;
                case "zh-CN":
                    //monospace name = 'NSimSun'
                    //sans serif name = 'SimSun'
                    monospaceName = "NSimSun";
                    sansSerifName = "SimSun";
                    break;
                case "ko-KR":
                    //monospace name = 'GulimChe'
                    //sans serif name = 'Gulim'
                    monospaceName = "GulimChe";
                    sansSerifName = "Gulim";
                    break;
                default:
                    monospaceName = "Courier New";
                    sansSerifName = "Tahoma";
                    break;
            }

            if ((__monospaceName != monospaceName) || (__sansSerifName != sansSerifName))
            {
                __monospaceName = monospaceName;
                __sansSerifName = sansSerifName;
            }
        }
		/// <summary>
		/// Gets a reusable TelvarenFont with the given parameters.  Do _not_ dispose it.
		/// </summary>
		/// <param name="family"></param>
		/// <param name="size"></param>
		/// <param name="style"></param>
		/// <returns></returns>
		public static ITelvarenFont Get(TelvarenFontFamily family, float size, TelvarenFontStyle style, bool antialiased)
		{

            // Sizes above every threshold fall through to the largest entry, 144.
            float fontSize = FontSizes[FontSizes.Length - 1];

            for (int i = 0; i < FontSizes.Length - 1; i++)
            {
                // The cut-off sits two thirds of the way up to the next size. Between 8 and 9 it
                // is (2*9+8)/3 = 8.67, so 8.5 gives 8 and 8.7 gives 9. Zero or negative sizes give
                // 6.
                if (size <= (2.0f * FontSizes[i + 1] + FontSizes[i]) / 3.0f)
                {
                    fontSize = FontSizes[i];
                    break;
                }
            }

            lock (__fonts)
			{

				// The hash covers only size and style, so the matching entries are checked for
				// family and antialiasing below.
				int hash = GetHashCode(fontSize, style);

				int significants;
                // at is the first entry with this hash and significants is how many entries share
                // it.
                int at = __fonts.IndexOfAll(hash, out significants);

                for (int i = 0; i < significants; i++)
				{
					ITelvarenFont f = (ITelvarenFont)__fonts[at + i];
					if (f.Family == family && f.Antialiased == antialiased)
					{
						//match
						return f;
					}
				}

                //otherwise, create the new font.
				TelvarenFont result = new TelvarenFont(family, fontSize, style, antialiased);
                __fonts.Add(result);
				return result;

			}

		}

        /// <summary>
        /// Same as the four-argument Get with antialiasing off.
        /// </summary>
        public static ITelvarenFont Get(TelvarenFontFamily family, float size, TelvarenFontStyle style)
        {
            return Get(family, size,  style, false );
        }

        /// <summary>
        /// A regular font without antialiasing.
        /// </summary>
        public static ITelvarenFont Get(TelvarenFontFamily family, float size)
        {
            return Get(family, size, TelvarenFontStyle.Regular, false);
        }

        /// <summary>
        /// Same, for the style of a control's font (the two style enumerations share their values).
        /// </summary>
        public static ITelvarenFont Get(TelvarenFontFamily family, float size, System.Drawing.FontStyle style)
        {
            return Get(family, size, (TelvarenFontStyle)style, false);
        }

		/// <summary>
		/// Releases all the cnxfont objects on hand
		/// </summary>
		public static void PurgeResources()
		{

            // Walks the shared cache under its lock and empties it, so Get builds new fonts.
            lock (__fonts)
            {
                foreach (TelvarenFont font in __fonts)
                {
				    font.InternalDispose();
			    }
                __fonts.Clear();
            }

		}

        /// <summary>
        /// Gets the TelvarenFont size for the size we pass in
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public static float SupportedSizeNoBiggerThan(float size)
        {
            // Starts at index 0, so a size below 6 still returns 6. For example, 13 returns 12.
            int biggestSize = 0;
            for (int i = 0; i < FontSizes.Length; i++)
            {
                if (FontSizes[i] > size)
                    break; //we're at one to big
                biggestSize = i; //we found a good size.
            }
            return FontSizes[biggestSize];
        }
        
		/// <summary>
		/// Check if this object is equal to another.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(Object obj)
		{

            ITelvarenFont font = obj as ITelvarenFont;

			if (font == null)
			{
				return false;
			}

			return font.Family == this.Family &&
				    font.Size == this.Size &&
				    font.Style == this.Style &&
				    font.Antialiased == this.Antialiased;
		}

		/// <summary>
		/// Return the object's unique hash code.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
            // Family and Antialiased are left out so this agrees with the private key used by the
            // cache. Equal fonts still share a hash, because Equals also compares Size and Style.
            return GetHashCode(Size, Style);
		}

        private static int GetHashCode(float size, TelvarenFontStyle style)
        {
            return size.GetHashCode() ^ style.GetHashCode();
        }

		/// <summary>
		/// Returns the object as a string for debug logging.
		/// </summary>
		/// <returns></returns>
		public override String ToString()
		{
			return String.Format("Family={0},Size={1},Style={2}", Family, Size, Style);
		}

        public static string GetSystemFontName(TelvarenFontFamily family)
        {
            switch (family)
            {
                case TelvarenFontFamily.SansSerif:
                    return __sansSerifName;
                case TelvarenFontFamily.Monospace:
                    return __monospaceName;
                case TelvarenFontFamily.Wingdings:
                    return __wingdingsName;
                case TelvarenFontFamily.Webdings:
                    return __webdingsName;
                default:
                    // Unknown families fall back to the sans serif typeface.
                    return __sansSerifName;

            }
        }
    }
}
