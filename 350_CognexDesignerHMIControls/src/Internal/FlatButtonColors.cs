/*
 * Computes flat hover and click colors once in the constructor from a single base color. Each
 * brush getter wraps the stored color in a new solid brush, and the private setters keep the three
 * colors fixed after construction.
 */
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Properties;

namespace Cognex.Designer.HMI.Controls.Internal
{
    public class FlatButtonColors : ButtonBrush
    {
        #region Constructor

        public FlatButtonColors(Color color)
        {
            BackgroundColor = color;
            // Hover lowers red by 9 and raises green by 4 and blue by 11, so (100,100,100) becomes
            // (91,104,111).
            HoverBackground = Substract(BackgroundColor, 9, -4, -11);
            // Click lowers red by 48 and green by 14 and raises blue by 4, so (100,100,100)
            // becomes (52,86,104).
            ClickBackground = Substract(BackgroundColor, 48, 14, -4);

        }

        #endregion

        #region Properties

        public override Brush BackgroundBrush
        {
            get
            {
                return new SolidColorBrush(BackgroundColor);
            }
        }

        public Color BackgroundColor { get; private set; }
        public Color ClickBackground { get; private set; }

        public override Brush ClickBrush
        {
            get
            {
                return new SolidColorBrush(ClickBackground);
            }
        }

        public Color HoverBackground { get; private set; }

        public override Brush HoverBrush
        {
            get
            {
                return new SolidColorBrush(HoverBackground);
            }
        }

        #endregion

    }
}
