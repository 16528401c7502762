/*
 * Decides whether polling applies to a memory tag. The tag path is split by
 * DeviceAddressResolver.ParsePath, and its component part is looked up in Host.Register; only
 * addressable components that are not subscribable qualify. The static constructor defines the
 * update-rate field, defaulting to 1000.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;

namespace Cognex.Designer.Devices.Internal.Control.Polling
{
 internal partial class PollExtension : TagExtension
 { 
  public override bool AppliesTo(IMemoryTag tagState)
  {
   IApplicationComponent component;
   string path = null;
   string str = null;
   string str1;
   // Only the component path from the parse is used here; the other two parsed parts are ignored.
   if (!DeviceAddressResolver.ParsePath(tagState.Path, ref path, ref str, out str1))
   {
    return false;
   }
   if (!Host.Register.Exists(path))
   {
    return false;
   }
   component = Host.Register.GetComponent(path);
   if (!(component is IAddressableObject))
   {
    return false;
   }
   // Excluding subscribable components keeps this test disjoint from SubscribeExtension.AppliesTo,
   // which accepts exactly those.
   return !(component is ISubscribableObject);
  }

  static PollExtension()
  {
   UpdateRateField = new TagExtensionField { Name = Strings.UpdateRate, Category = Strings.Polling, DataType = typeof(System.Int32), DefaultValue = 1000 };
  }
 }
}
