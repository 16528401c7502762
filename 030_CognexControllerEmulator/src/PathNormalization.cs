using System.Runtime.InteropServices;
using System.Text;

namespace Cognex.Controller.Emulator
{
    public class PathNormalization
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName([MarshalAs(UnmanagedType.LPTStr)] string path, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath, int shortPathLength);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetLongPathName(string path, StringBuilder longPath, int longPathLength);

        /// <summary>
        /// Gets the short path name of a given long path.
        /// http://pinvoke.net/default.aspx/kernel32.getshortpathname
        /// </summary>
        /// <param name="path">The original path.</param>
        /// <returns>The short path name.</returns>
        public static string GetShortPathName(string path)
        {
            // A 255-char buffer. Longer short paths are not retrieved and the result comes back
            // empty.
            StringBuilder shortPath = new StringBuilder(255);
            // The return value is ignored, so a failed lookup, such as a path that does not exist,
            // yields an empty string.
            GetShortPathName(path, shortPath, shortPath.Capacity);
            return shortPath.ToString();
        }
    }
}
