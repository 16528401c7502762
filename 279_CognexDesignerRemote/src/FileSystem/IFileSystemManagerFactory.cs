namespace Cognex.Designer.Remote.FileSystem
{
    /// <summary>
    /// What the remote editor's file views (part 050) hand to each <see cref="ControllerFileSystem"/> they open: the
    /// factory of the device's file system access. The views only pass it along; no file calls a member of it.
    /// </summary>
    public interface IFileSystemManagerFactory
    {
    }
}
