// Stands in for the obfuscator's hidden string table of the designer's camera plug-in (part 040's TracePlugIn, NamedCell,
// CellExtensions read their strings from it by number). Its encrypted data is not part of these sources and is not
// decoded or replaced here: each lookup gives null.

namespace AssemblyVerification
{
    public static class SecurityHelper
    {
        public static string DecryptString(int index)
        {
            return null;
        }
    }
}
