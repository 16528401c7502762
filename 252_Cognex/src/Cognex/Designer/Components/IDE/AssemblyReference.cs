namespace Cognex.Designer.Components.IDE
{
    using System.Reflection;

    /// <summary>
    /// Defines assembly references, for internal use only.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Gets a reference to the assembly in which this component resides.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
