/*
 * Holds the connection values for an MQTT client as plain settable properties with no checks, so
 * the lists and strings start null, Port starts at zero and UseTls at false.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Security;
using System.Security.Cryptography.X509Certificates;

namespace Cognex.Designer.VisionPro.Devices.MQTT
{
    public class MqttClientSettings
    {
        public List<X509Certificate2> Certificates { get; set; }
        public string ID { get; set; }
        public string IPAddress { get; set; }
        public SecureString Password { get; set; }
        public int Port { get; set; }
        public string User { get; set; }
        public bool UseTls { get; set; }
    }
}
