/*
 * Exposes the assembly containing this code through a read-only static field.
 */
using System.Reflection;

namespace Cognex.Designer.TwinCAT.ADS
{
    public abstract class AssemblyReference
    {
        public static readonly Assembly Get;

        static AssemblyReference()
        {
            // Runs once, before the first access to Get.
            Get = Assembly.GetExecutingAssembly();
        }
    }
}
