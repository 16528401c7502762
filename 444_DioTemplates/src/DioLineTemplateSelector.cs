/*
 * Chooses a WPF data template for each item: DIOLineViewModel items get the bidirectional or
 * fixed-direction template according to IsBidirectional, and other items go to the base selector.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.ViewModels; // the view model stands there (part 193)

namespace DioTemplates
{
    internal class DioLineTemplateSelector : DataTemplateSelector
    {
        public DataTemplate FixedDirectionTemplate { get; set; }
        public DataTemplate BidirectionalTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is DIOLineViewModel vm)
            {
                // If the matching template property was never set, this returns null.
                return vm.IsBidirectional
                    ? BidirectionalTemplate
                    : FixedDirectionTemplate;
            }
            // Null items and items of any other type end up here.
            return base.SelectTemplate(item, container);
        }
    }
}
