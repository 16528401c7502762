/*
 * Holds the MQTT connection options: broker address, port, client ID, user, password and
 * certificates. By default TLS is on, the port is 8883 and the device's default client ID is used.
 */
using System.Collections.Generic;
using System.Security;
using System.Security.Cryptography.X509Certificates;

namespace Cognex.Designer.VisionPro.Devices.MQTT
{
    public class MqttClientSettings
    {
        public List<X509Certificate2> Certificates { get; set; }

        public string ID { get; set; } = MqttDevice.DefaultClientID;

        public string IPAddress { get; set; }

        public SecureString Password { get; set; }

        public int Port { get; set; } = 8883;

        public string User { get; set; }

        public bool UseTls { get; set; } = true;
    }
}
