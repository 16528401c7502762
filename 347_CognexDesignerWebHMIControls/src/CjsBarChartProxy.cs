/*
 * Declares the Charts-category bar chart control, which adds no members and takes all its settings
 * from its linear chart base.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
	[DescriptionAttribute(typeof(ControlResources), "CjsBarChartProxy_Description")]
	[DefaultComponentNameAttribute("Bar")]
	[TypeNameAttribute("CjsBarChart")]
	[DisplayNameAttribute("Bar")]
	[CategoryAttribute("Charts")]
	public class CjsBarChartProxy : CjsLinearBaseChartProxy
	{
		public CjsBarChartProxy() { }
	}
}
