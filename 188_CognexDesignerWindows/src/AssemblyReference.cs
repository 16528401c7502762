using System.Diagnostics.CodeAnalysis;

namespace Cognex.Designer.Windows
{
    /// <summary>
    /// A simple class to let me use a reference to the current assembly easily
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// A handle to get the current assembly
        /// </summary>
        public static readonly System.Reflection.Assembly Get;

        static AssemblyReference()
        {
            // Resolved once, on first use of the class; it returns the assembly that contains this
            // code.
            Get = System.Reflection.Assembly.GetExecutingAssembly();
        }
    }
}
