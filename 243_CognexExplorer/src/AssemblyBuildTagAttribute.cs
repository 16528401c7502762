using System;

namespace Cognex.Explorer
{
    /// <summary>
    /// Marks an assembly with the tag of the build that made it; the splash screen and the about
    /// dialog show it beside the version (nothing when the assembly has none).
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class AssemblyBuildTagAttribute : Attribute
    {
        public AssemblyBuildTagAttribute(string buildTag)
        {
            BuildTag = buildTag;
        }

        public string BuildTag { get; }
    }
}
