namespace Cognex.Designer.InSight.Multicam.IDE {
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows.Markup;
    
    
    /// <summary>
    ///  An utility class to get a program element referencing the assembly of this type.
    /// </summary>
    public static class AssemblyReference {
        
        /// <summary>
        ///  A program element referencing the assembly of this type.
        ///             
        ///             Commonly used to get access to embedded resources using; see http://msdn.microsoft.com/en-us/library/ms260395.aspx
        ///             for more information.
        /// </summary>
        public static readonly Assembly Get;
        
        /// <summary>
        /// Kept out of inlining so the executing assembly is always this add-on's own assembly, not
        /// that of a caller the constructor body might otherwise be folded into.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static AssemblyReference() {
            // Resolved once per application domain; later reads reuse the same assembly reference.
            AssemblyReference.Get = ((Assembly)(Assembly.GetExecutingAssembly()));
        }
    }
}
