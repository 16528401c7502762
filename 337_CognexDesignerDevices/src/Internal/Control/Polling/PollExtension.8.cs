/*
 * Decides which memory tags get this polling extension, and sets up once per type the integer
 * poll-rate field, which defaults to 1000. A tag qualifies only when its path parses into a device
 * name, that device is registered with the host, and its component is addressable but not
 * subscribable.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.Designer.Devices.Internal.Control.Polling {
    internal partial class PollExtension : TagExtension {
        static PollExtension() {
            Str.Load();
            TagExtensionField pollRateMs = new TagExtensionField();
            pollRateMs.Name = Str.S2224;
            pollRateMs.Category = Str.S2250;
            pollRateMs.DataType = typeof(int);
            pollRateMs.DefaultValue = 1000;
            UpdateRateField = pollRateMs;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public override bool AppliesTo(IMemoryTag tagState) {
            string deviceName = null;
            string objectName = null;
            string address;
            if (!DeviceAddressResolver.ParsePath(tagState.Path, ref deviceName, ref objectName, out address))
            {
                return false;
            }
            // Exists is checked before GetComponent, so an unregistered device name returns false
            // without reaching the lookup.
            if (!Host.Register.Exists(deviceName))
            {
                return false;
            }
            IApplicationComponent applicationComponent = Host.Register.GetComponent(deviceName);
            if (!(applicationComponent is IAddressableObject))
            {
                return false;
            }
            // A component that is both addressable and subscribable gets false.
            return !(applicationComponent is ISubscribableObject);
        }
    }
}
