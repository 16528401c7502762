/*
 * Defines an integer update-rate extension field with a default of 1000. The extension applies
 * only to memory tags whose path parses and names a component that is registered with the host and
 * implements ISubscribableObject.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;

namespace Cognex.Designer.Devices.Internal.Control
{
    internal class SubscribeExtension : TagExtension
    {
        internal static readonly TagExtensionField UpdateRateField = new TagExtensionField()
        {
            Name = EncryptedStrings.Get(2114),
            Category = (CategoryInfo)EncryptedStrings.Get(2140),
            DataType = typeof(int),
            DefaultValue = (int)1000
        };

        public override bool AppliesTo(IMemoryTag tagState)
        {
            string text = null;
            string name = null;
            // ParsePath fills text, which is then used as the register key. If parsing fails or
            // the key is not registered, the tag is not eligible.
            if (DeviceAddressResolver.ParsePath(tagState.Path, ref text, ref name, out string str) && Host.Register.Exists(text))
            {
                return Host.Register.GetComponent(text) is ISubscribableObject;
            }

            return false;
        }
    }
}
