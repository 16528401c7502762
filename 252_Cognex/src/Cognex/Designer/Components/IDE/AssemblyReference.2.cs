using System.Reflection;

namespace Cognex.Designer.Components.IDE
{
    /// <summary>
    /// Provides class to get access to the assembly function without static types.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Gets the assembly for later access.
        /// </summary>
        /// <value>The assembly.</value>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
