namespace Cognex.Designer.VisionPro
{
    using System.Reflection;

    #region Helper Classes
    /// <summary>
    /// Reference to assemblies to be loaded
    /// </summary>
    #pragma warning disable 1591 // Ignore missing documentation warning
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Gets reference to extension assemblies to be loaded
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
    #pragma warning restore 1591

    #endregion
}
