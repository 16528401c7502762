namespace Cognex.Designer.Remote
{
    /// <summary>
    /// A project component whose large objects the controller shares while it is in use: the deployment
    /// stores a reference to the shared resource then, and the value itself otherwise.
    /// </summary>
    public interface ISharedResourceComponent
    {
        bool IsCurrentlyShared { get; }
    }
}
