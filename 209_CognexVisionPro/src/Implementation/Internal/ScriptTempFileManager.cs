using System.IO;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// The folder where the script compiler keeps its temporary files (no part held this class;
    /// written from its caller, CogAsmWrap).
    /// </summary>
    public static class ScriptTempFileManager
    {
        /// <summary>
        /// The vision library's folder under the user's temporary folder, made if missing.
        /// </summary>
        public static string GetVisionProTempDir()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "VisionPro")).FullName;
        }
    }
}
