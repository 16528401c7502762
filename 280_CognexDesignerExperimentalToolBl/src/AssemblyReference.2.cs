using System.Reflection;

namespace Cognex.Designer.Experimental.ToolBlockScaler
{
    /// <summary>
    /// provides easy access to the current assembly for locating resources
    /// </summary>
    public static class AssemblyReference
    {
        /// <summary>
        /// Resolved once when the type is first used, so every caller gets the same Assembly
        /// instance.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
