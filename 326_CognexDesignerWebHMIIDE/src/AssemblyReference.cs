using System.Reflection;

namespace Cognex.Designer.WebHMI.IDE
{
    /// <summary>
    /// This class is provided as a way to easily obtain a reference to this assembly.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Resolved once, when the type is initialised, to the assembly that contains this class.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
