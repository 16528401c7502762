/*
 * Supplies the display name and description of the location tools category from localized
 * resources.
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Tools
{
	public class LocationToolsCategory : EasyBuilderToolCategory
	{
		public override string CategoryName => Resources.EZBuilderView.LocationTools;

		public override string Description => Resources.EZBuilderView.LocationToolsDescription;
	}
}
