using System.IO;
using System.Xml.Serialization;
using Cognex.Telvaren.Platform;
using Xunit;

namespace Tests.Platform
{
    public class NetworkInterfaceTests
    {
        // Part 379: saved network settings are read back through the XML serializer.
        [Fact]
        public void NetworkSettingsLoadFromXml()
        {
            const string xml = "<TelvarenNetworkInterface><DeviceName>eth0</DeviceName><Address>192.168.1.5</Address>"
                + "<DHCP>false</DHCP><SubnetMask>255.255.255.0</SubnetMask></TelvarenNetworkInterface>";

            var net = (TelvarenNetworkInterface)new XmlSerializer(typeof(TelvarenNetworkInterface)).Deserialize(new StringReader(xml));

            Assert.Equal("eth0", net.DeviceName);
            Assert.Equal("192.168.1.5", net.AddressString);
            Assert.Equal("255.255.255.0", net.SubnetMaskString);
            Assert.False(net.DHCP);
        }
    }
}
