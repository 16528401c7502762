/*
 * Defines an integer update-rate field for this tag extension, defaulting to 1000, and accepts a
 * tag only when its path parses to a registered address whose component can be subscribed to.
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
        static SubscribeExtension()
        {
            TagExtensionField tagExtensionField = new TagExtensionField();
            tagExtensionField.Name = StringTable.Get(2224);
            tagExtensionField.Category = StringTable.Get(2250);
            tagExtensionField.DataType = typeof(int);
            tagExtensionField.DefaultValue = 1000;
            UpdateRateField = tagExtensionField;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool AppliesTo(IMemoryTag tagState)
        {
            string address = null;
            string item = null;
            string str;
            // A path that does not parse yields no address to look up, so the tag is rejected
            // before the register is consulted.
            if (!DeviceAddressResolver.ParsePath(tagState.Path, ref address, ref item, out str))
            {
                return false;
            }
            // Existence is checked first so GetComponent is only asked for registered addresses.
            if (!Host.Register.Exists(address))
            {
                return false;
            }
            // The is test also yields false for a null component.
            return Host.Register.GetComponent(address) is ISubscribableObject;
        }
    }
}
