using System.Reflection;

namespace Cognex.Designer.Database.Services
{
  /// <summary>
  /// A reference to the current assembly.
  /// </summary>
  public abstract class AssemblyReference
  {
    /// <summary>
    /// A static reference to the current assembly.
    /// </summary>
    public static readonly Assembly Get;
    
    /// <summary>
    /// Retrieves the executing assembly.
    /// </summary>
    static AssemblyReference()
    {
      // Runs once, before the first access to Get; this is the assembly containing this class, not
      // the caller's assembly.
      Get = Assembly.GetExecutingAssembly();
    }
  }
}
