/*
 * Declares the bar chart as a linear chart proxy that adds no members of its own; its attributes
 * only set its default name, type name, display name, category and description.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Database;
using Cognex.Designer.Resources;

namespace Cognex.Designer.WebHMI.Controls
{
	[DefaultComponentName("Bar")]
	[TypeName("CjsBarChart")]
	[DisplayName("Bar")]
	[Category("Charts")]
	[Description(typeof(ControlResources), "CjsBarChartProxy_Description")]
	public class CjsBarChartProxy : CjsLinearBaseChartProxy
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CjsBarChartProxy()
		{
		}
	}
}
