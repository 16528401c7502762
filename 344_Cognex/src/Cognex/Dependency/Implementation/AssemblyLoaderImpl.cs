using System.Reflection;

namespace Cognex.Dependency.Implementation
{
    /// <summary>
    /// Loads an assembly from its file (part 431's launcher hands it to the entry-point locator through its adapter).
    /// </summary>
    public class AssemblyLoaderImpl
    {
        public Assembly LoadFile(string assemblyFilePath)
        {
            return Assembly.LoadFile(assemblyFilePath);
        }
    }
}
