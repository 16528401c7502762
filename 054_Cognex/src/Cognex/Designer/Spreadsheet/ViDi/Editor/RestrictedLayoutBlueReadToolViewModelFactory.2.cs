/*
 * Declares a tool-models view model factory with a nested view model that derives from the
 * BlueRead tool-models view model and adds nothing beyond its constructor.
 */
namespace Cognex.Designer.Spreadsheet.ViDi.Editor
{
    using ViDi2.Training;
    using ViDi2.Training.UI;
    using ViDi2.Training.UI.ViewModels;

    public class RestrictedLayoutBlueReadToolViewModelFactory : IToolModelsViewModelFactory
    {
        private class RestrictedToolModelsViewModel : BlueReadToolModelsViewModel
        {
            /// <summary>
            /// Forwards all five providers unchanged and in the same order to the base constructor;
            /// nothing is stored or checked here.
            /// </summary>
            public RestrictedToolModelsViewModel(
                IImageProvider imageProvider,
                IHistogramProvider histogramProvider,
                IWorkspaceStreamProvider workspaceStreamProvider,
                IWorkspaceToolProvider workspaceToolProvider,
                IExternalConfigurationTemplateFactory externalConfigurationTemplateFactory)
                : base(imageProvider, histogramProvider, workspaceStreamProvider, workspaceToolProvider, externalConfigurationTemplateFactory)
            {
            }
        }
    }
}
