// Stands in for the obfuscator's hidden string table of the database IDE (part 130) and of the authentication IDE
// (part 122's users window), read by index. Nothing is decoded
// or replaced: each lookup gives null.

namespace ResourceAccess
{
    public static class ResourceLookup
    {
        public static string GetString(int index)
        {
            return null;
        }

        public static string LYPkjinGux(int index)
        {
            return null;
        }

        public static string SavMhhkqnV(int index)
        {
            return null;
        }
    }
}
