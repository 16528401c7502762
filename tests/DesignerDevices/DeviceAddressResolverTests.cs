using Cognex.Designer.Devices.Internal;
using Xunit;

namespace Tests.DesignerDevices
{
    /// <summary>337's device path rule: a tag path "[Device](path)" parses into the device's name and the path inside it.</summary>
    public class DeviceAddressResolverTests
    {
        [Fact]
        public void DevicePathParsesIntoDeviceNameAndInnerPath()
        {
            string device = null, path = null;
            Assert.True(DeviceAddressResolver.ParsePath(" [Plc1](Inputs.Bit3) ", ref device, ref path, out string error));
            Assert.Equal("Plc1", device);
            Assert.Equal("Inputs.Bit3", path);
        }

        [Fact]
        public void PathWithoutDeviceBracketsIsRefusedWithItsReason()
        {
            string device = null, path = null;
            Assert.False(DeviceAddressResolver.ParsePath("Plc1.Inputs", ref device, ref path, out string error));
            Assert.Equal("Must start with '{0}'", error);
            Assert.False(DeviceAddressResolver.ParsePath("[Plc1(Inputs)", ref device, ref path, out error));
            Assert.Equal("Must have a {0}", error);
            Assert.Null(DeviceAddressResolver.Resolve(""));
        }
    }
}
