// Stands in for the obfuscator's hidden string table of part 431's process host (namespace Strings, class Texts). Its
// encrypted data is not part of these sources and is not decoded or replaced here: the table is empty, so each lookup
// gives null. The library holds a class Strings of the global namespace (part 120), which hides a namespace of that
// name from the library's files, so this file is not built into ObfuscatorRuntime.dll: the host's exe
// (programs/ProcHost32) compiles it beside the host's start.

namespace Strings
{
    public static class Texts
    {
        public static string Get(int index)
        {
            return null;
        }

        public static string xJ7zxSbP1(int index)
        {
            return null;
        }

        public static string GetString(int index)
        {
            return null;
        }
    }
}
