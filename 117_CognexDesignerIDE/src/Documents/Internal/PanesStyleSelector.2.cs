/*
 * Chooses the container style for docking items. Tool view models get ToolStyle, DocumentEditor
 * items get DocumentStyle, and anything else uses the base selector. Both styles must be assigned
 * from outside, or null is returned.
 */
using Cognex.Designer.IDE.ToolWindows.Internal;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Documents.Internal
{
    internal class PanesStyleSelector : StyleSelector
    {
        public Style ToolStyle
        {
            get;
            set;
        }

        public Style DocumentStyle
        {
            get;
            set;
        }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            // Tool view models are tested first, so an item matching both types gets ToolStyle.
            if (item is ToolViewModelBase)
                return this.ToolStyle;

            if (item is DocumentEditor)
                return this.DocumentStyle;
            
            return base.SelectStyle(item, container);
        }
    }
}
