/*
 * Keeps a fixed set of two Telerik themes keyed by name and tracks which one is current. The
 * static constructor registers them and starts with the ControlDefault theme without loading it.
 * ApplyTheme loads a theme, sets it as Telerik's application theme and makes it current. The
 * colour, font and drawing members read from whichever theme is current at call time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Telerik.WinControls;
using Cognex.Controls.Theming;

namespace Cognex.InSight.Controls.UI.Theme
{
    public static class ThemeManager
    {
        private static readonly Dictionary<string, BaseTheme> sThemes;

        static ThemeManager()
        {
            var themes = new BaseTheme[]
            {
                new ControlDefaultTheme(),
                new Office2010BlackTheme()
            };

            // ToDictionary throws on duplicate names, and the next line needs a theme named
            // ControlDefault; either failure makes the type fail to initialise.
            sThemes = themes.ToDictionary(t => t.Name);
            CurrentTheme = sThemes["ControlDefault"];
        }

        internal static IEnumerable<BaseTheme> AllThemes => sThemes.Values;

        internal static BaseTheme CurrentTheme { get; private set; }

        public static string ThemeName => CurrentTheme.Name;

        public static Color ControlBackgroundColor => CurrentTheme.GetColorFor(ThemeColorId.BackgroundColor);

        public static Color ControlDisabledColor => CurrentTheme.GetColorFor(ThemeColorId.DisabledColor);

        public static Font ThemeDefaultFont => CurrentTheme.DefaultFont;

        public static Color GetColorFor(ThemeColorId id) => CurrentTheme.GetColorFor(id);

        public static void ApplyStandardTheme()
        {
            ApplyTheme("Office2010Black");
        }

        public static void ApplyTheme(string themeName)
        {
            // Reapplying the current name returns early; an unknown name throws
            // KeyNotFoundException before anything changes, and CurrentTheme is set last, after
            // loading.
            if (string.Equals(themeName, ThemeName)) return;
            var theme = sThemes[themeName];
            theme.LoadTheme();
            ThemeResolutionService.ApplicationThemeName = themeName;
            CurrentTheme = theme;
        }

        /// <summary>
        /// Draws the tree node background based on the current theme
        /// </summary>
        /// <param name="graphics">The graphics handle to draw with</param>
        /// <param name="bounds">The bounds to draw in</param>
        /// <param name="state">The state to get the background for</param>
        public static void DrawTreeNodeBackground(Graphics graphics, Rectangle bounds, ControlState state)
        {
            CurrentTheme?.DrawTreeNodeBackground(graphics, bounds, state);
        }
        
        internal const string DefaultFontValue = "Segoe UI, 8.25pt";

        internal const string DefaultForeColor = "0x000000";
    }
}
