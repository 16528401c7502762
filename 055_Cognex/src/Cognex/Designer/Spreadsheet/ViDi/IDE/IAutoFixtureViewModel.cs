/*
 * Declares a contract for view models that receive ViDi workspace details.
 */
using Cognex.Designer.Spreadsheet.ViDi.Exports;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE
{
    public interface IAutoFixtureViewModel
    {
        void InjectWorkspaceDetails(ViDiWorkspaceDetails details);
    }
}
