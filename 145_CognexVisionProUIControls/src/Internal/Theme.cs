/*
 * Shared System.Drawing colours for the controls: three static fields that any code can reassign,
 * and six read-only properties that build a new Color from fixed RGB values on each read.
 */
using System.Drawing;

namespace Cognex.VisionProUI.Controls.Internal
{
    public static class Theme
    {
        public static Color Red = Color.FromArgb(229, 20, 0);
        public static Color Blue = Color.FromArgb(2, 106, 192);
        public static Color DarkGrey = Color.FromArgb(26, 26, 26);

        #region Colors

        public static Color InputColor => Color.FromArgb(168, 25, 241);

        public static Color OutputColor => Color.FromArgb(0, 175, 191);

        public static Color BackgroundColor => Color.FromArgb(240, 242, 245);

        public static Color PrimaryColor => Color.FromArgb(223, 226, 230);

        public static Color SecondaryColor => Color.FromArgb(184, 191, 199);

        public static Color HoverOverColor => Color.FromArgb(2, 81, 146);

        #endregion
    }
}
