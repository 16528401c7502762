using System.Reflection;

namespace Cognex.Designer.WebServices
{
    /// <summary>
    /// A simple reference for this assembly
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// A reference for the WebServices assembly
        /// </summary>
        public static readonly Assembly Get = typeof(AssemblyReference).Assembly;
    }
}
