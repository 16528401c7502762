namespace Cognex.Designer.Authentication.IDE
{
    using System.Reflection;

    /// <summary>
    ///     Utility class to retrieve this assembly.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        ///     Gets the Cognex.Designer.Authentication.IDE assembly. Use this to ensure the correct local assembly is
        ///     accessed.
        /// </summary>
        public static readonly Assembly Get;

        /// <summary>
        ///     Initializes static members of the <see cref="AssemblyReference" /> class.
        /// </summary>
        static AssemblyReference()
        {
            // Resolved once in the static constructor, so every caller gets the assembly that
            // contains this class, not the one that calls it.
            Get = Assembly.GetExecutingAssembly();
        }
    }
}
