using System.Reflection;

namespace Cognex.Designer.Scripting.CSharp
{
    /// <summary>
    /// Marker class for referencing the proper assembly.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Static reference to the assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
