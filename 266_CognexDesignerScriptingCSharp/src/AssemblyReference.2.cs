/*
 * Exposes the assembly holding this code, captured once by the static constructor.
 */
namespace Cognex.Designer.Scripting.CSharp
{
    using System.Reflection;

    public abstract class AssemblyReference
    {
        public static readonly Assembly Get;

        static AssemblyReference()
        {
            Get = Assembly.GetExecutingAssembly();
        }
    }
}
