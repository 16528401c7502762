using System.Reflection;

namespace Cognex.Dependency
{
/// <summary>
/// Provides a dependency-injected class for loading assemblies.
/// </summary>
public interface IAssemblyLoader
{
/// <summary>
/// Loads the specified assembly.
/// </summary>
Assembly LoadFile(string assemblyFilePath);
}
}
