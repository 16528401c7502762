using System;
using Cognex.Designer.Utils;

namespace Cognex.Designer.VisionPro.Implementation.Web.Server
{
    /// <summary>
    /// Where the web server's default certificates lie: the folder and file names that the
    /// default certificate handler (Cognex.Designer.WebServer.Certificate.DefaultCertificateHandler)
    /// writes its CA certificate and its server certificate to, so that a check for these files
    /// agrees with what that handler generates.
    /// </summary>
    internal static class WebServerFilePaths
    {
        /// <summary>The machine-wide application data folder that holds the web server folder.</summary>
        public static string ProjectDirectory => Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

        /// <summary>The web server folder under <see cref="ProjectDirectory"/>.</summary>
        public static string WebServerRootFolderName => Branding.LegacyPlatformName;

        /// <summary>The CA certificate, written as PEM.</summary>
        public const string CertificateKey = "CanCert.pem";

        /// <summary>The server certificate with its private key, written as PFX.</summary>
        public const string CertificatePfx = "cognex.default.cert.pfx";
    }
}
