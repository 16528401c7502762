// Stands in for another of the obfuscator's hidden string tables (namespace StringTable, read by index), the one that
// part 303's script error search reads its error category from. Its encrypted data is not part of these sources and is
// not decoded or replaced here: the table is empty, so each lookup gives null.

namespace StringTable
{
    public static class ResourceCatalog
    {
        public static string yX3ehE8iyn(int index)
        {
            return null;
        }
    }
}
