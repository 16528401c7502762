namespace Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings
{
    using System.Windows;
    using System.Windows.Controls;

    using Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.ViewModels;

    /// <summary>
    /// Template selector for the Signal Type combobox.
    /// </summary>
    internal class SignalTypeTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Template used for dedicated lines.
        /// </summary>
        public DataTemplate DedicatedSignalTypeTemplate { get; set; }

        /// <summary>
        /// Template used for general-purpose lines.
        /// </summary>
        public DataTemplate GeneralSignalTypeTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // If the item is a discrete I/O line...
            if (item is DIOLineViewModel lineViewModel)
            {
                // Return the template matching whether the line is dedicated.
                return lineViewModel.IsDedicatedLine ? DedicatedSignalTypeTemplate : GeneralSignalTypeTemplate;
            }

            // Items that are not line view models get the default selection, so no template is
            // applied.
            return base.SelectTemplate(item, container);
        }
    }
}
