using System.Reflection;
using Cognex.Designer.Core;

namespace Cognex.Designer.Experimental.ToolBlockScaler
{
    /// <summary>
    /// Exposes this plug-in's assembly, captured once when the class is first used.
    /// </summary>
    public static class AssemblyReference
    {
        /// <summary>
        /// Provides reference to the assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
