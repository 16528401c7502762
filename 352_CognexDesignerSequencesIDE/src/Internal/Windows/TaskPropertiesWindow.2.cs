/*
 * Lets the user pick how a task is started and edit the multi-event list. The view model wraps the
 * task's start generator and lives in a dependency property, so XAML bindings follow it. Each
 * radio handler selects the first entry in TaskTriggers whose generator matches its kind. The
 * configure button opens a composite event editor only for multi-event triggers and writes the
 * chosen events back only when the user confirms.
 */
using System.Linq;
using System.Windows;
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows
{
    /// <summary>
    /// Dialog used to edit the properties of a task.
    /// </summary>
    internal partial class TaskPropertiesWindow
    {
        /// <summary>
        /// Opens the dialog on a task's start generator (the constructor the copy TaskPropertiesWindow.cs has).
        /// </summary>
        public TaskPropertiesWindow(TaskStartGenerator taskStartGenerator)
        {
            // The components are built before the view model is assigned; bindings still pick it
            // up because setting a dependency property raises change notifications.
            InitializeComponent();
            ViewModel = new TaskTriggerSelectionViewModel(taskStartGenerator);
        }

        #region ViewModel DependencyProperty

        /// <summary>
        /// Describes the View-Model dependency property;
        /// </summary>
        static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
            "ViewModel", typeof(TaskTriggerSelectionViewModel), typeof(TaskPropertiesWindow));

        /// <summary>
        /// Gets or sets the ViewModel dependency property.
        /// </summary>
        public TaskTriggerSelectionViewModel ViewModel
        {
            get
            {
                return (TaskTriggerSelectionViewModel)this.GetValue(TaskPropertiesWindow.ViewModelProperty);
            }
            set
            {
                this.SetValue(TaskPropertiesWindow.ViewModelProperty, value);
            }
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Called when the Configure Multi Event button is clicked.
        /// </summary>
        /// <param name="sender">Object that sent the event.</param>
        /// <param name="e">The event arguments.</param>
        void configureMultiEventButton_Click(object sender, RoutedEventArgs e)
        {
            // Guard so the editor is only shown for a multi-event trigger; other selections leave
            // Events untouched.
            if (!(this.ViewModel.SelectedTaskTrigger.TriggerGenerator is MultiEventGenerator))
            {
                return;
            }

            var watcher = new CompositeEventEditor();
            watcher.Owner = this;
            watcher.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // ToArray hands the editor its own copy, so changes made before a Cancel never reach
            // the view model's list.
            watcher.SelectedEvents = this.ViewModel.Events.ToArray();
            var result = watcher.ShowDialog();
            // ShowDialog returns a nullable bool, so both false and null count as cancelled here.
            if (result == true)
            {
                this.ViewModel.Events = watcher.SelectedEvents.ToList();
            }
        }

        void radManual_checked(object sender, RoutedEventArgs e)
        {
            // Manual means no generator at all; the null-conditional skips null entries, and First
            // throws if no entry matches.
            this.ViewModel.SelectedTaskTrigger = this.ViewModel.TaskTriggers.First(model => model?.TriggerGenerator == null);
        }

        void radEvent_checked(object sender, RoutedEventArgs e)
        {
            // Matched by generator type, so the first single-event entry wins if several exist.
            this.ViewModel.SelectedTaskTrigger = this.ViewModel.TaskTriggers.First(model => model?.TriggerGenerator is SingleEventGenerator);
        }

        void radMultiEvent_Checked(object sender, RoutedEventArgs e)
        {
            this.ViewModel.SelectedTaskTrigger = this.ViewModel.TaskTriggers.First(model => model?.TriggerGenerator is MultiEventGenerator);
        }

        void radTimer_Checked(object sender, RoutedEventArgs e)
        {
            this.ViewModel.SelectedTaskTrigger = this.ViewModel.TaskTriggers.First(model => model?.TriggerGenerator is TimerGenerator);
        }

        void radContinous_Checked(object sender, RoutedEventArgs e)
        {
            this.ViewModel.SelectedTaskTrigger = this.ViewModel.TaskTriggers.First(model => model?.TriggerGenerator is ContinuousEventGenerator);
        }

        #endregion
    }
}
