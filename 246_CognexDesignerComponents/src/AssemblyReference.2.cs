using System.Reflection;

namespace Cognex.Designer.Components
{
    /// <summary>
    /// Abstract class responsible for holding the assembly equal to the current exeucting one. Used in serialization/deserialization of the components.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// The assembly of the current executing project.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
