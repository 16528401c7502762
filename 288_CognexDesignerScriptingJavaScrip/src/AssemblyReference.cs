using System.Reflection;

namespace Cognex.Designer.Scripting.JavaScript
{
    /// <summary>
    /// Kind of tag structure to identify possible loader mismatch.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// The executing assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
