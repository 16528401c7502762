using System.Reflection;

namespace Cognex.Designer.Alarms.IDE
{
    /// <summary>
    /// Defines a reference to the Alarms IDE assembly.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// A reference to the Alarms IDE assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
