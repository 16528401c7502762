/*
 * Exposes the executing assembly once, through a static field.
 */
using System.Reflection;

namespace Cognex.Designer.PerformanceProfiler
{
    public abstract class AssemblyReference
    {
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
