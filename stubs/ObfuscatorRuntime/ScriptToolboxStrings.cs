// Part 303's hidden string table that its script toolbox pane reads its register browser's column configuration from
// (ResourceStrings.StringTable, read by index). Its encrypted data is not part of these sources and is not decoded
// or replaced here: the table is empty, so each lookup gives null. It is declared below the callers' namespace
// (ScriptToolbox) so that no global ResourceStrings namespace hides other parts' classes of that name.

namespace ScriptToolbox.ResourceStrings
{
    public static class StringTable
    {
        public static string GetString(int index) => null;
    }
}
