/*
 * Backs a task trigger selection control whose ViewModel dependency property supplies the data;
 * the edit-events button opens a composite event editor, preloaded from the view model, only when
 * the selected trigger uses a MultiEventGenerator, and copies mode, debounce delay and events back
 * only when the dialog returns true.
 */
using System.Linq;
using System.Windows;
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
	/// <summary>
	/// Interaction logic for TaskTriggerSelectionControl.xaml
	/// </summary>
	public partial class TaskTriggerSelectionControl
	{
		public TaskTriggerSelectionViewModel ViewModel
		{
			get => (TaskTriggerSelectionViewModel) GetValue(ViewModelProperty);
			set => SetValue(ViewModelProperty, value);
		}

		private void OnEditEventsClick(object sender, RoutedEventArgs e)
		{
			if (!(ViewModel.SelectedTaskTrigger.TriggerGenerator is MultiEventGenerator))
				return;

			// ToArray hands the editor a copy, so cancelling leaves ViewModel.Events untouched.
			var compositeEventEditor = new CompositeEventEditor
			{
				SelectedEvents = ViewModel.Events.ToArray()
			};
			compositeEventEditor.Mode = ViewModel.MultiEventMode;
			compositeEventEditor.DebounceDelay = ViewModel.DebounceDelay;

			var flag = WindowManager.ShowCenteredDialog(compositeEventEditor);
			// A null or false result, such as closing the dialog, keeps the previous values.
			if (flag.GetValueOrDefault())
			{
				ViewModel.MultiEventMode = compositeEventEditor.Mode;
				ViewModel.DebounceDelay = compositeEventEditor.DebounceDelay;
				ViewModel.Events = compositeEventEditor.SelectedEvents.ToList();
			}
		}

		public TaskTriggerSelectionControl()
		{
			InitializeComponent();
		}

		private static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(TaskTriggerSelectionViewModel), typeof(TaskTriggerSelectionControl));
	}
}
