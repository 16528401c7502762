/*
 * Holds shared colors: five single colors and a map from PaletteKind to an ordered color array,
 * all assigned in the static constructor, which runs before the class is first used.
 */
using System.Collections.Generic;
using System.Windows.Media;
using Cognex.Designer.EZ;

namespace ColorPalettes
{
    internal static partial class ColorPalette
    {
        /// <summary>
        /// As built here, the map holds White with two colors and Other with five; indexing it with
        /// any other PaletteKind throws KeyNotFoundException.
        /// </summary>
        internal static Dictionary<PaletteKind, Color[]> ColorSets;

        internal static Color ErrorColor, NeutralColor, HighlightColor, AccentColor, AlertColor;

        static ColorPalette()
        {
            ErrorColor = Color.FromRgb(100, 10, 10);
            NeutralColor = Color.FromRgb(100, 100, 100);
            HighlightColor = Colors.Yellow;
            AccentColor = Color.FromRgb(1, 8, 255);
            AlertColor = Color.FromRgb(255, 0, 73);
            ColorSets = new Dictionary<PaletteKind, Color[]>
            {
                {
                    PaletteKind.White,
                    new[]
                    {
                        Color.FromRgb(33, 33, 33),
                        Colors.WhiteSmoke
                    }
                },
                {
                    PaletteKind.Other,
                    new[]
                    {
                        Colors.DarkBlue,
                        Colors.Cyan,
                        Colors.Yellow,
                        Colors.Orange,
                        Colors.DarkRed
                    }
                }
            };
        }
    }
}
