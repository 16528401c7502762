// Part 213's hidden string table that its cache of the assemblies loaded for code completion reads the documentation
// file's extension from (Resources.ResourceStrings.QieuKZwboW, read by index), and the obfuscator's start-up hook that
// the cache's static constructor calls (Diagnostics2.ExternalInitializer). The table's encrypted data is not part of
// these sources and is not decoded here: each lookup gives null; the hook does nothing. Both are declared in the
// caller's namespace, so that a global namespace Resources does not hide other parts' Resources classes.
namespace aq8rgyaPghV2qS9LnH.Resources
{
    public static class ResourceStrings
    {
        public static string QieuKZwboW(int index) => null;
    }
}

namespace aq8rgyaPghV2qS9LnH.Diagnostics2
{
    public static class ExternalInitializer
    {
        public static void iZLv74rzU9V7H()
        {
        }
    }
}
