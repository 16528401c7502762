/*
 * Creates its own SmartLineResultsViewModel, makes it the DataContext of RootContainer, and copies
 * each new Subject and LastRunRecord value into it through the dependency property callbacks.
 * Loading the control resumes the view model's events and unloading suspends them.
 */
using System.Windows;

using Cognex.VisionProUI.SmartLine.Controls.ViewModels;

namespace Cognex.VisionProUI.SmartLine.Controls.Controls
{
  /// <summary>
  /// Interaction logic for SmartLineResultsEditControl.xaml
  /// </summary>
  public partial class SmartLineResultsEditControl
  {
    private readonly SmartLineResultsViewModel _viewModel;

    public SmartLineResultsEditControl()
    {
      this.InitializeComponent();

      _viewModel = new SmartLineResultsViewModel();
      // The view model goes on RootContainer, not the control, so the control's own DataContext
      // still comes from its parent for outside bindings.
      RootContainer.DataContext = _viewModel;
    }

    public MivaNix.SmartLine.SmartLineResults Subject
    {
      get => (MivaNix.SmartLine.SmartLineResults)GetValue(SubjectProperty);
      set { SetValue(SubjectProperty, value); }
    }

    /// <summary>
    /// With a null default, this first runs when a non-null value is set; clearing it later passes
    /// null on to the view model.
    /// </summary>
    private static void Subject_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if(d is SmartLineResultsEditControl control)
      {
        control._viewModel.Subject = (MivaNix.SmartLine.SmartLineResults)e.NewValue;
      }
    }

    public static readonly DependencyProperty SubjectProperty =
      DependencyProperty.Register("Subject", typeof(MivaNix.SmartLine.SmartLineResults),
        typeof(SmartLineResultsEditControl), new PropertyMetadata(null, Subject_Changed));

    public MivaNix.Record LastRunRecord
    {
      get => (MivaNix.Record)GetValue(LastRunRecordProperty);
      set { SetValue(LastRunRecordProperty, value); }
    }

    private static void LastRunRecord_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if(d is SmartLineResultsEditControl control)
      {
        control._viewModel.LastRunRecord = (MivaNix.Record)e.NewValue;
      }
    }

    public static readonly DependencyProperty LastRunRecordProperty =
      DependencyProperty.Register("LastRunRecord", typeof(MivaNix.Record),
        typeof(SmartLineResultsEditControl), new PropertyMetadata(null, LastRunRecord_Changed));

    /// <summary>
    /// WPF can load and unload a control more than once, so these two handlers resume and suspend
    /// in pairs.
    /// </summary>
    private void SmartLineResultsEditControl_OnLoaded(object sender, RoutedEventArgs e)
    {
      _viewModel?.ResumeEvents();
    }

    private void SmartLineResultsEditControl_OnUnloaded(object sender, RoutedEventArgs e)
    {
      _viewModel?.SuspendEvents();
    }
  }
}
