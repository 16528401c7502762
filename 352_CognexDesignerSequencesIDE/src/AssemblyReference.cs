/*
 * Exposes the assembly that contains this class through a static field set once.
 */
using System.Reflection;

namespace Cognex.Designer.Sequences.IDE
{
    public abstract class AssemblyReference
    {
        public static readonly Assembly Get;

        static AssemblyReference()
        {
            // Runs inside this type, so it returns this class's own assembly.
            Get = Assembly.GetExecutingAssembly();
        }
    }
}
