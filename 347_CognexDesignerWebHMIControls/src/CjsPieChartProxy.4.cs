/*
 * A pie-chart control proxy that adds only designer metadata (type name, display name, category,
 * description) to the inherited CjsChartProxy behaviour.
 */
using Cognex.Designer.Core;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls {
    [Description(typeof(ControlResources), "CjsPieChartProxy_Description")]
    [TypeName("CjsPieChart")]
    [DisplayName("Pie")]
    [DefaultComponentName("Pie")]
    [Category("Charts")]
    public class CjsPieChartProxy : CjsChartProxy {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CjsPieChartProxy() {}
    }
}
