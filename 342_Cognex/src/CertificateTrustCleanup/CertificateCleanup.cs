/*
 * Deletes the configured application certificate from the trusted peer store and then from the
 * store it was found in. The lookup runs first because its result supplies the thumbprint that
 * both deletions use.
 */
using System.Threading.Tasks;
using Opc.Ua;

namespace CertificateTrustCleanup
{
    /// <summary>
    /// Removes the application certificate from the trusted peer store and from its own store.
    /// </summary>
    internal abstract class CertificateCleanup
    {
        public static async Task RemoveCertificatesAsync(ApplicationConfiguration configuration)
        {
            var id = configuration.SecurityConfiguration.ApplicationCertificate;
            if (id == null)
            {
                return;
            }

            // Find with a null subject looks the certificate up in its own store; a null result
            // means there is nothing to remove from that store.
            var certificate = await id.Find((string)null);

            if (configuration.SecurityConfiguration != null
                && configuration.SecurityConfiguration.TrustedPeerCertificates != null)
            {
                var thumbprint = id.Thumbprint;
                // When the certificate was found, its thumbprint replaces the configured one, so
                // the trusted-peer deletion targets the certificate actually stored.
                if (certificate != null)
                {
                    thumbprint = certificate.Thumbprint;
                }
                using (var store = configuration.SecurityConfiguration.TrustedPeerCertificates.OpenStore())
                {
                    await store.Delete(thumbprint);
                }
            }

            if (certificate != null)
            {
                using (var store = id.OpenStore())
                {
                    await store.Delete(certificate.Thumbprint);
                }
            }
        }
    }
}
