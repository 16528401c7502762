/*
 * Wraps ViDi workspace details in a top-level view model and exposes them read-only;
 * initialization does no work, and MarkDone reports completion with a true result.
 */
namespace Cognex.Designer.Spreadsheet.ViDi.IDE.PropertySheet
{
    using Cognex.Designer.Spreadsheet.ViDi.Exports;
    using Cognex.InSight.Controls.ViewModels;
    using System;
    using System.Threading.Tasks;

    public class ViDiEditorViewModel : TopLevelViewModel
    {
        private readonly ViDiWorkspaceDetails details;
        public ViDiEditorViewModel(ViDiWorkspaceDetails details)
        {
            this.details = details;
        }

        public ViDiWorkspaceDetails Details => this.details;

        public async override Task InitializeAsync()
        {
            // Only yields control once; no setup is performed here.
            await Task.Yield();
        }

        public void MarkDone()
        {
            this.OnCompleted(true);
        }
    }
}
