using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using EZResources = Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Tools
{
	/// <summary>
	/// Category that has no tools underneath it. Only used to organize the Calibration tools
	/// under a given category.
	/// </summary>
	public class CalibrationToolsCategory : EasyBuilderToolCategory
	{
		/// <summary>
		/// Only the name and description are supplied; no tool list is defined here, so the group
		/// only organizes calibration tools placed under it.
		/// </summary>
		public override string CategoryName
		{ get { return EZResources.EZBuilderView.CalibrationTools; } }

		public override string Description
		{ get { return EZResources.EZBuilderView.CalibrationToolsDescription; } }
	}
}
