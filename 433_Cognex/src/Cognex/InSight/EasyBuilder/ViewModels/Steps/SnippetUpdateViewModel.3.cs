/*
 * Regenerates a snippet through the snippet owner, but only after the owner confirms it supports
 * the snippet and that it needs updating. When a progress manager is present and idle, the update
 * runs inside a blocking progress operation.
 */
using Cognex.InSight.Cell;
using Cognex.InSight.Cell.Steps;
using Cognex.InSight.EasyBuilder.ViewModels.Properties;
using Cognex.InSight.Runtime.ViewModels;
using System;
using System.Threading.Tasks;

namespace Cognex.InSight.EasyBuilder.ViewModels.Steps
{
  public partial class SnippetUpdateViewModel : BroadcastingViewModel
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    public SnippetUpdateViewModel(ISnippetOwner snippetOwner) : this(snippetOwner, null)
    {

    }

    /// <summary>
    /// Returns whether a snippet with the given Guid needs updating.
    /// </summary>
    public bool NeedsUpdate(Guid guid, SolmetorCellCollection cells, SolmetorCellRange range)
    {
      // Supports is checked first, so SnippetNeedsUpdate is asked only about snippets this owner
      // handles; the && skips it otherwise.
      return snippetOwner.Supports(guid) && snippetOwner.SnippetNeedsUpdate(guid, cells, range);
    }

    /// <summary>
    /// Regenerates the snippet for the given snippet ID when it needs updating.
    /// </summary>
    public async Task UpdateSnippet(Guid guid, SolmetorCellCollection cells, SolmetorCellRange range)
    {
      if (NeedsUpdate(guid, cells, range))
      {
        await this.UpdateSnippetCore(guid, cells, range);
      }
    }

    private async Task UpdateSnippetCore(Guid guid, SolmetorCellCollection cells, SolmetorCellRange range)
    {
      // If progressManager is null or already has operations pending, the update runs without
      // starting a new blocking operation.
      if (this.progressManager != null &&
        !this.progressManager.HasOperationsPending)
      {
        // The using block ends the operation after the awaited update completes or throws.
        using (var operation = this.progressManager.StartBlockingOperation(Resources.SnippetsUpdate))
        {
          await this.snippetOwner.UpdateSnippet(guid, cells, range);
        }
      }
      else
      {
        await this.snippetOwner.UpdateSnippet(guid, cells, range);
      }
    }
  }
}
