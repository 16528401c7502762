/*
 * Exposes the assembly that holds this code, captured once at type initialization.
 */
using System.Reflection;

namespace Cognex.Designer.Experimental.ToolBlockScaler.IDE
{
    public static class AssemblyReference
    {
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
