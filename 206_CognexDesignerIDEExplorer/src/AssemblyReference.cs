using System.Reflection;

namespace Cognex.Designer.IDE.Explorer
{
  /// <summary>
  /// AssemblyReference provides a known reference to the executing Assembly.
  /// </summary>
  public abstract class AssemblyReference
  {
    /// <summary>
    /// Gets the executing Assembly.
    /// </summary>
    public static readonly Assembly Get = Assembly.GetExecutingAssembly();
  }
}
