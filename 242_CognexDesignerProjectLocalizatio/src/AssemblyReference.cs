using System.Reflection;

namespace Cognex.Designer.ProjectLocalization.IDE
{
 /// <summary>
 /// Provides a static handle to the assembly containing this plugin, which can
 /// be useful when using embedded resources.
 /// </summary>
 public abstract class AssemblyReference
 {
 /// <summary>
 /// Captured once when the type initializes; always this plugin's assembly.
 /// </summary>
 public static readonly Assembly Get = Assembly.GetExecutingAssembly();
 }
}
