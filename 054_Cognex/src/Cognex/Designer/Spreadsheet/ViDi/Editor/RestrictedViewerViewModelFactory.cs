/*
 * Creates viewer view models, giving Blue databases a restricted viewer and passing every other
 * database to one shared core ViewerViewModelFactory.
 */
using ViDi2.Training;
using ViDi2.Training.UI;
using ViDi2.Training.UI.ViewModels;

namespace Cognex.Designer.Spreadsheet.ViDi.Editor
{
    public partial class RestrictedViewerViewModelFactory : IViewerViewModelFactory
    {
        readonly ViewerViewModelFactory coreFactory = new ViewerViewModelFactory();

        public IViewerViewModel Create(IDatabase database)
        {
            // A null database fails this type pattern and goes to the core factory.
            if(database is IBlueDatabase blueDatabase)
            {
                return new RestrictedBlueToolViewer(blueDatabase);
            }
            return this.coreFactory.Create(database);
        }
    }
}
