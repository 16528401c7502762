/*
 * Links a sequence pin to a memory tag, either by building a new tag from the pin or by naming an
 * existing one. Input pins are then fed from the tag, and output pins write into it. A separate
 * check decides whether a pin may be tag-assigned at all.
 */
using System;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Utils.Internal;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.Sequences.Internal.PinOperations;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Sequences.IDE.Internal.Actions
{
  public abstract class AssignPinHelper
  {
    public static void ToNewTag(
      Pin pin,
      string newTagName,
      IMemoryTagResolver resolver)
    {
      object defaultValueForType = (object) null;
      MemoryTag memoryTag = (MemoryTag) null;
      // The tag's type and default come from the pin's type, and it is seeded with the pin's
      // current value.
      defaultValueForType = TypeHelper.GenerateDefaultValueForType(pin.Type);
      memoryTag = new MemoryTag(resolver, (ITagFunctionPublisher) null)
      {
        Address = newTagName,
        Comment = "",
        TagDataType = pin.Type,
        DefaultValue = defaultValueForType,
        IsTagReadOnly = false,
        SelectedPath = "",
        IsPersistent = false
      };
      memoryTag.SetValue(pin.Value);
      // The tag is registered before the pin is linked to it by name.
      Locator.Current.GetInstance<IMemoryTagService>().AddChild((IProjectComponent) memoryTag);
      if (pin.IsInput)
      {
        TagOperation.WriteToPinFromTag(pin.Parent, pin.Name, newTagName);
      }
      else
      {
        TagOperation.WriteToTagFromPin(pin.Parent, pin.Name, newTagName);
      }
    }

    public static void ToTag(Pin pin, string tag)
    {
      if (pin.IsInput)
      {
        TagOperation.WriteToPinFromTag(pin.Parent, pin.Name, tag);
      }
      else
      {
        TagOperation.WriteToTagFromPin(pin.Parent, pin.Name, tag);
      }
    }

    public static bool CanBeAssignedToTag(Pin pin)
    {
      // A null pin gives false; otherwise the feature flag alone, or the pin's type being a
      // subtype of any supported type name, gives true.
      return pin != null && (Locator.Current.GetInstance<ISystemInformation>().IsFeatureSupported(CoreStr.TagSupportBlock01) || Locator.Current.GetInstance<ISupportedTypes>().SupportedTypes.Any<string>((Func<string, bool>) (tw => TypeHelper.IsSubType(pin.Type, SystemTypeResolver.TypeFromName(tw)))));
    }
  }
}
