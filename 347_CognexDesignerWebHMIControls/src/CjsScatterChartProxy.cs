/*
 * Declares a scatter chart proxy that adds no members of its own and takes all its properties from
 * CjsLinearBaseChartProxy.
 */
namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;

    [
    DefaultComponentName("Scatter"), DisplayName("Scatter"), CategoryAttribute("Charts"), Description(typeof(ControlResources), "CjsScatterChartProxy_Description"), TypeName("CjsScatterChart")
    ]
    public class CjsScatterChartProxy : CjsLinearBaseChartProxy
    {
    }
}
