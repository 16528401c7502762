/*
 * Describes a list view mode that exposes item container style, item template, item width and item
 * height as dependency properties. Each of the four is taken from WrapPanel or ItemsControl with
 * AddOwner, so values set on the view share those controls' property identifiers.
 */
namespace Cognex.Explorer.Views.ListViewTypes
{
    using System.Windows;
    using System.Windows.Controls;

    public class PlainView : ViewBase
    {
        public static readonly DependencyProperty ItemContainerStyleProperty;

        public static readonly DependencyProperty ItemTemplateProperty;

        public static readonly DependencyProperty ItemWidthProperty;

        public static readonly DependencyProperty ItemHeightProperty;

        public Style ItemContainerStyle
        {
            get => (Style)GetValue(ItemContainerStyleProperty);
            set => SetValue(ItemContainerStyleProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public double ItemWidth
        {
            get => (double)GetValue(ItemWidthProperty);
            set => SetValue(ItemWidthProperty, value);
        }

        public double ItemHeight
        {
            get => (double)GetValue(ItemHeightProperty);
            set => SetValue(ItemHeightProperty, value);
        }

        /// <summary>
        /// The key is built from GetType(), so a subclass looks for a style keyed on its own type,
        /// not on PlainView.
        /// </summary>
        protected override object DefaultStyleKey => new ComponentResourceKey(GetType(), "PlainView");

        /// <summary>
        /// Runs before any property field is read. AddOwner reuses each existing property and its
        /// default metadata instead of registering a new one.
        /// </summary>
        static PlainView()
        {
            ItemWidthProperty = WrapPanel.ItemWidthProperty.AddOwner(typeof(PlainView));
            ItemHeightProperty = WrapPanel.ItemHeightProperty.AddOwner(typeof(PlainView));
            ItemTemplateProperty = ItemsControl.ItemTemplateProperty.AddOwner(typeof(PlainView));
            ItemContainerStyleProperty = ItemsControl.ItemContainerStyleProperty.AddOwner(typeof(PlainView));
        }
    }
}
