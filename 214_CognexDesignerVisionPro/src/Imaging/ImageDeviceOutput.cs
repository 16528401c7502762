using System;

namespace Cognex.Designer.Imaging
{
    /// <summary>
    /// One output that an image device publishes: its name, the tag it is published under, the type of its value and
    /// how it is published. A camera's definition lists them; the device adds each to its OutputManager.
    /// </summary>
    public class ImageDeviceOutput
    {
        public string Name { get; set; }

        public string TagName { get; set; }

        public Type DataType { get; set; }

        public OutputType OutputMode { get; set; }
    }
}
