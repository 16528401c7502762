/*
 * Asks a snippet owner to update a snippet only when it supports and needs that update. The update
 * is wrapped in a blocking progress operation when a progress manager exists and is idle.
 */
using Cognex.Designer.Utils.Operations;
using Cognex.InSight.Cell;
using Cognex.InSight.EasyBuilder.ViewModels.Properties;
using Cognex.InSight.Runtime.ViewModels;
using System;
using System.Threading.Tasks;

namespace Cognex.InSight.EasyBuilder.ViewModels.Steps
{
    public partial class SnippetUpdateViewModel : BroadcastingViewModel
    {
        /// <summary>
        /// Passes a null progress manager to the other constructor.
        /// </summary>
        public SnippetUpdateViewModel(ISnippetOwner snippetOwner) : this(snippetOwner, (IOperationProgressManager)null) { }

        /// <summary>
        /// Supports is checked first, so SnippetNeedsUpdate runs only for ids the owner supports.
        /// </summary>
        public bool NeedsUpdate(Guid guid, SolmetorCellCollection cells, SolmetorCellRange range) => _snippetOwner.Supports(guid) && _snippetOwner.SnippetNeedsUpdate(guid, cells, range);

        public async Task UpdateSnippet(Guid guid, SolmetorCellCollection cells, SolmetorCellRange range)
        {
            if (this.NeedsUpdate(guid, cells, range))
            {
                await UpdateSnippetWithProgress(guid, cells, range);
            }
        }

        private async Task UpdateSnippetWithProgress(Guid guid, SolmetorCellCollection cells, SolmetorCellRange range)
        {
            // Progress is shown only if nothing else is pending; otherwise, or with no manager,
            // the update runs plainly.
            bool flag = _progressManager != null && !_progressManager.HasOperationsPending;
            if (flag)
            {
                using ITopLevelProgressableOperation topLevelProgressableOperation = _progressManager.StartBlockingOperation(Properties.Resources.UpdatingSnippet, new StepDescriptor[0]);
                await _snippetOwner.UpdateSnippet(guid, cells, range);
                return;
            }
            await _snippetOwner.UpdateSnippet(guid, cells, range);
        }
    }
}
