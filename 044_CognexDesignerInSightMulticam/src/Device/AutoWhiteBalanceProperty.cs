/*
 * Reuses the autofocus integer property unchanged, except that the property host is told to edit
 * it with a different editor type.
 */
using Cognex.Designer.Core;
using Cognex.InSight;

namespace Cognex.Designer.InSight.Multicam.Device
{
  public class AutoWhiteBalanceProperty : AutofocusProperty, ICustomProperty
  {
    public AutoWhiteBalanceProperty(
      object owner,
      string category,
      string name,
      string displayName,
      string description,
      int order,
      InSightDevice inSightDevice,
      int val)
      : base(owner, category, name, displayName, description, order, inSightDevice, val)
    {
    }

    /// <summary>
    /// Because this class lists ICustomProperty again, this explicit member replaces the base
    /// class's EditorType for calls made through the interface.
    /// </summary>
    string ICustomProperty.EditorType => "Cognex.Designer.InSight.Multicam.Editor.AutoWhiteBalanceEditor";
  }
}
