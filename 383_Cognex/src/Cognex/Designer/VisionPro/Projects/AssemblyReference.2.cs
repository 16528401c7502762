namespace Cognex.Designer.VisionPro.Projects
{
    using System.Reflection;

    /// <summary>
    /// Provides information about this assembly, allowing lookup style access.
    /// </summary>
    public abstract class AssemblyReference
    {
        static AssemblyReference()
        {
            // GetExecutingAssembly here yields the assembly holding this class, whoever first
            // touches it.
            Get = Assembly.GetExecutingAssembly();
        }

        /// <summary>
        /// Set once by the static constructor and readonly afterwards, so every caller shares one
        /// Assembly instance.
        /// </summary>
        public static readonly Assembly Get;
    }
}
