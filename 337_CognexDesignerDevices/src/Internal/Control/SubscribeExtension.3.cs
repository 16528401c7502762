/*
 * Builds the integer "UpdateRate" field under the "Subscription" category, and accepts a memory
 * tag only when its path names a registered device component that supports subscription.
 */
using System.IO;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Diagnostics.Contracts;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Scripting.Editors;
using Cognex.Designer.Core.Tags.PathExpressions;

namespace Cognex.Designer.Devices.Internal.Control
{
    internal partial class SubscribeExtension : TagExtension
    {
        /// <summary>
        /// Runs once before the type is first used, so UpdateRateField is set before anything reads
        /// it; its default is 1000.
        /// </summary>
        static SubscribeExtension()
        {
            TagExtensionField field = new TagExtensionField();
            field.Name = "UpdateRate";
            field.Category = (CategoryInfo)"Subscription";
            field.DataType = typeof(int);
            field.DefaultValue = 1000;
            UpdateRateField = field;
        }

        public override bool AppliesTo(IMemoryTag tagState)
        {
            string deviceName = null;
            string path = null;
            // The tag path must split into a device name and a remaining path, or the tag is
            // rejected.
            if (!DeviceAddressResolver.ParsePath(tagState.Path, ref deviceName, ref path, out _))
                return false;

            // Checked first so GetComponent is only called for a registered name.
            if (!Host.Register.Exists(deviceName))
                return false;

            return Host.Register.GetComponent(deviceName) is ISubscribableObject;
        }
    }
}
