// Stands in for another of the obfuscator's hidden string tables (namespace molc8R5xfG3mKOgdE7, read by index), the
// one that part 334's weak-event and button-state helpers read their argument and state names from. Its encrypted data
// is not part of these sources and is not decoded or replaced here: the table is empty, so each lookup gives null.

namespace molc8R5xfG3mKOgdE7
{
    public static class ResourceLookup
    {
        public static string Q2ti6YM3lr(int index)
        {
            return null;
        }
    }
}

namespace StringLookup
{
    // The same kind of table for part 334's interaction extensions: empty, each lookup gives null.
    public static class ResourceLookup
    {
        public static string mjky3PEJqI(int index)
        {
            return null;
        }
    }
}
