using System.Drawing;

namespace Cognex.InSight.EZBuilderView
{
    /// <summary>
    /// Constants for Ez Builder View Lite UI
    /// </summary>
    public static class LiteUIConstants
    {
        /// <summary>
        /// Pen width
        /// </summary>
        private static readonly float mPenWidth = 3.0f;

        /// <summary>
        /// Color for the track bar indicator.
        /// </summary>
        public static readonly Color TrackBarIndicatorColor = Color.SteelBlue;

        /// <summary>
        /// Color for the bright area of the Pixel Count tool.
        /// </summary>
        public static readonly Color PixelCountToolHighlightColor = Color.Yellow;

        /// <summary>
        /// Brush for the bright area of the Pixel Count tool.
        /// </summary>
        public static readonly Brush PixelCountToolHighlightBrush = new SolidBrush(PixelCountToolHighlightColor);

        /// <summary>
        /// Color for the "black" area of the Pixel Count tool.
        /// </summary>
        public static readonly Color PixelCountToolBlackColor = Color.Yellow;

        /// <summary>
        /// Color for the inverted "white" area of the Pixel Count tool.
        /// </summary>
        public static readonly Color PixelCountToolWhiteColor = Color.DarkBlue;

        /// <summary>
        /// Brush for the inverted "white" area of the Pixel Count tool.
        /// </summary>
        public static readonly Brush PixelCountToolWhiteBrush = new SolidBrush(PixelCountToolWhiteColor);

        /// <summary>
        /// Brush for the "black" area of the Pixel Count tool.
        /// </summary>
        public static readonly Brush PixelCountToolBlackBrush = new SolidBrush(PixelCountToolBlackColor);

        /// <summary>
        /// Brush for "Pass"
        /// </summary>
        public static readonly Brush PassBrush = Brushes.LimeGreen;

        /// <summary>
        /// Pen for "Pass"
        /// </summary>
        public static readonly Pen PassPen = new Pen(PassBrush, mPenWidth);

        /// <summary>
        /// Brush for "Fail"
        /// </summary>
        public static readonly Brush FailBrush = Brushes.IndianRed;

        /// <summary>
        /// Pen for "Fail"
        /// </summary>
        public static readonly Pen FailPen = new Pen(FailBrush, mPenWidth);

        /// <summary>
        /// Brush for the Light Intensity control background
        /// </summary>
        public static readonly Brush LightIntensityBackgroundBrush = Brushes.DarkGray;

        /// <summary>
        /// Brush for the Light Intensity control indicator
        /// </summary>
        public static readonly Brush LightIntensityIndicatorBrush = Brushes.CornflowerBlue;

        /// <summary>
        /// Pen for the bright area of the Pixel Count tool.
        /// </summary>
        public static readonly Pen PixelCountToolHighlightPen = new Pen(PixelCountToolHighlightBrush, mPenWidth);
    }
}
