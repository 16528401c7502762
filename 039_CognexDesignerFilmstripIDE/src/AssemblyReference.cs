namespace Cognex.Designer.Filmstrip.IDE
{
  using System.Reflection;

  /// <summary>
  /// Utilities to access information directly about the Filmstrip.IDE module.
  /// </summary>
  public abstract class AssemblyReference
  {
    /// <summary>
    /// Gets a reference to this assembly.
    /// </summary>
    public static readonly Assembly Get = typeof(AssemblyReference).GetTypeInfo().Assembly;
  }
}
