/*
 * Declares a bar chart control that adds nothing to the linear chart base; its attributes set its
 * Charts category, names and type name.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Resources;

namespace Cognex.Designer.WebHMI.Controls;

[Category(nameof(TagCategories.Charts))]
[DisplayName("Bar")]
[DefaultComponentName("Bar")]
[Description(typeof(ControlResources), nameof(ControlResources.CjsBarChartProxy_Description))]
[TypeName("CjsBarChart")]
public class CjsBarChartProxy : CjsLinearBaseChartProxy
{
   // Constructor
   public CjsBarChartProxy() : base()
   {}

}
