using System;
using System.IO;
using System.Reflection;

namespace Cognex.InSight.Internal.Util
{
    /// <summary>
    /// Makes the native library Cognex.InSight.Internal.Native.dll findable before its entry points
    /// are bound: a copy embedded in this assembly is written to a folder of its own, which is put
    /// first on the search path; without an embedded copy the library is looked up beside the program.
    /// </summary>
    internal static class NativeDll
    {
        internal const string FileName = "Cognex.InSight.Internal.Native.dll";

        private static readonly object sLock = new object();
        private static bool sLoaded;

        public static void ExtractAndLoad()
        {
            lock (sLock)
            {
                if (sLoaded)
                    return;
                sLoaded = true;

                Assembly assembly = typeof(NativeDll).Assembly;
                string resource = null;
                foreach (string name in assembly.GetManifestResourceNames())
                {
                    if (name.EndsWith(FileName, StringComparison.OrdinalIgnoreCase))
                        resource = name;
                }
                if (resource == null)
                    return;

                string folder = Path.Combine(Path.GetTempPath(), "InSightNative", assembly.GetName().Version.ToString());
                Directory.CreateDirectory(folder);
                string path = Path.Combine(folder, FileName);
                using (Stream input = assembly.GetManifestResourceStream(resource))
                using (Stream output = File.Create(path))
                {
                    input.CopyTo(output);
                }
                string searchPath = Environment.GetEnvironmentVariable("PATH") ?? string.Empty;
                Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + searchPath);
            }
        }
    }
}
