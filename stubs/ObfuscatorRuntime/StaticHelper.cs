// Stands in for the obfuscator's start-up hook, which the protected classes call before they do anything. The checks
// it ran belong to the obfuscator and are not part of these sources, so there is nothing for it to run.

namespace Utilities
{
    public static class StaticHelper
    {
        public static void Execute()
        {
        }
    }
}
