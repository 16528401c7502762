using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Utilities.Sdk.InSightController;

namespace Cognex.Utilities.Sdk.API.TrustedCert
{
	/// <summary>
	/// Defines the interface for the Cognex CertificateService API. 
	/// Methods defined here include: 
	/// Get Certificate Metadata, DeleteCertificate, GetCertificate (encoded in DER-PKCS7), UploadCertificate
	/// </summary>
	public interface ICertificateService
	{
		/// <summary>
		/// <para>Calls: !cns get cert certID</para>
		/// <para>Retrieves the meta data of a certificate stored on a device in PKCS7 Format.</para>
		/// </summary>
		/// <param name="certID">The ID of the certificate to retrieve.</param>
		/// <param name="device">The device from which the certificate will be retrieved.</param>
		/// <param name="credentials">The login credentials for the device.</param>
		/// <param name="cancel">Cancellation flag.</param>
		/// <returns>Returns CertificateMetaData for the specified certificate.</returns>
		Task<CertificateMetaData> GetCertificate(string certID, InSightController.InSightController device, NetworkCredential credentials, CancellationToken cancel);
        /// <summary>
        /// <para>Calls: !cns get cert certID</para>
        /// <para>Retrieves the certificate info and pem encoded certificate string stored on a device in PKCS7 Format.</para>
        /// </summary>
        /// <param name="certID">The ID of the certificate to retrieve.</param>
        /// <param name="device">The device from which the certificate will be retrieved.</param>
        /// <param name="credentials">The login credentials for the device.</param>
        /// <param name="cancel">Cancellation flag.</param>
        /// <returns>Returns Certificate string for the specified certificate.</returns>
        Task<string> GetCertificateString(string certID, InSightController.InSightController device, NetworkCredential credentials, CancellationToken cancel);

		/// <summary>
		/// <para>Uploads a certificate to a device. Takes the path of a file containing PEM-encoded certificate data.</para>
		/// </summary>
		/// <param name="pathOrPemString">The local path or the PEM-encoded certificate string</param>
		/// <param name="certID">An ID to give to the certificate on the device. If the device has a certificate with the same ID, it will be replaced.</param>
		/// <param name="device">The device to upload the certificate to.</param>
		/// <param name="credentials">The login credentials for the device.</param>
		/// <param name="cancel">Cancellation flag.</param>
		/// <returns>The certificate meta data on upload.</returns>
		Task<CertificateMetaData> UploadCertificate(
			string pathOrPemString, 
			string certID, 
			InSightController.InSightController device, 
			NetworkCredential credentials, 
			CancellationToken cancel);

		/// <summary>
		/// <para>Calls: !cns delete certID</para>
		/// <para>Deletes a certificate from a device.</para>
		/// </summary>
		/// <param name="certID">The ID of the certificate to delete.</param>
		/// <param name="device">The device to delete a certificate from.</param>
		/// <param name="credentials">The login credentials for the device.</param>
		/// <param name="cancel">Cancellation flag.</param>
		/// <returns>Asynchronous task handle.</returns>
		Task DeleteCertificate(string certID, InSightController.InSightController device, NetworkCredential credentials, CancellationToken cancel);
    }
}
