using System;
using Cognex.Designer.Core;
using System.Composition;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Core.Project;
using Cognex.Designer.InSight.IDE.Exports;
using Cognex.Designer.Devices.Internal;
using Cognex.Explorer.Common.AppServices;
using Cognex.ServiceLocator;

namespace Cognex.Designer.InSight.Shell.Internal
{
    [Export(typeof(IHostApplication))]
    [Shared]
    internal class ShellHostApplication : HostApplicationBase
    {
        /// <summary>
        /// Runs on every device-list change; sheets are cleared only when the current project has
        /// no saved path, so a project loaded from disk keeps its cached sheets.
        /// </summary>
        private void DeviceService_DevicesChanged(object sender, EventArgs e)
        {
            try
            {
                // The image sets only need to be cleared when a new project is 
                // opened since it could contain different versions of the images. 

                var projectSource = Locator.Current.GetInstance<IProjectSource>();
                // A missing project source is treated like a saved project: nothing is cleared.
                if (projectSource == null || projectSource.ProjectPath != null)
                    return;

                var deviceService = Locator.Current.GetInstance<DeviceService>();
                if (deviceService == null)
                    return;

                // Only InSightDevice children hold sheets; other device types are skipped.
                foreach (var device in deviceService.ChildComponents)
                {
                    if (device is InSightDevice inSightDevice)
                    {
                        inSightDevice.ClearAllSheets();
                    }
                }

            }
            catch
            {
                // This catch all should hopefully never get hit unless something unexpected arises
            }
        }

        protected override void CloseApplication()
        {
            // Shutdown runs only after startup has finished, but the close request below is sent
            // either way.
            if (StartupCompleted)
            {
                Shutdown();
            }

            var windowHostService = Shell.AppHost.GetService<IWindowHostService>();
            windowHostService.RequestClose(true);
        }
    }
}
