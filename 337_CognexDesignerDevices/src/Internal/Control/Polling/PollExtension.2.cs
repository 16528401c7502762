/*
 * Decides whether polling-based update settings attach to a memory tag. The tag path is split by
 * DeviceAddressResolver.ParsePath, and the extension applies only when the container path names a
 * registered component that is addressable but not subscribable. The static constructor builds the
 * shared UpdateRateField as an int field with default 1000 in the device I/O category.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;

namespace Cognex.Designer.Devices.Internal.Control.Polling
{
    internal class PollExtension : TagExtension
    {
        public override bool AppliesTo(IMemoryTag tagState)
        {
            string containerPath = null, segment = null;
            string remainder;
            // An unparseable path returns false before the registry is consulted.
            if (!DeviceAddressResolver.ParsePath(tagState.Path, ref containerPath, ref segment, out remainder))
            {
                return false;
            }
            if (Host.Register.Exists(containerPath))
            {
                IApplicationComponent component = Host.Register.GetComponent(containerPath);

                // Excluding subscribable components keeps this check disjoint from
                // SubscribeExtension, which accepts exactly those.
                return (component is IAddressableObject && !(component is ISubscribableObject));
            }
            return false;
        }

        static PollExtension()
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
