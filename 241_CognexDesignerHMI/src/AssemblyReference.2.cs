/*
 * Exposes the assembly containing this code through a read-only static field that the static
 * constructor sets once.
 */
using System.Reflection;

namespace Cognex.Designer.HMI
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
