/*
 * Exposes the executing assembly through one static field, set once at type initialization.
 */
using System.Reflection;

namespace Cognex.Designer.PerformanceProfiler
{
    public abstract class AssemblyReference
    {
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
