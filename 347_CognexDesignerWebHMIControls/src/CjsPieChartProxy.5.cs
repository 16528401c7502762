/*
 * Registers a pie chart with the designer under the Charts category; its behaviour comes from the
 * chart proxy base, and the empty constructor adds no state.
 */
using Cognex.Designer.Core;
using Cognex.Diagnostics;

namespace Cognex.Designer.WebHMI.Controls
{
	/// <summary>
	/// Proxy for the Cognex.Designer.WebHMI.Controls.CjsPieChart
	/// </summary>
	[DefaultComponentName("Pie"), DisplayName("Pie"), TypeName("CjsPieChart"), Category("Charts"), Description(typeof(ControlResources), "CjsPieChartProxy_Description")]
	public class CjsPieChartProxy : CjsChartProxy
	{	
	   #region Constructor
	   public CjsPieChartProxy()
	   {
	   }
	   #endregion //Constructor
	}
}
