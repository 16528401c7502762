/*
 * Exposes the assembly containing this type, captured once when the class is first used.
 */
using System.Reflection;

namespace Cognex.Designer.HMI.IDE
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
