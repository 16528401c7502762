/*
 * Code-behind for a graphics tab whose view model is kept in DataContext and created right after
 * the XAML loads.
 */
using Cognex.VisionProUI.Controls.Internal.Controls;
using Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel;

namespace Cognex.VisionProUI.MiroDor.Segment.Controls.Controls {
  public partial class GraphicsTab : WpfEditBase<GraphicsTabViewModel> {
    public GraphicsTab() {
      InitializeComponent();
      this.ViewModel = new GraphicsTabViewModel();
    }

    public sealed override GraphicsTabViewModel ViewModel {
      // The as cast returns null whenever DataContext holds another type.
      get { return DataContext as GraphicsTabViewModel; }
      set { DataContext = value; }
    }
  }
}
