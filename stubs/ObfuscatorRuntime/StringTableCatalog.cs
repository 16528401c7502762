// Stands in for another of the obfuscator's hidden string tables (LocalizedStrings.StringTable, read by index), the one
// that part 303's script nodes read their tree path segments from. Its encrypted data is not part of these sources and
// is not decoded or replaced here: the table is empty, so each lookup gives null. It is declared in the namespace of its
// callers so that no other part's LocalizedStrings is hidden.

namespace Cognex.Designer.Scripting.IDE.Internal
{
    public static class LocalizedStrings
    {
        public static class StringTable
        {
            public static string WOcfVU2P9h(int index)
            {
                return null;
            }
        }
    }
}
