/*
 * A plug-in exposes actions and cloneable settings, runs an action by name and usage, and saves
 * its settings.
 */
using System;

namespace Cognex.Telvaren.PlugIn
{
	public interface ITelvarenPlugIn
	{
		ITelvarenPlugInAction[] Actions {get;}
		ICloneable Settings {get;set;}

		int PerformAction(string name, TelvarenPlugInUsage usage, TelvarenPlugInContext context);

		void SaveSettings();
	}
}
