/*
 * Picks the WPF data template for a task trigger choice from three boolean flags on the view
 * model, fetching a keyed template resource through the container. Items of other types, and view
 * models with no flag set, get an empty template, while a container that cannot look up resources
 * gets null.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
	public class TaskTriggerDataTemplateSelector : DataTemplateSelector
	{
		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			TaskTriggerSelectionViewModel taskTriggerSelectionViewModel = item as TaskTriggerSelectionViewModel;
			if (taskTriggerSelectionViewModel == null)
			{
				return new DataTemplate();
			}
			// Flags are tested in order, so a view model with several set gets the event template.
			if (taskTriggerSelectionViewModel.IsEventTaskTrigger)
			{
				FrameworkElement frameworkElement = container as FrameworkElement;
				// Only a FrameworkElement can search resources, so other containers return null.
				if (container is FrameworkElement)
				{
					// FindResource throws if the key is missing, and the cast yields null if the
					// resource isn't a DataTemplate.
					return frameworkElement.FindResource("eventTaskTriggerDataTemplateSelector") as DataTemplate;
				}
				return null;
			}
			else
			{
				if (taskTriggerSelectionViewModel.IsMultiEventTaskTrigger)
				{
					FrameworkElement frameworkElement2 = container as FrameworkElement;
					if (container is FrameworkElement)
					{
						return frameworkElement2.FindResource("multiEventTaskTriggerDataTemplateSelector") as DataTemplate;
					}
					return null;
				}
				else
				{
					if (taskTriggerSelectionViewModel.IsTimerTaskTrigger)
					{
						FrameworkElement frameworkElement3 = container as FrameworkElement;
						if (container is FrameworkElement)
						{
							return frameworkElement3.FindResource("timerTaskTriggerDataTemplateSelector") as DataTemplate;
						}
						return null;
					}
				}
			}
			// No flag was set, so an empty template is returned.
			return new DataTemplate();
		}
	}
}
