/*
 * Captures this code's assembly once, in the static constructor, for static access.
 */
using System.Reflection;
namespace Cognex.Designer.Recipes.IDE
{
  public abstract class AssemblyReference
  {
    public static readonly Assembly Get;

    static AssemblyReference()
    {
      // GetExecutingAssembly returns the assembly holding this class, not the caller's.
      AssemblyReference.Get = Assembly.GetExecutingAssembly();
    }
  }
}
