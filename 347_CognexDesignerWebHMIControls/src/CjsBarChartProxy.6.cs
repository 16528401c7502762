/*
 * Declares a bar chart control with no members of its own, inheriting all behavior from the linear
 * chart base and differing only by its attributes.
 */
namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;

    [Category("Charts")]
    [DisplayName("Bar")]
    [TypeName("CjsBarChart")]
    [DefaultComponentName("Bar")]
    [Description(typeof(ControlResources), "CjsBarChartProxy_Description")]
    public class CjsBarChartProxy : CjsLinearBaseChartProxy
    {
    }
}
