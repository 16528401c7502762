/*
 * Provides folder paths through composition by forwarding each call to the IApplicationUserFolders
 * service taken from Shell.AppHost at call time. Each method catches any exception, logs it at
 * error level with the same resource message, and returns an empty string instead of throwing.
 * Callers therefore cannot tell a failure from a genuinely empty path. Shell.AppHost must be
 * assigned before the first call.
 */
using System;
using System.Composition;
using Cognex.Designer.Core.Project;
using Cognex.Diagnostics.Logging;
using Cognex.Explorer.Common.AppServices;

namespace Cognex.Designer.InSight.Shell
{
    [Export(typeof(IApplicationFolders))]
    [Shared]
    class ShellUserFolders : IApplicationFolders
    {
        private static readonly ILogger Logger = LogManager.GetLogger<ShellUserFolders>();

          public string GetPublicUserDataFolder()
          {
              try
              {
                  // The service is looked up again on every call, so a replaced host takes effect
                  // at once. An unset host throws inside the try, and that exception is logged.
                  return Shell.AppHost.GetService<IApplicationUserFolders>().GetPublicUserDataFolder();
              }
              catch (Exception ex)
              {
                  Logger.LogException(LogLevel.Error, Resource.ApplicationFoldersErrorMessage, ex);
              }

              return string.Empty;
          }
        public string GetPrivateUserDataFolder(bool versionSpecific)
        {
            try
            {
                return Shell.AppHost.GetService<IApplicationUserFolders>().GetPrivateUserDataFolder(versionSpecific);
            }
            catch (Exception ex)
            {
                Logger.LogException(LogLevel.Error, Resource.ApplicationFoldersErrorMessage, ex);
            }

            return string.Empty;
        }

        public string GetCommonAppDataFolder(bool versionSpecific)
        {
            try
            {
                return Shell.AppHost.GetService<IApplicationUserFolders>().GetCommonAppDataFolder(versionSpecific);
            }
            catch (Exception ex)
            {
                Logger.LogException(LogLevel.Error, Resource.ApplicationFoldersErrorMessage, ex);
            }

            return string.Empty;
        }
    }
}
