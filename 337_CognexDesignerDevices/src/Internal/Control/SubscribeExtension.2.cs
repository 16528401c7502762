/*
 * Decides whether subscription-based update settings attach to a memory tag. The path is parsed,
 * and the extension applies only when the container path resolves to a registered
 * ISubscribableObject. Its static constructor builds the same int update-rate field, defaulting to
 * 1000, that PollExtension uses.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;

namespace Cognex.Designer.Devices.Internal.Control
{
    internal partial class SubscribeExtension : TagExtension
    {
        public override bool AppliesTo(IMemoryTag tagState)
        {
            string containerPath = null, segment = null;
            string remainder;
            // Only containerPath is used afterwards; segment and remainder are ignored here.
            if (!DeviceAddressResolver.ParsePath(tagState.Path, ref containerPath, ref segment, out remainder))
            {
                return false;
            }
            // Checking Exists first makes an unregistered container return false rather than being
            // looked up.
            if (Host.Register.Exists(containerPath))
            {
                return Host.Register.GetComponent(containerPath) is ISubscribableObject;
            }
            return false;
        }
        
        static SubscribeExtension()
        {
            var updateSubscribeField = new TagExtensionField();
            updateSubscribeField.Name = Strings.UpdateRateField;
            updateSubscribeField.Category = Strings.DeviceIOCategoryLabel;
            updateSubscribeField.DataType = typeof(int);
            updateSubscribeField.DefaultValue = 1000;

            UpdateRateField = updateSubscribeField;
        }
    }
}
