// Stands in for another of the obfuscator's hidden string tables, the one that part 306's designer window controls
// (DesignerDialogWindow, TreeListView) read their dependency-property and routed-event names from. Its encrypted data
// is not part of these sources and is not decoded or replaced here: the table is empty, so each lookup gives null.

namespace ResourceCatalog
{
    public static class ResourceStrings
    {
        public static string X2AAjSZlW(int index)
        {
            return null;
        }
    }
}
