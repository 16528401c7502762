/*
 * Holds the version string as a const, which referencing assemblies compile in.
 */
using System.Runtime.CompilerServices;

namespace Cognex.VisionPro.Implementation.Internal
{
    public static class AssemblyInfoVersionNumber
    {
        public const string CurrentVersion = "91.0.0.0";
    }
}
