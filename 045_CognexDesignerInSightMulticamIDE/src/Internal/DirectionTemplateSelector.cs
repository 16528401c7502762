namespace Cognex.Designer.InSight.Multicam.IDE.Internal
{
    using System.Windows;
    using System.Windows.Controls;
    using Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.ViewModels;

    /// <summary>
    /// A selector for DISCRETE I/O data templates based on direction.
    /// </summary>
    internal class DirectionTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Both templates are expected to be assigned from XAML; an unset one makes the selector
        /// return null for lines of that kind.
        /// </summary>
        private DataTemplate bidirectionalTemplate;

        private DataTemplate fixedDirectionTemplate;

        /// <summary> 
        /// Gets or sets a template for fixed (Input or Output) DISCRETE I/O lines.
        /// </summary>
        public DataTemplate FixedDirectionTemplate
        {
            get { return this.fixedDirectionTemplate; }
            set { this.fixedDirectionTemplate = value; }
        }

        /// <summary> 
        /// Gets or sets a template for bidirectional DISCRETE I/O lines.
        /// </summary>
        public DataTemplate BidirectionalTemplate
        {
            get { return this.bidirectionalTemplate; }
            set { this.bidirectionalTemplate = value; }
        }

        /// <summary> 
        /// Select data template for an item.
        /// </summary>
        /// <param name="item">The item to present.</param>
        /// <param name="container">The DependencyObject that the data template will be applied to.</param>
        /// <returns>The data template to apply.</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Only DIOLineViewModel items are told apart by direction; for example a line with
            // IsBidirectional true gets BidirectionalTemplate.
            if (item is DIOLineViewModel line)
            {
                return line.IsBidirectional ? this.BidirectionalTemplate : this.FixedDirectionTemplate;
            }

            // Other item types fall back to the base selector, so the default template lookup
            // applies.
            return base.SelectTemplate(item, container);
        }
    }
}
