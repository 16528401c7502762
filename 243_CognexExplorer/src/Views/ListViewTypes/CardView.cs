namespace Cognex.Explorer.Views.ListViewTypes
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    /// <summary>
    /// ListView with resizable <see cref="WrapPanel"/> and customizable
    /// item <see cref="System.Windows.DataTemplate"/> and 
    /// <see cref="System.Windows.Style"/>.
    /// </summary>
    public class CardView : ViewBase
    {
        /// <summary>
        /// Identifies the <see cref="CardView.ItemContainerStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemContainerStyleProperty;

        /// <summary>
        /// Identifies the <see cref="CardView.ItemTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemTemplateProperty;

        /// <summary>
        /// Identifies the <see cref="CardView.ItemWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemWidthProperty;

        /// <summary>
        /// Identifies the <see cref="CardView.ItemHeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemHeightProperty;

        #region Properties

        /// <summary>
        /// Gets or sets a <see cref="System.Windows.Style"/> value that is
        /// applied to the item container.
        /// </summary>
        /// <value>A <see cref="System.Windows.Style"/> value that 
        /// defines the style of item container elements.</value>
        public Style ItemContainerStyle
        {
            // The as cast returns null both when no style is set and when the stored value is not
            // a Style.
            get => this.GetValue(ItemContainerStyleProperty) as Style;
            set => this.SetValue(ItemContainerStyleProperty, value);
        }

        /// <summary>
        /// Gets or sets the template that is used to display each item.
        /// </summary>
        /// <value>Returns a template that specifies the visualization for 
        /// the list items. The default is <see langword="null"/>.</value>
        public DataTemplate ItemTemplate
        {
            // Null here means no template has been set; the container then shows each item in the
            // usual way.
            get => this.GetValue(ItemTemplateProperty) as DataTemplate;
            set => this.SetValue(ItemTemplateProperty, value);
        }

        /// <summary>
        /// Gets or sets the Width of the container of each item.
        /// </summary>
        /// <value>A double value that represents the Width, in
        /// device independent units (1/96th inch per unit) of the items.</value>
        /// <exception cref="System.ArgumentException"> ItemWidth is less than zero.</exception>
        public double ItemWidth
        {
            // The unboxing cast is safe because the shared WrapPanel metadata holds only doubles;
            // NaN means no fixed width.
            get => (double)this.GetValue(ItemWidthProperty);
            set => this.SetValue(ItemWidthProperty, value);
        }

        /// <summary>
        /// Gets or sets the height of all items inside the <see cref="ListView"/>.
        /// </summary>
        /// <value>A double value that represents the height, in
        /// in device independent units (1/96th inch per unit), of the items.</value>
        /// <exception cref="System.ArgumentException">ItemHeight is less than zero.</exception>
        /// <remarks>NaN is the default value for ItemHeight because panels do 
        /// not have a default height. Each panel has their own sizing 
        /// algorithms.</remarks>
        public double ItemHeight
        {
            // NaN means no fixed height is applied, so each card is as tall as its content.
            get => (double)this.GetValue(ItemHeightProperty);
            set => this.SetValue(ItemHeightProperty, value);
        }

        /// <summary>
        /// Gets the key used to identify the resource.
        /// </summary>
        protected override object DefaultStyleKey => new ComponentResourceKey(this.GetType(), "GridView"); 
        
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CardView"/> class.
        /// </summary>
        public CardView()
        {
        }

        /// <summary>
        /// Initializes static member of the <see cref="CardView"/> class.
        /// </summary>
        static CardView()
        {
            // AddOwner reuses the ItemsControl property, so its metadata, default and validation
            // carry over instead of a second property being registered under the same name.
            ItemContainerStyleProperty = ItemsControl.ItemContainerStyleProperty.AddOwner(typeof(CardView));
            // Shares the ItemsControl item template property; the default stays null until a
            // template is set on this view.
            ItemTemplateProperty = ItemsControl.ItemTemplateProperty.AddOwner(typeof(CardView));
            // Shares WrapPanel's ItemWidth, so a value below zero is rejected by WrapPanel's
            // validation and the default is NaN, meaning each item keeps its own width.
            ItemWidthProperty = WrapPanel.ItemWidthProperty.AddOwner(typeof(CardView));
            // As with ItemWidth, the default NaN lets each item size to its content, and negative
            // values are refused.
            ItemHeightProperty = WrapPanel.ItemHeightProperty.AddOwner(typeof(CardView));
        }
    }
}
