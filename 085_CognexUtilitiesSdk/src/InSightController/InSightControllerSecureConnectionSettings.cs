using Cognex.Utilities.Sdk.API.Controller.SecureConnectionConfiguration;

namespace Cognex.Utilities.Sdk.InSightController
{
    /// <summary>
    /// A controller with its secure connection settings: whether its web HMI is served over HTTPS,
    /// and whether its certificate comes from the network certificate service or is a custom one.
    /// </summary>
    public class InSightControllerSecureConnectionSettings : Cognex.Launcher.Sdk.InSightController.InSightController
    {
        public bool HttpsForWebHmi { get; set; }

        public bool UseCustomCertificate { get; set; }

        public Certificate CustomCertificate { get; set; }

        /// <summary>The name the custom certificate is issued to.</summary>
        public string CustomCertificateIssuedTo { get; set; }

        /// <summary>The address the controller is reached at securely with its custom certificate.</summary>
        public string SecureAddressForCustomCertificate { get; set; }

        public Cns Cns { get; set; }

        public SecureDevice SecureDevice { get; set; }

        public override Cognex.Launcher.Sdk.InSightController.InSightController Copy()
        {
            var copy = new InSightControllerSecureConnectionSettings
            {
                HttpsForWebHmi = HttpsForWebHmi,
                UseCustomCertificate = UseCustomCertificate,
                CustomCertificate = CustomCertificate,
                CustomCertificateIssuedTo = CustomCertificateIssuedTo,
                SecureAddressForCustomCertificate = SecureAddressForCustomCertificate,
                Cns = Cns,
                SecureDevice = SecureDevice
            };
            CopyTo(copy);
            return copy;
        }
    }
}
