/*
 * Shows a window for choosing how a task is started, bound to a TaskTriggerSelectionViewModel
 * built from the given TaskStartGenerator. Each radio button selects the first trigger in
 * TaskTriggers whose generator matches its kind. The configure button opens a CompositeEventEditor
 * for multi-event triggers, and its results are copied back only on OK.
 */
using System.Windows;
using System.Linq;
using Cognex.Designer.Sequences.Internal;
using System.Collections.Generic;
using Cognex.Designer.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel;
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows
{
	/// <summary>
	/// Interaction logic for TaskPropertiesWindow.xaml
	/// </summary>
	internal partial class TaskPropertiesWindow
	{
		/// <summary>
		/// Registered as a dependency property so XAML bindings can reach the view model and see it
		/// when it is replaced.
		/// </summary>
		private static readonly DependencyProperty ViewModelProperty =
			DependencyProperty.Register("ViewModel", typeof(TaskTriggerSelectionViewModel), typeof(TaskPropertiesWindow));
		/// <summary>
		/// Initializes a new instance of the <see cref="TaskPropertiesWindow"/> class.
		/// </summary>
		/// <param name="taskStartGenerator">The task start generator.</param>
		public TaskPropertiesWindow(TaskStartGenerator taskStartGenerator)
		{
			InitializeComponent();
			ViewModel = new TaskTriggerSelectionViewModel(taskStartGenerator);
			btnConfigureMultiEvent.Click += ConfigureMultiEventClick;
		}

		/// <summary>
		/// Gets or sets the view model.
		/// </summary>
		/// <value>
		/// The view model.
		/// </value>
		public TaskTriggerSelectionViewModel ViewModel
		{
			get { return (TaskTriggerSelectionViewModel)GetValue(ViewModelProperty); }
			set { SetValue(ViewModelProperty, value); }
		}

		private void ConfigureMultiEventClick(object sender, RoutedEventArgs e)
		{
			// The editor opens only when the selected trigger is multi-event, and any other
			// selection ignores the click.
			if (!(this.ViewModel.SelectedTaskTrigger.TriggerGenerator is MultiEventGenerator))
				return;

			CompositeEventEditor editor = new CompositeEventEditor();
			editor.Owner = this;
			editor.WindowStartupLocation = WindowStartupLocation.CenterOwner;
			editor.Mode = ViewModel.MultiEventMode;
			editor.DebounceDelay = ViewModel.DebounceDelay;
			// ToArray hands the editor a separate array, so the view model's event list stays
			// unchanged until the user confirms.
			editor.SelectedEvents = ViewModel.Events.ToArray();
			var result = editor.ShowDialog();
			// GetValueOrDefault turns a null result, such as a window closed without a result,
			// into false, so it counts as a cancel.
			if (!result.GetValueOrDefault())
				return;
			ViewModel.Events = editor.SelectedEvents.ToList();
			ViewModel.MultiEventMode = editor.Mode;
			ViewModel.DebounceDelay = editor.DebounceDelay;
		}
		/// <summary>
		/// Manual start is the trigger that has no generator. First throws if no entry matches, and
		/// the null-conditional skips null entries in TaskTriggers.
		/// </summary>
		private void radManual_Checked(object sender, RoutedEventArgs e)
		{
			ViewModel.SelectedTaskTrigger =
				ViewModel.TaskTriggers.First(model => (null == model?.TriggerGenerator));
		}
		private void radEvent_Checked(object sender, RoutedEventArgs e)
		{
			ViewModel.SelectedTaskTrigger = ViewModel
				.TaskTriggers
				.First(model => (model?.TriggerGenerator is SingleEventGenerator));
		}
		private void radMultiEvent_Checked(object sender, RoutedEventArgs e)
		{
			ViewModel.SelectedTaskTrigger = ViewModel
				.TaskTriggers
				.First(model => (model?.TriggerGenerator is MultiEventGenerator));
		}
		private void radTimer_Checked(object sender, RoutedEventArgs e)
		{
			ViewModel.SelectedTaskTrigger = ViewModel
				.TaskTriggers
				.First(model => (model?.TriggerGenerator is TimerGenerator));
		}
	}
}
