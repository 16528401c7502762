/*
 * Exposes the executing assembly as a static field, captured once.
 */
using System.Reflection;

namespace Cognex.Designer.Authentication
{
    public abstract class AssemblyReference
    {
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
