/*
 * Decides whether a memory tag's path names a registered component that is addressable but not
 * subscribable, and a static constructor builds the integer update-rate field with a default of
 * 1000.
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
            string objectPath = null;
            string propertyName = null;

            // Splits the tag path into object path and property name; the third output is
            // discarded, and unparsable paths never qualify.
            if (!DeviceAddressResolver.ParsePath(tagState.Path, ref objectPath, ref propertyName, out string _))
            {
                return false;
            }

            // Checked first so GetComponent is only called for registered paths.
            if (!Host.Register.Exists(objectPath))
            {
                return false;
            }

            IApplicationComponent component = Host.Register.GetComponent(objectPath);

            if (component is IAddressableObject)
            {
                // Addressable components that also support subscription are excluded.
                return !(component is ISubscribableObject);
            }

            return false;
        }

        /// <summary>
        /// Runs once, before the type is first used.
        /// </summary>
        static PollExtension()
        {
            UpdateRateField = new TagExtensionField()
            {
                Name = Resources.Strings.Get("PollExtension_UpdateRateField_Name"),
                Category = (CategoryInfo)Resources.Strings.Get("PollExtension_UpdateRateField_Category"),
                DataType = typeof(int),
                DefaultValue = 1000
            };
        }
    }
}
