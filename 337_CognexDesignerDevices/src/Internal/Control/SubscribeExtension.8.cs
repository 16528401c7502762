using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core;

namespace Cognex.Designer.Devices.Internal.Control
{
    partial class SubscribeExtension : TagExtension
    {
        /// <summary>
        /// Checks wether the extension applies to an object.
        /// </summary>
        /// 
        /// <param name="tagState">
        /// An object to check wether extension should or not be applied to it.
        /// </param>
        /// 
        /// <returns>
        /// true if the extension applies to an object and false otherwise.
        /// </returns>
        public override bool AppliesTo(IMemoryTag tagState)
        {
            // ParsePath fills these by ref, so they start as null and stay null for any part the
            // path does not contain.
            string devicePath = null;
            string deviceValue = null;
            string applicationRelativePath;
            // A tag whose path does not parse as a device address never gets the extension.
            if (!DeviceAddressResolver.ParsePath(tagState.Path, ref devicePath, ref deviceValue, out applicationRelativePath))
                return false;

            //Let's see if it's a device path
            if (!Host.Register.Exists(devicePath))
                return false;

            //Now let's see if this is something subscribable.
            return Host.Register.GetComponent(devicePath) is ISubscribableObject;
        }

        
        /// <summary>
        /// Initializes the update rate field of the extension.
        /// </summary>
        static SubscribeExtension()
        {
            // The update rate is an int field whose default is 1000 when a tag sets none.
            var field = new TagExtensionField() { Name = Resources.UpdateRateExtensionName, Category = Resources.SubscribeCategory, DataType = typeof(int), DefaultValue = 1000 };
            UpdateRateField = field;
        }
    }
}
