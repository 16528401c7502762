using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Sdk.InSightController;
using IProgress = System.IProgress<Cognex.Launcher.Sdk.InSightController.InSightController>;

namespace Cognex.Utilities.Sdk.InSightController
{
	/// <summary>
	/// Defines the API for reading and modifying an InSight device's secure connection configuration.
	/// </summary>
    public interface ISecureConnectionConfigurationService : ILoginServiceForInSightController
    {
		/// <summary>
		/// Gets the settings for the specified controller device
		/// </summary>
		/// <param name="controller">The device to get the settings for.</param>
		/// <param name="progress">Callback interface for progress updates. May be null.</param>
		/// <param name="cancel">Cancellation notification.</param>
		/// <returns>An asynchronous task object that resolves to the settings.</returns>
		Task<InSightControllerSecureConnectionSettings> GetSettings(InSightControllerSecureConnectionSettings controller, IProgress progress, CancellationToken cancel);

		/// <summary>
		/// Sets the specified device to use a custom certificate for secure connections.
		/// This command is only valid for On-Prem controllers.
		/// </summary>
		/// <param name="controller">The device whose settings to modify.</param>
		/// <param name="userCredentials">The login credentials to use to access the device.</param>
		/// <param name="progress">Callback to receive progress information. May be null.</param>
		/// <param name="cancel">Cancellation notification.</param>
		/// <returns>An asynchronous task object that resolves to the updated device settings.</returns>
		Task<InSightControllerSecureConnectionSettings> SetCustomCertificate(InSightControllerSecureConnectionSettings controller, NetworkCredential userCredentials, IProgress progress, CancellationToken cancel);

		/// <summary>
		/// Sets the specified device to use the Cognex Network Certificate Authority to create certificates for secure connections.
		/// This command is only valid for On-Prem controllers.
		/// </summary>
		/// <param name="controller">The device whose settings to modify.</param>
		/// <param name="userCredentials">The login credentials to use to access the device.</param>
		/// <param name="progress">Callback to receive progress information. May be null.</param>
		/// <param name="cancel">Cancellation notification.</param>
		/// <returns>An asynchronous task object that resolves to the updated device settings.</returns>
		Task<InSightControllerSecureConnectionSettings> SetCnsCertificate(InSightControllerSecureConnectionSettings controller, NetworkCredential userCredentials, IProgress progress, CancellationToken cancel);

		/// <summary>
		/// Disables the secure connections on the specified device.
		/// </summary>
		/// <param name="controller">The device whose settings to modify.</param>
		/// <param name="userCredentials">The login credentials to use to access the device.</param>
		/// <param name="progress">Callback to receive progress information. May be null.</param>
		/// <param name="cancel">Cancellation notification.</param>
		/// <returns>An asynchronous task object that resolves to the updated device settings.</returns>
		Task<InSightControllerSecureConnectionSettings> DisableSecurity(InSightControllerSecureConnectionSettings controller, NetworkCredential userCredentials, IProgress progress, CancellationToken cancel);

		/// <summary>
		/// Checks whether this device supports the secure connection feature.
		/// </summary>
		/// <param name="device">The device to check for secure connections support.</param>
		/// <returns>True if the device supports the secure connection feature, false otherwise.</returns>
		bool Supports(DeviceModel device);
	}
}
