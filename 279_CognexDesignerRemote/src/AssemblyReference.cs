/*
 * Holds, in a static field, the assembly containing this class.
 */
namespace Cognex.Designer.Remote
{
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;

    public abstract class AssemblyReference
    {
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
