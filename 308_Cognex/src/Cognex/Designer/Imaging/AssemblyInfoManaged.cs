// One named output of an image device, as OutputManager keeps it: the output binding of this part
// (ImageOutputBinding: a pin, a tag or both) under the names OutputManager calls.
using System;
using ImageOutputBindings;

namespace Cognex.Designer.Imaging
{
    internal class AssemblyInfoManaged : ImageOutputBinding
    {
        public AssemblyInfoManaged(ImageDeviceCore imageDevice, string name, string tagName, Type dataType, OutputType outputType)
            : base(imageDevice, name, tagName, dataType, outputType)
        {
        }

        /// <summary>Registers the output's tag with the host (once the device has a handle).</summary>
        public void Register() => RegisterTag();

        /// <summary>Sets the output's pin and tag to a new value.</summary>
        public void UpdateManaged(object value) => SetOutputValue(value);
    }
}
