// Stands in for the obfuscator's hidden string table of the camera designer's shell (part 046: the exit menu action reads
// its menu path from it by number). Its encrypted data is not part of these sources and is not decoded or replaced
// here: each lookup gives null.

namespace ExitMenu
{
    public static class ResourceStrings
    {
        public static string sSu1hRQkJ(int index)
        {
            return null;
        }
    }
}
