// The installation's folders that the tool edit controls (222), the tool palette (339), QuickBuild's samples (240)
// and 088 look files up in; no part held the class: written from those callers.
using System.IO;

namespace Cognex.VisionPro.Implementation
{
    public static class CogStaticUtilities
    {
        /// <summary>The folder of the library's binaries (where this assembly lies), ending with a separator.</summary>
        public static string GetVisionProBinPath()
        {
            string dir = Path.GetDirectoryName(typeof(CogStaticUtilities).Assembly.Location);
            return dir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? dir : dir + Path.DirectorySeparatorChar;
        }

        /// <summary>The installation's root: the parent of the bin folder, without a trailing separator.</summary>
        public static string GetVisionProRootPath()
        {
            return Path.GetDirectoryName(GetVisionProBinPath().TrimEnd(Path.DirectorySeparatorChar));
        }
    }
}
