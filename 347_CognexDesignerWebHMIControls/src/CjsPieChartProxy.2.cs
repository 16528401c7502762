/*
 * Declares the pie chart designer component; it adds no members to CjsChartProxy, and its
 * attributes supply names, a description and the Charts category.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
    [DefaultComponentName("Pie")]
    [TypeName("CjsPieChart")]
    [Description(typeof(ControlResources), "CjsPieChartProxy_Description")]
    [DisplayName("Pie")]
    [Category("Charts")]
    public class CjsPieChartProxy : CjsChartProxy
    {
    }
}
