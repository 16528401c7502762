/*
 * Plain data holders, one per control kind, whose public fields a theme's Create methods fill in.
 * Parts that vary with control state are ThemeDataBorderElements or ThemeDataFillElements, whose
 * indexer falls back to Normal for an unset state. ControlTextThemeData and GroupBoxThemeData hold
 * single colors with no such fallback.
 */
using System.Drawing;

namespace Cognex.Controls.Theming
{
    //////////////////////////////////////////
    //////////////////////////////////////////
    // Button
    class ButtonThemeData
    {
        public ThemeDataBorderElements Border; 
        public ThemeDataFillElements Fill;
    }

    //////////////////////////////////////////
    //////////////////////////////////////////
    // CheckBox
    class CheckBoxThemeData
    {
        /// <summary>
        /// Glyph is a fill set kept apart from the background Fill and the Border, so each part
        /// carries its own per-state values.
        /// </summary>
        public ThemeDataFillElements Glyph;
        public ThemeDataBorderElements Border;
        public ThemeDataFillElements Fill;
    }

    //////////////////////////////////////////
    //////////////////////////////////////////
    // ControlText
    class ControlTextThemeData
    {
        public Color Enabled;
        public Color Disabled;
    }

    //////////////////////////////////////////
    //////////////////////////////////////////
    // GroupBox
    class GroupBoxThemeData
    {
        public Color BorderEnabled;
        public Color BorderDisabled;
        public Color HeaderDisabled;
    }

    //////////////////////////////////////////
    //////////////////////////////////////////
    // RadioButton
    class RadioButtonThemeData
    {
        public ThemeDataFillElements Glyph;
        public ThemeDataBorderElements Border;
        public ThemeDataFillElements Fill;
    }

    //////////////////////////////////////////
    //////////////////////////////////////////
    // TextBox
    class TextBoxThemeData
    {
        public ThemeDataBorderElements Border;
        public ThemeDataFillElements Fill;
    }
}
