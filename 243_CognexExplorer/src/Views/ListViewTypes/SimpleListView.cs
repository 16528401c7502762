namespace Cognex.Explorer.Views.ListViewTypes
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    /// <summary>
    /// List view resizable <see cref="WrapPanel"/> and customizable
    /// item <see cref="System.Windows.DataTemplate"/> and 
    /// <see cref="System.Windows.Style"/>.
    /// </summary>
    public class SimpleListView : ViewBase
    {
        /// <summary>
        /// Identifies the <see cref="SimpleListView.ItemContainerStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemContainerStyleProperty;

        /// <summary>
        /// Identifies the <see cref="SimpleListView.ItemTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemTemplateProperty;

        /// <summary>
        /// Identifies the <see cref="SimpleListView.ItemWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemWidthProperty;

        /// <summary>
        /// Identifies the <see cref="SimpleListView.ItemHeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemHeightProperty;

        #region Properties

        /// <summary>
        /// Gets or sets a Style value that is applied to the item container.
        /// </summary>
        /// <value>A Style value that defines the style of item container elements.</value>
        public Style ItemContainerStyle
        {
            // Returns null when no container style has been assigned to this view.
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
            get => this.GetValue(ItemTemplateProperty) as DataTemplate;
            set => this.SetValue(ItemTemplateProperty, value);
        }

        /// <summary>
        /// Gets or sets the width of all items inside the <see cref="ListView"/>.
        /// </summary>
        /// <value>A double value that represents the width, in
        /// in device independent units (1/96th inch per unit), of the items.</value>
        /// <exception cref="System.ArgumentException">ItemWidth is less than zero.</exception>
        public double ItemWidth
        {
            // Unboxing is safe because the owned WrapPanel property stores only double values.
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
            // A NaN value here means each row takes the height of its own content.
            get => (double)this.GetValue(ItemHeightProperty);
            set => this.SetValue(ItemHeightProperty, value);
        }  

        /// <summary>
        /// Gets the key used to identify the resource.
        /// </summary>
        protected override object DefaultStyleKey => new ComponentResourceKey(this.GetType(), "GridView");
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleListView"/> class.
        /// </summary>
        public SimpleListView()
        {
        }

        /// <summary>
        /// Initializes static members of the <see cref="SimpleListView"/> class.
        /// </summary>
        static SimpleListView()
        {
            // Each view registers as owner on its own, so the same ItemsControl property can have
            // different values on this view and on CardView.
            ItemContainerStyleProperty = ItemsControl.ItemContainerStyleProperty.AddOwner(typeof(SimpleListView));
            // The shared property keeps null as its default, so items fall back to their plain
            // display until a template is set.
            ItemTemplateProperty = ItemsControl.ItemTemplateProperty.AddOwner(typeof(SimpleListView));
            // Taking the WrapPanel property brings its rule that values must not be negative; NaN
            // is the default and gives no fixed width.
            ItemWidthProperty = WrapPanel.ItemWidthProperty.AddOwner(typeof(SimpleListView));
            // Height follows the same rules: NaN means no fixed height, and a value below zero
            // fails validation when it is set.
            ItemHeightProperty = WrapPanel.ItemHeightProperty.AddOwner(typeof(SimpleListView));
        }
    }
}
