/*
 * Holds one static application service host, which ShellUserFolders reads to resolve folder
 * services.
 */
using Cognex.Explorer.Common.AppServices;

namespace Cognex.Designer.InSight.Shell
{
    static class Shell
    {
        public static IAppService AppHost { get; set; }
    }
}
