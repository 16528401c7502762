using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
namespace Cognex.Designer.AuditTrail.Properties
{
  [DebuggerNonUserCode]
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
  public class Resources
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal Resources()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public static ResourceManager ResourceManager
    {
      get
      {
        if (Resources.resourceMan == null)
          Resources.resourceMan = new ResourceManager("Cognex.Designer.AuditTrail.Properties.Resources", typeof (Resources).Assembly);
        return Resources.resourceMan;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public static CultureInfo Culture
    {
      get => Resources.resourceCulture;
      set => Resources.resourceCulture = value;
    }

    public static string AuditTrail => Resources.ResourceManager.GetString("AuditTrail", Resources.resourceCulture);

    public static string NoValidTableSelected => Resources.ResourceManager.GetString("NoValidTableSelected", Resources.resourceCulture);

    public static string NoValidUserTagSelected => Resources.ResourceManager.GetString("NoValidUserTagSelected", Resources.resourceCulture);

    public static string SelectedTableMustHave4ColumnstimestampUser => Resources.ResourceManager.GetString("SelectedTableMustHave4ColumnstimestampUser", Resources.resourceCulture);

    public static string Value0ChangedTo1 => Resources.ResourceManager.GetString("Value0ChangedTo1", Resources.resourceCulture);

    public static string Value0InitiallySetTo1 => Resources.ResourceManager.GetString("Value0InitiallySetTo1", Resources.resourceCulture);
  }
}
