/*
 * Code-behind for a WPF training tab that reaches its view model through DataContext; four
 * ListView handlers, for the unlabeled and labeled image lists, scroll the selected item into view
 * when a list loads or its selection changes.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.VisionPro.ELClassify.Controls.ViewModels;
using Cognex.VisionPro.Implementation.Controls;

namespace Cognex.VisionPro.ELClassify.Controls.SubControls
{
  internal partial class CogTrainTab : CogWpfEditBase<CogTrainTabViewModel>
  {
    public CogTrainTab()
    {
      InitializeComponent();
    }

    public sealed override CogTrainTabViewModel ViewModel
    {
      // The cast returns null when DataContext holds any other type.
      get => DataContext as CogTrainTabViewModel;
      set => DataContext = value;
    }

    private void UnlabeledImagesViewLoaded(object sender, RoutedEventArgs e)
    {
      // The cast throws if this handler is attached to anything but a ListView.
      ListView view = (ListView)sender;
      // With no selection, nothing is scrolled.
      if (view.SelectedItem != null)
        view.ScrollIntoView(view.SelectedItem);
    }

    private void LabeledImagesViewLoaded(object sender, RoutedEventArgs e)
    {
      ListView view = (ListView)sender;
      if (view.SelectedItem != null)
        view.ScrollIntoView(view.SelectedItem);
    }

    private void UnlabeledImagesView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      ListView view = (ListView)sender;
      if (view.SelectedItem != null)
        view.ScrollIntoView(view.SelectedItem);
    }

    private void LabeledImagesView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      ListView view = (ListView)sender;
      if (view.SelectedItem != null)
        view.ScrollIntoView(view.SelectedItem);
    }
  }
}
