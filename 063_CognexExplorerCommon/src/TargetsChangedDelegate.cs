namespace Cognex.Explorer.Common
{
    /// <summary>
    /// Indicates that something has changed about the DetectedTargets event
    /// </summary>
    public delegate void TargetsChangedDelegate();

}
