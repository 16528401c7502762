using System.Reflection;

namespace Cognex.Designer.ProjectLocalization
{
    /// <summary>
    /// An assembly reference to Cognex.Designer.ProjectLocalization.dll.
    /// To get the Assembly in Cognex.Designer.ProjectLocalization use <see cref="AssemblyReference.Get"/> instead of <see cref="Assembly.GetExecutingAssembly"/>.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Gets the instance of the Cognex.Designer.ProjectLocalization <see cref="Assembly" />.
        /// Accessing this field will initialize <see cref="AssemblyReference"/>. 
        /// </summary>
        /// <seealso cref="AssemblyReference"/>
        public static readonly Assembly Get;
        
        static AssemblyReference()
        {
            // Running in the static constructor makes this the assembly containing
            // AssemblyReference, even when Get is first read from code in another assembly.
            Get = Assembly.GetExecutingAssembly();
        }
    }
}
