/*
 * Exposes the assembly containing this code through a static field set once by the static
 * constructor.
 */
namespace Cognex.Designer.AuditTrail.IDE
{
    using System.Reflection;

    public abstract class AssemblyReference
    {
        public static readonly Assembly Get;

        static AssemblyReference()
        {
            // Returns the assembly holding this class, not the assembly of whatever code reads
            // Get.
            Get = Assembly.GetExecutingAssembly();
        }
    }
}
