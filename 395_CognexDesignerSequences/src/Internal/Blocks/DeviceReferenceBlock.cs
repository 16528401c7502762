/*
 * A "Device" block that adds nothing to ReferenceBlock except handing the injected weak event
 * factory to the base constructor.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel.Internal;
using System.Composition;

namespace Cognex.Designer.Sequences.Internal.Blocks;

[TypeName("DeviceReferenceBlock")]
[DisplayName("Device")]
[Managed]
public class DeviceReferenceBlock : ReferenceBlock
{
    /// <summary>
    /// System.Composition calls this constructor when it creates the block and supplies the
    /// IWeakEventFactory export.
    /// </summary>
    [ImportingConstructor]
    public DeviceReferenceBlock(IWeakEventFactory factory)
    : base(factory)
    {
    }
}
