/*
 * Holds a scale range and a list of color stops for a gradient editor, filled with fixed defaults
 * on construction and replaceable through get/set properties.
 */
namespace Cognex.ColorGradientEditor
{
    using Cognex.ColorGradientEditor.Interfaces;
    using global::ColorGradientEditor.Structs;
    using System.Collections.Generic;
    using System.Windows.Media;

    public class DefaultColorEditorAdapter : IColorGradientEditorAdapter
    {
        private Range m_scaleRange;
        private IList<ColorOffset> m_colors;
        
        public DefaultColorEditorAdapter()
        {
            InitializeScales();
        }

        public Range ScaleRange
        {
            get { return m_scaleRange; }
            set { m_scaleRange = value; }
        }

        public IList<ColorOffset> Colors
        {
            get { return m_colors; }
            // Stores the caller's list reference itself, so later edits to that list show through
            // Colors.
            set { m_colors = value; }
        }

        private void InitializeScales()
        {
            // Bottom, at 150, is the larger value, and Top is 0.
            this.m_scaleRange = new Range() { Bottom = 150, Top = 0 };
            // Stops stay in listed order (red 0, blue -1, yellow 1) and are not sorted by offset.
            this.m_colors = new List<ColorOffset>()
            {
                new ColorOffset() { Color = System.Windows.Media.Colors.Red, Offset = 0},
                new ColorOffset() { Color = System.Windows.Media.Colors.Blue, Offset = -1},
                new ColorOffset() { Color = System.Windows.Media.Colors.Yellow, Offset = 1}
            };
        }
    }
}
