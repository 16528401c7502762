namespace Cognex.NetworkServer.ServiceBase.Internal
{
	/// <summary>
	/// Define all the session aspect of the FENVAVEL .net services
	/// </summary>
	public interface IControlServiceClient
	{
		/// <summary>
		/// Each member exposes one service contract. DevicesSecure extends the Devices contract
		/// with write operations.
		/// </summary>
		ISession Session { get; }
		IServiceConfigurator ServiceConfigurator { get; }
		IUsers Users { get; }
        ILocalUsers LocalUsers { get; }
        IPrivileges Privileges { get; }
        IUserLevels UserLevels { get; }
        IProducts Products { get; }
        IDeviceGroups DeviceGroups { get; }
        IDevicesSecure DevicesSecure { get; }
        IDevices Devices { get; }
        IUserImporter UserImporter { get; }
        ISecurity Security { get; }
	}
}
