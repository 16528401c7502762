using System.Collections.Generic;
using System.Drawing;

namespace Cognex.Controls.Theming
{
    /// <summary>
    /// The standard theme of the applications: the suite's Office2010Black package for the suite's
    /// controls, and the matching greys for the controls this library paints itself.
    /// </summary>
    class Office2010BlackTheme : BaseTheme
    {
        public const string Id = "Office2010Black";

        protected override string ResourceName
        {
            get { return "Office2010Black.tssp"; }
        }

        public override string Name
        {
            get { return Id; }
        }

        protected override Dictionary<ThemeColorId, Color> CreateColorLookup()
        {
            return new Dictionary<ThemeColorId, Color>
            {
                { ThemeColorId.DefaultForeColor, Color.Black },
                { ThemeColorId.DisabledColor, Color.FromArgb(205, 205, 205) },
                { ThemeColorId.BackgroundColor, Color.White },
                { ThemeColorId.TreeViewDisabledBackColor, Color.FromArgb(225, 225, 225) },
                { ThemeColorId.ColumnHeaderBackColor1, Color.FromArgb(242, 242, 242) },
                { ThemeColorId.ColumnHeaderBackColor2, Color.FromArgb(214, 214, 214) },
                { ThemeColorId.ColumnHeaderForeColor, Color.Black },
                { ThemeColorId.GridViewCellBorderColor, Color.FromArgb(172, 172, 172) },
                { ThemeColorId.GridViewIncludedRowBackColor, Color.SkyBlue },
                { ThemeColorId.TextBoxBackColor, Color.White },
                { ThemeColorId.PanelBackColor, Color.FromArgb(228, 228, 228) },
                { ThemeColorId.FormBackgroundColor, Color.FromArgb(83, 83, 83) },
                { ThemeColorId.StatusInfo, Color.Lime },
                { ThemeColorId.StatusWarning, Color.Yellow },
                { ThemeColorId.StatusActive, Color.Cyan },
                { ThemeColorId.StatusError, Color.Red },
            };
        }

        protected override ButtonThemeData CreateButtonData()
        {
            return new ButtonThemeData()
            {
                Border = new ThemeDataBorderElements()
                {
                    Normal = SolidBorder(Color.FromArgb(145, 145, 145)),
                    Hot = SolidBorder(Color.FromArgb(255, 190, 106)),
                    Pressed = SolidBorder(Color.FromArgb(251, 140, 60)),
                    Disabled = SolidBorder(Color.FromArgb(190, 190, 190))
                },
                Fill = new ThemeDataFillElements()
                {
                    Normal = VerticalGradientFill(Color.FromArgb(250, 250, 250), Color.FromArgb(237, 237, 237), Color.FromArgb(219, 219, 219), Color.FromArgb(232, 232, 232), 0.5f, 0.5f),
                    Hot = VerticalGradientFill(Color.FromArgb(255, 251, 217), Color.FromArgb(255, 230, 158), Color.FromArgb(255, 215, 104), Color.FromArgb(255, 222, 125), 0.5f, 0.5f),
                    Pressed = VerticalGradientFill(Color.FromArgb(255, 186, 98), Color.FromArgb(255, 173, 68), Color.FromArgb(251, 146, 64), Color.FromArgb(253, 196, 91), 0.5f, 0.5f),
                    Disabled = VerticalGradientFill(Color.FromArgb(230, 230, 230), Color.FromArgb(240, 240, 240)),
                },
            };
        }

        protected override CheckBoxThemeData CreateCheckBoxData()
        {
            return new CheckBoxThemeData()
            {
                Border = new ThemeDataBorderElements()
                {
                    Normal = SolidBorder(Color.FromArgb(100, 100, 100)),
                    Disabled = SolidBorder(Color.FromArgb(160, 160, 160))
                },
                Fill = new ThemeDataFillElements()
                {
                    Normal = VerticalGradientFill(Color.FromArgb(225, 225, 225), Color.FromArgb(250, 250, 250)),
                    Hot = VerticalGradientFill(Color.FromArgb(255, 230, 158), Color.FromArgb(255, 251, 217)),
                    Disabled = VerticalGradientFill(Color.FromArgb(210, 210, 210), Color.FromArgb(223, 223, 223)),
                },
                Glyph = new ThemeDataFillElements()
                {
                    Normal = SolidFill(Color.FromArgb(60, 60, 60)),
                    Hot = SolidFill(Color.FromArgb(30, 30, 30)),
                    Disabled = SolidFill(Color.FromArgb(164, 164, 164))
                },
            };
        }

        protected override ControlTextThemeData CreateControlTextData()
        {
            return new ControlTextThemeData()
            {
                Enabled = Color.Black,
                Disabled = Color.FromArgb(150, 150, 150),
            };
        }

        protected override GroupBoxThemeData CreateGroupBoxData()
        {
            return new GroupBoxThemeData()
            {
                BorderEnabled = Color.FromArgb(145, 145, 145),
                BorderDisabled = Color.FromArgb(190, 190, 190),
                HeaderDisabled = Color.FromArgb(228, 228, 228)
            };
        }

        protected override RadioButtonThemeData CreateRadioButtonData()
        {
            return new RadioButtonThemeData()
            {
                Border = new ThemeDataBorderElements()
                {
                    Normal = SolidBorder(Color.FromArgb(100, 100, 100)),
                    Disabled = SolidBorder(Color.FromArgb(160, 160, 160))
                },
                Fill = new ThemeDataFillElements()
                {
                    Normal = SolidFill(Color.FromArgb(245, 245, 245)),
                    Pressed = SolidFill(Color.FromArgb(255, 215, 104)),
                    Disabled = SolidFill(Color.FromArgb(218, 218, 218))
                },
                Glyph = new ThemeDataFillElements()
                {
                    Normal = VerticalGradientFill(Color.FromArgb(110, 110, 110), Color.FromArgb(70, 70, 70), Color.FromArgb(40, 40, 40), 0.5f, (2.0f / 3.0f)),
                    Disabled = VerticalGradientFill(Color.FromArgb(204, 204, 204), Color.FromArgb(156, 156, 156), Color.FromArgb(184, 184, 184), 0.5f, (2.0f / 3.0f))
                },
            };
        }

        protected override TextBoxThemeData CreateTextBoxData()
        {
            return new TextBoxThemeData()
            {
                Border = new ThemeDataBorderElements()
                {
                    Normal = SolidBorder(Color.FromArgb(145, 145, 145)),
                    Disabled = SolidBorder(Color.FromArgb(190, 190, 190))
                },
                Fill = new ThemeDataFillElements()
                {
                    Normal = SolidFill(Color.White),
                    Disabled = SolidFill(Color.FromArgb(212, 212, 212))
                }
            };
        }
    }
}
