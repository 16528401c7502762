using System.Reflection;
using Cognex.Dependency;
using Cognex.Dependency.Implementation;

namespace Loading
{
    /// <summary>
    /// Adapts the assembly loader to IAssemblyLoader, which the entry-point locator takes.
    /// </summary>
    internal class AssemblyLoaderAdapter : IAssemblyLoader
    {
        private readonly AssemblyLoaderImpl loader;

        public AssemblyLoaderAdapter(AssemblyLoaderImpl loader)
        {
            this.loader = loader;
        }

        public Assembly LoadFile(string assemblyFilePath)
        {
            return loader.LoadFile(assemblyFilePath);
        }
    }
}
