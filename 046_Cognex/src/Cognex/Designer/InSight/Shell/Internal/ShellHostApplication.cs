/*
 * Defines a four-edge integer rectangle and the shared exported host application; its close
 * handler clears sheets on InSight devices when the project has no path, and its close routine
 * shuts the base down only after startup before asking the window host to close.
 */
using System;
using System.Composition;
using Cognex.Designer.InSight.Multicam.IDE.Exports;
using Cognex.Explorer.Common.AppServices;
using Cognex.ServiceLocator;
using Cognex.Designer.InSight.Multicam.Device;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Core.Project;
using System.Windows;

namespace Cognex.Designer.InSight.Shell.Internal
{
	public struct RECT
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;
	}

	[Shared]
	[Export(typeof(Designer.Core.IHostApplication))]
	internal class ShellHostApplication : HostApplicationBase
	{
		private void IAppWindowOnClosed(object sender, EventArgs e)
		{
			// Any exception here is swallowed, so the handler never throws.
			try
			{
				var projectSource = Locator.Current.GetInstance<Designer.Core.Project.IProjectSource>();
				if (projectSource != null && projectSource.ProjectPath == null)
				{
					var ds = Locator.Current.GetInstance<Designer.Devices.Internal.DeviceService>();
					if (ds != null)
					{
						foreach (var cc in ds.ChildComponents)
						{
							var id = cc as InSightDevice;
							if (id != null)
								id.ClearAllSheets();
						}
					}
				}
			}
			catch { }
		}

		protected override void CloseApplication()
		{
			if (this.StartupCompleted)
				base.Shutdown();

			// This request runs even when startup never completed.
			Shell.AppHost.GetService<IWindowHostService>().RequestClose(true);
		}

	}
}
