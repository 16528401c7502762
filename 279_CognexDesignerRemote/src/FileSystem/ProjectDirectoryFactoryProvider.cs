/*
 * Hands out a project directory enumerator factory through composition, preferring an imported
 * implementation and falling back to a built-in default.
 */
using System.Composition;
using Cognex.Designer.Remote.Controller;
using Cognex.Designer.Remote.Project;
using Cognex.Designer.Remote.Interfaces.Project;
using Cognex.Designer.Utils.Project;

#nullable enable
namespace Cognex.Designer.Remote.FileSystem
{
    [Export(typeof(ProjectDirectoryFactoryProvider))]
    public class ProjectDirectoryFactoryProvider
    {
        /// <summary>
        /// Stays null when no export is composed, because the import allows a default.
        /// </summary>
        private readonly IProjectDirectoryEnumeratorFactory? _factory;
        private readonly DefaultProjectDirectoryEnumeratorFactory _defaultFactory = new DefaultProjectDirectoryEnumeratorFactory();

        [ImportingConstructor]
        public ProjectDirectoryFactoryProvider([Import(AllowDefault = true)] IProjectDirectoryEnumeratorFactory? enumeratorFactoryFactory)
        {
            _factory = enumeratorFactoryFactory;
        }

        /// <summary>
        /// Helper to provide the fallback on a single point.
        /// </summary>
        public IProjectDirectoryEnumeratorFactory GetFactory()
        {
            // Returns the same default instance on every call when nothing was imported.
            return _factory ?? _defaultFactory;
        }
    }
}
