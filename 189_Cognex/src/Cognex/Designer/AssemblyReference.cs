using System.Reflection;

namespace Cognex.Designer
{
    /// <summary>
    /// A reference to assemblies.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Provides the current assembly.
        /// </summary>
        public static readonly Assembly Get;

        static AssemblyReference()
        {
            // This is always the assembly holding this class, whichever assembly reads the field.
            Get = Assembly.GetExecutingAssembly();
        }
    }
}
