using System.Drawing;

namespace Cognex.Common
{
    /// <summary>
    /// Methods for common tasks involving color such as calculating contrast.
    /// </summary>
    public static class ColorUtils
    {
        /// <summary>
        /// Determines whether a color is dark enough that a light foreground color should be used on it.
        /// </summary>
        /// <see cref="http://www.codeproject.com/KB/GDI-plus/CsDetectDarkBrightColor.aspx"/>
        public static bool IsDark(Color color)
        {
            // Weighted root of squared channels; the result runs from 0 for black to about 255 for
            // white, so it stays in the same scale as the channels.
            var calculatedColor =
             System.Math.Sqrt(color.R * color.R * .241 +
                                   color.G * color.G * .691 +
                                   color.B * color.B * .068);
            int calculatedColorAsInt = (int)calculatedColor;


            // Worked example: pure red (255,0,0) gives sqrt(255*255*.241) ≈ 125, below 130, so red
            // counts as dark and gets white text.
            return calculatedColorAsInt < 130;
        }

        /// <summary>
        /// Gets a foreground color (black or white) that will be readable on top of the supplied background color.
        /// </summary>
        /// <param name="returnWhiteIfTransparent">True to return white if the color is transparent. Return black if false.</param>
        public static Color GetReadableForecolor(Color backColor, bool returnWhiteIfTransparent = false)
        {
            // Only the named Transparent colour matches here; other colours with zero alpha fall
            // through to the brightness test.
            if (backColor == Color.Transparent)
            {
                return returnWhiteIfTransparent
                    ? Color.White
                    : Color.Black;
            }

            // http://www.codeproject.com/KB/GDI-plus/CsDetectDarkBrightColor.aspx
            return IsDark(backColor)
                ? Color.White
                : Color.Black;
        }
    }
}
