/*
 * Provides the shared host application for the shell. When the base class raises Loaded, it clears
 * the sheets on InSight devices if the project source has no project path, then watches that
 * source for unexpected project changes. Such a change disables content, shows an error prompt and
 * closes the application on the UI thread. Closing shuts down only after startup has completed,
 * logs any shutdown failure and in every case asks the window host for a forced close.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Designer.InSight.Multicam.Device;
using Cognex.Designer.InSight.Multicam.IDE.Exports;
using Cognex.Designer.InSight.Shell.Internal;
using Cognex.Designer.InSight.Shell.Properties;
using Cognex.Designer.Remote.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.Explorer.Common.AppServices;
using Cognex.Filmstrip.Helpers;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Composition;
namespace Cognex.Designer.InSight.Shell.Internal;
using Resources = Cognex.Designer.InSight.Shell.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
[Shared]
[Export(typeof(IHostApplication))]
internal class ShellHostApplication : HostApplicationBase
{
    private static readonly ILogger Logger = LogManager.GetLogger(typeof(ShellHostApplication));

    [ImportingConstructor]
    public ShellHostApplication(IApplicationServiceController serviceController, Cognex.Designer.Remote.IRemoteConnectionServiceController remoteConnectionController)
        : base(serviceController, remoteConnectionController)
    {
        // The project checks run when Loaded is raised, not during construction.
        Loaded += new EventHandler<EventArgs>(ShellHostApplication_Loaded);
    }
    private void ShellHostApplication_Loaded(object sender, EventArgs e)
    {
        try
        {
            IRemoteChangeSupportingProjectSource remoteChangeSupportingProjectSource = Locator.Current.GetInstance<IRemoteChangeSupportingProjectSource>();
            if (remoteChangeSupportingProjectSource != null)
            {
                // With a null ProjectPath, each InSightDevice among the device service's child
                // components has all its sheets cleared; children of other types are skipped.
                if (remoteChangeSupportingProjectSource.ProjectPath == null)
                {
                    DeviceService instance = ((IServiceLocator)Locator.Current).GetInstance<DeviceService>();
                    if (instance != null)
                    {
                        IEnumerator<IProjectComponent> enumerator = ((ProjectComponentContainer)instance).ChildComponents.GetEnumerator();
                        try
                        {
                            while (enumerator.MoveNext())
                            {
                                InSightDevice inSightDevice;
                                if ((inSightDevice = enumerator.Current as InSightDevice) != null)
                                {
                                    inSightDevice.ClearAllSheets();
                                }
                            }
                        }
                        finally
                        {
                            // This try/finally mirrors a foreach loop, so the enumerator is
                            // disposed even if ClearAllSheets throws.
                            if (enumerator != null)
                            {
                                ((IDisposable)enumerator).Dispose();
                            }
                        }
                    }
                }
                // The handler is attached whether or not ProjectPath is null, but only when a
                // project source was found and nothing above threw, since the empty catch discards
                // any exception.
                remoteChangeSupportingProjectSource.UnexpectedProjectChange += new EventHandler(Project_UnexpectedProjectChange);
            }
        }
        catch
        {
        }
    }
    private void Project_UnexpectedProjectChange(object sender, EventArgs e)
    {
        // Order: content is disabled first, then the error prompt is shown, and CloseApplication
        // is queued to run on the UI thread.
        base.DisableContent();
        Locator.Current.GetInstance<IUserPromptService>().ShowError(Resources.UnexpectedJobChange, Resources.UnexpectedJobChangeTitle);
        UIFrameworkExtensions.ExecuteOnUI(new Action(CloseApplication));
    }
    protected override void CloseApplication()
    {
        try
        {
            // Shutdown runs only once startup has completed, but the finally block still requests
            // the forced window close.
            if (base.StartupCompleted)
            {
                Shutdown();
            }
        }
        catch (Exception ex)
        {
            // A shutdown failure is only logged and does not prevent the forced close.
            Logger.ErrorException(ex.Message, ex);
        }
        finally
        {
            ((IAppService)Shell.AppHost).GetService<IWindowHostService>().RequestClose(force: true);
        }
    }
}
