/*
 * Converts device color values to System.Drawing colors: a negative value is unpacked as 5-bit RGB
 * channels, and a non-negative value is looked up in a fixed ARGB table. GetHighlightColor
 * produces a brighter version of the same values and reuses InSightToARGB for every palette case.
 * The type is abstract with a protected constructor, so it is used only through its static
 * methods.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    /// <since>1.1</since>
    [ComVisible(false)]
    public abstract class SolmetorColorHelper
    {
        /// <summary>
        /// Entries are in Color.FromArgb's 0xAARRGGBB order, and a value v selects entry (v - 2) /
        /// 4, so entries sit at values 2, 6, 10 and so on.
        /// </summary>
        static readonly uint[] mColors = new uint[]{
            0xff800000, 0xff008000, 0xff808000, 0xff000080,
            0xff800080, 0xff008080, 0xffff0000, 0xff00ff00,
            0xffffff00, 0xff0000ff, 0xffff00ff, 0xff00ffff,
            0xff808080, 0xffc0c0c0, 0xff000000, 0xffffffff,

            0xffffffff, 0xff404040, 0xff000080, 0xffffffff,
            0xff404040, 0xffc0c0c0, 0xff000080, 0xff000000,
            0xffffffff, 0xff808080, 0xff800000, 0xff4040ff,
            0xff000080, 0xff000080, 0xff008000, 0xffff0000,

            0xff20ff20, 0xff000080, 0xff2020ff, 0xff008000,
            0xff20ff20, 0xff0000b0, 0xff000000, 0xff000000,
            0xff000000, 0xff000000, 0xff000000, 0xff000000,
            0xffc0c0c0, 0xffc0c0c0, 0x00000000, 0x00000000
        };

		protected SolmetorColorHelper() {}	// not creatable

        /// <summary>
        /// Returns an local machine ARGB from an InSight enum
        /// </summary>
        /// <since>1.0</since>
        public static Color InSightToARGB(InSightColors color)
        {
            int red, green, blue;
            if(color < 0)
            {
                // Bits 10-14, 5-9 and 0-4 hold red, green and blue, and shifting each 5-bit field
                // left by 3 scales 0-31 to 0-248, so a field of 31 gives 248.
                red = (((int)color >> 10) & 0x1f) << 3;
				green = (((int)color >> 5) & 0x1f) << 3;
				blue = (((int)color) & 0x1f) << 3;
                return Color.FromArgb(red, green, blue);
            }
            else
            {
                // Integer division truncates toward zero, so values 0 and 1 also land on entry 0,
                // and values past the end of the table return white.
                int colorIndex = ((int)color - 2) / 4;
                if(colorIndex >= mColors.Length)
                    return Color.White;
                return Color.FromArgb((int)mColors[colorIndex]);
            }
        }

        /// <summary>
        /// Returns an local machine ARGB from an InSight value
        /// </summary>
        /// <since>1.0</since>
        public static Color InSightToARGB(int color)
        {
            return InSightToARGB((InSightColors)color);
        }

		/// <summary>
		/// Returns the local machine highlight color for an InSight color value.
		/// </summary>
		/// <since>1.0</since>
		public static Color GetHighlightColor(short index)
		{
            int red, green, blue;
			if(index < 0)
			{
                red = (((index >> 10) & 0x1f) << 3);
                green = (((index >> 5) & 0x1f) << 3);
                blue = (((index) & 0x1f) << 3);
                // Brightens each channel by half and clamps it, so 248 becomes 372 and is capped
                // at 255, while 80 becomes 120.
                red = Math.Min(red * 3 / 2, 255);
                green = Math.Min(green * 3 / 2, 255);
                blue = Math.Min(blue * 3 / 2, 255);
                return Color.FromArgb(red, green, blue);
			}
            else if (index > 255)
            {
                return InSightToARGB(InSightColors.MAGENTA);
            }
			else
			{
                short nearestOneBit = (short)((index - 2) / 4);
                // A value that is not exactly 2 more than a multiple of 4 is not a palette slot
                // and comes back in its plain color; for example 7 gives 1.25, which fails this
                // test.
                if (nearestOneBit != (index - 2) / 4f)
                {
                    return InSightToARGB(index);
                }

				// Entries 0-5 are highlighted as entries 6-11, so value 2 is entry 0 and maps to
				// value 26, which is entry 6.
				if (0 <= nearestOneBit && nearestOneBit < 6)
				{
					return InSightToARGB(
						(short)(((nearestOneBit + 6) * 4) + 2));
				}
				
				switch (nearestOneBit)
				{
					case 12:
						return InSightToARGB(54);
					case 13:
						return InSightToARGB(62);
					case 14:
						return InSightToARGB(50);
					case 29:
						return InSightToARGB(126);
					case 30:
						return InSightToARGB(130);
					case 33:
						return InSightToARGB(138);
					case 35:
						return InSightToARGB(146);
				}

				return InSightToARGB(index);
			}
		}
	}
}
