/*
 * Code-behind for a WPF results tab: it builds its markup, then creates its own view model and
 * stores it as the DataContext that bindings read.
 */
using Cognex.VisionProUI.Controls.Internal.Controls;
using Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel;
namespace Cognex.VisionProUI.MiroDor.Segment.Controls.Controls
{
    public partial class ResultsTab : WpfEditBase<ResultsTabViewModel>
    {
        public ResultsTab()
        {
            InitializeComponent();
            this.ViewModel = new ResultsTabViewModel();
        }

        public sealed override ResultsTabViewModel ViewModel
        {
            // The `as` cast returns null when DataContext holds anything other than a
            // ResultsTabViewModel.
            get => DataContext as ResultsTabViewModel;
            set => DataContext = value;
        }
    }
}
