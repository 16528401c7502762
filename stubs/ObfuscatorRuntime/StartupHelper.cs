// Stands in for the obfuscator's start-up hook of the designer assemblies (part 306's window controls call it before they
// register anything). The checks it ran belong to the obfuscator and are not part of these sources, so there is
// nothing for it to run.

namespace App.Startup
{
    public static class StartupHelper
    {
        public static void Initialize()
        {
        }
    }
}
