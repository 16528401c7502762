/*
 * Exposes the assembly containing this code through one static field.
 */
using System.Reflection;

namespace Cognex.Designer.Plugin
{
    public abstract class AssemblyReference
    {
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
