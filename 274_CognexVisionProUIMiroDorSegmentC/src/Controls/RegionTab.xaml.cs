/*
 * Code-behind for a region tab that sets up its record display, stores a new view model in
 * DataContext, and scrolls the image list to the selected image on each selection change.
 */
using System.Windows.Controls;
using Cognex.VisionProUI.Controls.Internal.Controls;
using Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel;

namespace Cognex.VisionProUI.MiroDor.Segment.Controls.Controls {
  public partial class RegionTab : WpfEditBase<RegionTabViewModel> {
    public RegionTab() {
      InitializeComponent();
      // Set after InitializeComponent, since the named RecordDisplay element exists only once the
      // XAML is loaded.
      RecordDisplay.RecordDisplay.AutoFitWithGraphics = true;
      RecordDisplay.RecordDisplay.StatusBarEnabled = false;
      this.ViewModel = new RegionTabViewModel();
    }

    public sealed override RegionTabViewModel ViewModel {
      get { return DataContext as RegionTabViewModel; }
      set { DataContext = value; }
    }

    private void Images_OnSelectionChanged(object sender, SelectionChangedEventArgs e) {
      Images.ScrollIntoView(ViewModel.SelectedImage);
    }
  }
}
