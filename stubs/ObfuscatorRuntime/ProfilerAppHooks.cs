// Stands in for the obfuscator's start-up hook and hidden string table of part 425's profiler application (its runtime,
// serializer and project component call StartupHelper.RuntimeBootstrap and ResourceHelper.ResourceLookup). The checks
// the hook ran and the table's encrypted data are not part of these sources: the hook does nothing, each lookup gives null.
// The hook stands under App (the callers' namespace), since a global namespace StartupHelper would hide App.Startup's class.

namespace App.StartupHelper
{
    public static class RuntimeBootstrap
    {
        public static void Initialize()
        {
        }
    }
}

namespace ResourceHelper
{
    public static class ResourceLookup
    {
        public static string GetResource(int index)
        {
            return null;
        }

        public static string jBQcenEpV8(int index)
        {
            return null;
        }
    }
}
