/*
 * Decides which tags take part in device subscription and gives them an Update Rate setting. A tag
 * qualifies only when its path parses into a name that the host has registered as a component
 * implementing ISubscribableObject.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;

namespace Cognex.Designer.Devices.Internal.Control
{
  internal partial class SubscribeExtension : TagExtension
  {
    /// <summary>
    /// The default of 1000 also replaces any non-positive rate in
    /// DeviceTagController.AddTagSubscriptions.
    /// </summary>
    internal static readonly TagExtensionField UpdateRateField = new TagExtensionField()
                                                                   {
                                                                     Name = "Update Rate",
                                                                     Category = (CategoryInfo) "Tag Subscription",
                                                                     DataType = typeof(int),
                                                                     DefaultValue = 1000
                                                                   };

    public override bool AppliesTo(IMemoryTag tagState)
    {
      string name = null;
      string branch = null;
      string remainder;
      // An unparsable path, an unregistered name or a component of another type each returns
      // false, so the tag is left out of subscription.
      if (!DeviceAddressResolver.ParsePath(tagState.Path, ref name, ref branch, out remainder))
        return false;
      if (!Host.Register.Exists(name))
        return false;
      return Host.Register.GetComponent(name) is ISubscribableObject;
    }
  }
}
