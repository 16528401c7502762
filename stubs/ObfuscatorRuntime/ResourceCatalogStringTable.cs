// Stands in for another of the obfuscator's hidden string tables (namespace ResourceCatalog, read by index), the one
// part 054's editor restrictions compare a workspace's fixture reference with. The data is not part of these sources
// and is not decoded: every lookup gives null.

namespace ResourceCatalog
{
    public static class StringTable
    {
        public static string GetString(int index)
        {
            return null;
        }
    }
}
