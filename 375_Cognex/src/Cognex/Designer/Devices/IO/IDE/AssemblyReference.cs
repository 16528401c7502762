using System.Reflection;

namespace Cognex.Designer.Devices.IO.IDE;

/// <summary>
/// This class holds a reference to the executing assembly.
/// </summary>
public abstract class AssemblyReference {
  /// <summary>
  /// An assembly type initializer that will set the reference to the main assembly.
  /// </summary>
  static AssemblyReference() {
    // Set the reference.
    AssemblyReference.Get = Assembly.GetExecutingAssembly();
  }

  /// <summary>
  /// An assembly reference to the main assembly (Current).
  /// </summary>
  public static readonly Assembly Get;
}
