// Part 303's hidden string table that its non-generic script error searcher reads a path separator and an error
// code from (ResourceCatalog, read by index, named through a namespace StringTable). Its encrypted data is not part
// of these sources and is not decoded or replaced here: the table is empty, so each lookup gives null. It is declared
// in the caller's namespace so that neither a global StringTable namespace nor the global ResourceCatalog namespace
// hides or is hidden by other parts' classes of those names.

namespace Cognex.Designer.Scripting.IDE.Internal.Search
{
    public static class ResourceCatalog
    {
        public static string yX3ehE8iyn(int index) => null;
    }
}
