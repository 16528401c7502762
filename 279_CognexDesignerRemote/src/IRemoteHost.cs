namespace Cognex.Designer.Remote
{
    /// <summary>
    /// A remote controller that the designer is connected to, known by its name.
    /// </summary>
    public interface IRemoteHost
    {
        string Name { get; }
    }
}
