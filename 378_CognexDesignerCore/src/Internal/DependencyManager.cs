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
    }
}
