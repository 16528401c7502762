/*
 * Adds a navigation bar to a guide page. When the document is initialized, it builds first,
 * previous, next and close image buttons, each carrying a page key as its command parameter. It
 * places them in a right-aligned horizontal panel inside a figure anchored to the top right of the
 * page, then inserts that figure at the start of the first paragraph. The page keys are dependency
 * properties read only once, during initialization, and CreateButton hides any button whose key is
 * empty.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace PageNavigation
{
    
    internal partial class GuideFlowDocument : FlowDocument
    {
        /// <summary>
        /// Key of the page the next button leads to; the empty default hides that button.
        /// </summary>
        public static readonly DependencyProperty NextPageKeyProperty
            = DependencyProperty.Register(nameof(NextPageKey), typeof(string), typeof(GuideFlowDocument), new PropertyMetadata(""));

        public string NextPageKey
        {
            get { return (string)GetValue(NextPageKeyProperty); }
            set { SetValue(NextPageKeyProperty, value); }
        }

        /// <summary>
        /// Key of the previous page; an empty value hides the previous button and also leaves out
        /// the first-page button, which marks this as the first page.
        /// </summary>
        public static readonly DependencyProperty PrevPageKeyProperty
          = DependencyProperty.Register(nameof(PrevPageKey), typeof(string), typeof(GuideFlowDocument), new PropertyMetadata(""));

        public string PrevPageKey
        {
            get { return (string)GetValue(PrevPageKeyProperty); }
            set { SetValue(PrevPageKeyProperty, value); }
        }

        public GuideFlowDocument()
        {
            InitializeComponent();
            // The handler copies NextPageKey and PrevPageKey into the buttons when Initialized
            // fires, so later changes to those properties do not update the bar.
            Initialized += new System.EventHandler(Guide_Initialized);
        }

        private void Guide_Initialized(object sender, System.EventArgs e)
        {
            Image firstImage = new Image();
            firstImage.Source = new BitmapImage(new System.Uri("Images/first.png", System.UriKind.RelativeOrAbsolute));
            Button buttonFirstPage = CreateButton(firstImage, Cognex.Tuna.Control.Guide.Guide.FIRST_PAGE_KEY, "");

            Image prevImage = new Image();
            prevImage.Source = new BitmapImage(new System.Uri("Images/prev.png", System.UriKind.RelativeOrAbsolute));
            Button buttonPrevPage = CreateButton(prevImage, PrevPageKey, "");

            Image nextImage = new Image();
            nextImage.Source = new BitmapImage(new System.Uri("Images/next.png", System.UriKind.RelativeOrAbsolute));
            Button buttonNextPage = CreateButton(nextImage, NextPageKey, "");

            Image closeImage = new Image();
            closeImage.Source = new BitmapImage(new System.Uri("Images/close.png", System.UriKind.RelativeOrAbsolute));
            Button buttonClose = CreateButton(closeImage, ApplicationCommands.Close.Name, "");

            StackPanel panel = new StackPanel();
            panel.Orientation = Orientation.Horizontal;
            panel.HorizontalAlignment = HorizontalAlignment.Right;

            BlockUIContainer container = new BlockUIContainer();
            container.Child = panel;

            // Previous and next are always added, so a hidden one still holds its slot and the
            // layout stays stable; the first-page button goes after next.
            panel.Children.Add(buttonPrevPage);
            panel.Children.Add(buttonNextPage);

            if (! string.IsNullOrEmpty(PrevPageKey))
            {
                panel.Children.Add(buttonFirstPage);
            }

            panel.Children.Add(buttonClose);

            Figure figure = new Figure(container);
            // A width of 0.3 in page units means thirty percent of the page width.
            figure.Width = new FigureLength(0.3, FigureUnitType.Page);
            figure.Margin = new Thickness(0);
            figure.Padding = new Thickness(0);
            figure.HorizontalAnchor = FigureHorizontalAnchor.PageRight;
            figure.VerticalAnchor = FigureVerticalAnchor.PageTop;
            figure.HorizontalOffset = 0;
            figure.VerticalOffset = 0;

            // A document whose first block is not a Paragraph gets no navigation bar, and the
            // buttons built above are dropped.
            Paragraph firstParagraph = Blocks.FirstBlock as Paragraph;
            if (firstParagraph == null)
            {
                return;
            }

            if (firstParagraph.Inlines.Count > 0)
            {
                firstParagraph.Inlines.InsertBefore(firstParagraph.Inlines.FirstInline, figure);
            }
            else
            {
                firstParagraph.Inlines.Add(figure);
            }
        }

        /// <summary>
        /// Builds a square 20 by 20 button in the toolbar button style; key becomes the
        /// CommandParameter, and keys names the resource bound as the Command.
        /// </summary>
        static private Button CreateButton(object buttonImage, string key, string keys)
        {
            double MARGIN = 20;
            Button button = new Button()
            {
                Margin = new Thickness(4, 0, 4, 0),
                Padding = new Thickness(0),
                HorizontalContentAlignment = HorizontalAlignment.Center,
                VerticalContentAlignment = VerticalAlignment.Center,
                FontSize = 14,
                Width = MARGIN,
                MinWidth = MARGIN,
                Height = MARGIN,
                MinHeight = MARGIN,
                Content = buttonImage,
            };

            button.SetResourceReference(Button.StyleProperty, ToolBar.ButtonStyleKey);
            button.SetResourceReference(Button.CommandProperty, keys);
            button.CommandParameter = key;
            // Hidden rather than Collapsed, so a button with an empty key keeps its space in the
            // panel.
            button.Visibility = string.IsNullOrEmpty(key) ? Visibility.Hidden : Visibility.Visible;

            return button;
        }
    }
}
