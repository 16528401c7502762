/*
 * Runs post-load project upgraders, then the base load, then restores the development layout; if a
 * report file or app image exists, it replaces the open documents with one page editor and one
 * task editor. On close, it saves the layout for the current mode.
 */
using System;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.VisionPro.Common;

namespace Cognex.Designer.VisionPro.IDE.Internal;

public abstract partial class IdeHostApplicationBase : HostApplicationBase
{
	protected override void OnLoaded()
	{
		RunPostLoadUpgraders();
		base.OnLoaded();
		if (fileSystem.Exists(ReportInfo.ReportFile) || fileSystem.Exists(AppImage.ImagePath))
		{
			documentManager.LoadLayout(DevEnvMode.Development, true, false);
			documentManager.CloseAllDocuments();
			// Default pages sort first because false orders before true, then larger area (width
			// times height) wins; First throws if no page exists.
			documentManager.OpenEditor((from p in NavigationContext.FindComponents<Page>()
				orderby !p.IsDefault, p.Width * p.Height descending
				select p).First(), "");
			// Opens the task whose name sorts first; First throws when there are no tasks.
			documentManager.OpenEditor(NavigationContext.FindComponents<Task>().OrderBy((Task t) => t.Name).First(), "");
		}
		else
		{
			documentManager.LoadLayout(DevEnvMode.Development, false, true);
		}
	}

	private void RunPostLoadUpgraders()
	{
		Logger.Trace(InformationalVersion.Version);
		if (projectUpgradeService.HasPostLoadUpgraders)
		{
			projectUpgradeService.RunPostLoadUpgraders();
		}
	}

	private void OnCloseDesigner(object sender, EventArgs e)
	{
		DevEnvMode mode = devEnvModeProvider.Mode;
		if (mode == DevEnvMode.Development)
		{
			// When documents should not load at start, all are closed before saving.
			if (!Application.ShouldNotLoadDocsOnStart)
			{
				documentManager.SaveLayout(DevEnvMode.Development, false);
				return;
			}
			documentManager.CloseAllDocuments();
			documentManager.SaveLayout(DevEnvMode.Development, true);
		}
		else if (mode == DevEnvMode.Runtime)
		{
			documentManager.SaveLayout(DevEnvMode.Runtime, false);
		}
	}
}
