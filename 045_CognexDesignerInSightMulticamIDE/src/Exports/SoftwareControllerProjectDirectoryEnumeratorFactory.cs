using System.Composition;
using Cognex.Designer.Remote.FileSystem;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports
{
    /// <summary>
    /// Factory for creating <see cref="SoftwareControllerProjectDirectoryEnumerator"/> objects.
    /// </summary>
    [Export(typeof(IProjectDirectoryEnumeratorFactory))]
    [Shared]
    [Export(typeof(SoftwareControllerProjectDirectoryEnumeratorFactory))]
    public class SoftwareControllerProjectDirectoryEnumeratorFactory : IProjectDirectoryEnumeratorFactory
    {
        #region IProjectDirectoryEnumeratorFactory Members
        /// <summary>
        /// The export is shared, so this one instance serves every importer. The flag is copied
        /// into each enumerator when it is created, so changing it later does not affect
        /// enumerators that already exist.
        /// </summary>
        public bool IsRuntimeOnlyProject { get; set; }

        public IProjectDirectoryEnumerator GetProjectDirectoryEnumerator(string projectDirectory)
        {
            return new SoftwareControllerProjectDirectoryEnumerator(projectDirectory, IsRuntimeOnlyProject);
        }
        #endregion
    }
}
