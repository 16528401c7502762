using System.Linq;

namespace Cognex.Designer.Core.Internal
{
    public sealed class DependencyManager
    {
        /// <summary>
        /// Static and never cleared here, so registrations last for the lifetime of the process.
        /// </summary>
        private static readonly TwoLevelList<string, string> manifestDependencies = new TwoLevelList<string, string>();

        private DependencyManager()
        {
        }

        public static void RegisterDependencyPath(string componentName, string directory)
        {
            manifestDependencies.Add(componentName, directory);
        }

        /// <summary>
        /// The directories registered for a component: under its name, or under a name ending in ".*" whose stem
        /// begins the component's name. Null when none is registered.
        /// </summary>
        public static string[] GetDependencyPaths(string componentName)
        {
            var paths = manifestDependencies.GetCategories()
                .Where(c => c == componentName || (c.EndsWith(".*") && componentName.StartsWith(c.Substring(0, c.Length - 1))))
                .SelectMany(manifestDependencies.GetValues).ToArray();
            return paths.Length == 0 ? null : paths;
        }
    }
}
