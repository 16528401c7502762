/*
 * A tag extension adds an integer update-rate setting with a default of 1000 and decides for each
 * tag whether it applies. It parses the tag path into an object name and a property name, then
 * looks the object up in the host register. Only addressable objects that are not subscribable
 * qualify.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Devices.Internal.Config;

namespace Cognex.Designer.Devices.Internal.Control.Polling
{
    internal class PollExtension : TagExtension
    {
        internal static readonly TagExtensionField UpdateRateField = new TagExtensionField()
        {
            Name = Res.UpdatePollRateName,
            Category = KnownCategories.Advanced,
            DefaultValue = 1000,
            DataType = typeof(int)
        };

        public override bool AppliesTo(IMemoryTag tagState)
        {
            string addressableObjectName = null;
            string propertyName = null;

            string errorMessage;
            // A path that fails to parse returns false, and its error message is discarded.
            if (DeviceAddressResolver.ParsePath(tagState.Path, ref addressableObjectName, ref propertyName, out errorMessage))
            {
                // A name missing from the register leaves obj null, which fails the type test
                // below and returns false.
                IApplicationComponent obj = null;
                if (Host.Register.Exists(addressableObjectName))
                {
                    obj = Host.Register.GetComponent(addressableObjectName) as IApplicationComponent;
                }

                if (obj is IAddressableObject)
                {
                    // Subscribable objects are excluded even when they are addressable.
                    return obj is ISubscribableObject ? false : true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
