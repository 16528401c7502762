/*
 * Declares the scatter chart control for the designer; all of its properties and behaviour come
 * from CjsLinearBaseChartProxy, and this class adds only identity, category and naming attributes.
 */
using System;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
  [TypeName(Namespace = "Cognex.Designer.WebHMI.Controls", Name = "CjsScatterChart", Version = "1.0.0", FixedId = "0500430B-4F7C-4CC1-8D46-D0A8A0187514")]
  [Category("Charts")]
  [Description(typeof (ControlResources), "CjsScatterChartProxy_Description")]
  [DefaultComponentName(BaseName = "Scatter")]
  [DisplayName("Scatter")]
  public class CjsScatterChartProxy : CjsLinearBaseChartProxy
  {
    public CjsScatterChartProxy()
    {
    }
  }
}
