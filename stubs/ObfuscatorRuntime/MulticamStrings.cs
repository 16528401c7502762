// Stands in for the obfuscator's hidden string table that part 044's multi-camera device, acquire block, property and
// tag classes read their names and messages from by number (class SecureResourceLoader of a global namespace Resources
// in the shipped assembly; a global namespace of that name would hide every part's Resources class, so the callers
// name it in their own namespace). Its encrypted data is not part of these sources and is not decoded or replaced
// here: each lookup gives null.

namespace Cognex.Designer.InSight.Multicam
{
    public static class SecureResourceLoader
    {
        public static string DecryptString(int index)
        {
            return null;
        }
    }
}
