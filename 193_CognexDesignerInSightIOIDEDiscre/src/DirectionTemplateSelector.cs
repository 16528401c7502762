namespace Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings
{
    using System.Windows;
    using System.Windows.Controls;

    using Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.ViewModels;

    /// <summary>
    /// Template selector for the Direction column.
    /// </summary>
    internal class DirectionTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Template used for lines whose direction is fixed as input or output.
        /// </summary>
        public DataTemplate FixedDirectionTemplate { get; set; }

        /// <summary>
        /// Template used for lines that can be switched between input and output.
        /// </summary>
        public DataTemplate BidirectionalTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // If the item is a discrete I/O line...
            if (item is DIOLineViewModel lineViewModel)
            {
                // Return the template matching the line's direction capability.
                return lineViewModel.IsBidirectional ? BidirectionalTemplate : FixedDirectionTemplate;
            }

            // Any item that is not a line view model falls back to the default selection, which
            // yields no template.
            return base.SelectTemplate(item, container);
        }
    }
}
