/*
 * Exposes the executing assembly through one shared static field.
 */
using System.Reflection;

namespace Cognex.Designer.HMI
{
    public abstract class AssemblyReference
    {
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
