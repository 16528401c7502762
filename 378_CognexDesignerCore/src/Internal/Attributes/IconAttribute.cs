/*
 * Holds an icon path, with an optional assembly name, and builds a Uri from them in GetUri. The
 * path is used as it stands when it is absolute; otherwise it is placed inside a WPF pack URI.
 */
using System;
namespace Cognex.Designer.Core.Internal.Attributes
{
    // This attribute allows setting an icon on a class, either absolute or relative
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class IconAttribute : Attribute
    {
        private readonly string assemblyName;
        private readonly string iconPath;
        public IconAttribute(string iconPath)
        {
            this.iconPath = iconPath;
        }
        public IconAttribute(string iconPath, string assembly)
        {
            this.iconPath = iconPath;
            assemblyName = assembly;
        }
        public string Assembly => assemblyName;
        public string Path => iconPath;
        public Uri GetUri()
        {
            // A path that already forms a well-formed absolute URI is returned as is and gets no
            // pack prefix.
            if (Uri.IsWellFormedUriString(Path, UriKind.Absolute))
            {
                return new Uri(Path);
            }
            if (string.IsNullOrEmpty(Assembly))
            {
                // With no assembly name, the path is resolved against the running application's
                // own pack root.
                return new Uri($"pack://application:,,,/{Path}");
            }
            // With an assembly name, the path names a resource component inside that assembly.
            return new Uri($"pack://application:,,,/{Assembly};component/{Path}");
        }
    }
}
