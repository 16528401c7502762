/*
 * Builds fixed, ordered palettes of named System.Drawing colors once, in the static constructor.
 * The master list is used as is for backgrounds. The foreground list is the same list without its
 * first entry, Transparent. Parallel name arrays are filled from each color's Name, so index i in
 * a name array labels index i in the matching color array. The static getters return these shared
 * arrays, and IndexOfMatchingColor maps any Color back to a position in such an array by comparing
 * ARGB values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal 
{
	/// <summary>
	/// Abstract base class containing an aggregation of Color instances
	/// </summary>
	[ComVisible(false), EditorBrowsable( EditorBrowsableState.Never ) ]
	public abstract class ColorEnumerator
	{
        /// <summary>
        /// Names in the same order as mForeColors, taken from Color.Name in the static constructor.
        /// </summary>
        private static readonly String[] mForeColorNames;
        /// <summary>
        /// A copy of mAllColors minus its leading Transparent entry, so Transparent is not offered
        /// as a foreground; foreground index k holds mAllColors[k + 1].
        /// </summary>
        private static readonly Color[] mForeColors;
        private static readonly String[] mBackColorNames;
        /// <summary>
        /// The very same array object as mAllColors, not a copy, with Transparent at index 0.
        /// </summary>
        private static readonly Color[] mBackColors;
        /// <summary>
        /// Master ordered list; its order fixes every index handed out by the getters and by
        /// IndexOfMatchingColor.
        /// </summary>
        private static readonly Color[] mAllColors;

        /// <summary>
        /// Runs once, before the first use of any static member; the color arrays must exist before
        /// the name loops read them.
        /// </summary>
        static ColorEnumerator()
        {
            // Transparent must stay first because the foreground copy below skips exactly index 0;
            // inserting or reordering entries shifts every index callers may have stored.
            mAllColors = new Color[] 
            {
                Color.Transparent, 
                Color.Black, 
                Color.DimGray, 
                Color.Gray, 
                Color.DarkGray, 
                Color.Silver,
                Color.LightGray, 
                Color.Gainsboro, 
                Color.WhiteSmoke, 
                Color.White,
                Color.Maroon, 
                Color.DarkRed, 
                Color.Brown, 
                Color.Firebrick, 
                Color.Red, 
                Color.IndianRed,
                Color.RosyBrown, 
                Color.LightCoral, 
                Color.Snow, 
                Color.MistyRose, 
                Color.Salmon,
                Color.Tomato, 
                Color.DarkSalmon, 
                Color.Coral, 
                Color.OrangeRed, 
                Color.LightSalmon,               
                Color.Sienna, 
                Color.SeaShell,
                Color.SaddleBrown, 
                Color.Chocolate, 
                Color.SandyBrown, 
                Color.PeachPuff,
                Color.Peru, 
                Color.Linen, 
                Color.Bisque,
                Color.DarkOrange, 
                Color.BurlyWood,
                Color.Tan, 
                Color.AntiqueWhite, 
                Color.NavajoWhite, 
                Color.BlanchedAlmond, 
                Color.PapayaWhip,Color.Moccasin,
                Color.Orange, 
                Color.Wheat, 
                Color.OldLace, 
                Color.FloralWhite, 
                Color.DarkGoldenrod,
                Color.Goldenrod, 
                Color.Cornsilk, 
                Color.Gold, 
                Color.Khaki, 
                Color.LemonChiffon,
                Color.PaleGoldenrod, 
                Color.DarkKhaki, 
                Color.Olive, 
                Color.Yellow, 
                Color.LightGoldenrodYellow,
                Color.Beige, 
                Color.LightYellow, 
                Color.Ivory, 
                Color.OliveDrab, 
                Color.YellowGreen,
                Color.DarkOliveGreen, 
                Color.GreenYellow, 
                Color.Chartreuse, 
                Color.LawnGreen, 
                Color.DarkSeaGreen,
                Color.DarkGreen, 
                Color.Green, 
                Color.ForestGreen, 
                Color.Lime, 
                Color.LimeGreen,
                Color.LightGreen, 
                Color.PaleGreen, 
                Color.Honeydew, 
                Color.SeaGreen, 
                Color.MediumSeaGreen,
                Color.SpringGreen, 
                Color.MintCream, 
                Color.MediumSpringGreen, 
                Color.MediumAquamarine,
                Color.Aquamarine,
                Color.Turquoise, 
                Color.LightSeaGreen, 
                Color.MediumTurquoise, 
                Color.DarkSlateGray,
                Color.Teal, 
                Color.DarkCyan, 
                Color.Aqua, 
                Color.Cyan, 
                Color.PaleTurquoise,
                Color.LightCyan, 
                Color.Azure, 
                Color.DarkTurquoise, 
                Color.CadetBlue, 
                Color.PowderBlue,
                Color.LightBlue, 
                Color.DeepSkyBlue, 
                Color.SkyBlue, 
                Color.LightSkyBlue, 
                Color.SteelBlue,
                Color.AliceBlue, 
                Color.DodgerBlue, 
                Color.SlateGray, 
                Color.LightSlateGray,
                Color.LightSteelBlue,
                Color.CornflowerBlue, 
                Color.RoyalBlue, 
                Color.Navy, 
                Color.MidnightBlue, 
                Color.DarkBlue,
                Color.MediumBlue, 
                Color.Blue, 
                Color.Lavender, 
                Color.GhostWhite, 
                Color.SlateBlue,
                Color.DarkSlateBlue, 
                Color.MediumSlateBlue, 
                Color.MediumPurple, 
                Color.BlueViolet, 
                Color.Indigo,
                Color.DarkOrchid, 
                Color.DarkViolet, 
                Color.MediumOrchid, 
                Color.Purple, 
                Color.DarkMagenta,
                Color.Fuchsia, 
                Color.Magenta, 
                Color.Violet, 
                Color.Plum, 
                Color.Thistle,
                Color.Orchid, 
                Color.MediumVioletRed, 
                Color.DeepPink, 
                Color.HotPink, 
                Color.LavenderBlush,
                Color.PaleVioletRed, 
                Color.Crimson, 
                Color.Pink, 
                Color.LightPink 
            };

            // Assigns the reference only, so a write through BackColors also changes mAllColors.
            mBackColors = mAllColors;
            mForeColors = new Color[mAllColors.Length - 1];
			// Source offset 1 with length N - 1 drops element 0 only; with N colors, foreground
			// positions 0..N-2 hold master positions 1..N-1.
			Array.Copy(mAllColors, 1, mForeColors, 0, mForeColors.Length);

            // For named colors such as Color.Black, Name yields the known-color name, for example
            // "Black", so the name arrays line up one-to-one with the colors.
            mBackColorNames = new String[mBackColors.Length];
            for (int i = 0; i < mBackColors.Length; i++) 
                mBackColorNames[i] = mBackColors[i].Name;
            mForeColorNames = new String[mForeColors.Length];
            for (int i = 0; i < mForeColors.Length; i++) 
                mForeColorNames[i] = mForeColors[i].Name;
        }

		/// <summary>
		/// Get the array of Color's available as foreground colors.
		/// </summary>
		public static Color[] ForeColors 
		{
			// Returns the shared static array itself; element writes by one caller are seen by all
			// others.
			get { return mForeColors; }
		}

		/// <summary>
		/// Get the list of names of available foreground colors, as String's.
		/// </summary>
		public static String[] ForeColorNames 
		{
			get { return mForeColorNames; }
		}

		/// <summary>
		/// Get the array of Color's available as background colors.
		/// </summary>
		public static Color[] BackColors 
		{
			get { return mBackColors; }
		}

		/// <summary>
		/// Get the list of names of available background colors, as String's.
		/// </summary>
		public static String[] BackColorNames 
		{
			get { return mBackColorNames; }
		}

        /// <summary>
        /// Find the index of the matching color in the array.
        /// </summary>
        public static int IndexOfMatchingColor(Color[] colorArray, Color color)
        {
            // ToArgb is compared instead of Color equality, because Color.Equals also compares
            // name and known-color state. For example, Color.FromArgb(255, 0, 0) matches
            // Color.Red: index 14 in BackColors, 13 in ForeColors.
            int argb = color.ToArgb();
            // The first match wins. Aqua and Cyan share one ARGB value, as do Fuchsia and Magenta,
            // so looking up Color.Cyan returns Aqua's index.
            for (int i = 0; i < colorArray.Length; i++) 
                if (colorArray[i].ToArgb() == argb) 
                    return i;
            // Returned when no entry has the same ARGB value, including for an empty array.
            return -1;
        }
	}
}
