/*
 * Contract for a control that takes an Easy Builder system and tool manager, and can show or hide
 * its directions.
 */
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Net;

namespace Cognex.InSight.EZBuilderView
{
	public interface IAddEditToolControl
	{
		EasyBuilderSystem EZSystem { get; set; }
		IEasyBuilderToolMgr ToolManager { get; set; }

		void ShowDirections();
		void HideDirections();
	}
}
