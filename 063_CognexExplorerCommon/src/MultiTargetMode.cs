namespace Cognex.Explorer.Common
{
    /// <summary>
    /// Describes the behavior of this action when an action is executed against multiple targets
    /// OneTargetOneAction - This action can be run multiple times simultaneously. For example one could get the job
    ///                      list on each target in parallel
    ///MultipleTargetsOneAction - This action can be run multiple times simultaneously, but the results are combined.
    ///                           For example including multiple targets to search for a runtime device.
    /// SingleTargetOnly - The selected action will only operate on a single target. Adding multiple targets to the execution list will not
    ///                    cause this action to run on any target other than the first one.
    /// </summary>
    public enum MultiTargetMode
    {
        /// <summary>
        /// Runs once per selected target, possibly in parallel.
        /// </summary>
        OneTargetOneAction, 
        /// <summary>
        /// Runs per target in parallel, and the results are merged into one outcome.
        /// </summary>
        MultipleTargetsOneAction, 
        /// <summary>
        /// With several targets selected, only the first is used; the rest are ignored.
        /// </summary>
        SingleTargetOnly,
        /// <summary>
        /// The names the explorer's action host uses: one execution with every target
        /// (Broadcast), one execution a target (ExecutePerTarget), one target only (Replace,
        /// ExecutePerDevice).
        /// </summary>
        Broadcast = MultipleTargetsOneAction,
        ExecutePerTarget = OneTargetOneAction,
        Replace = SingleTargetOnly,
        ExecutePerDevice = SingleTargetOnly,
        /// <summary>
        /// The names the designer's plug-in actions use: one target only (Single), one execution with every
        /// target (Multiple); the new multi-target per target and all modes are the next free values.
        /// </summary>
        Single = SingleTargetOnly,
        Multiple = MultipleTargetsOneAction,
        NewMultiTargetPerTarget = 3,
        All = 4
    }
}
