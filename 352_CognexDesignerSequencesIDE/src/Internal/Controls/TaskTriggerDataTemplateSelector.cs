/*
 * Chooses a WPF data template for a task trigger selection item by testing its event, multi-event
 * and timer flags in that order and looking up the matching resource key from the container's
 * resource scope.
 */
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
    public class TaskTriggerDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is TaskTriggerSelectionViewModel taskTriggerSelectionViewModel)
            {
                // If more than one flag is true, the first match wins: event beats multi-event,
                // which beats timer.
                if (taskTriggerSelectionViewModel.IsEventTaskTrigger)
                {
                    // A container that is not a FrameworkElement yields null; a missing resource
                    // key makes FindResource throw.
                    return (container as FrameworkElement)?.FindResource("EventTaskTriggerTemplate") as DataTemplate;
                }
                else if (taskTriggerSelectionViewModel.IsMultiEventTaskTrigger)
                {
                    return (container as FrameworkElement)?.FindResource("MultiEventTaskTriggerTemplate") as DataTemplate;
                }
                else if (taskTriggerSelectionViewModel.IsTimerTaskTrigger)
                {
                    return (container is FrameworkElement element ? element.FindResource("TimerTaskTriggerTemplate") : null) as DataTemplate;
                }
            }

            // Other item types, or a view model with none of the flags set, get a fresh empty
            // template instead of null.
            return new DataTemplate();
        }
    }
}
