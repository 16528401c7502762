/*
 * Shared brushes for the diff display: a background for each diff operation, text colours and a
 * search highlight brush. The fields are public and not readonly, so assigning one changes the
 * colour for every later use.
 */
using System.Windows.Media;

namespace Cognex.Diff.UI
{
    public static class DiffColor
    {
        public static Brush AddColor = Brushes.LightGreen;
        public static Brush ChangeBelowColor = Brushes.LightGoldenrodYellow;
        public static Brush ChangeColor = Brushes.Yellow;
        public static Brush EqualColor = Brushes.White;
        /// <summary>
        /// Hidden sections use this brush for both text and background, so their text cannot be
        /// seen.
        /// </summary>
        public static Brush HideTextColor = Brushes.White;
        public static Brush HighlightBackgroundColor = Brushes.DeepSkyBlue;
        public static Brush IgnoreColor = Brushes.Gray;
        public static Brush NoneColor = Brushes.Transparent;
        public static Brush RemoveColor = Brushes.OrangeRed;
        public static Brush StandardTextColor = Brushes.Black;
    }
}
