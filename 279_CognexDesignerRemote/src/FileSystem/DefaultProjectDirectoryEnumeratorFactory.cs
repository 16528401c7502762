/*
 * Creates a new DefaultProjectDirectoryEnumerator for each requested project directory, so no two
 * callers share an enumerator.
 */
namespace Cognex.Designer.Remote.FileSystem
{
    internal class DefaultProjectDirectoryEnumeratorFactory : IProjectDirectoryEnumeratorFactory
    {
        public IProjectDirectoryEnumerator GetProjectDirectoryEnumerator(string projectDirectory)
        {
            return new DefaultProjectDirectoryEnumerator(projectDirectory);
        }
    }
}
