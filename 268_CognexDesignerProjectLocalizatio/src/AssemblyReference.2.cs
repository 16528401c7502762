using System.Reflection;

namespace Cognex.Designer.ProjectLocalization
{
    /// <summary>
    /// Add a reference of an assembly here if you want that assembly to be
    /// searched for metadata such as extensions
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Reference to this assembly
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
        /// <summary>
        /// The empty static constructor stops the runtime from marking the type beforefieldinit, so
        /// Get is set when the type is first used.
        /// </summary>
        static AssemblyReference() {}
    }
}
