using System;
using System.IO;
using Opc.Ua;
using Opc.Ua.Configuration;

namespace Cognex.Designer.OpcUa
{
    public partial class OpcUaServerDevice
    {
        public OpcUaServerDevice()
        {
            // The defaults that the class's parameter attributes give.
            endpointPort = 4840;
            port = 62540;
            preferredIpAddress = "";
            applicationInstance = new ApplicationInstance();
            server = new global::Cognex.Designer.OpcUa.Internal.Reference.ReferenceServer();
            logger = global::Cognex.Diagnostics.Logging.LogManager.GetLogger(typeof(OpcUaServerDevice));
        }

        /// <summary>
        /// Builds the server's configuration from the device's settings: an opc.tcp address on EndpointPort and an
        /// https address on Port, on the preferred IP address (else this host); the application certificate and the
        /// trusted peers in the machine's certificate store folders.
        /// </summary>
        private void LoadConfiguration()
        {
            var host = string.IsNullOrWhiteSpace(preferredIpAddress) ? Environment.MachineName : preferredIpAddress.Trim();
            var pki = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "OPC Foundation", "pki");
            var configuration = new ApplicationConfiguration
            {
                ApplicationName = GetType().Name,
                ServerConfiguration = new ServerConfiguration(),
                SecurityConfiguration = new SecurityConfiguration
                {
                    ApplicationCertificate = new CertificateIdentifier { StorePath = Path.Combine(pki, "own"), SubjectName = "CN=" + GetType().Name },
                    TrustedPeerCertificates = new CertificateTrustList { StorePath = Path.Combine(pki, "trusted") },
                },
            };
            configuration.ServerConfiguration.BaseAddresses.Add("opc.tcp://" + host + ":" + endpointPort);
            configuration.ServerConfiguration.BaseAddresses.Add("https://" + host + ":" + port);
            applicationInstance.ApplicationConfiguration = configuration;
        }
    }
}
