/*
 * Supplies one fixed theme: a name, a map from each listed ThemeColorId to a color, and theming
 * objects for buttons, check-boxes, control text, group-boxes, radio buttons and text-boxes. Each
 * Create method builds new objects on every call from literal colors, wrapping them with the
 * SolidBorder, SolidFill and VerticalGradientFill helpers. Border and fill sets are
 * ThemeDataStateElements, so any state left unset here resolves to Normal when read through the
 * ControlState indexer. ControlStateBrushFactory maps each ControlState to a function that makes a
 * Brush for a given Rectangle.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Cognex.Controls.Theming
{
    /// <summary>
    /// Control default theme instance class, containing all original CCS theming values/colors.
    /// </summary>
    class ControlDefaultTheme : BaseTheme
    {
        ////////////////////////////////////////////////////////////////////////////////
        // Public Constants
        ////////////////////////////////////////////////////////////////////////////////
        public const string Id = "ControlDefault";

        ////////////////////////////////////////////////////////////////////////////////
        // Properties
        ////////////////////////////////////////////////////////////////////////////////
        protected override string ResourceName
        {
            get { return ""; }
        }

        /// <summary>
        /// Returns the Id constant, so the theme's name and its Id are the same string.
        /// </summary>
        public override string Name
        {
            get { return Id; }
        }

        ////////////////////////////////////////////////////////////////////////////////
        // Public Methods
        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Loads this theme instance by initializing all colors/theming objects in the BaseTheme member list.
        /// </summary>
        public override void LoadTheme()
        {
        }

        ////////////////////////////////////////////////////////////////////////////////
        // Internal Methods
        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Creates the map between theme color ID logical names and theme instance specific theme colors/values.
        /// This map is used to initialize the theme lookup map.
        /// </summary>
        protected override Dictionary<ThemeColorId, Color> CreateColorLookup()
        {
            // A new dictionary is built on each call. The collection initializer calls Add, so
            // listing one ThemeColorId twice would throw ArgumentException when this runs.
            return new Dictionary<ThemeColorId, Color>
            {
                { ThemeColorId.DefaultForeColor, Color.Black },
                { ThemeColorId.DisabledColor, Color.FromArgb(221, 231, 242) },
                { ThemeColorId.BackgroundColor, Color.White },
                { ThemeColorId.TreeViewDisabledBackColor, Color.FromArgb(225, 225, 225) },
                { ThemeColorId.ColumnHeaderBackColor1, Color.FromArgb(234, 242, 252) },
                { ThemeColorId.ColumnHeaderBackColor2, Color.FromArgb(209, 225, 245) },
                { ThemeColorId.ColumnHeaderForeColor, Color.Black },
                { ThemeColorId.GridViewCellBorderColor, Color.FromArgb(110, 153, 210) },
                { ThemeColorId.GridViewIncludedRowBackColor, Color.SkyBlue },
                { ThemeColorId.TextBoxBackColor, Color.White },
                { ThemeColorId.PanelBackColor, Color.FromArgb(233, 240, 249) },
                { ThemeColorId.FormBackgroundColor, Color.FromArgb(191, 219, 255) },
                { ThemeColorId.StatusInfo, Color.Lime },
                { ThemeColorId.StatusWarning, Color.Yellow },
                { ThemeColorId.StatusActive, Color.Cyan },
                { ThemeColorId.StatusError, Color.Red },
            };
        }

        /// <summary>
        /// Creates the ControlDefaultTheme instance's theme button data and initializes it.
        /// </summary>
        protected override ButtonThemeData CreateButtonData()
        {
            // Every state but Focused is set for both border and fill, so a focused button draws
            // with its Normal border and fill through the indexer fallback. The disabled fill
            // passes two colors, while the other fills pass four colors and two 0.5f values.
            return new ButtonThemeData()
            {
                Border = new ThemeDataBorderElements()
                {
                    Normal = SolidBorder(Color.FromArgb(101, 147, 207)),
                    Hot = SolidBorder(Color.FromArgb(255, 190, 106)),
                    Pressed = SolidBorder(Color.FromArgb(251, 140, 60)),
                    Disabled = SolidBorder(Color.FromArgb(187, 196, 205))
                },
                Fill = new ThemeDataFillElements()
                {
                    Normal = VerticalGradientFill(Color.FromArgb(232, 241, 252), Color.FromArgb(233, 241, 252), Color.FromArgb(211, 226, 244), Color.FromArgb(231, 240, 251), 0.5f, 0.5f),
                    Hot = VerticalGradientFill(Color.FromArgb(255, 251, 217), Color.FromArgb(255, 230, 158), Color.FromArgb(255, 215, 104), Color.FromArgb(255, 222, 125), 0.5f, 0.5f),
                    Pressed = VerticalGradientFill(Color.FromArgb(255, 186, 98), Color.FromArgb(255, 173, 68), Color.FromArgb(251, 146, 64), Color.FromArgb(253, 196, 91), 0.5f, 0.5f),
                    Disabled = VerticalGradientFill(Color.FromArgb(221, 231, 242), Color.FromArgb(240, 240, 240)),
                },
            };
        }

        /// <summary>
        /// Creates the ControlDefaultTheme instance's theme check-box data and initializes it.
        /// </summary>
        protected override CheckBoxThemeData CreateCheckBoxData()
        {
            // Border sets only Normal and Disabled, so Hot, Focused and Pressed use the Normal
            // border. Fill and Glyph leave Focused and Pressed unset, and those states likewise
            // resolve to Normal.
            return new CheckBoxThemeData()
            {
                Border = new ThemeDataBorderElements()
                {
                    Normal = SolidBorder(Color.FromArgb(27, 83, 136)),
                    Disabled = SolidBorder(Color.FromArgb(129, 129, 129))
                },
                Fill = new ThemeDataFillElements()
                {
                    Normal = VerticalGradientFill(Color.FromArgb(220, 225, 235), Color.FromArgb(248, 249, 252)),
                    Hot = VerticalGradientFill(Color.FromArgb(187, 187, 187), Color.FromArgb(230, 228, 213)),
                    Disabled = VerticalGradientFill(Color.FromArgb(210, 210, 210), Color.FromArgb(223, 223, 223)),
                },
                Glyph = new ThemeDataFillElements()
                {
                    Normal = SolidFill(Color.FromArgb(73, 177, 72)),
                    Hot = SolidFill(Color.FromArgb(69, 172, 63)),
                    Disabled = SolidFill(Color.FromArgb(164, 164, 164))
                },
            };
        }

        /// <summary>
        /// Creates the ControlDefaultTheme instance's theme control text data and initializes it.
        /// </summary>
        protected override ControlTextThemeData CreateControlTextData()
        {
            // These are plain colors rather than state elements, so nothing falls back to Enabled
            // and each field holds its own color.
            return new ControlTextThemeData()
            {
                Enabled = Color.Black,
                Disabled = Color.FromArgb(162, 162, 162),
            };
        }
        
        /// <summary>
        /// Creates the ControlDefaultTheme instance's theme group-box data and initializes it.
        /// </summary>
        protected override GroupBoxThemeData CreateGroupBoxData()
        {
            // GroupBoxThemeData has only these three colors, so there is no enabled header color
            // to set.
            return new GroupBoxThemeData()
            {
                BorderEnabled = Color.FromArgb(156, 189, 232),
                BorderDisabled = Color.FromArgb(187, 196, 205),
                HeaderDisabled = Color.FromArgb(221, 231, 242)
            };
        }

        /// <summary>
        /// Creates the ControlDefaultTheme instance's theme radio-button data and initializes it.
        /// </summary>
        protected override RadioButtonThemeData CreateRadioButtonData()
        {
            // Fill sets Pressed but not Hot, so hovering uses the Normal fill. Glyph sets only
            // Normal and Disabled, each from three colors plus the values 0.5f and two-thirds.
            return new RadioButtonThemeData()
            {
                Border = new ThemeDataBorderElements()
                {
                    Normal = SolidBorder(Color.FromArgb(60, 107, 152)),
                    Disabled = SolidBorder(Color.FromArgb(154, 155, 157))
                },
                Fill = new ThemeDataFillElements()
                {
                    Normal = SolidFill(Color.FromArgb(240, 240, 240)),
                    Pressed = SolidFill(Color.FromArgb(198, 197, 186)),
                    Disabled = SolidFill(Color.FromArgb(218, 218, 218))
                },
                Glyph = new ThemeDataFillElements()
                {
                    Normal = VerticalGradientFill(Color.FromArgb(63, 191, 60), Color.FromArgb(52, 180, 49), Color.FromArgb(41, 168, 37), 0.5f, (2.0f / 3.0f)),
                    Disabled = VerticalGradientFill(Color.FromArgb(204, 204, 204), Color.FromArgb(156, 156, 156), Color.FromArgb(184, 184, 184), 0.5f, (2.0f / 3.0f))
                },
            };
        }

        /// <summary>
        /// Creates the ControlDefaultTheme instance's theme text-box data and initializes it.
        /// </summary>
        protected override TextBoxThemeData CreateTextBoxData()
        {
            // Only Normal and Disabled are set, so every other text-box state draws like Normal.
            return new TextBoxThemeData()
            {
                Border = new ThemeDataBorderElements()
                {
                    Normal = SolidBorder(Color.FromArgb(156, 189, 232)),
                    Disabled = SolidBorder(Color.FromArgb(187, 196, 205))
                },
                Fill = new ThemeDataFillElements()
                {
                    Normal = SolidFill(Color.White),
                    Disabled = SolidFill(Color.FromArgb(212, 212, 212))
                }
            };
        }
    }

    /// <summary>
    /// Class providing a dictionary mapping from ControlState to a brush factory delegate/function instance.
    /// </summary>
    sealed class ControlStateBrushFactory : Dictionary<ControlState, System.Func<Rectangle, Brush>> { }
}
