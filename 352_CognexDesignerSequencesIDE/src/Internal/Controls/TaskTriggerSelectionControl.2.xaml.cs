/*
 * User control exposing a TaskTriggerSelectionViewModel through a dependency property, with a
 * handler that edits the trigger's events in a dialog and writes the result back only when it is
 * confirmed.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
  public partial class TaskTriggerSelectionControl : UserControl
  {
    private static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
                "ViewModel",
                typeof(TaskTriggerSelectionViewModel),
                typeof(TaskTriggerSelectionControl));

    public TaskTriggerSelectionViewModel ViewModel
    {
      get { return (TaskTriggerSelectionViewModel)GetValue(ViewModelProperty); }
      set { SetValue(ViewModelProperty, value); }
    }

    public TaskTriggerSelectionControl() 
    {
      InitializeComponent();
    }
    
    void OnEditEvents(object sender, RoutedEventArgs e)
    {
      // Expects ViewModel and its SelectedTaskTrigger to be set, since a null either throws; other
      // generator types are ignored. A dialog result of false or null counts as cancel, leaving
      // Events unchanged.
      if (ViewModel.SelectedTaskTrigger.TriggerGenerator is MultiEventGenerator)
      {
        var editor = new CompositeEventEditor();
        editor.SelectedEvents = ViewModel.Events.ToArray();

        if (WindowManager.ShowCenteredDialog(editor) ?? false)
        {
          ViewModel.Events = editor.SelectedEvents.ToList();
        }
      }
    }
  }
}
