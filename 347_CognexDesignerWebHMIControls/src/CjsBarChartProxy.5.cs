/*
 * Registers a bar chart control for the designer; it adds no members, so the attributes supply its
 * name, category, description and type name, and everything else comes from
 * CjsLinearBaseChartProxy.
 */
namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Database;

    [DefaultComponentName("Bar")]
    [Category("Charts")]
    [DisplayName("Bar")]
    [Description(typeof(Controls.ControlResources), "CjsBarChartProxy_Description")]
    [TypeName("CjsBarChart")]
    public class CjsBarChartProxy : CjsLinearBaseChartProxy
    {
        #region Constructors
        public CjsBarChartProxy()
        {
        }
        #endregion
    }
}
