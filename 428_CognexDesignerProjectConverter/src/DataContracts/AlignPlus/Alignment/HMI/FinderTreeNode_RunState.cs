namespace Cognex.Designer.ProjectConverter.DataContracts.AlignPlus.Alignment.HMI
{
    /// <summary>
    ///     Represents the state of the run of the node.
    /// </summary>
    public enum FinderTreeNode_RunState
    {
        // Node has not been run.
        NotRun,

        // Node has been run.
        RunSuccess,

        // Node run was not successful.
        RunFailure
    }
}
