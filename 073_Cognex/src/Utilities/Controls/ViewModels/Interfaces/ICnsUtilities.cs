using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace Cognex.Utilities.Controls.ViewModels.Interfaces
{
    /// <summary>
    /// The certificate authority of a network certificate service, as the secure connection screen
    /// checks and installs it on this computer.
    /// </summary>
    public interface ICnsUtilities
    {
        /// <summary>Downloads the service's CA certificate; null when none could be downloaded.</summary>
        Task<X509Certificate2> TryDownloadCnsCaAsync(string address);

        /// <summary>Whether the certificate is installed among this computer's trusted authorities.</summary>
        bool CheckCertificateInstalled(X509Certificate2 certificate);

        /// <summary>Installs the certificate among this computer's trusted authorities; false when that failed.</summary>
        bool TryRegisterCertificate(X509Certificate2 certificate);
    }
}
