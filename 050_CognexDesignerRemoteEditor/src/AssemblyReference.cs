/*
 * Exposes the assembly containing this code through a static field, set once when the class is
 * initialized.
 */
using System.Reflection;

namespace Cognex.Designer.Remote.Editor
{
    public abstract class AssemblyReference
    {
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
