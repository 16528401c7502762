using System.Reflection;

using Cognex.Designer.ProjectLocalization.IDE.Properties;

namespace Cognex.Designer.ProjectLocalization.IDE
{
    /// <summary>
    /// Basic global class for assembly references.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// The executing assembly.
        /// </summary>
        public static readonly System.Reflection.Assembly Get = Assembly.GetExecutingAssembly();
    }
}
