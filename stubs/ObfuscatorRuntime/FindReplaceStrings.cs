// Stands in for the obfuscator's hidden string table that part 334's find-and-replace manager reads its
// "not supported" messages from (class LocalizableResources, read by member). Its encrypted data is not part of these
// sources and is not decoded or replaced here: the table is empty, so each member gives null.

namespace Cognex.Designer.IDE.Controls.FindAndReplace
{
    public static class LocalizableResources
    {
        public static string FS => null;

        public static string kw => null;

        public static string ZS => null;
    }
}
