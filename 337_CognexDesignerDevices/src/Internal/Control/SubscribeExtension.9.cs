/*
 * Decides whether the subscribe extension applies to a memory tag, and builds the single
 * update-rate field shared by every instance of the type.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
namespace Cognex.Designer.Devices.Internal.Control
{
  internal partial class SubscribeExtension : TagExtension
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool AppliesTo(IMemoryTag tagState)
    {
      string componentName = null;
      string itemName = null;
      string suffix;
      // The tag path must split into a component name and an item name; a path that fails to parse
      // never matches, and neither does a component that is missing from the register or is not an
      // ISubscribableObject.
      if (!DeviceAddressResolver.ParsePath((string) tagState.Path, ref componentName, ref itemName, out suffix))
        return false;
      if (!Host.Register.Exists(componentName))
        return false;
      return Host.Register.GetComponent(componentName) is ISubscribableObject;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static SubscribeExtension()
    {
      TagExtensionField field = new TagExtensionField();
      field.Name = SR.GetString(SR.SubscribeUpdateRateName);
      field.Category = SR.GetString(SR.SubscribeCategory);
      field.DataType = typeof (int);
      // The field holds an integer with a default of 1000, and its name and category come from
      // localized resource strings.
      field.DefaultValue = 1000;
      UpdateRateField = field;
    }
  }
}
