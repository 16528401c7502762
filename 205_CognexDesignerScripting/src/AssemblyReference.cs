/*
 * Exposes the assembly that contains this code through a public static field, which the static
 * constructor sets once.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace Cognex.Designer.Scripting;

public abstract class AssemblyReference
{
    [SuppressMessage("Naming", "CA2211:Non-constant fields should not be visible", Justification = "Can't change now")]
    public static readonly Assembly Get;

    static AssemblyReference()
    {
        Get = Assembly.GetExecutingAssembly();
    }
}
