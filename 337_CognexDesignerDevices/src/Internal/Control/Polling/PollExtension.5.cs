/*
 * Decides which memory tags get polling: the tag path is parsed to a resource path, looked up in
 * the host register, and accepted only for addressable components that are not subscribable. The
 * static constructor sets the update-rate field as an int defaulting to 1000.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;

namespace Cognex.Designer.Devices.Internal.Control.Polling;

internal partial class PollExtension : TagExtension
{
  static PollExtension()
  {
    TagExtensionField field = new TagExtensionField()
    {
      Name = ""
    };
    field.Category = "";
    field.DataType = typeof(int);
    field.DefaultValue = 1000;
    UpdateRateField = field;
  }

  public override bool AppliesTo(IMemoryTag tagState)
  {
    string presourcePath = null;
    string separator = null;
    string errorMessage;
    // A tag path that fails to parse never gets polling.
    if (!DeviceAddressResolver.ParsePath(tagState.Path, ref presourcePath, ref separator, out errorMessage))
      return false;
    string path = presourcePath;
    if (!Host.Register.Exists(path))
      return false;
    IApplicationComponent component = Host.Register.GetComponent(path);
    // Addressable components that are also subscribable are rejected here, which leaves them to
    // SubscribeExtension, which accepts exactly the subscribable ones.
    return component is IAddressableObject && !(component is ISubscribableObject);
  }
}
