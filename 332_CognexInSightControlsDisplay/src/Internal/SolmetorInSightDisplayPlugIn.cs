/*
 * Adds the display options page to the explorer once per process; the static flag makes later
 * calls on any instance do nothing.
 */
using Cognex.Explorer;
namespace Cognex.InSight.Controls.Display.Internal
{
	public class SolmetorInSightDisplayPlugIn
	{
		private static bool sInitialized;
		public void InitializePlugin(ISolmetorExplorer explorer, ProgressEventHandler progress)
		{
			if (!sInitialized)
			{
				InSightDisplayOptionsControl inSightDisplayOptionsControl = new InSightDisplayOptionsControl();
				inSightDisplayOptionsControl.Options = InSightDisplayOptions.Options;
				inSightDisplayOptionsControl.Explorer = explorer;
				explorer.OptionsControls.Add(inSightDisplayOptionsControl);
				sInitialized = true;
			}
		}
	}
}
