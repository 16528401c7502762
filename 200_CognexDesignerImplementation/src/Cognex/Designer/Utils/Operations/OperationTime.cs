namespace Cognex.Designer.Utils.Operations
{
    /// <summary>
    /// The estimated time of an operation or of one of its steps, in relative units (the callers
    /// give milliseconds or plain weights such as 100). Steps of one scope share its progress in
    /// proportion to their times.
    /// </summary>
    public enum OperationTime : long
    {
        /// <summary>No estimate: the progress of a scope with this time is indeterminate.</summary>
        UNKNOWN = -1
    }
}
