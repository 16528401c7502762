namespace Cognex.Designer.Spreadsheet.ViDi.Editor
{
    using ViDi2;
    using ViDi2.Stream;
    using ViDi2.Training;
    using ViDi2.Training.UI;
    using ViDi2.Training.UI.ViewModels;
    using ViDi2.UI;

    using Wpf = ViDi2.UI.Wpf;

    /// <summary>
    /// Restricted implementation of <see cref="IViewerViewModelFactory"/> interface.
    /// </summary>
    public partial class RestrictedViewerViewModelFactory : IViewerViewModelFactory
    {
        /// <summary>
        /// Restricted Blue tool viewer view model.
        /// </summary>
        private class RestrictedBlueToolViewer : BlueToolViewerViewModel
        {
            public RestrictedBlueToolViewer(IBlueDatabase database) : base(database) { }
        }
    }
}
