using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Helper class for converting <see cref="InSightColors"/> values to .NET System.Drawing colors,
    /// and for determining the colors to use for highlighting graphics items.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public abstract class SolmetorColorHelper
    {
        /// <summary>
        /// The mColors table contains 8-bit-per-channel ARGB values corresponding to InSightColors
        /// enum values.
        /// </summary>
        private static readonly UInt32[] mColors = new UInt32[]{
		0xff800000, 0xff008000, 0xff808000, 0xff000080, 0xff800080, 0xff008080, 0xffff0000, 0xff00ff00,
		0xffffff00, 0xff0000ff, 0xffff00ff, 0xff00ffff, 0xff808080, 0xffc0c0c0, 0xff000000, 0xffffffff,
		0xffffffff, 0xff404040, 0xff000080, 0xffffffff, 0xff404040, 0xffc0c0c0, 0xff000080, 0xff000000,
		0xffffffff, 0xff808080, 0xff800000, 0xff4040ff, 0xff000080, 0xff000080, 0xff008000, 0xffff0000,
		0xff20ff20, 0xff000080, 0xff2020ff, 0xff008000, 0xff20ff20, 0xff0000b0, 0xff000000, 0xff000000,
		0xff000000, 0xff000000, 0xff000000, 0xff000000, 0xffc0c0c0, 0xffc0c0c0, 0x00000000, 0x00000000,
	};

        /// <summary>
        /// Generate a System.Drawing.Color, given an InSight image pixel color in GraphicsColor format.
        /// </summary>
        public static Color InSightToARGB(InSightColors color)
        {
            // A negative value is a direct color rather than a palette code. Bits 10-14 hold red,
            // 5-9 green and 0-4 blue. Each 5-bit channel is shifted left 3 to reach 0-255, so 0x1F
            // becomes 248 and full white comes out as 248,248,248.
            if (((int)color) < 0) // Direct color in GraphicsColor format as a signed 16-bit value.
            {
                int red = ((int)color >> 10 & 0x1F) << 3;
                int green = ((int)color >> 5 & 0x1F) << 3;
                int blue = ((int)color & 0x1F) << 3;
                return Color.FromArgb(red, green, blue);
            }
            // Palette codes step by 4 from 2, so code 6 gives entry 1. Integer division truncates
            // toward zero, so codes 0 and 1 both give entry 0, and 7 gives entry 1.
            int index = ((int)color - 2) / 4;
            // With 48 entries, any code of 194 or more falls back to white.
            if (index >= mColors.Length)
            {
                return Color.White;
            }
            return Color.FromArgb((int)mColors[index]);
        }

        public static Color InSightToARGB(int color)
        {
            return InSightToARGB((InSightColors)color);
        }

        /// <summary>
        /// Returns a brighter or substitute color to draw a selected item in place of its normal
        /// color.
        /// </summary>
        public static Color GetHighlightColor(short index)
        {
            // Direct colors are brightened by half and capped at 255: a channel of 80 becomes 120,
            // and 248 becomes 255.
            if (index < 0)
            {
                int red = ((int)index >> 10 & 0x1F) << 3;
                int green = ((int)index >> 5 & 0x1F) << 3;
                int blue = ((int)index & 0x1F) << 3;
                red = Math.Min(red * 3 / 2, 255);
                green = Math.Min(green * 3 / 2, 255);
                blue = Math.Min(blue * 3 / 2, 255);
                return Color.FromArgb(red, green, blue);
            }
            if (index > 255)
            {
                // Not handled -> magenta will make it obvious
                return InSightToARGB(InSightColors.MAGENTA);
            }

            short color = (short)((index - 2) / 4);
            // A code that is not 2 plus a multiple of 4 is passed through unchanged, for example
            // 7. So are codes 0 and 1, since (0-2)/4.0 is -0.5.
            if (color != ((index - 2) / 4.0))
            { // Fractional remainder means fine color
                return InSightToARGB((InSightColors)index);
            }
            // The first six palette entries move six entries along: entry 0 (code 2) becomes entry
            // 6 (code 26).
            if (color >= 0 && color < 6)
            {
                return InSightToARGB((short)((color + 6) * 4 + 2));
            }
            // A few further entries have fixed substitutes. Every other code highlights as itself.
            switch (color)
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
                default:
                    return InSightToARGB(index);
            }
        }
    }
}
