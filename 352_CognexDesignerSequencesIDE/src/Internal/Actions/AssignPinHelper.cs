using System;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.Sequences.Internal.PinOperations;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Sequences.IDE.Internal.Actions
{
    public abstract class AssignPinHelper
    {
        /// <summary>
        /// Create a new tag from a pin and set it's data type and name.
        /// </summary>
        /// <param name="pin">Pin to create the tag for</param>
        /// <param name="newTagName">name to use for the new tag</param>
        /// <param name="resolver">resolver for new tag</param>
        public static void ToNewTag(Pin pin, string newTagName, IMemoryTagResolver resolver)
        {
            // The default comes from the pin type, but the tag's value is then overwritten with
            // the pin's current value.
            object defaultValue = TypeHelper.GenerateDefaultValueForType(pin.Type);
            var newTag = new MemoryTag(resolver, null)
            {
                Address = newTagName,
                Comment = "",
                TagDataType = pin.Type,
                DefaultValue = defaultValue,
                IsTagReadOnly = false,
                SelectedPath = "",
                IsPersistent = false
            };

            ((Tag)newTag).SetValue(pin.Value);
            // The tag is registered before any pin is wired to it, so the pin is always bound to a
            // tag that already exists under newTagName.
            ServiceLocator.Locator.Current.GetInstance<IMemoryTagService>().AddChild(newTag);

            if (pin.IsInput)
            {
                // Assign the input pin function block to the tag
                TagOperation.WriteToPinFromTag(pin.Parent, pin.Name, newTagName);
            }
            else
            {
                // Assign the tag to an output pin function block
                TagOperation.WriteToTagFromPin(pin.Parent, pin.Name, newTagName);
            }
        }

        /// <summary>
        /// Assign pin to tag based on the pin type (input or output).
        /// </summary>
        /// <param name="pin">Pin to create the tag for</param>
        /// <param name="tag">name of tag to assign to pin</param>
        public static void ToTag(Pin pin, string tag)
        {
            // Direction follows the pin: an input pin reads from the tag, and an output pin writes
            // into it.
            if (pin.IsInput)
            {
                TagOperation.WriteToPinFromTag(pin.Parent, pin.Name, tag);
            }
            else
            {
                TagOperation.WriteToTagFromPin(pin.Parent, pin.Name, tag);
            }
        }

        /// <summary>
        /// Can the given pin be assigned to a tag? 
        /// </summary>
        public static bool CanBeAssignedToTag(Pin pin)
        {
            // Only allow pins for which types are supported
            if (pin == null)
            {
                return false;
            }

            // With the Pins feature, any non-null pin qualifies whatever its type.
            if (ServiceLocator.Locator.Current.GetInstance<ISystemInformation>().IsFeatureSupported(Features.Pins))
            {
                return true;
            }

            // Without that feature, the pin type must be a subtype of a listed type name. An empty
            // list gives false.
            return ServiceLocator.Locator.Current.GetInstance<ISupportedTypes>().SupportedTypes.Any(tw => pin.Type.IsSubType(SystemTypeResolver.TypeFromName(tw)));
        }
    }
}
