/*
 * Positions an editable name label so that its text sits centered over a block of a given width.
 * The left margin is recomputed from the measured text width on every text change and on every
 * arrange pass. A change to BlockWidth triggers such an arrange pass.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    /// <summary>
    /// Interaction logic for BlockNameBox.xaml
    /// </summary>
    public partial class BlockNameBox : UserControl
    {
        public static readonly DependencyProperty ComponentProperty = DependencyProperty.Register( "Component",
            typeof(Cognex.Designer.Core.IApplicationComponent), 
            typeof(BlockNameBox), new PropertyMetadata(null));
        public Cognex.Designer.Core.IApplicationComponent Component
        {
            get => (Cognex.Designer.Core.IApplicationComponent)GetValue(ComponentProperty);            
            set => SetValue(ComponentProperty, value);
        }

        public static readonly DependencyProperty BlockWidthProperty = DependencyProperty.Register("BlockWidth", 
            typeof(double), typeof(BlockNameBox), 
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsArrange));
        public double BlockWidth
        {
            get => (double)GetValue(BlockWidthProperty);
            set => SetValue(BlockWidthProperty, value);
        }

        public BlockNameBox()
        {
            InitializeComponent();
            this.NameBox.TextChanged += OnTextBoxTextChanged;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // Recomputing here covers width changes that arrive without any text change.
            UpdatePosition();
            return base.ArrangeOverride(arrangeBounds);
        }

        private void UpdatePosition()
        {
            // It is important to use fontsize 15 since it is used for the "FlatBlockView.Label" that is the mainwindow BlockTemplate's label.
            {
            string text = NameBox.Text;
            double blockWidth = BlockWidth;

            // The text is measured with the system caption font family and invariant culture,
            // independent of the TextBox's own font settings, so the offset depends only on the
            // string.
            var formattedText = new FormattedText(
               text,
               System.Globalization.CultureInfo.InvariantCulture,
               FlowDirection.LeftToRight,
               new Typeface(SystemFonts.CaptionFontFamily, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal),
               15,
               Brushes.Black,
               1);

            var labelBoxCenterRelativeToLabel = blockWidth / 2;
            // This simplifies to half the block width minus half the text width. For BlockWidth
            // 100 and text 40 wide, 50*2 - 20 - 50 gives a left margin of 30, which centers the
            // text. Text wider than the block yields a negative margin.
            Margin = new Thickness(labelBoxCenterRelativeToLabel * 2 - formattedText.Width / 2 - labelBoxCenterRelativeToLabel, 0, 0, 0);
            }
        }

        private void OnTextBoxTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UpdatePosition();
        }
    }
}
