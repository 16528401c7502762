/*
 * Decides which memory tags get subscription updates: the tag path is parsed to a resource path
 * and accepted when the registered component is subscribable, with an int update-rate field
 * defaulting to 1000.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;

namespace Cognex.Designer.Devices.Internal.Control;

internal partial class SubscribeExtension : TagExtension
{
  static SubscribeExtension()
  {
    UpdateRateField = new TagExtensionField()
    {
      Name = "",
      Category = "",
      DataType = typeof(int),
      DefaultValue = 1000
    };
  }

  public override bool AppliesTo(IMemoryTag tagState)
  {
    string presourcePath = null;
    string separator = null;
    string errorMessage;
    if (!DeviceAddressResolver.ParsePath(tagState.Path, ref presourcePath, ref separator, out errorMessage))
      return false;
    string path = presourcePath;
    // Exists is checked first, so an unregistered resource path gives false before GetComponent
    // runs.
    return Host.Register.Exists(path) && Host.Register.GetComponent(path) is ISubscribableObject;
  }
}
