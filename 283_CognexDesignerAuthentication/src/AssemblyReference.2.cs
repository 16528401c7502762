/*
 * Exposes the assembly containing this code through a static field, set once when the type is
 * initialized.
 */
namespace Cognex.Designer.Authentication
{
    using System.Reflection;

    public abstract class AssemblyReference
    {
        public static readonly Assembly Get;
        static AssemblyReference()
        {
            Get = Assembly.GetExecutingAssembly();
            return;
        }
    }
}
