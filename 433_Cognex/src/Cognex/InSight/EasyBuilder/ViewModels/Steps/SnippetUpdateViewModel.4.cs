/*
 * Checks whether the snippet identified by a GUID needs updating for a cell range, and if so
 * updates it through the snippet owner. NeedsUpdate asks the owner about the GUID only after the
 * owner confirms it supports that GUID. UpdateSnippet calls NeedsUpdate first and hands off to
 * UpdateSnippetInternal only when it returns true. The internal step wraps the owner's update in a
 * blocking progress operation only when a progress service exists and has no operations pending.
 */
namespace Cognex.InSight.EasyBuilder.ViewModels.Steps;

using System;
using System.Threading.Tasks;
using Cognex.Designer.Utils.Operations;
using Cognex.InSight.Cell;
using Cognex.InSight.Designer.Limits;
using Cognex.InSight.Designer.Resources;
using Cognex.InSight.Designer.Services;
using Cognex.InSight.EasyBuilder;
using Cognex.InSight.EasyBuilder.ResourceData;
using Cognex.InSight.EasyBuilder.ViewModels.Messages;
using Cognex.InSight.EasyBuilder.ViewModels.Properties;
using Cognex.InSight.EasyBuilder.ViewModels.Steps;
using Cognex.InSight.EasyBuilder.ViewModels.SystemSettings;
using Cognex.InSight.EasyBuilder.ViewModels.Tasks;
using Cognex.InSight.IDE;
using Cognex.InSight.IDE.Commands;
using Cognex.InSight.Remoting;
using Cognex.InSight.Runtime.ViewModels;
using Cognex.Mvvm;
using Cognex.Tracing;

public partial class SnippetUpdateViewModel : BroadcastingViewModel
{
    /// <summary>
    /// Chains to the two-argument constructor and passes null as the second argument.
    /// </summary>
    public SnippetUpdateViewModel(ISnippetOwner snippetOwner)
        : this(snippetOwner, null)
    {
    }

    public bool NeedsUpdate(Guid guid, SolmetorCellCollection cells, SolmetorCellRange range)
    {
        // The && short-circuits, so SnippetNeedsUpdate is never called for a GUID the owner does
        // not support.
        return (snippetOwner.Supports(guid)) && snippetOwner.SnippetNeedsUpdate(guid, cells, range);
    }

    public async Task UpdateSnippet(Guid guid, SolmetorCellCollection cells, SolmetorCellRange range)
    {
        if (NeedsUpdate(guid, cells, range))
        {
            await UpdateSnippetInternal(guid, cells, range);
        }
    }

    private async Task UpdateSnippetInternal(Guid guid, SolmetorCellCollection cells, SolmetorCellRange range)
    {
        IOperationProgressManager? progressManager = progressDisplayService;
        // With no progress service, or with operations already pending, the update runs without
        // starting a new blocking operation.
        if ((progressManager is not null) && !progressManager.HasOperationsPending)
        {
            using ITopLevelProgressableOperation? startBlockingOperation =
                progressDisplayService?.StartBlockingOperation(Resources.UpdatingTools);
            // The using declaration disposes the blocking operation when the method exits, whether
            // the awaited update completes or throws.
            await snippetOwner.UpdateSnippet(guid, cells, range);
        }
        else
        {
            await snippetOwner.UpdateSnippet(guid, cells, range);
        }
    }
}
