/*
 * Holds the executing assembly in a static field set once at type initialization.
 */
namespace Cognex.Designer.Recipes;

using System.Reflection;

public abstract class AssemblyReference
{
    public static readonly Assembly Get;

    static AssemblyReference()
    {
        Get = Assembly.GetExecutingAssembly();
    }
}
