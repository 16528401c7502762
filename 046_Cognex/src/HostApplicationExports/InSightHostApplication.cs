/*
 * Provides the shared, exported host application. When the application exits and the current
 * project has no saved path, it clears all sheets on each InSight device. When the application
 * closes, it shuts down only if startup has finished, then asks the window host to close.
 */
namespace HostApplicationExports
{
  using System;
  using System.Composition;
  using System.Diagnostics.CodeAnalysis;
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Project;
  using Cognex.Designer.Devices.Internal;
  using Cognex.Designer.InSight;
  using Cognex.Designer.InSight.IDE.Exports;
  using Cognex.Explorer.Common.AppServices;
  using Cognex.ServiceLocator;

  [Export(typeof(IHostApplication))]
  [Shared]
  internal class InSightHostApplication : HostApplicationBase
  {
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Any exception should not affect the application shutdown.")]
    private void OnExiting(object h, EventArgs o)
    {
      try
      {
        var ab = Locator.Current.GetInstance<IProjectSource>(null);
        // Sheets are cleared only when a project source exists and its ProjectPath is null, so a
        // project with a path keeps its sheets.
        if (ab != null && ab.ProjectPath == null)
        {
          var ac = Locator.Current.GetInstance<DeviceService>(null);
          if (ac != null)
          {
            foreach (var ad in ac.ChildComponents)
            {
              if (ad is InSightDevice ae)
              {
                ae.ClearAllSheets();
              }
            }
          }
        }
      }
      catch
      {
      }
    }

    protected override void CloseApplication()
    {
      // The close request below is sent whether or not Shutdown ran.
      if (StartupCompleted)
      {
        this.Shutdown();
      }

      AppServiceLocator.Instance.GetAppService().GetService<IWindowHostService>().RequestClose(true);
    }
  }
}
