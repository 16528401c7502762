/*
 * Caches the executing assembly once, in the static constructor, for callers such as logger
 * lookups.
 */
using System.Reflection;

namespace Cognex.Designer.WebServices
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
