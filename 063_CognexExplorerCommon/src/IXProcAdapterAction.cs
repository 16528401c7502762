namespace Cognex.Explorer.Common
{
    /// <summary>
    /// Tag is a free slot for the caller; the host does not interpret it.
    /// </summary>
    public interface IXProcAdapterAction : ITargetAction
    {
    /// <summary>
    /// Gets or sets the user-accessible tag value.
    /// </summary>
    /// <value>
    /// The tag.
    /// </value>
    object Tag { get; set; }
    
}
}
