namespace Cognex.Designer.Core
{
    /// <summary>
    /// A component that is stored with the project, inside a container.
    /// </summary>
    public interface IProjectComponent : IApplicationComponent
    {
        string Name { get; set; }

        IProjectComponentContainer Parent { get; set; }
    }
}
