/*
 * A device block that only adds its display and type names and a composition-imported constructor
 * passing the weak event factory to ReferenceBlock.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel.Internal;


namespace Cognex.Designer.Sequences.Internal.Blocks
{
  [DisplayName("Device")]
  [ManagedAttribute]
  [TypeName("DeviceReferenceBlock")]
  public class DeviceReferenceBlock : ReferenceBlock
  {
    [System.Composition.ImportingConstructorAttribute]
    public DeviceReferenceBlock(IWeakEventFactory factory)
      :
      base(factory)
    {

    }
  }
}
