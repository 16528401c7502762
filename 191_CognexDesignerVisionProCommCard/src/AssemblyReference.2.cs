/*
 * Holds the assembly this class is compiled into, captured once before Get is first read.
 */
using System.Reflection;

namespace Cognex.Designer.VisionPro.CommCard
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
