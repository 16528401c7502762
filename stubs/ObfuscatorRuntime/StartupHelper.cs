// Stands in for the obfuscator's start-up hooks of the designer assemblies (part 306's window controls call StartupHelper
// before they register anything; part 112's services call Bootstrapper; part 056's item list calls Startup.Bootstrap). The checks they ran belong to the obfuscator and
// are not part of these sources, so there is nothing for them to run.

namespace App.Startup
{
    public static class StartupHelper
    {
        public static void Initialize()
        {
        }
    }

    public static class Bootstrapper
    {
        public static void Initialize()
        {
        }
    }
}

namespace Startup
{
    public static class Bootstrap
    {
        public static void Initialize()
        {
        }
    }
}
