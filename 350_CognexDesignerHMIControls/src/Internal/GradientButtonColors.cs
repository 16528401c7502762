/*
 * Builds four-stop vertical gradients for the normal, hover and click states from one base color.
 * The constructor stores the base color, then CalculateColor derives the other three background
 * stops and every hover and click stop. It then raises change notifications for the three brushes.
 * Each brush getter builds a new LinearGradientBrush from the current stop colors.
 */
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Properties;

namespace Cognex.Designer.HMI.Controls.Internal
{
    using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public class GradientButtonColors : ButtonBrush
    {
        #region Constructor

        public GradientButtonColors(Color color)
        {
            BackgroundColor1 = color;
            CalculateColor(BackgroundColor1);
        }

        #endregion

        #region Properties

        public override Brush BackgroundBrush
        {
            get
            {
                return CreateGradientBrush(BackgroundColor1, BackgroundColor2, BackgroundColor3, BackgroundColor4);
            }
        }

        /// <summary>
        /// Only the base color carries the display-name, category, editable and bindable
        /// attributes; the derived stops carry none.
        /// </summary>
        [DisplayName(typeof(Resources), "Background")]
        [Category(typeof(Resources), "Appearance")]
        [Editable(false)]
        [Bindable]
        public Color BackgroundColor1 { get; private set; }
        /// <summary>
        /// Stops 2 to 4 are assigned only by CalculateColor, so they always follow the base color
        /// given to the constructor.
        /// </summary>
        public Color BackgroundColor2 { get; private set; }
        public Color BackgroundColor3 { get; private set; }
        public Color BackgroundColor4 { get; private set; }

        /// <summary>
        /// Hover and click stops have public setters, so a caller may overwrite them; the brush
        /// getters read whatever values are current on each get.
        /// </summary>
        public Color ClickBackground1 { get; set; }
        public Color ClickBackground2 { get; set; }
        public Color ClickBackground3 { get; set; }
        public Color ClickBackground4 { get; set; }

        public override Brush ClickBrush
        {
            get
            {
                return CreateGradientBrush(ClickBackground1, ClickBackground2, ClickBackground3, ClickBackground4);
            }
        }

        public Color HoverBackground1 { get; set; }
        public Color HoverBackground2 { get; set; }
        public Color HoverBackground3 { get; set; }
        public Color HoverBackground4 { get; set; }

        public override Brush HoverBrush
        {
            get
            {
                return CreateGradientBrush(HoverBackground1, HoverBackground2, HoverBackground3, HoverBackground4);
            }
        }

        #endregion

        #region Private Methods

        private void CalculateColor(Color b)
        {
            // Each stop is darker than the one before: base (200,150,100) gives (192,142,92),
            // (178,128,78) and (162,112,62), with any channel clamped at 0.
            BackgroundColor2 = Substract(b, 8);
            BackgroundColor3 = Substract(b, 22);
            BackgroundColor4 = Substract(b, 38);

            // Each hover stop has its own offset from the matching background stop; the negative
            // green and blue amounts brighten and are capped at 255.
            HoverBackground1 = Substract(BackgroundColor1, 9, -4, -11);
            HoverBackground2 = Substract(BackgroundColor2, 17, -5, -17);
            HoverBackground3 = Substract(BackgroundColor3, 35, -5, -29);
            HoverBackground4 = Substract(BackgroundColor4, 38, -12, -39);

            ClickBackground1 = Substract(BackgroundColor1, 48, 14, -4);
            ClickBackground2 = Substract(BackgroundColor2, 41, 7, -11);
            ClickBackground3 = Substract(BackgroundColor3, 54, 7, -19);
            ClickBackground4 = Substract(BackgroundColor4, 59, 1, -30);

            // Notifications are raised only after every stop is assigned, so listeners that
            // rebuild the brushes see a complete set.
            OnPropertyChanged(() => BackgroundBrush);
            OnPropertyChanged(() => HoverBrush);
            OnPropertyChanged(() => ClickBrush);
        }

        private Brush CreateGradientBrush(Color b, Color c, Color e, Color g)
        {
            LinearGradientBrush result = new LinearGradientBrush();

            // Runs top to bottom; the two stops at offset 0.5 make a hard edge in the middle, with
            // b to c blending across the top half and e to g across the bottom.
            result.StartPoint = new System.Windows.Point(0.5, 0);
            result.EndPoint = new System.Windows.Point(0.5, 1);
            result.GradientStops.Add(new GradientStop(b, 0));
            result.GradientStops.Add(new GradientStop(c, 0.5));
            result.GradientStops.Add(new GradientStop(e, 0.5));
            result.GradientStops.Add(new GradientStop(g, 1));

            return result;
        }

        #endregion
    }
}
