/*
 * Describes a pie chart that adds no members and relies on CjsChartProxy and its class attributes
 * for naming and category.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Resources;

namespace Cognex.Designer.WebHMI.Controls
{
	[Description(typeof(ControlResources), nameof(ControlResources.CjsPieChartProxy_Description))]
	[Category("Charts")]
	[DisplayName("Pie")]
	[DefaultComponentName("Pie")]
	[TypeName("CjsPieChart")]
	public class CjsPieChartProxy : CjsChartProxy
	{
		public CjsPieChartProxy()
		  : base()
		{
		}
	}
}
