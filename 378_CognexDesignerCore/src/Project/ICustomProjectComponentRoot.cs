namespace Cognex.Designer.Core.Project
{
    /// <summary>
    /// A project root that writes its own content into the project when it is saved, instead of
    /// being stored as serialized project content.
    /// </summary>
    public interface ICustomProjectComponentRoot : IProjectComponentRoot
    {
        void Serialize(IWriteableProject project);
    }
}
