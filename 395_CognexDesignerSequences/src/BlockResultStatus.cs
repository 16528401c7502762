namespace Cognex.Designer.Sequences
{
    /// <summary>
    /// The result of a block's last run.
    /// </summary>
    public enum BlockResultStatus
    {
        Unknown = 0,
        Undefined = Unknown,
        Success = 1,
        Error = 2
    }
}
