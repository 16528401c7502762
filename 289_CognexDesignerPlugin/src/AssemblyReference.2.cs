/*
 * Exposes the assembly containing this class through a static field that the static constructor
 * sets once, before first use.
 */
using System.Reflection;

namespace Cognex.Designer.Plugin
{
    public abstract class AssemblyReference
    {
        public static readonly Assembly Get;
        static AssemblyReference()
        {
            Get = Assembly.GetExecutingAssembly();
        }
    }
}
