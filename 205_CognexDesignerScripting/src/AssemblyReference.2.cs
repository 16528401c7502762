namespace Cognex.Designer.Scripting
{
    using System.Reflection;

    /// <summary>
    /// Helper struct for providing the correct assembly that should be used in script
    /// preparation process.
    /// </summary>
    /// <remarks>
    /// This class is only necessary because the version of Roslyn included in VS2013 is
    /// affected by a compatibility issue (see https://roslyn.codeplex.com/workitem/1405).
    /// This workaround will allow us to provide the necessary assemblies to the runtime
    /// compiler that accurately reflect what's available in the execution context.
    /// </remarks>
    public abstract class AssemblyReference
    {
        #region [================[ Properties ]================]

        /// <summary>
        /// Provides the assembly referenced by this instance.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();

        #endregion
    }
}
