namespace Cognex.Designer.AuditTrail
{
    using System.Reflection;

    /// <summary>The reference to the currently executing assembly.</summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// The currently executing assembly.
        /// </summary>
        public static readonly Assembly Get;
#if !INTELLISENSE
        static AssemblyReference()
        {
            Get = Assembly.GetExecutingAssembly();
        }
#endif
    }
}
