/*
 * Code-behind for a train tab whose unlabeled and labeled image lists act as one selection, so
 * selecting in one clears the other. Every selection change copies that list's SelectedItems into
 * a new ObservableCollection on the view model, so it sees the whole multi-selection. The view
 * model is built from the embedded drawing control's view model, so it must be created after
 * InitializeComponent.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.VisionProUI.Controls.Internal.Controls;
using Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel;

namespace Cognex.VisionProUI.MiroDor.Segment.Controls.Controls {
  public partial class TrainTab : WpfEditBase<TrainTabViewModel> {
    public TrainTab() {
      InitializeComponent();
      this.ViewModel = new TrainTabViewModel(this.DrawingControl.ViewModel);
    }

    void FilmstripImages_Loaded(object sender, RoutedEventArgs e) {
      var control = (ListView) sender;
      // Scrolling on load is skipped when nothing is selected.
      if (control.SelectedItem != null) {
        control.ScrollIntoView(control.SelectedItem);
      }
    }

    public sealed override TrainTabViewModel ViewModel {
      get { return DataContext as TrainTabViewModel; }
      set { DataContext = value; }
    }

    private void UnlabeledImages_OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
      var control = (ListView) sender;
      if (control.SelectedItem != null) {
        // Clearing the other list raises its own handler, which then stores an empty collection in
        // that list's view model property.
        if (LabeledImages.SelectedItems.Count > 0) {
          LabeledImages.SelectedItems.Clear();
        }

        // Deferring to ApplicationIdle lets layout and bindings settle first; the scroll target is
        // read from the view model when the action runs.
        Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ApplicationIdle, new Action(() => UnlabeledImages.ScrollIntoView(ViewModel.SelectedUnlabeledImage)));
      }

      // Runs even when nothing is selected, giving an empty collection; any item that is not
      // AffinedTrainData makes the cast throw.
      ViewModel.SelectedUnlabeledImages = new ObservableCollection<AffinedTrainData>(from object thing in control.SelectedItems select (AffinedTrainData) thing);
    }

    private void LabeledImages_OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
      var control = (ListView) sender;
      if (control.SelectedItem != null) {
        if (UnlabeledImages.SelectedItems.Count > 0) {
          UnlabeledImages.SelectedItems.Clear();
        }

        Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ApplicationIdle, new Action(() => LabeledImages.ScrollIntoView(ViewModel.SelectedLabeledImage)));
      }
      ViewModel.SelectedLabeledImages = new ObservableCollection<AffinedTrainData>(from object thing in control.SelectedItems select (AffinedTrainData) thing);
    }

  }
}
