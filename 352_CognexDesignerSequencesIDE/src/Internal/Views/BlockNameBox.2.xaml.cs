/*
 * Keeps the block's name text box horizontally centred over a block of a given width. On each
 * arrange pass and each edit of the text, it measures the text and recomputes the left margin from
 * BlockWidth, so BlockWidth must be set for the centring to be meaningful. Because BlockWidth is
 * registered with AffectsArrange, changing the width also triggers this recomputation.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Internal.Blocks;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    /// <summary>
    /// Interaction logic for BlockNameBox.xaml
    /// </summary>
    public partial class BlockNameBox : UserControl
    {
        public static readonly DependencyProperty ComponentProperty = DependencyProperty.Register("Component", typeof(IApplicationComponent), typeof(BlockNameBox), new PropertyMetadata(null));

        /// <summary>
        /// The component that this textbox refers to
        /// </summary>
        public IApplicationComponent Component
        {
            get { return (IApplicationComponent)GetValue(ComponentProperty); }
            set { SetValue(ComponentProperty, value); }
        }

        /// <summary>
        /// Defaults to 0.0. With that default, ApplyMargin yields a margin of minus half the text
        /// width, which shifts the box left.
        /// </summary>
        public static readonly DependencyProperty BlockWidthProperty = DependencyProperty.Register(
            "BlockWidth",
            typeof(double),
            typeof(BlockNameBox),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsArrange));

        public double BlockWidth
        {
            get { return (double)GetValue(BlockWidthProperty); }
            set { SetValue(BlockWidthProperty, value); }
        }

        public BlockNameBox()
        {
            InitializeComponent();
            this.NameBox.TextChanged += new TextChangedEventHandler(NameBox_TextChanged);
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            this.ApplyMargin();
            return base.ArrangeOverride(arrangeBounds);
        }

        private void ApplyMargin()
        {
            // The text is measured with a fixed typeface (the system caption font, normal style,
            // size 15), independent of the text box's own font properties.
            var formattedText = new FormattedText(this.NameBox.Text,
                                                           System.Globalization.CultureInfo.InvariantCulture,
                                                           FlowDirection.LeftToRight,
                                                           new Typeface(SystemFonts.CaptionFontFamily,FontStyles.Normal,FontWeights.Normal,FontStretches.Normal),
                                                           15.0,
                                                           Brushes.Black,
                                                           1.0);
            // For example, a BlockWidth of 100 and a text width of 40 give a left margin of 50 -
            // 20 = 30, putting the text's centre at 50. Text wider than the block gives a negative
            // margin.
            this.Margin = new Thickness(this.BlockWidth / 2 - formattedText.Width / 2 , 0, 0, 0);
        }

        private void NameBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.ApplyMargin();
        }
    }
}
