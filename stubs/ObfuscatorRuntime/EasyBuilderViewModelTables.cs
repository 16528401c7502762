// Stands in for the obfuscator's hidden string tables and start-up hook in part 433's job-builder view models (the
// snippet updates). The tables' encrypted data is not part of these sources and is not decoded or replaced: every
// lookup gives null. The hook ran the obfuscator's own checks, which are not part of these sources either.

namespace Cognex.InSight.EasyBuilder.ViewModels
{
    public static class ResourceStrings
    {
        public static string ShQpdN13MC(int index)
        {
            return null;
        }
    }

    public static class AppInitializer
    {
        public static void kn4F5dezudUSp()
        {
        }
    }
}

// The callers name this table ResourceTable.K5FGg0NRDLIGsaFRdEk; no class ResourceTable is in their scope.
namespace ResourceTable
{
    public static class K5FGg0NRDLIGsaFRdEk
    {
        public static string njufRpKBCR(int index)
        {
            return null;
        }
    }
}

// A class Strings of the global namespace (part 120) would hide a namespace Strings, so the table stands in its
// caller's own namespace.
namespace SnippetCellUpdates
{
    public static class Strings
    {
        public static string PbwCxcP1vV(int index)
        {
            return null;
        }
    }
}
