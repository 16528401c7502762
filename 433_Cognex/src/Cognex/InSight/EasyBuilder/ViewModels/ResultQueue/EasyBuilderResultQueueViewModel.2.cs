/*
 * Fixes result queue settings for EasyBuilder: the watch cell is the application's job pass cell,
 * the queue condition flags are wait-for-trigger plus watch-cell, and both are reported read-only.
 */
namespace Cognex.InSight.EasyBuilder.ViewModels.ResultQueue;

using System.ComponentModel.Composition;
using Cognex.InSight.EasyBuilder.ResourceData;
using Cognex.InSight.Remoting;
using Cognex.InSight.Runtime.ResultQueue;
using Cognex.InSight.Runtime.Services;
using Cognex.InSight.Runtime.ViewModels.ResultQueue;

public partial class EasyBuilderResultQueueViewModel : ResultQueueViewModel
{
    /// <summary>
    /// Read-only enforcement on load follows whether the EasyBuilder application is editable.
    /// </summary>
    public override bool EnforceReadOnlySettingsOnLoad => applicationViewModel.IsEzbEditable;

    public override bool IsWatchCellReadOnly => true;

    public override SolmetorCellLocation WatchCellLocation => applicationViewModel.JobPassCellLocation;

    public override bool AreQueueConditionFlagsReadOnly => true;

    /// <summary>
    /// Both flags are combined by bitwise OR, so neither condition can be turned off here.
    /// </summary>
    public override ResultQueueConditionFlags QueueConditionFlags =>
        ResultQueueConditionFlags.WaitForTrigger | ResultQueueConditionFlags.WatchCell;
}
