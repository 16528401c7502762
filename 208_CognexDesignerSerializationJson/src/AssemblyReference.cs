using System.Reflection;

namespace Cognex.Designer.Serialization.Json
{
    /// <summary>
    /// Reference to own assemblies
    /// </summary>
    public abstract class AssemblyReference
    {
        #region Fields

        /// <summary>
        /// Gets a reference to this assembly
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();

        #endregion
    }
}
