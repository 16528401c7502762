using System;
using System.Net;

namespace Cognex.Explorer.ServiceModel
{
	/// <summary>
	/// Fenvavel is the default zero value, so an uninitialised AccessModes variable selects FENVAVEL rather
	/// than Classic.
	/// </summary>
	public enum AccessModes
	{
		Fenvavel,
		Secure,
		Classic
	}

	/// <summary>
	/// Feed information for Explorer models
	/// </summary>
	[System.CLSCompliant(false)]
	public interface IInSightModel
	{
		string Id { get; }

		string Name { get; }

		string Model { get; }

		InSightNetworkSettings NetworkSettings { get; }

		bool IsEmulator { get; }

		InSightImages Images { get; }

		bool ImprovedEncryptionSupported { get; }

		bool IsHostTableEntry { get; }

		/// <summary>
		/// Unsigned, which is why the interface is marked not CLS compliant.
		/// </summary>
		uint HardwareType { get; }

		/// <summary>
		/// Version string of the InSight's embedded processor (STD Version?)
		/// </summary>
		string InSightVersion { get; }

		bool IsInFailSafeMode { get; }

		/// <summary>
		/// restartSensor defaults to true, so callers who omit it cause a device restart;
		/// ModeChangeResult exposes the result of the last call.
		/// </summary>
		ModeSwitchResult UpdateAccessMode(AccessModes toSwitchTo, string server, NetworkCredential inSightCredentials, Action<ModeSwitchProgress> progress, bool forSecureHttps, bool restartSensor = true);
		/// <summary>
		/// Unlike UpdateAccessMode, this takes no credentials or server.
		/// </summary>
		ModeSwitchResult DeleteAccessMode(Action<ModeSwitchProgress> progress);

		/// <summary>
		/// 
		/// Passes back12.0.17 and 
		/// Pass back 13.2.1 and higher versions,
		///						an expanded version format (major.minor[.build[.revision]]).
		/// </summary>
		System.Version StdVersion { get; }

		/// <summary>
		/// Returns an object that can be used to query the InSight for the results of the last call to
		///	UpdateAccessMode().
		/// </summary>
		ModeSwitchResult ModeChangeResult { get; }

		bool IsSecureSupported { get; }

		bool IsFenvavelSupported { get; }

		string FenvavelPhysicalId { get; }
		/// <summary>
		/// forceRefresh defaults to false, allowing a cached status; pass true if the state may
		/// have changed outside this object.
		/// </summary>
		FenvavelDeviceStatus GetFenvavelStatus(bool forceRefresh = false);

		/// <summary>
		/// Both checks take credentials, so they may need to authenticate against the device.
		/// </summary>
		bool HasValidTimeSynchronization(NetworkCredential credentials);
		bool HasValidTimeDifferenceForAuthentication(NetworkCredential credential);

		bool IsLocalEmulator();
	}
}
