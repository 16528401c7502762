using System.Reflection;

namespace Cognex.Designer.Communications
{
    /// <summary>
    /// A utility class that exposes the reference of this assembly.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// An assembly reference that must be obtained at runtime.
        /// </summary>
        public static readonly Assembly Get;
        /// <summary>
        /// The static constructor runs once before first use, so Get always holds this assembly.
        /// </summary>
        static AssemblyReference() =>
                Get = Assembly.GetExecutingAssembly();
    }
}
