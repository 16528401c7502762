using System.Reflection;

namespace Cognex.Designer.Modbus
{
    /// <summary>
    /// Gets the reference of the current executing assembly
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Gets the current executing assembly
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
