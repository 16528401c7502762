/*
 * Accepts a memory tag for subscription when its parsed path names a registered component
 * implementing ISubscribableObject. The static constructor defines the same update-rate field as
 * PollExtension: an Int32 in the polling category, defaulting to 1000.
 */
using System;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Diagnostics;

namespace Cognex.Designer.Devices.Internal.Control
{
 internal partial class SubscribeExtension : TagExtension 
 { 
  public override bool AppliesTo(IMemoryTag tagState)
  {
   string path = null;
   string str = null;
   string str1;
   if (!DeviceAddressResolver.ParsePath(tagState.Path, ref path, ref str, out str1))
   {
    return false;
   }
   if (!Host.Register.Exists(path))
   {
    return false;
   }
   // Unlike PollExtension, the component does not have to be an IAddressableObject to qualify.
   return Host.Register.GetComponent(path) is ISubscribableObject;
  }

  static SubscribeExtension()
  {
   UpdateRateField = new TagExtensionField { Name = Strings.UpdateRate, Category = Strings.Polling, DataType = typeof(System.Int32), DefaultValue = 1000 };
  }
 }
}
