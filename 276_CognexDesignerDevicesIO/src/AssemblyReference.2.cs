using System.Reflection;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// Provides a reference to the current assembly.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Gets a reference to the current assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
