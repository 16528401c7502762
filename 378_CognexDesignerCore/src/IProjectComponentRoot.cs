namespace Cognex.Designer.Core
{
    /// <summary>
    /// A top-level container of the project that loads and unloads with it.
    /// </summary>
    public interface IProjectComponentRoot : IProjectComponent
    {
        string Name { get; }

        void Load();

        void Unload();

        /// <summary>Takes the content's properties and bindings, and its sub-contents' for the children.</summary>
        void Apply(ProjectContent content, Project.ILargeObjectTable largeObjects);
    }
}
