namespace Cognex.Designer.WebHMI.Controls
{
	using Cognex.Designer.Core;

	/// <summary>
	/// Main class for the scatter chart proxy element.
	/// </summary>
	[Category("Charts")]
	[DisplayName("Scatter")]
	[Description(typeof(ControlResources), "CjsScatterChartProxy_Description")]
	[DefaultComponentName("Scatter")]
	[TypeName("CjsScatterChart")]
	public class CjsScatterChartProxy : CjsLinearBaseChartProxy
	{
	}
}
