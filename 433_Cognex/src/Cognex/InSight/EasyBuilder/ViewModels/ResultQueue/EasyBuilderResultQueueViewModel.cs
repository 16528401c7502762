using Cognex.InSight.Cell;
using Cognex.InSight.Runtime.ResultQueue;
using Cognex.InSight.Runtime.ViewModels.ResultQueue;
using Cognex.Mvvm;

namespace Cognex.InSight.EasyBuilder.ViewModels.ResultQueue
{
  /// <summary>
  /// Locks the result-queue settings: the watch cell and queue conditions are fixed and cannot be
  /// edited.
  /// </summary>
  public class EasyBuilderResultQueueViewModel : ResultQueueViewModel
  {
    public override bool EnforceReadOnlySettingsOnLoad
    {
      get
      {
        // Read-only settings are enforced on load only when the editor state is editable.
        return EasyBuilderState.IsEzbEditable;
      }
    }

    /// <remarks>Cannot edit the watch cell in the EB app.</remarks>
    public override bool IsWatchCellReadOnly
    {
      get
      {
        return true;
      }
    }

    /// <remarks>Not possible to change the watch cell location in the EB app.</remarks>
    public override SolmetorCellLocation WatchCellLocation
    {
      get
      {
        // The watch cell is always the job pass cell.
        return EasyBuilderState.JobPassCellLocation;
      }
    }

    /// <remarks>Cannot edit the queue condition flags in the EB app.</remarks>
    public override bool AreQueueConditionFlagsReadOnly
    {
      get
      {
        return true;
      }
    }

    public override ResultQueueConditionFlags QueueConditionFlags
    {
      get
      {
        // The queue always uses this fixed set of conditions, whatever was loaded.
        return ResultQueueConditionFlags.GroupComplete | ResultQueueConditionFlags.TimeoutOnWatchCell | ResultQueueConditionFlags.Force;
      }
    }
  }
}
