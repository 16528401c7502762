/*
 * Exposes the assembly that holds this compatibility code, for callers that need it.
 */
using System.Reflection;

namespace Cognex.Designer.VisionPro.Compatibility
{
    public static class AssemblyReference
    {
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
