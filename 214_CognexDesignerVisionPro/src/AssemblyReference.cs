/*
 * Exposes the assembly that contains this code through a static field that the static constructor
 * sets once.
 */
using System.Composition;
using System.Reflection;

namespace Cognex.Designer.VisionPro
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
