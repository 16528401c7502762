namespace Cognex.Explorer.Common
{
    /// <summary>
    /// Indicates that something has changed about the target identified by the parameter
    /// </summary>
    /// <param name="targetId"></param>
    public delegate void TargetChangedDelegate(string targetId);
}
