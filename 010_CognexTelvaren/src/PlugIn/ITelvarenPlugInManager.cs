/*
 * Loads plug-ins from a folder or directly, lists actions by usage and dispatches them by name. It
 * also pushes and pops settings backups, reporting their depth.
 */
using System;

namespace Cognex.Telvaren.PlugIn
{
	public interface ITelvarenPlugInManager
	{
		int DiscoverPlugIns();
		int DiscoverPlugIns(string plugInFolder);
		int AddPlugIn(ITelvarenPlugIn plugIn);

		ITelvarenPlugInAction[] GetPlugInActions(TelvarenPlugInUsage usage);
		int PerformAction(string name, TelvarenPlugInUsage usage, TelvarenPlugInContext context);

		int PushPlugInBackupSettings();
		int PopPlugInBackupSettings(bool restore);
		int PlugInBackupDepth{get;}

		string[] UnloadablePlugIns { get; }

		object GetService(Type serviceType);
	}
}
