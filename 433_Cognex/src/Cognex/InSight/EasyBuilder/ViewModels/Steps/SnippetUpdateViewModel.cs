namespace Cognex.InSight.EasyBuilder.ViewModels.Steps
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using Cognex.Designer.Utils.Operations;
    using Cognex.InSight.Cell;
    using Cognex.InSight.EasyBuilder.ViewModels.Properties;
    using Cognex.InSight.Runtime.ViewModels;

    /// <summary>
    ///  Indicates that a snippet has changed and needs to be updated on the camera
    /// </summary>
    public partial class SnippetUpdateViewModel : BroadcastingViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SnippetUpdateViewModel"/> class.
        /// </summary>
        /// <param name="snippetOwner">source of the update</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SnippetUpdateViewModel(ISnippetOwner snippetOwner)
            : this(snippetOwner, null)
        {
        }

        /// <summary>
        /// Returns true if the specified snippet needs to be updated.
        /// </summary>
        /// <param name="guid">the Guid of the snippet</param>
        /// <param name="cells">A collection of cells to check</param>
        /// <param name="range">or a range of cells in the collection</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool NeedsUpdate(Guid guid, SolmetorCellCollection cells, SolmetorCellRange range)
        {
            // Supports is checked first and short-circuits, so SnippetNeedsUpdate is only asked
            // about snippets this owner handles.
            return this._snippetOwner.Supports(guid) && this._snippetOwner.SnippetNeedsUpdate(guid, cells, range);
        }

        /// <summary>
        /// Update the specified snippet
        /// </summary>
        /// <param name="guid">The guid of the snippet</param>
        /// <param name="cells">A collection of cells to check</param>
        /// <param name="range">or a range of cells in the collection</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task UpdateSnippet(Guid guid, SolmetorCellCollection cells, SolmetorCellRange range)
        {
            // An unchanged or unsupported snippet returns at once, with no progress indicator and
            // no call to the camera.
            if (this.NeedsUpdate(guid, cells, range))
                await this.UpdateSnippetWithProgress(guid, cells, range);
        }

        /// <summary>
        /// Update the specified snippet, showing a blocking operation when no other operation is pending
        /// </summary>
        /// <param name="guid">The guid of the snippet</param>
        /// <param name="cells">A collection of cells to check</param>
        /// <param name="range">or a range of cells in the collection</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task UpdateSnippetWithProgress(Guid guid, SolmetorCellCollection cells, SolmetorCellRange range)
        {
            // Read once so the null check and pending check below judge the same manager instance.
            IOperationProgressManager progressManager = this._progressManager;
            // With no manager, or while another operation is pending, the update runs without its
            // own progress indicator, so blocking indicators never stack.
            if (progressManager == null || progressManager.HasOperationsPending)
            {
                await this._snippetOwner.UpdateSnippet(guid, cells, range);
                return;
            }

            // Disposing the returned handle ends the blocking operation even when the update
            // throws.
            using (this._progressManager?.StartBlockingOperation(Resources.mj81eoKQ8b(), Array.Empty<StepDescriptor>()))
            {
                await this._snippetOwner.UpdateSnippet(guid, cells, range);
            }
        }
    }
}
