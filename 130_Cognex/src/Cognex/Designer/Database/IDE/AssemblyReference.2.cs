namespace Cognex.Designer.Database.IDE
{
    using System.Reflection;

    /// <summary>
    /// Manages assembly references, specifically providing access to the current
    /// executing assembly.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Gets the current executing assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
