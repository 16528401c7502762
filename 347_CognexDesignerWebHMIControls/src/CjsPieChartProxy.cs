namespace Cognex.Designer.WebHMI.Controls
{
  using Cognex.Designer.Core;

  /// <summary>
  /// Design-time representation of the <see cref="CjsPieChart"/> control.
  /// </summary>
  [Description(typeof(ControlResources), "CjsPieChartProxy_Description")]
  [Category("Charts")]
  [TypeName("CjsPieChart")]
  [DisplayName("Pie")]
  [DefaultComponentName("Pie")]
  public class CjsPieChartProxy : CjsChartProxy
  {
  }
}
