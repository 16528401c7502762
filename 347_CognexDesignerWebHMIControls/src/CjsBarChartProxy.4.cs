/*
 * Declares the bar chart control proxy: a concrete subclass of the linear chart base that adds no
 * members, only designer metadata.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Database;

namespace Cognex.Designer.WebHMI.Controls
{
	[Category("Charts"), TypeName("CjsBarChart"), Description(typeof(ControlResources), "CjsBarChartProxy_Description"), DisplayName("Bar"), DefaultComponentName("Bar")]
	public class CjsBarChartProxy : CjsLinearBaseChartProxy
	{
		public CjsBarChartProxy()
		{
		}
	}
}
