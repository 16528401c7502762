using System.Reflection;

namespace Cognex.Designer.VisionPro.Common
{
    /// <summary>
    /// Texts of the about and splash screens that come from the build, not from the string tables.
    /// </summary>
    internal static class AboutStrings
    {
        /// <summary>
        /// The version of this module as the build stamped it (its informational version, else its
        /// assembly version).
        /// </summary>
        public static string ModuleVersionTag
        {
            get
            {
                var assembly = typeof(AboutStrings).Assembly;
                return assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion
                    ?? assembly.GetName().Version.ToString();
            }
        }
    }
}
